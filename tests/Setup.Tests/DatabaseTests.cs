/*
 * Integration tests that drive the setup wizard's database pages against a SQL Server reached as
 * "." with the sa password from Ui. Open and CanOpen make direct logins with pooling off, so each
 * check is a real new connection. Restore walks the wizard through the existing-server option and
 * returns the restore status text. The tests cover connection reporting and the Next guard,
 * running a chosen setup executable through the file dialog, and restoring the backup into both
 * the default server and a second server process on a free TCP port. Server state left by earlier
 * runs is allowed for where the expected status depends on it.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;
using static Setup.Tests.Ui;

namespace Setup.Tests
{
    /// <summary>Needs the SQL Server stand-in that stubs/hosts starts as ".".</summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Expected texts, compared exactly or as prefixes against what the wizard shows.
        /// </summary>
        const string Connected = "اتصال با موفقیت برقرار شد!";
        const string Restored = "بانک اطلاعاتی با موفقیت بازنشانی شد!";
        /// <summary>
        /// Server error raised when the restore tries to create a login that is already there; on
        /// any run after the first, the status begins with it.
        /// </summary>
        const string LoginExists = "The server principal 'PridatroUser' already exists.";
        /// <summary>
        /// Connection string for the login the restore creates. Pooling is off so that CanOpen
        /// reflects the server's current state and not a cached connection.
        /// </summary>
        const string PridatroUser = "Data Source=.;Initial Catalog=Pridatro;User ID=PridatroUser;Password=<db-login-password>;Pooling=false";

        /// <summary>
        /// The caller owns the returned connection and must dispose it; any failure to open
        /// propagates.
        /// </summary>
        static SqlConnection Open(string connectionString)
        {
            var connection = new SqlConnection(connectionString);
            connection.Open();
            return connection;
        }

        static bool CanOpen(string connectionString)
        {
            // Only SqlException counts as "cannot open"; other exceptions, such as a malformed
            // connection string, reach the test.
            try
            {
                Open(connectionString).Dispose();
                return true;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        /// <summary>Walks the wizard onto the restore page with "existing server" server; gives the restore's status.</summary>
        static string Restore(string server = ".")
        {
            using (var wizard = Start())
            {
                // Two presses move from the welcome page past the folder page to the database
                // page; item 1 is the existing-server option.
                Press(wizard, "btnNext");
                Press(wizard, "btnNext");
                Choose(wizard, 1);
                Get<TextEdit>(wizard, "txtServerName").Text = server;
                Get<TextEdit>(wizard, "txtPassword").Text = SaPassword;
                Press(wizard, "btnNext");
                // The first press leaves the database page for the install-status page, and the
                // second runs the restore. The full progress bar is asserted as soon as Press
                // returns, so the restore must finish within the click.
                Press(wizard, "btnNext");
                Assert.Equal(100, Get<ProgressBarControl>(wizard, "progressBarControl1").EditValue);
                return Get<MemoEdit>(wizard, "lblRestoreState").Text;
            }
        }

        [Fact]
        public void Connect_reports_success_with_the_collation_warning_or_the_servers_error_and_guards_next()
        {
            using (var wizard = Start())
            {
                Press(wizard, "btnNext");
                Press(wizard, "btnNext");
                Choose(wizard, 1);
                var password = Get<TextEdit>(wizard, "txtPassword");
                var status = Get<LabelControl>(wizard, "lblConnectionStatus");
                password.Text = SaPassword;
                Press(wizard, "btnTestConnection");
                // With the right password the status holds the success text plus a second line
                // with the collation warning for the server at ".".
                Assert.Equal(Connected + Environment.NewLine + "اخطار:Collation سرور با Collation مورد استفاده نرم افزار هماهنگی ندارد!", status.Text);

                password.Text = "wrong";
                Press(wizard, "btnTestConnection");
                Assert.StartsWith("Login failed for user 'sa'.", status.Text);
                // Next tests the connection again and shows the same login error in a message box,
                // which is answered OK; the page stays wizardPage2.
                Assert.StartsWith("Login failed for user 'sa'.", Answer("OK", () => Press(wizard, "btnNext")));
                Assert.Equal("wizardPage2", Page(wizard).Name);

                // Restoring the password lets Next through to wizardPage3.
                password.Text = SaPassword;
                Press(wizard, "btnNext");
                Assert.Equal("wizardPage3", Page(wizard).Name);
            }
        }

        [Fact]
        public void New_server_runs_the_chosen_setup_with_the_configuration_file()
        {
            // Setup executable that the test types into the file dialog.
            var setup = Path.Combine(Root, "stubs/SqlServer/bin/Debug/net48/SqlServer.exe");
            using (var wizard = Start())
            {
                Press(wizard, "btnNext");
                Press(wizard, "btnNext");
                // The browse button inside txtSQLSetup opens a modal file dialog; WhenShown fills
                // its empty file-name combo box and clicks Open.
                WhenShown(dialog =>
                {
                    dialog.Controls.OfType<ComboBox>().Single(box => box.Text == "").Text = setup;
                    dialog.Controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
                }, () => Get<Control>(wizard, "txtSQLSetup").Controls.OfType<Button>().Single().PerformClick());
                Assert.Equal(setup, Get<Control>(wizard, "txtSQLSetup").Text);

                // Next runs the chosen setup. The wizard then reports the install finished and
                // fills the connection fields with the local PRIDATRO instance, the sa user and
                // its password.
                Press(wizard, "btnNext");
                Assert.Equal("پایان نصب SQL .", Get<LabelControl>(wizard, "lblSqlInstall").Text);
                Assert.Equal(new[] { @".\PRIDATRO", "sa", "<sa-password>" }, new[] { "txtServerName", "txtUser", "txtPassword" }.Select(name => Get<Control>(wizard, name).Text));

                Press(wizard, "btnPrevious");
                Choose(wizard, 1);
                // The exact match means the new instance connects with no collation warning line.
                Press(wizard, "btnTestConnection");
                Assert.Equal(Connected, Get<LabelControl>(wizard, "lblConnectionStatus").Text);
            }
        }

        [Fact]
        public void Restore_downloads_the_backup_restores_it_into_the_data_folder_and_adds_the_login()
        {
            string data;
            // The server's default data path is where the wizard is expected to put the backup and
            // the restored data and log files.
            using (var master = Open("Data Source=.;User ID=sa;Password=" + SaPassword + ";Pooling=false"))
                data = (string)new SqlCommand("SELECT SERVERPROPERTY('InstanceDefaultDataPath')", master).ExecuteScalar();
            var files = new[] { "Pridatro.bak", "Pridatro.mdf", "Pridatro.ldf" }.Select(name => Path.Combine(data, name)).ToArray();
            // Deleting first makes the later existence check prove this run wrote them;
            // File.Delete does not throw for a missing file.
            foreach (var file in files) File.Delete(file);
            // The login may survive from an earlier run, and that decides which status the first
            // restore gives.
            bool fresh = !CanOpen(PridatroUser);

            Assert.StartsWith(fresh ? Restored : LoginExists, Restore());
            Assert.All(files, file => Assert.True(File.Exists(file), file));
            Assert.True(CanOpen(PridatroUser));

            using (var session = Open(PridatroUser))
            {
                // Restoring again while the login holds an open session still reports the existing
                // login.
                Assert.StartsWith(LoginExists, Restore());
                // The session opened before the second restore no longer works after it; any
                // exception is accepted.
                Assert.ThrowsAny<Exception>(() => new SqlCommand("SELECT name FROM sys.databases", session).ExecuteScalar());
            }

            // Port 0 lets the OS pick a free port, which is released at once so the second server
            // can bind it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var home = NewFolder();
            var start = new ProcessStartInfo("mono", Path.Combine(Root, "stubs/SqlServer/bin/Debug/net48/SqlServer.exe") + " /INSTANCENAME=MSSQLSERVER /SAPWD=" + SaPassword + " /SQLCOLLATION=Persian_100_CI_AS /NODEFAULTDATAPATH /TCPPORT=" + port) { UseShellExecute = false };
            start.EnvironmentVariables["XDG_DATA_HOME"] = home;
            using (var old = Process.Start(start))
                try
                {
                    // "host,port" is the SqlClient form for a TCP port.
                    var server = "127.0.0.1," + port;
                    // Polls for up to 60 seconds until sa can log in to the new server.
                    WaitFor(() => CanOpen("Data Source=" + server + ";User ID=sa;Password=" + SaPassword + ";Pooling=false"));
                    // The new server has no login yet, so the restore reports success.
                    Assert.StartsWith(Restored, Restore(server));
                    Assert.True(File.Exists(Path.Combine(home, "SqlServer/MSSQLSERVER/data/Pridatro.mdf")));
                }
                finally
                {
                    // Kills the server process even when an assertion fails.
                    old.Kill();
                }
        }
    }
}
