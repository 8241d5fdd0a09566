/*
 * Each test copies the sample session, starts the main window on it and queues its steps with
 * Helpers.InDialog, so they run on a timer once the dialog opened by the following Helpers.Call
 * (OpenMembers or OpenTopics) is up. Assertions placed after that call therefore read what the
 * dialog left behind after OK or Cancel. A MessageBoxes instance closes every message box with a
 * fixed answer and records its text in order, so refusals and prompts are compared as lists.
 * Private fields and handlers are reached by name through reflection, so renaming them in the
 * forms breaks these tests only at run time. Results are read either from the live data set or
 * from a fresh DataSet4Elections opened from the saved file.
 */
namespace PrileTix.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// The dialogs: members, import, proxies, topics, signatures. OK keeps, Cancel drops.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Bruno's name change is kept, his seat 1 and ID 3 are refused, an untouched new row adds
        /// nobody, and the typed new row adds Gina. All of it is checked in the file that OK
        /// writes.
        /// </summary>
        [Fact]
        public void MembersDialogEditsAndAddsOwnersRefusesSeatAndIDAndSavesOnOK()
        {
            string session = Helpers.SampleCopy();
            using (FormMain main = Helpers.StartMain(session))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                FormMembers members = Helpers.Get<FormMembers>(main, "formMembers");
                Helpers.InDialog(() =>
                {
                    DataGridView grid = Helpers.Get<DataGridView>(members, "dataGridMembers");
                    // The row is found by its ID, not by its position, because the grid's row
                    // order is not tied to the IDs.
                    int bruno = grid.Rows.Cast<DataGridViewRow>().First(r => (int)r.Cells["columnID"].Value == 2).Index;
                    Helpers.EditCell(grid, "columnName", bruno, "Bruno Meier-Graf");
                    // Seat 1 belongs to Anna Keller, so this edit brings up the first recorded
                    // message. CancelEdit then drops the refused text, so the next edit starts
                    // from Bruno's stored values.
                    Helpers.EditCell(grid, "columnSeat", bruno, "1");
                    grid.CancelEdit();
                    // ID 3 is already used, which brings up the second message. The saved file
                    // shows that Bruno keeps ID 2 and seat 2.
                    Helpers.EditCell(grid, "columnID", bruno, "3");
                    grid.CancelEdit();
                    // Entering the new row and leaving it without typing must not create a member.
                    // The saved file is checked for the absence of an ID 0 row.
                    grid.CurrentCell = grid["columnName", grid.NewRowIndex];
                    grid.CurrentCell = grid["columnName", 0];
                    // Typing a name into the new row commits a member, found as ID 7 in the saved
                    // file.
                    Helpers.EditCell(grid, "columnName", grid.NewRowIndex, "Gina Test");
                    // Escape in a typed new row drops it, in an owner's cell keeps the value, and
                    // both leave the keys with the grid.
                    grid.Focus();
                    int franz = grid.Rows.Cast<DataGridViewRow>().First(r => (int)r.Cells["columnID"].Value == 6).Index;
                    foreach (DataGridViewCell cell in new[] { grid["columnName", grid.NewRowIndex], grid["columnSeat", franz] })
                    {
                        grid.CurrentCell = cell;
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = "9";
                        grid.CancelEdit();
                        Assert.True(grid.Focused);
                    }
                    // After the cancelled "9", a normal edit still commits: Franz's seat 6 is read
                    // back from disk.
                    Helpers.EditCell(grid, "columnSeat", franz, "6");
                    // The search box filters the binding source. Single() fails if "Frei" matches
                    // no rows or more than one.
                    Helpers.Get<TextBox>(members, "textBoxSearch").Text = "Frei";
                    Assert.Equal("David Frei", ((System.Data.DataRowView)Helpers.Get<BindingSource>(members, "bindingSourceMembers").List.Cast<object>().Single())["Name"]);
                    // OK has to write the session file, because the assertions below reopen it
                    // from disk rather than reading the window's data set.
                    Helpers.Get<Button>(members, "buttonOK").PerformClick();
                });
                Helpers.Call(main, "OpenMembers");

                // The refusals arrive in the order of the edits: seat first, then ID.
                Assert.Equal(new[] { "Seat 1 is already taken by Anna Keller.", "The number 3 is already taken." }, boxes.Texts);
                DataSet4Elections saved = new DataSet4Elections();
                saved.Open(session);
                Assert.Equal("Bruno Meier-Graf", saved.Members.FindByID(2).Name);
                // Seat is unsigned, hence 2u.
                Assert.Equal(2u, saved.Members.FindByID(2).Seat);
                Assert.Equal(6u, saved.Members.FindByID(6).Seat);
                Assert.Null(saved.Members.FindByID(0));
                Assert.Equal("Gina Test", saved.Members.FindByID(7).Name);
                // Seven members with positive IDs means that exactly one member, Gina, was added
                // to the sample's six.
                Assert.Equal(7, saved.Members.Count(m => m.ID > 0));
            }
        }

        [Fact]
        public void ImportedMembersReplaceTheTemplateAndBadLinesAreReported()
        {
            string session = Helpers.SampleCopy();
            // The file is built with the current culture's list separator, so the test parses the
            // same way whatever culture the runner uses.
            string separator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
            string csv = Path.Combine(Path.GetDirectoryName(session), "owners.csv");
            File.WriteAllLines(csv, new[]
            {
                string.Join(separator, "ID", "Name", "Tag", "Heads", "Seat", "Attending", "\"Area" + separator + "1\""),
                string.Join(separator, "11", "\"Gina" + separator + " Ott\"", "D1", "1", "11", "", "70.5", "ignored"),
                string.Join(separator, "12", "Hans Roth", "D2", "2", "", "", "many"),
                string.Join(separator, "13", "Ida Lang", "D3", "1", "13", "", "29.5"),
            });
            using (FormMain main = Helpers.StartMain(session))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                FormMembers members = Helpers.Get<FormMembers>(main, "formMembers");
                Helpers.InDialog(() =>
                {
                    // The import runs through the private method with the file path, which skips
                    // the file chooser.
                    Helpers.Call(members, "ImportMembers", csv);
                    Helpers.Get<Button>(members, "buttonOK").PerformClick();
                });
                Helpers.Call(main, "OpenMembers");

                // Both results share a single message box, joined by "\n".
                Assert.Equal("2 lines imported.\nLine 3 has an error and was skipped.", boxes.Texts.Single());
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");
                Assert.Equal("Gina" + separator + " Ott", dataSet.Members.FindByID(11).Name);
                // The weight header is stored in the Shares1 column and read back as a double.
                Assert.Equal(70.5, dataSet.Members.FindByID(11)["Shares1"]);
                // Hans Roth's skipped line leaves no member 12.
                Assert.Null(dataSet.Members.FindByID(12));
                Assert.Equal("Area", dataSet.GetWeightNameFromTemplate(BallotMode.Shares1));
                Assert.Equal("N1", dataSet.GetWeightPrecisionFromTemplate(BallotMode.Shares1));
                // The first totals row counts 8 listed members, the sample's six plus the two
                // imported lines. Its weight total uses one decimal, matching N1.
                Assert.Equal(new object[] { "Listed", "8", "900.0" }, dataSet.DataTableTotals.Rows[0].ItemArray);
            }
        }

        /// <summary>
        /// Member 3 gives a proxy to member 6. The reverse assignment is refused because it would
        /// close a circle, and member 6 keeps proxy 0. Clearing all proxies, answered Yes, removes
        /// every proxy and every proxy-vote row.
        /// </summary>
        [Fact]
        public void ProxyIsAssignedInTheDialogACircleRefusedAndAllClearedOnRequest()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
            {
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");
                FormMembers members = Helpers.Get<FormMembers>(main, "formMembers");
                Helpers.InDialog(() =>
                {
                    DataGridView grid = Helpers.Get<DataGridView>(members, "dataGridMembers");
                    ComboBox names = Helpers.Get<ComboBox>(members, "comboBoxNames");
                    // The pick helper selects the member's proxy cell, opens the name chooser
                    // through the double-click handler, chooses the proxy by its ID and pumps
                    // messages so that the selection change is applied before anything is
                    // asserted.
                    Action<int, int> pick = (member, proxy) =>
                    {
                        // The new row is skipped because its ID cell holds no value, and casting
                        // that to int would throw.
                        int row = grid.Rows.Cast<DataGridViewRow>().First(r => !r.IsNewRow && (int)r.Cells["columnID"].Value == member).Index;
                        grid.CurrentCell = grid["columnProxyName", row];
                        Helpers.Call(members, "dataGridMembers_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, row));
                        names.SelectedValue = proxy;
                        Helpers.Pump();
                    };
                    pick(3, 6);
                    Assert.Equal(6, dataSet.Members.FindByID(3).Proxy);
                    // Assigning the proxy creates four proxy-vote rows for member 3.
                    Assert.Equal(4, dataSet.ProxyVotes.Count(v => v.MemberID == 3));
                    pick(6, 3);
                    // The message names Clara Rossi, member 3, who would hold member 6's proxy
                    // while member 6 already holds hers.
                    Assert.Equal(0, dataSet.Members.FindByID(6).Proxy);
                    Helpers.Call(members, "menuItemClearProxies_Click", members, EventArgs.Empty);
                    Helpers.Get<Button>(members, "buttonOK").PerformClick();
                });
                Helpers.Call(main, "OpenMembers");

                // Every box is answered Yes, which also confirms the "Delete all proxies?" prompt.
                Assert.Equal(new[] { "Clara Rossi cannot hold this proxy: the proxies would form a circle.", "Delete all proxies?" }, boxes.Texts);
                Assert.DoesNotContain(dataSet.Members, m => m.ID > 0 && m.Proxy != 0);
                Assert.Equal(0, dataSet.ProxyVotes.Count);
            }
        }

        /// <summary>
        /// The administrator seat is set to 9, member 4's proxy is given to it, all members are
        /// registered and Eva Huber's (member 5) proxy vote on topic 2 is set to No. A keyboard
        /// vote on topic 2 then has to include these.
        /// </summary>
        [Fact]
        public void AdministratorSeatVotesForTheMembersWhoGaveItTheirProxy()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            using (new MessageBoxes())
            {
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");
                FormMembers members = Helpers.Get<FormMembers>(main, "formMembers");
                Helpers.InDialog(() =>
                {
                    Helpers.Get<TextBox>(members, "textBoxAdministrator").Text = "9";
                    // Setting the text alone does not apply the seat. The Validating handler has
                    // to run, and it is called directly here.
                    Helpers.Call(members, "textBoxAdministrator_Validating", members, new System.ComponentModel.CancelEventArgs());
                    // The proxy is assigned straight on the data set while the dialog is open,
                    // with administratorId as the holder.
                    dataSet.AssignProxy(4, dataSet.administratorId);
                    Helpers.Call(members, "menuItemRegisterAll_Click", members, EventArgs.Empty);
                    DataGridView grid = Helpers.Get<DataGridView>(members, "dataGridMembers");
                    // Selecting member 5's row limits the proxy-vote grid to that member's rows,
                    // where topic 2's row is then found.
                    grid.CurrentCell = grid["columnName", Helpers.Get<BindingSource>(members, "bindingSourceMembers").Find("ID", 5)];
                    DataGridView votes = Helpers.Get<DataGridView>(members, "dataGridProxyVotes");
                    // "No" is stored as Vote 2, as the assertion after the dialog shows.
                    Helpers.EditCell(votes, "columnProxyVote", Helpers.Get<BindingSource>(members, "bindingSourceProxyVotes").Find("TopID", 2), "No");
                    Helpers.Get<Button>(members, "buttonOK").PerformClick();
                });
                Helpers.Call(main, "OpenMembers");
                Assert.Equal("9", dataSet.AdministratorSeat);
                Assert.Equal("6", dataSet.DataTableTotals.Rows[1][1]);
                // The proxy vote for member 5 on topic 2 survives OK and holds the value 2 for No.
                Assert.Equal(2u, dataSet.ProxyVotes.First(v => v.MemberID == 5 && v.TopID == 2).Vote);

                // These keys move to topic 2 and start the vote. After 'r', each character is
                // taken as the vote of the next keypad in turn, and the last key ends the vote.
                Helpers.Key(main, '\x0e');
                Helpers.Key(main, '\x16');
                Helpers.Key(main, 'r');
                foreach (char key in "222221111")
                {
                    Helpers.Key(main, key);
                }
                Helpers.Key(main, '\x16');

                // Keypads 1 to 5 vote no, keypad 9 votes yes for David Frei, Eva Huber's proxy
                // vote is no.
                Assert.Equal("1", Helpers.Get<Label>(main, "labelVotes1").Text);
                Assert.Equal("5", Helpers.Get<Label>(main, "labelVotes2").Text);
            }
        }

        /// <summary>
        /// Registering all members shows 6 in the second totals row while the dialog is open.
        /// Unregistering all and pressing OK brings it to 0.
        /// </summary>
        [Fact]
        public void UnregisterAllLeavesNobodyRepresented()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            {
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");
                FormMembers members = Helpers.Get<FormMembers>(main, "formMembers");
                Helpers.InDialog(() =>
                {
                    Helpers.Call(members, "menuItemRegisterAll_Click", members, EventArgs.Empty);
                    Assert.Equal("6", dataSet.DataTableTotals.Rows[1][1]);
                    Helpers.Call(members, "menuItemUnregisterAll_Click", members, EventArgs.Empty);
                    Helpers.Get<Button>(members, "buttonOK").PerformClick();
                });
                Helpers.Call(main, "OpenMembers");
                Assert.Equal("0", dataSet.DataTableTotals.Rows[1][1]);
            }
        }

        /// <summary>
        /// In the first pass, a topic is duplicated, one is added, one is changed to an opinion
        /// poll and a poll option is appended, and OK keeps it all in memory and on disk. In the
        /// second pass, a search and a name edit are made and Cancel restores the name.
        /// </summary>
        [Fact]
        public void TopicsDialogDuplicatesAndAddsOnOKAndDropsOnCancel()
        {
            string session = Helpers.SampleCopy();
            using (FormMain main = Helpers.StartMain(session))
            using (new MessageBoxes())
            {
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");
                FormTopics topics = Helpers.Get<FormTopics>(main, "formTopics");
                Helpers.InDialog(() =>
                {
                    DataGridView grid = Helpers.Get<DataGridView>(topics, "dataGridTopics");
                    // Opening the new row and cancelling the edit must not add a topic: the saved
                    // file ends up with exactly 6.
                    grid.CurrentCell = grid["columnName", grid.NewRowIndex];
                    grid.BeginEdit(true);
                    grid.CancelEdit();
                    Helpers.Get<BindingSource>(topics, "bindingSourceTopics").Position = 1;
                    // With true, the topic at position 1 (ID 2) is copied as ID 3. The later
                    // topics move up one ID, so the roof becomes 4 and the facade poll 5.
                    Helpers.Call(topics, "InsertTopic", true);
                    // The typed topic becomes ID 6.
                    Helpers.EditCell(grid, "columnName", grid.NewRowIndex, "Budget 2027");
                    int roof = Helpers.Get<BindingSource>(topics, "bindingSourceTopics").Find("ID", 4);
                    Helpers.EditCell(grid, "columnVotingType", roof, "Opinion poll");
                    // A list opened and left without a pick keeps its value.
                    grid.CurrentCell = grid["columnMajority", roof];
                    grid.BeginEdit(true);
                    grid.EndEdit();
                    grid.CurrentCell = grid["columnName", Helpers.Get<BindingSource>(topics, "bindingSourceTopics").Find("ID", 5)];
                    DataGridView options = Helpers.Get<DataGridView>(topics, "dataGridPollOptions");
                    // "Green" is appended after the facade poll's three existing options, and the
                    // assertion orders the options by Position.
                    Helpers.EditCell(options, "columnOptionText", options.NewRowIndex, "Green");
                    Helpers.Get<Button>(topics, "buttonOK").PerformClick();
                });
                Helpers.Call(main, "OpenTopics");

                Assert.Equal("2. Annual accounts", dataSet.Topics.FindByID(3).Name);
                Assert.Equal("Budget 2027", dataSet.Topics.FindByID(6).Name);
                Assert.Equal(new[] { "White", "Sand", "Grey", "Green" }, dataSet.PollOptions.Where(o => o.TopID == 5).OrderBy(o => o.Position).Select(o => o.Text));
                Assert.StartsWith("4. Facade colour", Helpers.Get<Label>(main, "labelTitle").Text);
                // Let opens the file inside the expression and returns the data set.
                DataSet4Elections saved = new DataSet4Elections().Let(d => d.Open(session));
                Assert.Equal(6, saved.Topics.Count);
                Assert.Equal((int)VotingType.OpinionPoll, saved.Topics.FindByID(4).VotingType);
                Assert.Equal((uint)Majority.QualifiedYesNo, saved.Topics.FindByID(4).Majority);

                Helpers.InDialog(() =>
                {
                    BindingSource found = Helpers.Get<BindingSource>(topics, "bindingSourceTopics");
                    found.Position = 0;
                    // The search filters the binding source itself, so its Count drops to the one
                    // roof topic and returns to all 6 once cleared.
                    Helpers.Get<TextBox>(topics, "textBoxSearch").Text = "Roof";
                    Assert.Equal(1, found.Count);
                    Helpers.Get<TextBox>(topics, "textBoxSearch").Text = string.Empty;
                    Assert.Equal(6, found.Count);
                    // With no filter, row 3 is the roof (ID 4). The edit reaches the live data set
                    // at once, and only Cancel undoes it.
                    Helpers.EditCell(Helpers.Get<DataGridView>(topics, "dataGridTopics"), "columnName", 3, "3. Roof");
                    Assert.Equal("3. Roof", dataSet.Topics.FindByID(4).Name);
                    Helpers.Get<Button>(topics, "buttonCancel").PerformClick();
                });
                Helpers.Call(main, "OpenTopics");
                Assert.Equal("3. Roof renovation", dataSet.Topics.FindByID(4).Name);
            }
        }

        [Fact]
        public void TopicsAreImportedFromTextAndCsv()
        {
            string session = Helpers.SampleCopy();
            string folder = Path.GetDirectoryName(session);
            string separator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
            string text = Path.Combine(folder, "agenda.txt");
            File.WriteAllLines(text, new[] { "Welcome", "", "  Any other business  " });
            string csv = Path.Combine(folder, "agenda.csv");
            File.WriteAllLines(csv, new[]
            {
                string.Join(separator, "ID", "Name", "Description", "Voting type", "Attendance", "Secret", "Ballot mode", "Majority"),
                string.Join(separator, "", "Budget", "Budget 2027", "Yes/No/Abstain", "", "1", "COS", "Qualified majority"),
                string.Join(separator, "", "Poll", "Garden", "Maybe", "", "0", "Heads", "Simple majority"),
                string.Join(separator, "", "Roll call", "", "Attendance check", "", "", "Heads", "Unanimous"),
            });
            using (FormMain main = Helpers.StartMain(session))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");
                FormTopics topics = Helpers.Get<FormTopics>(main, "formTopics");
                Helpers.InDialog(() =>
                {
                    Helpers.Call(topics, "ImportTopics", text);
                    Helpers.Call(topics, "ImportTopicsCSV", csv);
                    Helpers.Get<Button>(topics, "buttonOK").PerformClick();
                });
                Helpers.Call(main, "OpenTopics");

                Assert.Equal(new[] { "2 lines imported.", "2 lines imported.\nLine 3 has an error and was skipped." }, boxes.Texts);
                // The four sample topics keep IDs 1 to 4, so the text lines become topics 5 and 6,
                // with the line text as their Description.
                Assert.Equal(new[] { "Welcome", "Any other business" }, dataSet.Topics.Where(t => t.ID == 5 || t.ID == 6).Select(t => t.Description));
                DataSet4Elections.TopicsRow budget = dataSet.Topics.Single(t => t.Name == "Budget");
                Assert.Equal((int)VotingType.YesNoAbstain, budget.VotingType);
                Assert.True(budget.Anonymous);
                // The ballot mode "COS" is stored as BallotMode.Shares1.
                Assert.Equal((int)BallotMode.Shares1, budget.BallotMode);
                Assert.Equal((uint)Majority.QualifiedYesNo, budget.Majority);
                // An empty Secret field does not fail the line.
                Assert.Equal((int)VotingType.AttendanceCheck, dataSet.Topics.Single(t => t.Name == "Roll call").VotingType);
            }
        }

        /// <summary>
        /// With the data set's locale set to Italian, the Quorum column is read. A qualified
        /// majority keeps its quorum of 60, a simple majority keeps none, and a quorum of 150 fails
        /// its line.
        /// </summary>
        [Fact]
        public void ItalianCsvCarriesTheQuorumOfAQualifiedMajority()
        {
            string session = Helpers.SampleCopy();
            string separator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
            string csv = Path.Combine(Path.GetDirectoryName(session), "agenda.csv");
            string[] columns = { "ID", "Name", "Description", "Voting type", "Attendance", "Secret", "Ballot mode", "Majority", "Text", "Comment", "Quorum" };
            File.WriteAllLines(csv, new[]
            {
                string.Join(separator, columns),
                string.Join(separator, "", "Lift", "", "Yes/No/Abstain", "", "0", "Heads", "Qualified majority", "", "", "60"),
                string.Join(separator, "", "Garden", "", "Yes/No/Abstain", "", "0", "Heads", "Simple majority", "", "", "60"),
                string.Join(separator, "", "Pool", "", "Yes/No/Abstain", "", "0", "Heads", "Qualified majority", "", "", "150"),
            });
            using (FormMain main = Helpers.StartMain(session))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");
                // Only the data set's locale changes: the file is still written with the thread
                // culture's separator.
                dataSet.Locale = new System.Globalization.CultureInfo("it-IT");
                FormTopics topics = Helpers.Get<FormTopics>(main, "formTopics");
                Helpers.InDialog(() =>
                {
                    Helpers.Call(topics, "ImportTopicsCSV", csv);
                    Helpers.Get<Button>(topics, "buttonOK").PerformClick();
                });
                Helpers.Call(main, "OpenTopics");

                Assert.Equal("2 lines imported.\nLine 4 has an error and was skipped.", boxes.Texts.Single());
                Assert.Equal(60, dataSet.Topics.Single(t => t.Name == "Lift").Quorum);
                Assert.True(dataSet.Topics.Single(t => t.Name == "Garden").IsQuorumNull());
            }
        }

        /// <summary>
        /// Setting board seat 8 and validating it enables the board's sign button. Member 3 and the
        /// board seat are then signed, and PumpUntil waits because both signatures arrive later.
        /// Deleting all signatures, answered Yes, clears member 3's signature. A chairman signature
        /// is then made from the setup form.
        /// </summary>
        [Fact]
        public void MembersAndMinutesAreSignedAndSignaturesDeleted()
        {
            using (FormMain main = Helpers.StartMain(Helpers.SampleCopy()))
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
            {
                DataSet4Elections dataSet = Helpers.Get<DataSet4Elections>(main, "dataSet");
                FormMembers members = Helpers.Get<FormMembers>(main, "formMembers");
                Helpers.InDialog(() =>
                {
                    Helpers.Get<TextBox>(members, "textBoxBoard").Text = "8";
                    Helpers.Call(members, "textBoxBoard_Validating", members, new System.ComponentModel.CancelEventArgs());
                    Assert.True(Helpers.Get<Button>(members, "buttonSignBoard").Enabled);
                    Helpers.Call(members, "Sign", 3);
                    Helpers.Call(members, "buttonSignBoard_Click", members, EventArgs.Empty);
                    Helpers.PumpUntil(() => !dataSet.Members.FindByID(3).IsSignatureNull() && !dataSet.Members.FindByID(dataSet.boardId).IsSignatureNull());
                    // The stored signature starts with the PNG file signature.
                    Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, dataSet.Members.FindByID(3).Signature.Take(4));
                    Helpers.Call(members, "menuItemDeleteSignatures_Click", members, EventArgs.Empty);
                    Assert.True(dataSet.Members.FindByID(3).IsSignatureNull());
                    Helpers.Get<Button>(members, "buttonOK").PerformClick();
                });
                Helpers.Call(main, "OpenMembers");

                FormSetup setup = Helpers.Get<FormSetup>(main, "formSetup");
                Helpers.Call(setup, "Sign", "Chairman", null);
                Helpers.PumpUntil(() => !dataSet.Meta[0].IsSignatureChairmanNull());
                // "Delete all signatures?" is the only message box that comes up during the whole
                // test.
                Assert.Equal("Delete all signatures?", boxes.Texts.Single());
            }
        }
    }

    /// <summary>
    /// Let runs an action on a value and returns the same value, so a constructor and a void call
    /// such as Open fit into one expression.
    /// </summary>
    internal static class Extensions
    {
        public static T Let<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }
    }
}
