namespace BrataBex.SmartActivity.Agent
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelLicenseKey = new System.Windows.Forms.Label();
            this.textLicenseKey = new System.Windows.Forms.TextBox();
            this.textTimeCard10ApiUrl = new System.Windows.Forms.TextBox();
            this.labelTimeCard10ApiUrl = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.textTimeCard10Username = new System.Windows.Forms.TextBox();
            this.labelTimeCard10Username = new System.Windows.Forms.Label();
            this.textTimeCard10Password = new System.Windows.Forms.TextBox();
            this.labelTimeCard10Password = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonAdvancedSettings = new System.Windows.Forms.Button();
            this.groupAdvancedSettings = new System.Windows.Forms.GroupBox();
            this.checkBookableActions = new System.Windows.Forms.CheckedListBox();
            this.labelBookableActions = new System.Windows.Forms.Label();
            this.labelAdminPassword = new System.Windows.Forms.Label();
            this.labelLogLevel = new System.Windows.Forms.Label();
            this.comboLogLevel = new System.Windows.Forms.ComboBox();
            this.checkDemoMode = new System.Windows.Forms.CheckBox();
            this.labelDemoModeOpenLogs = new System.Windows.Forms.LinkLabel();
            this.labelDemoMode = new System.Windows.Forms.Label();
            this.labelInactivityNotificationTimeoutPostfix = new System.Windows.Forms.Label();
            this.labelInactivityReportingTimeoutPostfix = new System.Windows.Forms.Label();
            this.labelInactivityReportingTimeout = new System.Windows.Forms.Label();
            this.labelInactivityNotificationTimeout = new System.Windows.Forms.Label();
            this.numberInactivityReportingTimeout = new System.Windows.Forms.NumericUpDown();
            this.numberInactivityNotificationTimeout = new System.Windows.Forms.NumericUpDown();
            this.textInactivityNotificationText = new System.Windows.Forms.TextBox();
            this.labelInactivityNotificationText = new System.Windows.Forms.Label();
            this.textAdminPassword = new System.Windows.Forms.TextBox();
            this.groupAdvancedSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberInactivityReportingTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberInactivityNotificationTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLicenseKey
            // 
            this.labelLicenseKey.AutoSize = true;
            this.labelLicenseKey.Location = new System.Drawing.Point(13, 13);
            this.labelLicenseKey.Name = "labelLicenseKey";
            this.labelLicenseKey.Size = new System.Drawing.Size(83, 13);
            this.labelLicenseKey.TabIndex = 0;
            this.labelLicenseKey.Text = "Lizenzschlüssel:";
            // 
            // textLicenseKey
            // 
            this.textLicenseKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textLicenseKey.Location = new System.Drawing.Point(159, 10);
            this.textLicenseKey.Name = "textLicenseKey";
            this.textLicenseKey.Size = new System.Drawing.Size(433, 20);
            this.textLicenseKey.TabIndex = 0;
            this.textLicenseKey.MouseEnter += new System.EventHandler(this.textLicenseKey_MouseEnter);
            // 
            // textTimeCard10ApiUrl
            // 
            this.textTimeCard10ApiUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textTimeCard10ApiUrl.Location = new System.Drawing.Point(159, 36);
            this.textTimeCard10ApiUrl.Name = "textTimeCard10ApiUrl";
            this.textTimeCard10ApiUrl.Size = new System.Drawing.Size(433, 20);
            this.textTimeCard10ApiUrl.TabIndex = 1;
            this.textTimeCard10ApiUrl.MouseEnter += new System.EventHandler(this.textTimeCard10ApiUrl_MouseEnter);
            // 
            // labelTimeCard10ApiUrl
            // 
            this.labelTimeCard10ApiUrl.AutoSize = true;
            this.labelTimeCard10ApiUrl.Location = new System.Drawing.Point(13, 39);
            this.labelTimeCard10ApiUrl.Name = "labelTimeCard10ApiUrl";
            this.labelTimeCard10ApiUrl.Size = new System.Drawing.Size(82, 13);
            this.labelTimeCard10ApiUrl.TabIndex = 2;
            this.labelTimeCard10ApiUrl.Text = "timeCard 10 Url:";
            // 
            // textTimeCard10Username
            // 
            this.textTimeCard10Username.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textTimeCard10Username.Location = new System.Drawing.Point(159, 62);
            this.textTimeCard10Username.Name = "textTimeCard10Username";
            this.textTimeCard10Username.Size = new System.Drawing.Size(433, 20);
            this.textTimeCard10Username.TabIndex = 2;
            this.textTimeCard10Username.MouseEnter += new System.EventHandler(this.textTimeCard10Username_MouseEnter);
            // 
            // labelTimeCard10Username
            // 
            this.labelTimeCard10Username.AutoSize = true;
            this.labelTimeCard10Username.Location = new System.Drawing.Point(13, 65);
            this.labelTimeCard10Username.Name = "labelTimeCard10Username";
            this.labelTimeCard10Username.Size = new System.Drawing.Size(137, 13);
            this.labelTimeCard10Username.TabIndex = 4;
            this.labelTimeCard10Username.Text = "timeCard 10 Benutzername:";
            // 
            // textTimeCard10Password
            // 
            this.textTimeCard10Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textTimeCard10Password.Location = new System.Drawing.Point(159, 88);
            this.textTimeCard10Password.Name = "textTimeCard10Password";
            this.textTimeCard10Password.PasswordChar = '*';
            this.textTimeCard10Password.Size = new System.Drawing.Size(433, 20);
            this.textTimeCard10Password.TabIndex = 3;
            this.textTimeCard10Password.MouseEnter += new System.EventHandler(this.textTimeCard10Password_MouseEnter);
            // 
            // labelTimeCard10Password
            // 
            this.labelTimeCard10Password.AutoSize = true;
            this.labelTimeCard10Password.Location = new System.Drawing.Point(13, 91);
            this.labelTimeCard10Password.Name = "labelTimeCard10Password";
            this.labelTimeCard10Password.Size = new System.Drawing.Size(112, 13);
            this.labelTimeCard10Password.TabIndex = 6;
            this.labelTimeCard10Password.Text = "timeCard 10 Passwort:";
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(500, 114);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(92, 23);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "Übernehmen";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonAdvancedSettings
            // 
            this.buttonAdvancedSettings.Location = new System.Drawing.Point(12, 114);
            this.buttonAdvancedSettings.Name = "buttonAdvancedSettings";
            this.buttonAdvancedSettings.Size = new System.Drawing.Size(138, 23);
            this.buttonAdvancedSettings.TabIndex = 5;
            this.buttonAdvancedSettings.Text = "Erweiterte Einstellungen";
            this.buttonAdvancedSettings.UseVisualStyleBackColor = true;
            this.buttonAdvancedSettings.Click += new System.EventHandler(this.buttonAdvancedSettings_Click);
            // 
            // groupAdvancedSettings
            // 
            this.groupAdvancedSettings.Controls.Add(this.checkBookableActions);
            this.groupAdvancedSettings.Controls.Add(this.labelBookableActions);
            this.groupAdvancedSettings.Controls.Add(this.labelAdminPassword);
            this.groupAdvancedSettings.Controls.Add(this.labelLogLevel);
            this.groupAdvancedSettings.Controls.Add(this.comboLogLevel);
            this.groupAdvancedSettings.Controls.Add(this.checkDemoMode);
            this.groupAdvancedSettings.Controls.Add(this.labelDemoModeOpenLogs);
            this.groupAdvancedSettings.Controls.Add(this.labelDemoMode);
            this.groupAdvancedSettings.Controls.Add(this.labelInactivityNotificationTimeoutPostfix);
            this.groupAdvancedSettings.Controls.Add(this.labelInactivityReportingTimeoutPostfix);
            this.groupAdvancedSettings.Controls.Add(this.labelInactivityReportingTimeout);
            this.groupAdvancedSettings.Controls.Add(this.labelInactivityNotificationTimeout);
            this.groupAdvancedSettings.Controls.Add(this.numberInactivityReportingTimeout);
            this.groupAdvancedSettings.Controls.Add(this.numberInactivityNotificationTimeout);
            this.groupAdvancedSettings.Controls.Add(this.textInactivityNotificationText);
            this.groupAdvancedSettings.Controls.Add(this.labelInactivityNotificationText);
            this.groupAdvancedSettings.Location = new System.Drawing.Point(-1, 143);
            this.groupAdvancedSettings.Name = "groupAdvancedSettings";
            this.groupAdvancedSettings.Size = new System.Drawing.Size(605, 276);
            this.groupAdvancedSettings.TabIndex = 16;
            this.groupAdvancedSettings.TabStop = false;
            // 
            // checkBookableActions
            // 
            this.checkBookableActions.CheckOnClick = true;
            this.checkBookableActions.FormattingEnabled = true;
            this.checkBookableActions.Items.AddRange(new object[] {
            "Inaktivität (Maus/Tastatur)",
            "Benutzer anmelden/abmelden",
            "Sitzung sperren/entsperren",
            "Energie sparen/Ruhezustand",
            "Computer herunterfahren"});
            this.checkBookableActions.Location = new System.Drawing.Point(160, 182);
            this.checkBookableActions.Name = "checkBookableActions";
            this.checkBookableActions.Size = new System.Drawing.Size(432, 79);
            this.checkBookableActions.TabIndex = 33;
            // 
            // labelBookableActions
            // 
            this.labelBookableActions.AutoSize = true;
            this.labelBookableActions.Location = new System.Drawing.Point(15, 185);
            this.labelBookableActions.Name = "labelBookableActions";
            this.labelBookableActions.Size = new System.Drawing.Size(119, 13);
            this.labelBookableActions.TabIndex = 32;
            this.labelBookableActions.Text = "Zu buchende Aktionen:";
            // 
            // labelAdminPassword
            // 
            this.labelAdminPassword.AutoSize = true;
            this.labelAdminPassword.Location = new System.Drawing.Point(15, 158);
            this.labelAdminPassword.Name = "labelAdminPassword";
            this.labelAdminPassword.Size = new System.Drawing.Size(121, 13);
            this.labelAdminPassword.TabIndex = 31;
            this.labelAdminPassword.Text = "Admin Passwort ändern:";
            // 
            // labelLogLevel
            // 
            this.labelLogLevel.AutoSize = true;
            this.labelLogLevel.Location = new System.Drawing.Point(15, 131);
            this.labelLogLevel.Name = "labelLogLevel";
            this.labelLogLevel.Size = new System.Drawing.Size(106, 13);
            this.labelLogLevel.TabIndex = 29;
            this.labelLogLevel.Text = "Minimales Log Level:";
            // 
            // comboLogLevel
            // 
            this.comboLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLogLevel.FormattingEnabled = true;
            this.comboLogLevel.Items.AddRange(new object[] {
            "Verbose",
            "Information (Standard)",
            "Warnung",
            "Error"});
            this.comboLogLevel.Location = new System.Drawing.Point(160, 128);
            this.comboLogLevel.Name = "comboLogLevel";
            this.comboLogLevel.Size = new System.Drawing.Size(198, 21);
            this.comboLogLevel.TabIndex = 28;
            // 
            // checkDemoMode
            // 
            this.checkDemoMode.AutoSize = true;
            this.checkDemoMode.Location = new System.Drawing.Point(346, 104);
            this.checkDemoMode.Name = "checkDemoMode";
            this.checkDemoMode.Size = new System.Drawing.Size(15, 14);
            this.checkDemoMode.TabIndex = 27;
            this.checkDemoMode.UseVisualStyleBackColor = true;
            // 
            // labelDemoModeOpenLogs
            // 
            this.labelDemoModeOpenLogs.AutoSize = true;
            this.labelDemoModeOpenLogs.Location = new System.Drawing.Point(367, 104);
            this.labelDemoModeOpenLogs.Name = "labelDemoModeOpenLogs";
            this.labelDemoModeOpenLogs.Size = new System.Drawing.Size(76, 13);
            this.labelDemoModeOpenLogs.TabIndex = 26;
            this.labelDemoModeOpenLogs.TabStop = true;
            this.labelDemoModeOpenLogs.Text = "Logs anzeigen";
            this.labelDemoModeOpenLogs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelDemoModeOpenLogs_LinkClicked);
            // 
            // labelDemoMode
            // 
            this.labelDemoMode.AutoSize = true;
            this.labelDemoMode.Location = new System.Drawing.Point(14, 104);
            this.labelDemoMode.Name = "labelDemoMode";
            this.labelDemoMode.Size = new System.Drawing.Size(326, 13);
            this.labelDemoMode.TabIndex = 25;
            this.labelDemoMode.Text = "Demo-Modus (Buchungen werden nur in die Logdatei geschrieben):";
            // 
            // labelInactivityNotificationTimeoutPostfix
            // 
            this.labelInactivityNotificationTimeoutPostfix.AutoSize = true;
            this.labelInactivityNotificationTimeoutPostfix.Location = new System.Drawing.Point(344, 51);
            this.labelInactivityNotificationTimeoutPostfix.Name = "labelInactivityNotificationTimeoutPostfix";
            this.labelInactivityNotificationTimeoutPostfix.Size = new System.Drawing.Size(134, 13);
            this.labelInactivityNotificationTimeoutPostfix.TabIndex = 24;
            this.labelInactivityNotificationTimeoutPostfix.Text = "Sekunden (0 = Deaktiviert)";
            // 
            // labelInactivityReportingTimeoutPostfix
            // 
            this.labelInactivityReportingTimeoutPostfix.AutoSize = true;
            this.labelInactivityReportingTimeoutPostfix.Location = new System.Drawing.Point(364, 77);
            this.labelInactivityReportingTimeoutPostfix.Name = "labelInactivityReportingTimeoutPostfix";
            this.labelInactivityReportingTimeoutPostfix.Size = new System.Drawing.Size(56, 13);
            this.labelInactivityReportingTimeoutPostfix.TabIndex = 23;
            this.labelInactivityReportingTimeoutPostfix.Text = "Sekunden";
            // 
            // labelInactivityReportingTimeout
            // 
            this.labelInactivityReportingTimeout.AutoSize = true;
            this.labelInactivityReportingTimeout.Location = new System.Drawing.Point(14, 77);
            this.labelInactivityReportingTimeout.Name = "labelInactivityReportingTimeout";
            this.labelInactivityReportingTimeout.Size = new System.Drawing.Size(258, 13);
            this.labelInactivityReportingTimeout.TabIndex = 21;
            this.labelInactivityReportingTimeout.Text = "Erzeugen einer Inaktivitätsbuchung nach Ablauf von ";
            // 
            // labelInactivityNotificationTimeout
            // 
            this.labelInactivityNotificationTimeout.AutoSize = true;
            this.labelInactivityNotificationTimeout.Location = new System.Drawing.Point(14, 51);
            this.labelInactivityNotificationTimeout.Name = "labelInactivityNotificationTimeout";
            this.labelInactivityNotificationTimeout.Size = new System.Drawing.Size(238, 13);
            this.labelInactivityNotificationTimeout.TabIndex = 20;
            this.labelInactivityNotificationTimeout.Text = "Anzeige der Inaktivitätsmeldung nach Ablauf von";
            // 
            // numberInactivityReportingTimeout
            // 
            this.numberInactivityReportingTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numberInactivityReportingTimeout.Location = new System.Drawing.Point(278, 75);
            this.numberInactivityReportingTimeout.Maximum = new decimal(new int[] {
            604800,
            0,
            0,
            0});
            this.numberInactivityReportingTimeout.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numberInactivityReportingTimeout.Name = "numberInactivityReportingTimeout";
            this.numberInactivityReportingTimeout.Size = new System.Drawing.Size(80, 20);
            this.numberInactivityReportingTimeout.TabIndex = 18;
            this.numberInactivityReportingTimeout.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // numberInactivityNotificationTimeout
            // 
            this.numberInactivityNotificationTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numberInactivityNotificationTimeout.Location = new System.Drawing.Point(258, 49);
            this.numberInactivityNotificationTimeout.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.numberInactivityNotificationTimeout.Name = "numberInactivityNotificationTimeout";
            this.numberInactivityNotificationTimeout.Size = new System.Drawing.Size(80, 20);
            this.numberInactivityNotificationTimeout.TabIndex = 17;
            // 
            // textInactivityNotificationText
            // 
            this.textInactivityNotificationText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textInactivityNotificationText.Location = new System.Drawing.Point(160, 23);
            this.textInactivityNotificationText.Name = "textInactivityNotificationText";
            this.textInactivityNotificationText.Size = new System.Drawing.Size(432, 20);
            this.textInactivityNotificationText.TabIndex = 16;
            // 
            // labelInactivityNotificationText
            // 
            this.labelInactivityNotificationText.AutoSize = true;
            this.labelInactivityNotificationText.Location = new System.Drawing.Point(14, 26);
            this.labelInactivityNotificationText.Name = "labelInactivityNotificationText";
            this.labelInactivityNotificationText.Size = new System.Drawing.Size(117, 13);
            this.labelInactivityNotificationText.TabIndex = 19;
            this.labelInactivityNotificationText.Text = "Meldung bei Inaktivität:";
            // 
            // textAdminPassword
            // 
            this.textAdminPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textAdminPassword.Location = new System.Drawing.Point(160, 298);
            this.textAdminPassword.Name = "textAdminPassword";
            this.textAdminPassword.PasswordChar = '*';
            this.textAdminPassword.Size = new System.Drawing.Size(432, 20);
            this.textAdminPassword.TabIndex = 30;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 416);
            this.Controls.Add(this.textAdminPassword);
            this.Controls.Add(this.groupAdvancedSettings);
            this.Controls.Add(this.buttonAdvancedSettings);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textTimeCard10Password);
            this.Controls.Add(this.labelTimeCard10Password);
            this.Controls.Add(this.textTimeCard10Username);
            this.Controls.Add(this.labelTimeCard10Username);
            this.Controls.Add(this.textTimeCard10ApiUrl);
            this.Controls.Add(this.labelTimeCard10ApiUrl);
            this.Controls.Add(this.textLicenseKey);
            this.Controls.Add(this.labelLicenseKey);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(620, 455);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(620, 185);
            this.Name = "SettingsForm";
            this.Opacity = 0.95D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "Einstellungen";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.groupAdvancedSettings.ResumeLayout(false);
            this.groupAdvancedSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberInactivityReportingTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberInactivityNotificationTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelLicenseKey;
        private System.Windows.Forms.TextBox textLicenseKey;
        private System.Windows.Forms.TextBox textTimeCard10ApiUrl;
        private System.Windows.Forms.Label labelTimeCard10ApiUrl;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TextBox textTimeCard10Username;
        private System.Windows.Forms.Label labelTimeCard10Username;
        private System.Windows.Forms.TextBox textTimeCard10Password;
        private System.Windows.Forms.Label labelTimeCard10Password;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonAdvancedSettings;
        private System.Windows.Forms.GroupBox groupAdvancedSettings;
        private System.Windows.Forms.Label labelInactivityReportingTimeout;
        private System.Windows.Forms.Label labelInactivityNotificationTimeout;
        private System.Windows.Forms.NumericUpDown numberInactivityReportingTimeout;
        private System.Windows.Forms.NumericUpDown numberInactivityNotificationTimeout;
        private System.Windows.Forms.TextBox textInactivityNotificationText;
        private System.Windows.Forms.Label labelInactivityNotificationText;
        private System.Windows.Forms.Label labelInactivityReportingTimeoutPostfix;
        private System.Windows.Forms.Label labelInactivityNotificationTimeoutPostfix;
        private System.Windows.Forms.CheckBox checkDemoMode;
        private System.Windows.Forms.LinkLabel labelDemoModeOpenLogs;
        private System.Windows.Forms.Label labelDemoMode;
        private System.Windows.Forms.Label labelLogLevel;
        private System.Windows.Forms.ComboBox comboLogLevel;
        private System.Windows.Forms.TextBox textAdminPassword;
        private System.Windows.Forms.Label labelAdminPassword;
        private System.Windows.Forms.CheckedListBox checkBookableActions;
        private System.Windows.Forms.Label labelBookableActions;
    }
}
