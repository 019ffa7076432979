/*
 * Shows the agent's configuration in a dialog and writes edited values back into the Configuration
 * object passed to the constructor. The constructor fills the controls from that object. Saving
 * first checks the timeCard 10 login and then the license, because the license check returns the
 * key that the password update and CreateSecureSettings need. Only after both pass are the fields
 * copied, the secure settings created and the file written. A hidden advanced group holds
 * inactivity, demo mode, log level, admin password and bookable action settings; opening it asks
 * once for the admin password.
 */
using BrataBex.SmartActivity.Common;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BrataBex.SmartActivity.Agent
{
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// True while the advanced group is shown; buttonAdvancedSettings_Click reads it to decide
        /// whether a click collapses or expands.
        /// </summary>
        private bool m_isAdminMode = false;

        /// <summary>
        /// Set on the first successful expand and never reset, so later expands within the same
        /// form instance skip the password prompt.
        /// </summary>
        private bool m_adminConfirmed = false;

        /// <summary>
        /// Combo index chosen when the form opened; buttonSave_Click compares against it to tell
        /// whether the user changed the log level.
        /// </summary>
        private int m_shownLogLevelIndex;

        /// <summary>
        /// The same object the caller passed in, so the caller sees saved values through it after
        /// DialogResult.OK.
        /// </summary>
        public Configuration Configuration;
        public SettingsForm(Configuration configuration)
        {
            InitializeComponent();

            this.Configuration = configuration;

            // set text
            this.textLicenseKey.Text = configuration.SmartActivity.LicenseKey.ToString();
            this.textTimeCard10ApiUrl.Text = configuration.TimeCard10.ApiBaseUrl;
            this.textTimeCard10Username.Text = configuration.TimeCard10.ApiUsername;
            this.textInactivityNotificationText.Text = configuration.Inactivity.NotificationText;

            // set numbers
            this.numberInactivityNotificationTimeout.Value = configuration.Inactivity.NotificationTimeout;
            this.numberInactivityReportingTimeout.Value = configuration.Inactivity.ReportingTimeout;

            // set checkboxes
            this.checkDemoMode.Checked = configuration.DemoMode;

            // password
            this.textTimeCard10Password.Text = "";

            // The password box is left empty; on save, an empty box keeps the stored password (see
            // ValidateTimeCard10Info).
            this.Text = "SmartActivity Agent V " + Main.Version + " - Einstellungen";

            // Both calls need InitializeComponent to have filled the combo and checked list items,
            // since they set items by index.
            this.EvaluateLogLevel();
            this.EvaluateBookableActions();
        }

        private void EvaluateLogLevel()
        {
            // Five or more levels fold onto four entries: Verbose and Debug both show index 0. Any
            // level not listed, such as Error, falls to the default and shows index 1.
            switch (Logging.CurrentLevel)
            {
                case Serilog.Events.LogEventLevel.Verbose:
                case Serilog.Events.LogEventLevel.Debug:
                    this.comboLogLevel.SelectedIndex = 0;
                    break;


                case Serilog.Events.LogEventLevel.Information:
                    this.comboLogLevel.SelectedIndex = 1;
                    break;

                case Serilog.Events.LogEventLevel.Warning:
                    this.comboLogLevel.SelectedIndex = 2;
                    break;

                case Serilog.Events.LogEventLevel.Fatal:
                    this.comboLogLevel.SelectedIndex = 3;
                    break;

                default:
                    this.comboLogLevel.SelectedIndex = 1;
                    break;
            }
            // Remembered so an untouched combo doesn't change the level on save; e.g. a current
            // level of Debug shows index 0, and saving without touching it keeps Debug instead of
            // writing Verbose.
            m_shownLogLevelIndex = this.comboLogLevel.SelectedIndex;
        }

        private Serilog.Events.LogEventLevel MapSelectedLogLevel()
        {
            // Index 3 returns Fatal. An index of -1 (nothing selected) falls to the default and
            // yields Information.
            switch (this.comboLogLevel.SelectedIndex)
            {
                case 0:
                    return Serilog.Events.LogEventLevel.Verbose;

                case 1:
                    return Serilog.Events.LogEventLevel.Information;

                case 2:
                    return Serilog.Events.LogEventLevel.Warning;

                case 3:
                    return Serilog.Events.LogEventLevel.Fatal;

                default:
                    return Serilog.Events.LogEventLevel.Information;
            }
        }

        private void EvaluateBookableActions()
        {
            // Indices must follow the order of the items added in InitializeComponent;
            // buttonSave_Click reads them back with the same indices.
            this.checkBookableActions.SetItemChecked(0, Configuration.BookableActions.Inactivity);
            this.checkBookableActions.SetItemChecked(1, Configuration.BookableActions.SignOnOff);
            this.checkBookableActions.SetItemChecked(2, Configuration.BookableActions.LockUnlock);
            this.checkBookableActions.SetItemChecked(3, Configuration.BookableActions.SuspendWakeUp);
            this.checkBookableActions.SetItemChecked(4, Configuration.BookableActions.Shutdown);
        }

        #region Tooltips
        private void textLicenseKey_MouseEnter(object sender, EventArgs e)
        {
            string tip = "Tragen Sie hier den Lizenzschlüssel ein, den Sie von der BrataBex GmbH erhalten haben.";
            // The tip is attached on first hover; later hovers set the same text again.
            this.toolTip.SetToolTip((sender as TextBox), tip);
        }

        private void textTimeCard10ApiUrl_MouseEnter(object sender, EventArgs e)
        {
            string tip = "Tragen Sie hier die Url Ihrer timeCard 10 Installation ein (z.B. https://timecard10.meine-domain.de).";
            this.toolTip.SetToolTip((sender as TextBox), tip);
        }

        private void textTimeCard10Username_MouseEnter(object sender, EventArgs e)
        {
            string tip = "Tragen Sie hier den Benutzernamen ein, den Sie auch für die Anmeldung bei timeCard 10 verwenden.";
            this.toolTip.SetToolTip((sender as TextBox), tip);
        }

        private void textTimeCard10Password_MouseEnter(object sender, EventArgs e)
        {
            string tip = "Tragen Sie hier das Passwort ein, das Sie auch für die Anmeldung bei timeCard 10 verwenden.";
            this.toolTip.SetToolTip((sender as TextBox), tip);
        }



        private void labelDemoModeOpenLogs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the Logs folder under the user data path in Explorer.
            System.Diagnostics.Process.Start("explorer.exe", System.IO.Path.Combine(this.Configuration.UserDataPath, "Logs"));
        }
        #endregion


        #region Validation
        private bool IsValidUrl(string input)
        {
            return Uri.TryCreate(input, UriKind.Absolute, out Uri outUri) && outUri.Scheme == Uri.UriSchemeHttps;
        }

        private bool ValidateTimeCard10Info(out string apiUrl, out string apiUsername, out string apiPassword)
        {
            // All three values are trimmed, so the out values handed to the save path never carry
            // surrounding whitespace.
            apiUrl = this.textTimeCard10ApiUrl.Text.Trim();
            apiUsername = this.textTimeCard10Username.Text.Trim();
            apiPassword = this.textTimeCard10Password.Text.Trim();

            // check api url validity
            if (!IsValidUrl(apiUrl))
            {
                MessageBox.Show("Die angegebene Api Url scheint ungültig zu sein. Bitte tragen Sie die Url im Format \"https://timecard10-domain.de\" ein.");
                return false;
            }

            // check username validity
            if (string.IsNullOrWhiteSpace(apiUsername))
            {
                MessageBox.Show("Bitte geben Sie den Benutzernamen ein, den Sie auch für die Anmeldung bei timeCard 10 verwenden.");
                return false;
            }

            // check password validity
            if (string.IsNullOrWhiteSpace(Configuration.TimeCard10.ApiPassword) && string.IsNullOrWhiteSpace(apiPassword))
            {
                // A blank password is an error only when no password is stored yet.
                MessageBox.Show("Bitte geben Sie das Passwort ein, das Sie auch für die Anmeldung bei timeCard 10 verwenden.");
                return false;
            }

            // password is just empty - no changes
            if (string.IsNullOrWhiteSpace(apiPassword))
            {
                // Substituting the stored password lets the login test below run with it, and the
                // save path then passes it on to UpdatePassword.
                apiPassword = Configuration.TimeCard10.ApiPassword;
            }

            // test credentials by logging in
            var api = new TimeCard10Api(apiUrl, apiUsername, apiPassword, false);
            try
            {
                // Runs the login on the thread pool and blocks the UI thread until it finishes;
                // Task.Run keeps the async continuation off the UI context that Wait is blocking.
                var task = Task.Run(() => api.EnsureAuthenticatedAsync(true));
                task.Wait();

                if (!task.Result)
                {
                    // Throwing sends a false login result into the same catch as a network or API
                    // failure, so both show one message.
                    throw new UnauthorizedAccessException();
                }
            }
            catch
            {
                MessageBox.Show("Sie konnten nicht bei timeCard 10 angemeldet werden. Bitte überprüfen Sie Ihre Eingaben.");
                return false;
            }

            return true;
        }

        private bool ValidateSmartActivityInfo(out Guid licenseKeyGuid, out string passwordKey)
        {
            string tipMessage = "Der eingetragene Lizenzschlüssel scheint ungültig zu sein. Bitte kontrollieren Sie Ihre Eingaben.";
            string licenseKey = textLicenseKey.Text.Trim();
            passwordKey = null;
            
            // check guid validity
            if (!Guid.TryParse(licenseKey, out licenseKeyGuid))
            {
                MessageBox.Show(tipMessage);
                return false;
            }

            // check license validity against license server
            var apiTask = Task.Run(async () =>
            {
                var api = new SmartActivityApi(Configuration.SmartActivity.ApiBaseUrl, licenseKey);
                return await api.VerifyLicense();
            });
            // Waits at most 5 seconds; a timeout, a null result or an empty PasswordKey all count
            // as an invalid license. The trimmed string, not the parsed Guid, is sent to the
            // server.
            if (!apiTask.Wait(5000) || apiTask.Result == null || string.IsNullOrWhiteSpace(apiTask.Result.PasswordKey))
            {
                MessageBox.Show(tipMessage);
                return false;
            }

            passwordKey = apiTask.Result.PasswordKey;
            return true;
        }
        #endregion

        #region Button Click
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Disabled during the blocking checks; the finally block re-enables it on every exit,
            // including the early returns.
            this.buttonSave.Enabled = false;

            try
            {
                // validate timecard10 data
                if (ValidateTimeCard10Info(out string apiUrl, out string apiUsername, out string apiPassword))
                {
                    // validate license key data
                    if (ValidateSmartActivityInfo(out Guid licenseKey, out string passwordKey))
                    {
                        // The new license key is written before the password update, so a failed
                        // UpdatePassword leaves this one change on the shared Configuration
                        // object.
                        Configuration.SmartActivity.LicenseKey = licenseKey;

                        // update password
                        if (!string.IsNullOrWhiteSpace(apiPassword) && !Configuration.TimeCard10.UpdatePassword(apiPassword, passwordKey))
                        {
                            MessageBox.Show("Fehler beim Speichern der Einstellungen. Bitte kontaktieren Sie den Support von BrataBex");
                            return;
                        }
                        Configuration.TimeCard10.ApiBaseUrl = apiUrl;
                        Configuration.TimeCard10.ApiUsername = apiUsername;

                        // update advanced settings
                        Configuration.Inactivity.NotificationText = this.textInactivityNotificationText.Text;
                        // The casts fit because the designer limits notification to 0..60000 and
                        // reporting to 10..604800.
                        Configuration.Inactivity.NotificationTimeout = (uint)this.numberInactivityNotificationTimeout.Value;
                        Configuration.Inactivity.ReportingTimeout = (uint)this.numberInactivityReportingTimeout.Value;
                        Configuration.DemoMode = this.checkDemoMode.Checked;

                        // update bookable actions
                        Configuration.BookableActions.Inactivity = this.checkBookableActions.GetItemChecked(0);
                        Configuration.BookableActions.SignOnOff = this.checkBookableActions.GetItemChecked(1);
                        Configuration.BookableActions.LockUnlock = this.checkBookableActions.GetItemChecked(2);
                        Configuration.BookableActions.SuspendWakeUp = this.checkBookableActions.GetItemChecked(3);
                        Configuration.BookableActions.Shutdown = this.checkBookableActions.GetItemChecked(4);

                        // save config
                        if (!Configuration.CreateSecureSettings(passwordKey))
                        {
                            MessageBox.Show("Fehler beim Speichern der Einstellungen. Bitte kontaktieren Sie den Support von BrataBex");
                            return;
                        }

                        // save admin password
                        if (!string.IsNullOrEmpty(this.textAdminPassword.Text))
                        {
                            // An empty box keeps the existing admin password hash.
                            Configuration.AdminPasswordHash = Encryption.GeneratePasswordHash(this.textAdminPassword.Text);
                        }

                        // save log level; an untouched selection keeps the current level, which the
                        // four entries can't all show
                        Serilog.Events.LogEventLevel newLogLevel = this.MapSelectedLogLevel();
                        // Reconfigures logging only when the user picked a different entry and
                        // that entry maps to a level other than the current one.
                        if (this.comboLogLevel.SelectedIndex != m_shownLogLevelIndex && Logging.CurrentLevel != newLogLevel)
                        {
                            Configuration.LogLevel = newLogLevel.ToString();
                            Logging.Initialize(Configuration.UserDataPath, "agent", newLogLevel.ToString());
                        }

                        // Written last, so a failure in any earlier step leaves the file
                        // untouched.
                        Configuration.WriteToFile();

                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            finally
            {
                this.buttonSave.Enabled = true;
            }
        }

        private void ToggleAdminMode(bool enable)
        {
            this.m_isAdminMode = enable;
            this.groupAdvancedSettings.Visible = enable;
            // Uses the designer's size limits as the two heights: 455 when expanded, 185 when
            // collapsed.
            this.Height = enable ? this.MaximumSize.Height : this.MinimumSize.Height;
            if (enable)
            {
                // don't ask for password again after first time
                this.m_adminConfirmed = true;
            }
        }

        private void buttonAdvancedSettings_Click(object sender, EventArgs e)
        {
            // switching off admin mode doesn't need a password
            if (this.m_isAdminMode)
            {
                ToggleAdminMode(false);
                return;
            }
            
            // ask for password if necessary
            if (!this.m_adminConfirmed)
            {
                // Cancelling the password dialog or a wrong password leaves the group hidden and
                // m_adminConfirmed false, so the next click asks again.
                using (PasswordForm passwordForm = new PasswordForm())
                {
                    passwordForm.ShowDialog();

                    if (passwordForm.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    if (!Encryption.VerifyPasswordHash(passwordForm.Password, this.Configuration.AdminPasswordHash))
                    {
                        MessageBox.Show("Falsches Passwort. Bitte versuchen Sie es erneut.");
                        return;
                    }
                }
            }

            // enable admin mode
            ToggleAdminMode(true);
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            // Starts collapsed on every open; this does not clear m_adminConfirmed.
            this.ToggleAdminMode(false);
        }
        #endregion
    }
}
