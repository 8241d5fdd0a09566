/*
 * The main window is driven on a fresh sample copy by passing characters to its private
 * Form_KeyPress handler and by calling its handlers by name, and the results are read from its
 * labels, its data set and the files written next to the session. Vote wraps one poll: the first
 * '\x16' must start polling, 'r' is followed by one character per keypad in turn, and a second
 * '\x16' must leave the result shown. Title and Text read a named control's text. Every test
 * disposes the window when it ends.
 */
namespace PrileTix.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// The main window, driven through its keys and buttons as a user does.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// The title holds the topic's name and, on a second line, its description.
        /// </summary>
        [Fact]
        public void StartOpensTheSessionAtItsFirstTopic()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            {
                Assert.Equal("1. Attendance" + Environment.NewLine + "Roll call", Title(main));
                Assert.Equal("6", Text(main, "labelDelegateCount"));
                Assert.True(Helpers.Get<Button>(main, "buttonStart").Enabled);
            }
        }

        [Fact]
        public void SessionIsSavedRenewedAndOpenedAgain()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            {
                FormSetup setup = Helpers.Get<FormSetup>(main, "formSetup");
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");
                string saved = Path.Combine(Path.GetDirectoryName(dataSet.FilePath), "Saved.osf");
                dataSet.Topics.FindByID(2)["Name"] = "2. Accounts";

                Assert.True(setup.SaveSession(saved, false));
                setup.NewSession();
                Assert.Equal(0, dataSet.Topics.Count);
                Assert.Equal(string.Empty, dataSet.FilePath);

                setup.OpenSession(saved);
                Assert.Equal(saved, dataSet.FilePath);
                Assert.Equal("2. Accounts", dataSet.Topics.FindByID(2).Name);
                // The result file is the session path with a ".txt" extension.
                Assert.Equal(Path.ChangeExtension(saved, ".txt"), setup.ResultFileName);
            }
        }

        /// <summary>
        /// Closing with an unsaved change asks to save. The Yes answer writes the file, and the
        /// settings keep the session path for the next start.
        /// </summary>
        [Fact]
        public void ClosingSavesTheChangesAndKeepsTheSessionForTheNextStart()
        {
            string session = Helpers.SampleCopy();
            using (FormMain main = Helpers.StartMain(session))
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
            {
                Helpers.Get<DataSet4Elections>(main, "dataSet").Topics.FindByID(2)["Name"] = "2. Accounts";
                main.Close();
                Helpers.Pump();

                Assert.Equal("Save the changes to the session?", boxes.Texts.Single());
                Assert.Equal(session, Properties.Settings.Default.SessionFileName);
                Assert.Equal("2. Accounts", new DataSet4Elections().Let(d => d.Open(session)).Topics.FindByID(2).Name);
            }
        }

        /// <summary>
        /// '\x0e' steps to the next topic and '\x0c' jumps to the last of the sample's four. '\x02'
        /// steps back one, and '\x06' returns to the first, where Previous is disabled.
        /// </summary>
        [Fact]
        public void KeysMoveBetweenTopics()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            {
                Helpers.Key(main, '\x0e');
                Assert.StartsWith("2. Annual accounts", Title(main));
                Helpers.Key(main, '\x0c');
                Assert.StartsWith("4. Facade colour", Title(main));
                Helpers.Key(main, '\x02');
                Assert.StartsWith("3. Roof renovation", Title(main));
                Helpers.Key(main, '\x06');
                Assert.StartsWith("1. Attendance", Title(main));
                Assert.False(Helpers.Get<Button>(main, "buttonPrevious").Enabled);
            }
        }

        [Fact]
        public void KeyboardVoteShowsTheResultAndWritesBothResultFiles()
        {
            string session = Helpers.SampleCopy();
            using (FormMain main = Helpers.StartMain(session))
            {
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");
                dataSet.RegisterAllMembers(true);
                Helpers.Key(main, '\x0e');
                // The resolution number is read before the vote, because the vote gives it to
                // topic 2.
                int resolution = Properties.Settings.Default.NextResolution;
                DataGridView grid = Helpers.Get<DataGridView[]>(main, "membersGrids")[0];
                List<Rectangle> repainted = new List<Rectangle>();
                // Only repaints during polling are recorded, so later redraws cannot satisfy the
                // row check.
                grid.Invalidated += (sender, e) => { if (main.Polling) repainted.Add(e.InvalidRect); };

                Vote(main, "11231");

                // Keypad 1 votes for Anna Keller and for Eva Huber, whose vote she holds.
                Assert.Equal("4", Text(main, "labelVotes1"));
                Assert.Equal("1", Text(main, "labelVotes2"));
                Assert.Equal("1", Text(main, "labelVotes3"));
                Assert.Equal("The required majority was reached.", Text(main, "labelQuorum"));
                Assert.Equal(resolution, dataSet.Topics.FindByID(2).ResolutionID);
                // While the vote runs, Anna Keller's row is repainted in her vote's colour.
                Assert.Contains(grid.GetRowDisplayRectangle(0, false), repainted);

                Helpers.Key(main, '\x10');
                // '\x10' switches to percentages: 4 of the 5 yes and no votes gives 80.00 %, and
                // the abstention in labelVotes3 is not part of the base.
                Assert.Equal("4 (80.00 %)", Text(main, "labelVotes1"));

                string text = File.ReadAllText(Path.ChangeExtension(session, ".txt"));
                Assert.Contains("Approval of the accounts 2026", text);
                Assert.Contains("Simple majority", text);
                Assert.Contains("All votes  :     6", text);
                Assert.Contains("The required majority was reached.", text);
                string separator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
                string[] votes = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(session), "Sample_Votes.csv"));
                Assert.Equal("TopID" + separator + "MemberID" + separator + "Vote", votes[0]);
                // The votes file records the vote of each member of the topic as a letter. Member
                // 5's Y comes from keypad 1, and keypad 3's key 2 gives member 3's N.
                Assert.Contains("2" + separator + "5" + separator + "Y", votes);
                Assert.Contains("2" + separator + "3" + separator + "N", votes);
                // Seven lines is the header plus one line per member.
                Assert.Equal(7, votes.Length);

                // '\x03' removes the topic's result and enables Start again.
                Helpers.Key(main, '\x03');
                Assert.True(dataSet.Topics.FindByID(2).IsResultNull());
                Assert.True(Helpers.Get<Button>(main, "buttonStart").Enabled);
            }
        }

        /// <summary>
        /// Topic 3 is voted with five yes and one no by heads, and '\x07' then switches to the
        /// weights: 650 of 800 is 81.25 %, above the 66.67 % the report names.
        /// </summary>
        [Fact]
        public void WeightedQualifiedVoteIsShownByHeadsAndByWeight()
        {
            string session = Helpers.SampleCopy();
            using (FormMain main = Helpers.StartMain(session))
            {
                Helpers.Get<DataSet4Elections>(main, "dataSet").RegisterAllMembers(true);
                Helpers.Key(main, '\x0e');
                Helpers.Key(main, '\x0e');

                Vote(main, "11121");

                Assert.Equal("5", Text(main, "labelVotes1"));
                Assert.Equal("The required majority was reached.", Text(main, "labelQuorum"));
                Helpers.Key(main, '\x07');
                Assert.Equal("COS", Text(main, "labelPrinciple"));
                Assert.Equal("650.00", Text(main, "labelVotes1"));
                Assert.Equal("150.00", Text(main, "labelVotes2"));

                string text = File.ReadAllText(Path.ChangeExtension(session, ".txt"));
                Assert.Contains("Qualified majority (66.67 %)", text);
            }
        }

        [Fact]
        public void AttendanceCheckRegistersThePresentMembers()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            {
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");

                // The members are not registered beforehand: the attendance check registers them,
                // and keypad 3's 0 leaves one member absent.
                Vote(main, "11011");

                Assert.Equal(new[] { 1, 2, 4, 6 }, dataSet.Members.Where(m => m.ID > 0 && m.Attending).Select(m => m.ID).OrderBy(i => i));
                // 5 of 6 heads is 83.33 %.
                Assert.Equal("Present Heads: 5 of 6 (83.33 %)", Text(main, "labelNo"));
                Assert.Equal("5", dataSet.DataTableTotals.Rows[1][1]);
            }
        }

        [Fact]
        public void OpinionPollCountsTheOptions()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            {
                Helpers.Get<DataSet4Elections>(main, "dataSet").RegisterAllMembers(true);
                Helpers.Key(main, '\x0c');
                // Before the vote, each option label shows its key in front of the text, and that
                // key disappears once the result is shown.
                Assert.Equal("1 - White", Text(main, "labelPollOption1"));

                Vote(main, "12241");

                Assert.Equal("White", Text(main, "labelPollOption1"));
                Assert.Equal("3", Text(main, "labelPollVote1"));
                // Keypad 4's vote 4 is no option and is refused.
                Assert.Equal("2", Text(main, "labelPollVote2"));
                Assert.Equal("0", Text(main, "labelPollVote3"));
            }
        }

        /// <summary>
        /// The countdown is set to 3, and the tick handler is called directly three times instead
        /// of waiting for the real timer. After the third tick the vote has stopped and the result
        /// is shown.
        /// </summary>
        [Fact]
        public void CountdownStopsTheVoteWhenTheTimeIsUp()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            {
                DataSet4Elections.VotingRow voting = Helpers.Get<DataSet4Elections>(main, "dataSet").VotingSettings;
                voting["TimerEnabled"] = true;
                voting["TimerAutoStop"] = true;
                voting["TimerPreset"] = 3;

                Helpers.Key(main, '\x16');
                Assert.True(main.Polling);
                Assert.Equal("3", Text(main, "labelCountDown"));
                for (int i = 0; i < 3; i++)
                {
                    Helpers.Call(main, "timerVoting_Tick", main, EventArgs.Empty);
                }

                Assert.False(main.Polling);
                Assert.True(main.ShowingResult);
            }
        }

        /// <summary>
        /// Once the setup form reports "Disconnected", registering the keypad range 1 to 10 is
        /// refused under a licence for 0 keypads, and the licence key is refused but left in its
        /// box. Starting a vote then only asks for registration.
        /// </summary>
        [Fact]
        public void KeypadsAndLicenceKeyAreRefusedWithoutALicence()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            {
                FormSetup setup = Helpers.Get<FormSetup>(main, "formSetup");
                Helpers.PumpUntil(() => setup.textBoxStatus.Text == "Disconnected");
                Assert.False(main.Connected);

                Helpers.Get<TextBox>(setup, "textBoxKeypadLow").Text = "1";
                Helpers.Get<TextBox>(setup, "textBoxKeypadHigh").Text = "10";
                Helpers.Get<TextBox>(setup, "textBoxLicenseKey").Text = "ABCD-1234";
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    Helpers.Call(setup, "buttonRegister_Click", setup, EventArgs.Empty);
                    Helpers.Call(setup, "buttonLicense_Click", setup, EventArgs.Empty);
                    Assert.Equal(new[] { "Your licence allows 0 keypads.\nPlease enter numbers from 1 to 0.", "The licence key is not valid." }, boxes.Texts);
                }
                Assert.Equal("ABCD-1234", Helpers.Get<TextBox>(setup, "textBoxLicenseKey").Text);

                Helpers.Key(main, '\x16');
                Assert.Equal("Please press 1 to register", Text(main, "labelPrompt"));
            }
        }

        [Fact]
        public void LogoIsShownAndRemoved()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            {
                // The image is written into the shared test folder, which earlier calls to
                // SampleCopy have created.
                string logo = Path.Combine(Path.GetTempPath(), "PrileTixTests", "logo.png");
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(40, 20))
                {
                    bitmap.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
                }
                PictureBox picture = Helpers.Get<PictureBox>(main, "pictureBoxLogo");

                Assert.True(main.LoadLogo(logo));
                Assert.NotNull(picture.Image);
                // An empty path removes the logo and still counts as success.
                Assert.True(main.LoadLogo(string.Empty));
                Assert.Null(picture.Image);
            }
        }

        private static void Vote(FormMain main, string keys)
        {
            Helpers.Key(main, '\x16');
            Assert.True(main.Polling);
            Helpers.Key(main, 'r');
            foreach (char key in keys)
            {
                Helpers.Key(main, key);
            }
            Helpers.Key(main, '\x16');
            Assert.True(main.ShowingResult);
        }

        private static string Title(FormMain main)
        {
            return Text(main, "labelTitle");
        }

        private static string Text(FormMain main, string label)
        {
            return Helpers.Get<Control>(main, label).Text;
        }
    }
}
