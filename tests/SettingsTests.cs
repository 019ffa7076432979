using BrataBex.SmartActivity.Agent;
using BrataBex.SmartActivity.Common;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static BrataBex.SmartActivity.Tests.Helpers;

namespace BrataBex.SmartActivity.Tests
{
    public class SettingsTests
    {
        private static string Save(SettingsForm form)
        {
            string message = null;
            WithModals(Find<Button>(form, "buttonSave").PerformClick, box => message = ReadAndClose(box));
            return message;
        }

        [Fact]
        public void DialogShowsTheSettingsAndSavesNothingWhenTheLicenceServerRefuses()
        {
            var configuration = SecuredConfiguration();
            configuration.Inactivity.NotificationTimeout = 30;
            configuration.DemoMode = true;
            configuration.BookableActions.LockUnlock = false;
            configuration.WriteToFile();
            using (var form = new SettingsForm(new Configuration(true)))
            {
                form.Show();
                Assert.Equal(configuration.SmartActivity.LicenseKey.ToString(), Find<TextBox>(form, "textLicenseKey").Text);
                Assert.Equal(TimeCardUrl, Find<TextBox>(form, "textTimeCard10ApiUrl").Text);
                Assert.Equal("mmuster", Find<TextBox>(form, "textTimeCard10Username").Text);
                Assert.Equal("", Find<TextBox>(form, "textTimeCard10Password").Text);
                Assert.Equal(30, Find<NumericUpDown>(form, "numberInactivityNotificationTimeout").Value);
                Assert.True(Find<CheckBox>(form, "checkDemoMode").Checked);
                Assert.False(Find<CheckedListBox>(form, "checkBookableActions").GetItemChecked(2));

                Find<TextBox>(form, "textTimeCard10Password").Text = "Geheim123";
                Assert.StartsWith("Der eingetragene Lizenzschlüssel scheint ungültig zu sein.", Save(form));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.False(form.Configuration.CheckSettingsChanged());
            }
        }

        [Theory]
        [InlineData("http://localhost", "mmuster", "Geheim123", "", "Die angegebene Api Url scheint ungültig zu sein.")]
        [InlineData("timeCard", " ", "Geheim123", "", "Bitte geben Sie den Benutzernamen ein")]
        [InlineData("timeCard", "mmuster", "", "", "Bitte geben Sie das Passwort ein")]
        [InlineData("timeCard", "mmuster", "falsch", "", "Sie konnten nicht bei timeCard 10 angemeldet werden.")]
        [InlineData("timeCard", "mmuster", "Geheim123", "kein-schluessel", "Der eingetragene Lizenzschlüssel scheint ungültig zu sein.")]
        public void SaveChecksAddressUserPasswordAndLicenceKeyInTurn(string url, string user, string password, string licenseKey, string message)
        {
            var configuration = new Configuration(false);
            configuration.SmartActivity.ApiBaseUrl = LicenseUrl;
            using (var form = new SettingsForm(configuration))
            {
                form.Show();
                Find<TextBox>(form, "textTimeCard10ApiUrl").Text = url == "timeCard" ? TimeCardUrl : url;
                Find<TextBox>(form, "textTimeCard10Username").Text = user;
                Find<TextBox>(form, "textTimeCard10Password").Text = password;
                Find<TextBox>(form, "textLicenseKey").Text = licenseKey;
                Assert.StartsWith(message, Save(form));
            }
        }

        [Fact]
        public void AdvancedSettingsOpenOnlyWithTheAdminPasswordAndShowTheLogs()
        {
            var configuration = new Configuration(false);
            // The hash is salted, not the plain MD5 of the password; older files' MD5 still counts.
            Assert.NotEqual(Encryption.GenerateMD5Hash(""), configuration.AdminPasswordHash);
            Assert.True(Encryption.VerifyPasswordHash("alt", Encryption.GenerateMD5Hash("alt")));
            Logging.Initialize(configuration.UserDataPath, "agent", "Information");
            Logging.Information("Eintrag für die Logs");
            using (var form = new SettingsForm(configuration))
            {
                form.Show();
                var group = Find<GroupBox>(form, "groupAdvancedSettings");
                string message = null;
                var password = "falsch";
                Action<Form> answer = f =>
                {
                    if (f is PasswordForm passwordForm)
                    {
                        Find<TextBox>(passwordForm, "textPassword").Text = password;
                        passwordForm.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        message = ReadAndClose(f);
                    }
                };

                WithModals(Find<Button>(form, "buttonAdvancedSettings").PerformClick, answer);
                Assert.Equal("Falsches Passwort. Bitte versuchen Sie es erneut.", message);
                Assert.False(group.Visible);

                // A new install's admin password is the empty one.
                password = "";
                WithModals(Find<Button>(form, "buttonAdvancedSettings").PerformClick, answer);
                Assert.True(group.Visible);

                Call(form, "labelDemoModeOpenLogs_LinkClicked", null, null);
                var logs = Path.Combine(configuration.UserDataPath, "Logs");
                Assert.True(WaitFor(() => Screen().Contains(logs)));
            }
        }
    }
}
