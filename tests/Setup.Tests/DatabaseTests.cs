using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;
using static Setup.Tests.Ui;

namespace Setup.Tests
{
    /// <summary>Needs the SQL Server stand-in that stubs/hosts starts as ".".</summary>
    public class DatabaseTests
    {
        const string Connected = "اتصال با موفقیت برقرار شد!";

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
                Assert.Equal(Connected + Environment.NewLine + "اخطار:Collation سرور با Collation مورد استفاده نرم افزار هماهنگی ندارد!", status.Text);

                password.Text = "wrong";
                Press(wizard, "btnTestConnection");
                Assert.StartsWith("Login failed for user 'sa'.", status.Text);
                Assert.StartsWith("Login failed for user 'sa'.", Answer("OK", () => Press(wizard, "btnNext")));
                Assert.Equal("wizardPage2", Page(wizard).Name);

                password.Text = SaPassword;
                Press(wizard, "btnNext");
                Assert.Equal("wizardPage3", Page(wizard).Name);
            }
        }

        [Fact]
        public void New_server_runs_the_chosen_setup_with_the_configuration_file()
        {
            var setup = Path.Combine(Root, "stubs/SqlServer/bin/Debug/net48/SqlServer.exe");
            using (var wizard = Start())
            {
                Press(wizard, "btnNext");
                Press(wizard, "btnNext");
                WhenShown(dialog =>
                {
                    dialog.Controls.OfType<ComboBox>().Single(box => box.Text == "").Text = setup;
                    dialog.Controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
                }, () => Get<Control>(wizard, "txtSQLSetup").Controls.OfType<Button>().Single().PerformClick());
                Assert.Equal(setup, Get<Control>(wizard, "txtSQLSetup").Text);

                Press(wizard, "btnNext");
                Assert.Equal("پایان نصب SQL .", Get<LabelControl>(wizard, "lblSqlInstall").Text);
                Assert.Equal(new[] { @".\PRIDATRO", "sa", "<sa-password>" }, new[] { "txtServerName", "txtUser", "txtPassword" }.Select(name => Get<Control>(wizard, name).Text));

                Press(wizard, "btnPrevious");
                Choose(wizard, 1);
                Press(wizard, "btnTestConnection");
                Assert.Equal(Connected, Get<LabelControl>(wizard, "lblConnectionStatus").Text);
            }
        }
    }
}
