namespace Setup
{
    partial class frmWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraEditors.ButtonEdit txtTarget;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.GroupControl grpNewServer;
        private DevExpress.XtraEditors.GroupControl grpAvailableServer;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.ButtonEdit txtSQLSetup;
        private DevExpress.XtraEditors.SimpleButton btnTestConnection;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit txtUser;
        private DevExpress.XtraEditors.TextEdit txtServerName;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.LabelControl lblConnectionStatus;
        private DevExpress.XtraWizard.WizardPage wizardPage3;
        private DevExpress.XtraEditors.LabelControl lblSqlInstall;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private DevExpress.XtraWizard.WizardPage wizardPage4;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.MemoEdit lblRestoreState;
        private DevExpress.XtraWizard.WizardPage wizardPage5;
        private DevExpress.XtraEditors.MemoEdit lblCopyStatus;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule4 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule5 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTarget = new DevExpress.XtraEditors.ButtonEdit();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.grpNewServer = new DevExpress.XtraEditors.GroupControl();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSQLSetup = new DevExpress.XtraEditors.ButtonEdit();
            this.grpAvailableServer = new DevExpress.XtraEditors.GroupControl();
            this.lblConnectionStatus = new DevExpress.XtraEditors.LabelControl();
            this.txtServerName = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.btnTestConnection = new DevExpress.XtraEditors.SimpleButton();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUser = new DevExpress.XtraEditors.TextEdit();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.wizardPage3 = new DevExpress.XtraWizard.WizardPage();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.lblSqlInstall = new DevExpress.XtraEditors.LabelControl();
            this.wizardPage4 = new DevExpress.XtraWizard.WizardPage();
            this.lblRestoreState = new DevExpress.XtraEditors.MemoEdit();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.wizardPage5 = new DevExpress.XtraWizard.WizardPage();
            this.lblCopyStatus = new DevExpress.XtraEditors.MemoEdit();
            this.progressBarControl2 = new DevExpress.XtraEditors.ProgressBarControl();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTarget.Properties)).BeginInit();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpNewServer)).BeginInit();
            this.grpNewServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSQLSetup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAvailableServer)).BeginInit();
            this.grpAvailableServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.wizardPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblRestoreState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.wizardPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCopyStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.CancelText = "انصراف";
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage2);
            this.wizardControl1.Controls.Add(this.wizardPage3);
            this.wizardControl1.Controls.Add(this.wizardPage4);
            this.wizardControl1.Controls.Add(this.wizardPage5);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.FinishText = "&پایان";
            this.wizardControl1.HelpText = "@راهنما";
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextText = "&بعدی>";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3,
            this.wizardPage4,
            this.wizardPage5,
            this.completionWizardPage1});
            this.wizardControl1.PreviousText = "<&قبلی";
            this.wizardControl1.Size = new System.Drawing.Size(800, 450);
            this.wizardControl1.Text = "";
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = "این برنامه ، به شما در نصب نرم افزار سپهرآوا به صورت مرحله به مرحله، کمک می کند!";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.ProceedText = "برای ادامه بر روی دکمه«بعدی»  کلیک کنید";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(583, 318);
            this.welcomeWizardPage1.Text = "به برنامه نصب نرم افزار سپهرآوا خوش آمدید";
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.txtTarget);
            this.wizardPage1.DescriptionText = "لطفا پوشه مورد نظر خود برای نصب برنامه را انتخاب نمایید";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(768, 307);
            this.wizardPage1.Text = "انتخاب محل نصب برنامه";
            this.wizardPage1.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPage1_PageValidating);
            this.wizardPage1.Validated += new System.EventHandler(this.wizardPage1_Validated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(662, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "محل نصب برنامه:";
            // 
            // txtTarget
            // 
            this.txtTarget.Location = new System.Drawing.Point(78, 16);
            this.txtTarget.Name = "txtTarget";
            this.txtTarget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtTarget.Size = new System.Drawing.Size(578, 20);
            this.txtTarget.TabIndex = 0;
            this.txtTarget.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtTarget_ButtonClick);
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.FinishText = "نصب برنامه با موفقیت انجام شد!";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.ProceedText = "برای بستن، بر روی کلید پایان، کلیک کنید!";
            this.completionWizardPage1.Size = new System.Drawing.Size(583, 318);
            this.completionWizardPage1.Text = "خاتمه عملیات";
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.splitContainerControl1);
            this.wizardPage2.Controls.Add(this.radioGroup1);
            this.wizardPage2.DescriptionText = "لطفا یکی از حالت های مرتبط با وضعیت نصب پایگاه داده را انتخاب کنید";
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(768, 307);
            this.wizardPage2.Text = "انتخاب نحوه نصب موتور پایگاه داده";
            this.wizardPage2.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPage2_PageValidating);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 53);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.grpNewServer);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.grpAvailableServer);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(768, 254);
            this.splitContainerControl1.SplitterPosition = 361;
            this.splitContainerControl1.TabIndex = 1;
            // 
            // grpNewServer
            // 
            this.grpNewServer.Controls.Add(this.label4);
            this.grpNewServer.Controls.Add(this.txtSQLSetup);
            this.grpNewServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpNewServer.Location = new System.Drawing.Point(0, 0);
            this.grpNewServer.Name = "grpNewServer";
            this.grpNewServer.Size = new System.Drawing.Size(361, 254);
            this.grpNewServer.TabIndex = 0;
            this.grpNewServer.Text = "سرویس جدید";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(294, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "برنامه نصب:";
            // 
            // txtSQLSetup
            // 
            this.txtSQLSetup.Location = new System.Drawing.Point(21, 53);
            this.txtSQLSetup.Name = "txtSQLSetup";
            this.txtSQLSetup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtSQLSetup.Size = new System.Drawing.Size(267, 20);
            this.txtSQLSetup.TabIndex = 0;
            this.txtSQLSetup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSQLSetup_ButtonClick);
            // 
            // grpAvailableServer
            // 
            this.grpAvailableServer.Controls.Add(this.lblConnectionStatus);
            this.grpAvailableServer.Controls.Add(this.txtServerName);
            this.grpAvailableServer.Controls.Add(this.label5);
            this.grpAvailableServer.Controls.Add(this.btnTestConnection);
            this.grpAvailableServer.Controls.Add(this.txtPassword);
            this.grpAvailableServer.Controls.Add(this.label3);
            this.grpAvailableServer.Controls.Add(this.label2);
            this.grpAvailableServer.Controls.Add(this.txtUser);
            this.grpAvailableServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpAvailableServer.Enabled = false;
            this.grpAvailableServer.Location = new System.Drawing.Point(0, 0);
            this.grpAvailableServer.Name = "grpAvailableServer";
            this.grpAvailableServer.Size = new System.Drawing.Size(397, 254);
            this.grpAvailableServer.TabIndex = 1;
            this.grpAvailableServer.Text = "سرویس موجود";
            // 
            // lblConnectionStatus
            // 
            this.lblConnectionStatus.Location = new System.Drawing.Point(160, 211);
            this.lblConnectionStatus.Name = "lblConnectionStatus";
            this.lblConnectionStatus.Size = new System.Drawing.Size(48, 13);
            this.lblConnectionStatus.TabIndex = 12;
            this.lblConnectionStatus.Text = "********";
            // 
            // txtServerName
            // 
            this.txtServerName.EditValue = ".";
            this.txtServerName.Location = new System.Drawing.Point(70, 26);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(185, 20);
            this.txtServerName.TabIndex = 11;
            conditionValidationRule4.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule4.ErrorText = "*";
            this.dxValidationProvider1.SetValidationRule(this.txtServerName, conditionValidationRule4);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(275, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "نام سرور:";
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.ImageOptions.ImageUri.Uri = "icon%20builder/actions_database";
            this.btnTestConnection.Location = new System.Drawing.Point(70, 152);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(109, 37);
            this.btnTestConnection.TabIndex = 9;
            this.btnTestConnection.Text = "اتصال";
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(70, 109);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(185, 20);
            this.txtPassword.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(270, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "کلمه عبور:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(270, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "نام کاربری:";
            // 
            // txtUser
            // 
            this.txtUser.EditValue = "sa";
            this.txtUser.Location = new System.Drawing.Point(70, 68);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(185, 20);
            this.txtUser.TabIndex = 5;
            conditionValidationRule5.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule5.ErrorText = "*";
            this.dxValidationProvider1.SetValidationRule(this.txtUser, conditionValidationRule5);
            // 
            // radioGroup1
            // 
            this.radioGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioGroup1.EditValue = true;
            this.radioGroup1.Location = new System.Drawing.Point(0, 0);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Columns = 3;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "نصب سرویس جدید Microsoft SQL Server"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "اتصال به سرور موجود"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "اتصال به سرور تست")});
            this.radioGroup1.Size = new System.Drawing.Size(768, 53);
            this.radioGroup1.TabIndex = 0;
            this.radioGroup1.EditValueChanged += new System.EventHandler(this.radioGroup1_EditValueChanged);
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(this.marqueeProgressBarControl1);
            this.wizardPage3.Controls.Add(this.lblSqlInstall);
            this.wizardPage3.DescriptionText = "برنامه SQL Server در حال نصب است!";
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(768, 307);
            this.wizardPage3.Text = "نصب SQL Server";
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(95, 83);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(549, 18);
            this.marqueeProgressBarControl1.TabIndex = 1;
            // 
            // lblSqlInstall
            // 
            this.lblSqlInstall.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.lblSqlInstall.Appearance.Options.UseFont = true;
            this.lblSqlInstall.Location = new System.Drawing.Point(544, 17);
            this.lblSqlInstall.Name = "lblSqlInstall";
            this.lblSqlInstall.Size = new System.Drawing.Size(210, 24);
            this.lblSqlInstall.TabIndex = 0;
            this.lblSqlInstall.Text = "در حال نصب SQL Server ";
            // 
            // wizardPage4
            // 
            this.wizardPage4.Controls.Add(this.lblRestoreState);
            this.wizardPage4.Controls.Add(this.progressBarControl1);
            this.wizardPage4.DescriptionText = "لطفا تاتکمیل عملیات، منتظر بمانید.";
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Size = new System.Drawing.Size(768, 307);
            this.wizardPage4.Text = "ایجاد بانک اطلاعاتی";
            // 
            // lblRestoreState
            // 
            this.lblRestoreState.Location = new System.Drawing.Point(3, 53);
            this.lblRestoreState.Name = "lblRestoreState";
            this.lblRestoreState.Properties.ReadOnly = true;
            this.lblRestoreState.Size = new System.Drawing.Size(765, 254);
            this.lblRestoreState.TabIndex = 2;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(57, 29);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(648, 18);
            this.progressBarControl1.TabIndex = 1;
            // 
            // wizardPage5
            // 
            this.wizardPage5.Controls.Add(this.lblCopyStatus);
            this.wizardPage5.Controls.Add(this.progressBarControl2);
            this.wizardPage5.DescriptionText = "فایل های برنامه از سرور دریافت و در مسیر برنامه قرار خواهد گرفت. ";
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Size = new System.Drawing.Size(768, 307);
            this.wizardPage5.Text = "انتقال فایل های برنامه";
            // 
            // lblCopyStatus
            // 
            this.lblCopyStatus.Location = new System.Drawing.Point(2, 38);
            this.lblCopyStatus.Name = "lblCopyStatus";
            this.lblCopyStatus.Properties.ReadOnly = true;
            this.lblCopyStatus.Size = new System.Drawing.Size(765, 254);
            this.lblCopyStatus.TabIndex = 4;
            // 
            // progressBarControl2
            // 
            this.progressBarControl2.Location = new System.Drawing.Point(56, 14);
            this.progressBarControl2.Name = "progressBarControl2";
            this.progressBarControl2.Properties.ShowTitle = true;
            this.progressBarControl2.Size = new System.Drawing.Size(648, 18);
            this.progressBarControl2.TabIndex = 3;
            // 
            // frmWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.wizardControl1);
            this.IconOptions.ImageUri.Uri = "setup/properties";
            this.Name = "frmWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "نصب";
            this.Load += new System.EventHandler(this.frmWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTarget.Properties)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpNewServer)).EndInit();
            this.grpNewServer.ResumeLayout(false);
            this.grpNewServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSQLSetup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAvailableServer)).EndInit();
            this.grpAvailableServer.ResumeLayout(false);
            this.grpAvailableServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.wizardPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblRestoreState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.wizardPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblCopyStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
