/*
 * UI tests for the wizard outside the restore step: startup through the program's entry point,
 * install folder, database mode, cancel, a full walk with file download, and form centring.
 * BreakingProxy makes the first download fail partway by acting as an HTTPS proxy that cuts its
 * tunnel. Each test except the first builds its own form with Ui.Start and checks exact message
 * texts and page names.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Xunit;
using static Setup.Tests.Ui;

namespace Setup.Tests
{
    public class WizardTests
    {
        [Fact]
        public void Start_registers_the_skin_and_runs_the_wizard_on_its_welcome_page()
        {
            string page = null;
            // The timer runs inside Main's message loop; it records the first page and closes the
            // form so that Invoke returns.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                var wizard = Application.OpenForms.OfType<frmWizard>().Single();
                page = Page(wizard).Name;
                wizard.Close();
            };
            timer.Start();
            // Main is non-public and static, so it is reached by reflection; the call blocks until
            // the wizard closes.
            typeof(frmWizard).Assembly.GetType("Setup.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Assert.Equal("welcomeWizardPage1", page);
            Assert.Equal("McSkin", UserLookAndFeel.Default.SkinName);
        }

        [Fact]
        public void Install_folder_defaults_browses_and_is_required()
        {
            using (var wizard = Start())
            {
                var target = Get<ButtonEdit>(wizard, "txtTarget");
                Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "PridatroSoft"), target.Text);
                // Moves to the folder page, wizardPage1; the browse button is the ButtonEdit's own
                // child button.
                Press(wizard, "btnNext");

                                WhenShown(dialog =>
                {
                    var folders = dialog.Controls.OfType<TreeView>().Single();
                    // Picks "Personal" among the children of the folder tree's first root node.
                    folders.SelectedNode = folders.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "Personal");
                    dialog.Controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                }, () => target.Controls.OfType<Button>().Single().PerformClick());
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), target.Text);

                // An empty folder blocks Next with a message and keeps wizardPage1.
                target.Text = "";
                Assert.Equal("مسیر نصب، مشخص نشده است!", Answer("OK", () => Press(wizard, "btnNext")));
                Assert.Equal("wizardPage1", Page(wizard).Name);
            }
        }

        [Fact]
        public void Database_mode_enables_its_group_and_checks_what_it_needs()
        {
            using (var wizard = Start())
            {
                Press(wizard, "btnNext");
                Press(wizard, "btnNext");
                var newServer = Get<GroupControl>(wizard, "grpNewServer");
                var availableServer = Get<GroupControl>(wizard, "grpAvailableServer");
                Choose(wizard, 1);
                Assert.True(availableServer.Enabled && !newServer.Enabled);
                Choose(wizard, 2);
                Assert.False(availableServer.Enabled || newServer.Enabled);

                Choose(wizard, 1);
                // A whitespace-only server name counts as a missing parameter.
                Get<TextEdit>(wizard, "txtServerName").Text = " ";
                Press(wizard, "btnTestConnection");
                Assert.Equal("برخی از پارامترهای اتصال، تعیین نشده است!", Get<LabelControl>(wizard, "lblConnectionStatus").Text);

                Choose(wizard, 0);
                Assert.True(newServer.Enabled && !availableServer.Enabled);
                // New-server mode with no setup path blocks Next.
                Assert.Equal("مسیر فایل  نصب SQL Server تعیین نشده است!", Answer("OK", () => Press(wizard, "btnNext")));
                Assert.Equal("wizardPage2", Page(wizard).Name);
            }
        }

        [Fact]
        public void Cancel_asks_and_closes_only_on_yes()
        {
            using (var wizard = Start())
            {
                Assert.Equal("آیا از لغو نصب ، اطمینان دارید؟", Answer("No", () => Press(wizard, "btnCancel")));
                Assert.False(wizard.IsDisposed);
                // Yes closes the non-modal form, which disposes it.
                Answer("Yes", () => Press(wizard, "btnCancel"));
                Assert.True(wizard.IsDisposed);
            }
        }

        [Fact]
        public void Test_server_walks_to_the_program_files_then_finish_closes()
        {
            // A fresh empty target, so file checks reflect only this run.
            var target = NewFolder();
            using (var wizard = Start(target))
            {
                Press(wizard, "btnNext");
                Press(wizard, "btnNext");
                Choose(wizard, 2);
                Press(wizard, "btnNext");
                // The test-server option skips installing, and the label says so.
                Assert.Equal("SQL نصب شده است!", Get<LabelControl>(wizard, "lblSqlInstall").Text);
                Press(wizard, "btnNext");
                Assert.Equal(100, Get<ProgressBarControl>(wizard, "progressBarControl1").EditValue);

                var status = Get<MemoEdit>(wizard, "lblCopyStatus");
                // Points HTTPS downloads at BreakingProxy for the first attempt; the variable is
                // process-wide, so the finally block clears it.
                Environment.SetEnvironmentVariable("https_proxy", BreakingProxy());
                try
                {
                    var error = Answer("OK", () =>
                    {
                        Press(wizard, "btnNext");
                        // Status text beginning with this prefix marks work in progress. WaitFor
                        // keeps pumping until it changes, and meanwhile the error box is answered.
                        WaitFor(() => !status.Text.StartsWith("در حال"));
                    });
                    // The error box repeats the status text after a fixed prefix, and the
                    // half-downloaded zip is not left behind.
                    Assert.Equal("خطا در دانلود: " + status.Text, error);
                    Assert.False(File.Exists(Path.Combine(target, "Debug.zip")));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("https_proxy", null);
                }

                // Back and Next again retries the download without the proxy.
                Press(wizard, "btnPrevious");
                Assert.Equal("دانلود با موفقیت انجام شد!", Answer("OK", () =>
                {
                    Press(wizard, "btnNext");
                    WaitFor(() => !status.Text.StartsWith("در حال"));
                }));
                Assert.Equal(100, Get<ProgressBarControl>(wizard, "progressBarControl2").EditValue);
                // The archive is extracted into Debug and then removed.
                Assert.True(File.Exists(Path.Combine(target, "Debug/PRIDATRO.exe")));
                Assert.False(File.Exists(Path.Combine(target, "Debug.zip")));
                Assert.NotEqual("انتقال فایل ها با موفقیت انجام شد!", status.Text);

                Press(wizard, "btnNext");
                // Next reaches the completion page, and Next there closes and disposes the form.
                Assert.IsType<CompletionWizardPage>(Page(wizard));
                Press(wizard, "btnNext");
                Assert.True(wizard.IsDisposed);
            }
        }

        /// <summary>An HTTPS proxy whose one tunnel breaks after a megabyte from the server, as a failing network does; gives its address.</summary>
        static string BreakingProxy()
        {
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            Task.Run(() =>
            {
                // Accepts one client and always tunnels to port 443 on loopback, whatever host the
                // CONNECT names.
                using (var client = proxy.AcceptTcpClient())
                using (var server = new TcpClient("127.0.0.1", 443))
                {
                    var buffer = new byte[8192];
                    // Reads the CONNECT request in one read and discards it.
                    client.GetStream().Read(buffer, 0, buffer.Length);
                    var established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                    client.GetStream().Write(established, 0, established.Length);
                    // Client-to-server copying runs in the background and is not awaited.
                    client.GetStream().CopyToAsync(server.GetStream());
                    // Relays server-to-client until 1 << 20 = 1,048,576 bytes have passed or the
                    // server closes; with full 8192-byte reads, that is 128 reads.
                    for (int read, total = 0; total < 1 << 20 && (read = server.GetStream().Read(buffer, 0, buffer.Length)) > 0; total += read)
                        client.GetStream().Write(buffer, 0, read);
                    // Zero linger makes disposing the client send a reset, so the download sees a
                    // broken connection and not a clean end.
                    client.Client.LingerState = new LingerOption(true, 0);
                    // Stopping the listener keeps it to this one tunnel.
                    proxy.Stop();
                }
            });
            return "http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port;
        }

        [Fact]
        public void CenterLocation_centres_the_form_on_its_screen()
        {
            using (var wizard = Start())
            {
                wizard.Location = new Point(0, 0);
                wizard.CenterLocation();
                var screen = Screen.FromControl(wizard).Bounds;
                // Screen origin plus half the leftover space, using integer division: a
                // 1920-pixel-wide screen at X 0 and an 800-pixel form give X = 560.
                Assert.Equal(new Point(screen.X + (screen.Width - wizard.Width) / 2, screen.Y + (screen.Height - wizard.Height) / 2), wizard.Location);
            }
        }
    }
}
