namespace PrileTix.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Shared steps of the tests: a copy of the sample session, the program's private parts,
    /// pumping window messages and answering message boxes.
    /// </summary>
    internal static class Helpers
    {
        public static string SampleCopy()
        {
            string folder = Path.Combine(Path.GetTempPath(), "PrileTixTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "Sample.osf");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Helpers).Assembly.Location), "Sample.osf"), path);
            return path;
        }

        public static DataSet4Elections OpenSample()
        {
            DataSet4Elections dataSet = new DataSet4Elections();
            dataSet.Locale = Thread.CurrentThread.CurrentUICulture;
            dataSet.CreateMajorityCollection();
            dataSet.Open(SampleCopy());
            return dataSet;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public static void Pump(int milliseconds = 100)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DateTime.Now < end);
        }

        public static void PumpUntil(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Pump(50);
            }
        }

        /// <summary>
        /// Starts the main window as the program does and opens the session in it. The window
        /// reads the runner's command line as its own: a message box while it starts, such as the
        /// test assembly refused as a session, fails the test.
        /// </summary>
        public static FormMain StartMain(string session, int rpcPort = 0)
        {
            // With no saved settings, the window's first start would reload them and drop the port.
            Properties.Settings.Default.UpdateSettings = false;
            Properties.Settings.Default.RpcPort = rpcPort;
            FormMain main = new FormMain();
            // Mono crashes when it finalizes a dialog the window owns, so they go with the window.
            main.Disposed += (sender, e) =>
            {
                Get<Form>(main, "formSetup").Dispose();
                Get<Form>(main, "formMembers").Dispose();
                Get<Form>(main, "formTopics").Dispose();
            };
            using (MessageBoxes boxes = new MessageBoxes())
            {
                main.Show();
                Pump(300);
                Assert.Empty(boxes.Texts);
            }
            Get<FormSetup>(main, "formSetup").OpenSession(session);
            Pump();
            return main;
        }

        /// <summary>
        /// Runs the steps inside the next modal dialog, once it is shown.
        /// </summary>
        public static void InDialog(Action steps)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                timer.Dispose();
                steps();
            };
            timer.Start();
        }

        /// <summary>
        /// Types the text into the grid's cell as a user does, leaving the cell afterwards.
        /// </summary>
        public static void EditCell(DataGridView grid, string column, int row, string text)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
            Pump();
        }

        public static void Key(FormMain main, char key)
        {
            Call(main, "Form_KeyPress", main, new KeyPressEventArgs(key));
        }
    }

    /// <summary>
    /// While alive, closes every message box with the given answer and keeps its text.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly DialogResult answer;

        public MessageBoxes(DialogResult answer = DialogResult.OK)
        {
            this.answer = answer;
            timer.Tick += Answer;
            timer.Start();
        }

        public List<string> Texts { get; } = new List<string>();

        public void Dispose()
        {
            timer.Dispose();
        }

        private void Answer(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Texts.Add(Helpers.Get<string>(form, "msgbox_text"));
                form.DialogResult = answer;
                form.Close();
            }
        }
    }
}
