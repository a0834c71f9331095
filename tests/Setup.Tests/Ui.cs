/*
 * Helpers that drive the wizard form as a user would. Controls are found by name, buttons are
 * clicked in code, and modal dialogs are answered from a UI timer while the call that opened them
 * is still blocked. Test parallelization is disabled for the assembly because the tests share
 * Application.OpenForms, process environment variables and the SQL Server.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using Setup;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Setup.Tests
{
    /// <summary>Drives the wizard as a user would: controls found by name, buttons pressed, dialogs answered from a timer.</summary>
    static class Ui
    {
        /// <summary>
        /// sa password used both for logins and for the server process a test starts.
        /// </summary>
        public const string SaPassword = "Sa-Passw0rd";
        /// <summary>
        /// Folder five levels above the test binaries; tests join it with stub paths.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

        public static frmWizard Start(string target = null)
        {
            // DoEvents after Show lets the form's show and load handling run before tests touch
            // its controls; the optional target overwrites the install folder.
            var form = new frmWizard();
            form.Show();
            Application.DoEvents();
            if (target != null) Get<Control>(form, "txtTarget").Text = target;
            return form;
        }

        /// <summary>
        /// Unique temp folder; the "N" format gives 32 hex digits with no dashes.
        /// </summary>
        public static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Searches all descendants by Name. Single throws when there is no match or more than one,
        /// and the cast throws on a wrong type.
        /// </summary>
        public static T Get<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        public static BaseWizardPage Page(Form form) => Get<WizardControl>(form, "wizardControl1").SelectedPage;

        public static void Press(Form form, string button) => Get<Button>(form, button).PerformClick();

        /// <summary>
        /// Clicks the child control at the given index in radioGroup1; tests use 0 for new server,
        /// 1 for existing server and 2 for the test server.
        /// </summary>
        public static void Choose(Form form, int item) => ((RadioButton)Get<Control>(form, "radioGroup1").Controls[item]).PerformClick();

        /// <summary>Runs action; the first modal form that it shows is handed to answer.</summary>
        public static void WhenShown(Action<Form> answer, Action action)
        {
            // A Forms timer ticks on the UI thread only while messages are pumped. The modal
            // dialog's own loop does that inside action, so the answer runs while action is
            // blocked.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
                    // No modal form yet: wait for the next tick. If action never shows one, the
                    // timer is disposed when using ends.
                    if (dialog == null) return;
                    // Stopping first keeps later ticks from handling this or another dialog.
                    timer.Stop();
                    answer(dialog);
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Runs action and presses button on the message box that it shows; gives the message's text.</summary>
        public static string Answer(string button, Action action)
        {
            // Stays null if no box was shown.
            string text = null;
            WhenShown(box =>
            {
                // The message box is found by control names: a Label named "text" and buttons
                // named by the button argument.
                text = Get<Label>(box, "text").Text;
                Get<Button>(box, button).PerformClick();
            }, action);
            return text;
        }

        public static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            // Pumps messages between checks so handlers and timers keep running, and throws
            // TimeoutException once the wall-clock limit (60 seconds by default) passes.
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
