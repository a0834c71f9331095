/*
 * Drives a seven-page setup wizard: it picks an install folder, chooses how a SQL Server engine is
 * obtained, and then, as the user steps forward, runs a silent SQL Server setup, restores a
 * database backup fetched over FTP, and downloads and unpacks the application files over HTTPS.
 * Page transitions in wizardControl1_SelectedPageChanged trigger InstallSQL, RestoreDataBase and
 * CopyFiles in that order. These steps share state through the form's controls: radioGroup1 (true
 * = install new, false = existing server, null = test server) selects the branch in each, and
 * InstallSQL writes the server, user and password boxes that RestoreDataBase later reads. The
 * install and restore steps run synchronously on the UI thread, staying visible only through
 * Application.DoEvents and control Update calls, while the file copy is async and continues after
 * its page is shown. Page validation handlers keep the wizard from moving forward until a folder
 * and a usable engine choice are given.
 */
using DevExpress.XtraEditors;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.WindowsAPICodePack.Shell;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Setup
{
    public partial class frmWizard : Setup.XtraForm1
    {
        public frmWizard()
        {
            InitializeComponent();
        }


        #region Function

        /// <summary>
        /// Streams the HTTP response to destinationPath in 8 KB chunks and reports progress as a 0
        /// to 100 percentage after each chunk; for example, 40,960 of 163,840 bytes reports 25.0.
        /// When the server sends no Content-Length, the file is still written but nothing is
        /// reported. Any failure is rethrown as a plain Exception carrying the original message and
        /// the original's inner exception, so callers cannot catch it by its specific type.
        /// </summary>
        public async Task DownloadFileWithProgress(string fileUrl, string destinationPath, IProgress<double> progress)
        {
            try
            {
                var handler = new HttpClientHandler();
                using (var client = new HttpClient(handler))
                {
                    // ResponseHeadersRead makes GetAsync return as soon as the headers arrive, so
                    // the body is read incrementally instead of first being buffered whole in
                    // memory.
                    using (var response = await client.GetAsync(fileUrl, HttpCompletionOption.ResponseHeadersRead))
                    {
                        response.EnsureSuccessStatusCode();

                        var totalBytes = response.Content.Headers.ContentLength;
                        // FileMode.Create truncates any existing file at the path, and the final
                        // true opens it for asynchronous I/O to match WriteAsync.
                        using (var contentStream = await response.Content.ReadAsStreamAsync())
                        using (var fileStream = new FileStream(destinationPath, FileMode.Create, FileAccess.Write, FileShare.None, 8192, true))
                        {
                            var buffer = new byte[8192];
                            long totalReadBytes = 0;
                            int readBytes;

                            while ((readBytes = await contentStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                            {
                                await fileStream.WriteAsync(buffer, 0, readBytes);
                                totalReadBytes += readBytes;

                                if (totalBytes.HasValue)
                                {
                                    progress.Report((double)totalReadBytes / totalBytes.Value * 100);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }

        }
        /// <summary>
        /// Asks the FTP server for a file's size in bytes over an SSL-secured connection;
        /// DownloadFromFtp uses the result as the denominator of its percentage.
        /// </summary>
        private long GetFileSize(string ftpUrl)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpUrl);
            request.Credentials = new NetworkCredential("<ftp-user>", "<ftp-password>");
            request.Method = WebRequestMethods.Ftp.GetFileSize;
            request.EnableSsl = true;

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                return response.ContentLength;
            }
        }
        /// <summary>
        /// Downloads FileName from the fixed FTP root into TargetPath, blocking the calling thread
        /// and driving the given progress bar directly. It makes three requests in turn: the size
        /// query, a directory listing that is only echoed to the console, and the binary download.
        /// A failure in any of them throws to the caller.
        /// </summary>
        private void DownloadFromFtp(string FileName, string TargetPath, DevExpress.XtraEditors.ProgressBarBaseControl progress)
        {
            string ftpFile = "ftp://pridatrosoft.example/" + FileName;
            long fileSize = GetFileSize(ftpFile);
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://pridatrosoft.example/");
            request.Method = WebRequestMethods.Ftp.ListDirectory;
            NetworkCredential credentials = new NetworkCredential("<ftp-user>", "<ftp-password>");
            request.Credentials = credentials;
            request.EnableSsl = true;
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Console.WriteLine(line);
                }
            }
            string localPath = Path.Combine(TargetPath, FileName);
            request = (FtpWebRequest)WebRequest.Create(ftpFile);
            request.Method = WebRequestMethods.Ftp.DownloadFile;


            request.Credentials = credentials;
            request.EnableSsl = true;
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = false;
            // The target folder is created when missing so that the FileStream below can open the
            // local file.
            if (!Directory.Exists(TargetPath))
            {
                Directory.CreateDirectory(TargetPath);
            }
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (Stream responseStream = response.GetResponseStream())
            using (FileStream fileStream = new FileStream(localPath, FileMode.Create))
            {
                byte[] buffer = new byte[1024 * 256];
                int bytesRead;
                long totalRead = 0;

                while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    fileStream.Write(buffer, 0, bytesRead);
                    totalRead += bytesRead;

                    // Integer percentage of bytes received; multiplying by 100 before dividing
                    // keeps precision, so 262,144 of 1,048,576 bytes gives 25. A size of zero or
                    // less leaves the bar at 0 until the final 100 below.
                    int percent = fileSize > 0
                        ? (int)((totalRead * 100L) / fileSize)
                        : 0;

                    progress.EditValue = percent;
                    // Update forces an immediate repaint, because this loop keeps the UI thread
                    // busy and no paint messages are processed until it returns.
                    progress.Update();
                }

                // Once the stream ends, the bar is set to 100 regardless of the last computed
                // value.
                progress.EditValue = 100;
                progress.Update();
            }


        }


        #endregion


        #region Event
        private void txtTarget_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var dlg = new DevExpress.XtraEditors.XtraFolderBrowserDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The path is copied only when the dialog is confirmed and returns a non-empty
                // folder, so cancelling keeps the current value.
                if (dlg.SelectedPath.Length > 0)
                {
                    txtTarget.Text = dlg.SelectedPath;
                }
            }
        }
        /// <summary>
        /// Blocks leaving the first page while the install folder is empty; the check ignores
        /// direction, so Back is blocked as well.
        /// </summary>
        private void wizardPage1_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
            if (txtTarget.Text.Length == 0)
            {
                e.Valid = false;
                e.ErrorText = "مسیر نصب، مشخص نشده است!";
            }
        }
        private void wizardPage1_Validated(object sender, EventArgs e)
        {
        }
        private void frmWizard_Load(object sender, EventArgs e)
        {
            string programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // Default install folder under Program Files, which the user can replace on the first
            // page.
            txtTarget.Text = Path.Combine(programFilesPath, "PridatroSoft");
            string downloadsPath = KnownFolders.Downloads.Path;
        }

        private void txtSQLSetup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                var dlg = new DevExpress.XtraEditors.XtraOpenFileDialog();
                // The filter limits the dialog to .exe files, matching the setup program that
                // InstallSQL later runs.
                dlg.Filter = "*.exe|*.exe";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtSQLSetup.Text = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "انتخاب برنامه نصب");
            }

        }
        /// <summary>
        /// Tests the existing-server credentials. The validation provider's required-field rules
        /// (server name and user must not be blank) are checked first, then a SQL-authentication
        /// connection to master is opened. On success the label reports it, and if the server
        /// collation differs from Persian_100_CI_AS (compared case-insensitively through ToUpper),
        /// a warning line is appended. Any exception, including the validation one, replaces the
        /// label text with its message.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                if (!dxValidationProvider1.Validate())
                {
                    throw new Exception("برخی از پارامترهای اتصال، تعیین نشده است!");
                }
                string connectionString = new SqlConnectionStringBuilder { DataSource = txtServerName.Text, InitialCatalog = "Master", UserID = txtUser.Text, Password = Convert.ToString(txtPassword.EditValue) }.ConnectionString;
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    lblConnectionStatus.Text = "اتصال با موفقیت برقرار شد!";
                    using (SqlCommand cmd = new SqlCommand("SELECT SERVERPROPERTY('Collation')", con))
                    {
                        string collation = cmd.ExecuteScalar()?.ToString();
                        if (collation.ToUpper() != "Persian_100_CI_AS".ToUpper())
                        {
                            lblConnectionStatus.Text += Environment.NewLine + "اخطار:" + "Collation سرور با Collation مورد استفاده نرم افزار هماهنگی ندارد!";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblConnectionStatus.Text = ex.Message;
            }
        }


        /// <summary>
        /// Runs only when moving forward. A null EditValue (the test-server option) passes with no
        /// check, true requires a SQL Server setup path, and false opens a connection with the
        /// entered credentials. Any exception becomes the page error text and keeps the wizard on
        /// this page.
        /// </summary>
        private void wizardPage2_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
            try
            {
                if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                {
                    if (radioGroup1.EditValue != null)
                    {
                        if ((bool)radioGroup1.EditValue == true && txtSQLSetup.Text.Length == 0)
                        {
                            throw new Exception("مسیر فایل  نصب SQL Server تعیین نشده است!");
                        }
                        if ((bool)radioGroup1.EditValue == false)
                        {
                            // Validate marks blank server or user fields with error icons; the
                            // move is blocked by the connection attempt below rather than by this
                            // result.
                            dxValidationProvider1.Validate();
                            string connectionString = new SqlConnectionStringBuilder { DataSource = txtServerName.Text, InitialCatalog = "Master", UserID = txtUser.Text, Password = Convert.ToString(txtPassword.EditValue) }.ConnectionString;

                            using (SqlConnection con = new SqlConnection(connectionString))
                            {
                                con.Open();
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
                return;
            }

        }
        /// <summary>
        /// Enables exactly one settings group for each of the two boolean options, and disables
        /// both for the null test-server option, which needs no input.
        /// </summary>
        private void radioGroup1_EditValueChanged(object sender, EventArgs e)
        {
            if (radioGroup1.EditValue != null)
            {
                grpNewServer.Enabled = (bool)radioGroup1.EditValue;
                grpAvailableServer.Enabled = !(bool)radioGroup1.EditValue;
            }
            else
            {
                grpNewServer.Enabled = false;
                grpAvailableServer.Enabled = false;
            }
        }
        /// <summary>
        /// For the new-install option, writes the embedded configuration file to the temp folder,
        /// copies its SA password and instance name into the connection boxes, and runs the SQL
        /// Server setup elevated, waiting for it to exit. The other options hide the marquee bar
        /// and only change the label. Errors are shown in a message box and do not stop the wizard,
        /// which has already moved to this page.
        /// </summary>
        private void InstallSQL()
        {
            try
            {
                // The nullable cast lets the null test-server option fall through to the else
                // branch instead of throwing on unboxing.
                if ((bool?)radioGroup1.EditValue == true)
                {
                    var sqlSetupPath = txtSQLSetup.Text;
                    var iniContent = Setup.Properties.Resources.ConfigurationFile;
                    var tempPath = Path.GetTempPath();
                    var tempIni = Path.Combine(tempPath, "ConfigurationFile.ini");

                    File.WriteAllText(tempIni, iniContent);
                    // The file is read back line by line to extract values. Split('=')[1] takes
                    // the text between the first and second '=', and surrounding spaces and quotes
                    // are then trimmed, so INSTANCENAME="ABC" gives .\ABC, a named instance on the
                    // local machine.
                    foreach (var line in File.ReadLines(tempIni))
                    {
                        if (line.StartsWith("SAPWD=", StringComparison.OrdinalIgnoreCase))
                            txtPassword.EditValue = line.Split('=')[1].Trim().Trim('\"');
                        if (line.StartsWith("INSTANCENAME=", StringComparison.OrdinalIgnoreCase))
                            txtServerName.EditValue = ".\\" + line.Split('=')[1].Trim().Trim('\"');
                    }
                    // sa matches the SAPWD password just read; RestoreDataBase connects with these
                    // three boxes.
                    txtUser.EditValue = "sa";
                    var userAccount = System.Environment.UserDomainName + "\\" + Environment.UserName;
                    // UseShellExecute must be true for the runas verb to take effect, which makes
                    // Windows show an elevation prompt.
                    var psi = new ProcessStartInfo
                    {
                        FileName = sqlSetupPath,
                        Arguments = "/ConfigurationFile=\"" + tempIni + "\" /SQLSYSADMINACCOUNTS=\"" + userAccount + "\" /IACCEPTSQLSERVERLICENSETERMS",
                        UseShellExecute = true,
                        Verb = "runas"
                    };

                    var process = Process.Start(psi);
                    // Blocks the UI thread until setup finishes, so the window does not repaint in
                    // the meantime.
                    process.WaitForExit();
                    lblSqlInstall.Text = "پایان نصب SQL .";
                }
                else
                {
                    marqueeProgressBarControl1.Visible = false;
                    lblSqlInstall.Text = "SQL نصب شده است!";
                }

            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "نصب SQL");
            }

        }
        /// <summary>
        /// Closes the form only when the user confirms with Yes; answering No leaves the wizard on
        /// its current page.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show("آیا از لغو نصب ، اطمینان دارید؟", "هشدار", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.Close();
            }
        }
        /// <summary>
        /// For both boolean options, connects through SMO with the server, user and password boxes,
        /// downloads the backup into the server's data folder and restores it as the database, then
        /// creates a SQL login and adds it to sysadmin. The test-server option only fills the
        /// progress bar. Any exception is written into the status memo, together with its inner
        /// exception's full text, instead of being rethrown.
        /// </summary>
        private void RestoreDataBase()
        {
            try
            {
                if (radioGroup1.EditValue != null)
                {
                    lblRestoreState.Text = "در حال دریافت نسخه خام  بانک اطلاعاتی....";
                    // DoEvents lets the new status text paint before the blocking download starts.
                    Application.DoEvents();
                    var con = new ServerConnection(txtServerName.Text, txtUser.Text, txtPassword.Text);
                    var server = new Microsoft.SqlServer.Management.Smo.Server(con);
                    // Uses the server's default data-file folder when one is configured, and
                    // otherwise the folder of the master database.
                    var dataPath = server.Settings.DefaultFile.Length > 0 ? server.Settings.DefaultFile : server.Information.MasterDBPath;
                    DownloadFromFtp("Pridatro.bak", dataPath, progressBarControl1);
                    var backupFilePath = dataPath + "/Pridatro.bak";

                    lblRestoreState.Text = "در حال بازیابی بانک اطلاعاتی....";
                    Application.DoEvents();
                    var databaseName = "Pridatro";
                    // An existing database is switched to single-user and its connections are
                    // killed so that the replacing restore can get exclusive access.
                    if (server.Databases.Contains(databaseName))
                    {
                        server.Databases[databaseName].DatabaseOptions.UserAccess = DatabaseUserAccess.Single;
                        server.Databases[databaseName].Alter();
                        server.KillAllProcesses(databaseName);
                    }
                    var restore = new Restore();
                    restore.Database = databaseName;
                    restore.Action = RestoreActionType.Database;
                    restore.Devices.AddDevice(backupFilePath, DeviceType.File);

                    // ReplaceDatabase lets the restore overwrite an existing database of the same
                    // name.
                    restore.ReplaceDatabase = true;

                    restore.PercentComplete += new PercentCompleteEventHandler(Restore_PercentComplete);
                    // PercentComplete is raised at every 1 percent step.
                    restore.PercentCompleteNotification = 1;

                    restore.Complete += new ServerMessageEventHandler(Restore_Complete);
                    // ReadFileList returns one row per file stored in the backup, and its
                    // LogicalName and Type columns drive the relocation below.
                    DataTable dt = restore.ReadFileList(server);

                    foreach (DataRow row in dt.Rows)
                    {
                        var logicalName = row["LogicalName"].ToString();
                        var fileType = row["Type"].ToString(); // L = Log, D = Data

                        // Each log file is moved to dataPath\<database>.ldf and each data file to
                        // dataPath\<database>.mdf; other file types keep the paths recorded in the
                        // backup.
                        if (fileType == "L")
                        {
                            restore.RelocateFiles.Add(new RelocateFile(
                                logicalName,
                                dataPath + "\\" + databaseName + ".ldf"));
                        }
                        else if (fileType == "D")
                        {
                            restore.RelocateFiles.Add(new RelocateFile(
                                logicalName,
                                dataPath + "\\" + databaseName + ".mdf"));
                        }
                    }
                    // Runs synchronously; the PercentComplete and Complete handlers fire during
                    // this call.
                    restore.SqlRestore(server);

                    // Returns the database to multi-user access once the restore has finished.
                    server.Databases[databaseName].DatabaseOptions.UserAccess = DatabaseUserAccess.Multiple;
                    server.Databases[databaseName].Alter();

                    var newLogin = new Login(server, "PridatroUser");
                    newLogin.LoginType = LoginType.SqlLogin;
                    // Turns off Windows password-policy checks for this login, so the password
                    // given below is not tested against that policy.
                    newLogin.PasswordPolicyEnforced = false;
                    newLogin.Create("<db-login-password>");
                    server.Roles["sysadmin"].AddMember("PridatroUser");
                }

                else
                {
                    progressBarControl1.EditValue = 100;
                    progressBarControl1.Update();
                }
            }
            catch (Exception ex)
            {
                lblRestoreState.Text = ex.Message + Environment.NewLine + ex.InnerException?.ToString();
            }

        }


        /// <summary>
        /// Invoke runs the assignment on the UI thread, whichever thread SMO raises the event on.
        /// </summary>
        private void Restore_PercentComplete(object sender, PercentCompleteEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate
            {
                progressBarControl1.EditValue = e.Percent;
            });
            progressBarControl1.Update();
        }
        /// <summary>
        /// Replaces the status memo text once the restore reports completion.
        /// </summary>
        private void Restore_Complete(object sender, ServerMessageEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate
            {
                lblRestoreState.Text = "بانک اطلاعاتی با موفقیت بازنشانی شد!";
            });

        }
        /// <summary>
        /// Because this is async void, the caller gets control back at the first await, so the page
        /// change finishes while the download continues, and exceptions never reach the caller but
        /// end up in the status memo. The steps are: download the archive unless it is already
        /// present, delete any earlier extracted folder, extract into the install folder, delete
        /// the archive and create a desktop shortcut to the extracted executable.
        /// </summary>
        private async void CopyFiles()
        {
            try
            {
                lblCopyStatus.Text = "در حال دریافت فایل ها از سرور...";
                Application.DoEvents();
                // A Progress<T> created here on the UI thread posts each report back to that
                // thread, so the lambda may touch controls; the label shows one decimal, for
                // example 42.3%.
                var progress = new Progress<double>(percent =>
                {
                    progressBarControl2.EditValue = (int)percent;
                    progressBarControl2.Update();
                    lblCopyStatus.Text = $"در حال دانلود: {percent:F1}%";
                    Application.DoEvents();
                });
                
                try
                {
                    // An archive left by an earlier run is reused, and the download is skipped.
                    if (!File.Exists(txtTarget.Text + "/Debug.zip"))
                    {
                        if (!Directory.Exists(txtTarget.Text))
                        {
                            Directory.CreateDirectory(txtTarget.Text);
                        }
                        // Writing to a .part name and renaming only after a complete download
                        // keeps a broken transfer from passing the File.Exists check above on the
                        // next run.
                        await DownloadFileWithProgress("https://pridatrosoft.example/wp-content/uploads/2026/06/debug.zip", txtTarget.Text + @"/Debug.zip.part", progress);
                        File.Move(txtTarget.Text + "/Debug.zip.part", txtTarget.Text + "/Debug.zip");
                    }
                    DevExpress.XtraEditors.XtraMessageBox.Show("دانلود با موفقیت انجام شد!");
                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("خطا در دانلود: " + ex.Message);
                    // Rethrows after the message box so that the outer catch also stops the
                    // remaining steps and shows the message in the memo.
                    throw;
                }
                lblCopyStatus.Text = "در حال استخراج...";
                Application.DoEvents();
                // The old extracted folder is removed first, because ZipFile.ExtractToDirectory
                // throws when a file it would write already exists.
                if (Directory.Exists(txtTarget.Text + @"/Debug"))
                {
                    Directory.Delete(txtTarget.Text + @"/Debug", true);
                }
                if (File.Exists(txtTarget.Text + "/Debug.zip"))
                {
                    ZipFile.ExtractToDirectory(txtTarget.Text + "/Debug.zip", txtTarget.Text);

                }
                // File.Delete does nothing if the archive is absent.
                File.Delete(txtTarget.Text + @"/Debug.zip");
                CreateDesktopShortcut("Pridatro", txtTarget.Text + @"/Debug/PRIDATRO.exe");
                lblCopyStatus.Text = "انتقال فایل ها با موفقیت انجام شد!";
            }
            catch (Exception ex)
            {
                lblCopyStatus.Text = ex.Message;
            }
        }
        /// <summary>
        /// Writes a .lnk file on the current user's desktop through the Windows Script Host shell
        /// COM object. The object is created from its CLSID and driven through dynamic late
        /// binding, so no interop assembly is needed.
        /// </summary>
        public void CreateDesktopShortcut(string shortcutName, string targetPath, string description = "", string iconPath = "")
        {
            // مسیر دسکتاپ کاربر فعلی
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            // مسیر فایل میانبر
            string shortcutPath = Path.Combine(desktopPath, shortcutName + ".lnk");

            // ایجاد میانبر با استفاده از WSH
            Type t = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")); // CLSID_WshShell
            dynamic shell = Activator.CreateInstance(t);

            var shortcut = shell.CreateShortcut(shortcutPath);

            // تنظیمات میانبر
            shortcut.TargetPath = targetPath;
            // The working directory is the folder that contains the target, so relative paths used
            // by the launched program resolve there.
            shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);
            shortcut.Description = description;
            if (!string.IsNullOrEmpty(iconPath))
                shortcut.IconLocation = iconPath;

            // ذخیره میانبر
            shortcut.Save();

        }

        /// <summary>
        /// Each long step runs only on a forward move from the page just before it: wizardPage2 to
        /// 3 installs SQL, 3 to 4 restores the database, and 4 to 5 copies the files. Moving Back
        /// and then Next again over the same pair repeats that step. The install and restore steps
        /// block this handler, while the copy returns at its first await.
        /// </summary>
        private void wizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            if (e.Page == wizardPage3 && e.PrevPage == wizardPage2)
            {
                InstallSQL();
            }
            if (e.Page == wizardPage4 && e.PrevPage == wizardPage3)
            {

                RestoreDataBase();
            }
            if (e.Page == wizardPage5 && e.PrevPage == wizardPage4)
            {
                CopyFiles();
            }
        }

        /// <summary>
        /// Finish only closes the form, since all of the work was done during the page changes.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            this.Close();
        }
        #endregion


    }
}
