using Newtonsoft.Json;
using System;
using System.IO;

namespace BrataBex.SmartActivity.Common
{
    /// <summary>
    /// The user's settings, kept as JSON in UserDataPath. The timeCard 10 password is stored only
    /// encrypted with the password key that the licence server hands out, so it can be read only
    /// after the licence check has passed (ParseSecureSettings).
    /// </summary>
    public class Configuration
    {
        public class SmartActivitySettings
        {
            public Guid LicenseKey { get; set; }

            /// <summary>
            /// The licence server.
            /// </summary>
            public string ApiBaseUrl { get; set; } = "";

            [JsonIgnore]
            public bool IsValid => LicenseKey != Guid.Empty && Uri.TryCreate(ApiBaseUrl, UriKind.Absolute, out _);
        }

        public class TimeCard10Settings
        {
            public string ApiBaseUrl { get; set; } = "";

            public string ApiUsername { get; set; } = "";

            /// <summary>
            /// Plain text, never written to the file; filled by ParseSecureSettings or UpdatePassword.
            /// </summary>
            [JsonIgnore]
            public string ApiPassword { get; set; } = "";

            public string ApiPasswordEncrypted { get; set; } = "";

            [JsonIgnore]
            public bool IsValid => Uri.TryCreate(ApiBaseUrl, UriKind.Absolute, out _) && !string.IsNullOrWhiteSpace(ApiUsername) && !string.IsNullOrWhiteSpace(ApiPasswordEncrypted);

            public bool UpdatePassword(string password, string passwordKey)
            {
                try
                {
                    ApiPasswordEncrypted = Encryption.Encrypt(password, passwordKey);
                    ApiPassword = password;
                    return true;
                }
                catch (Exception ex)
                {
                    Logging.Error("Error encrypting the timeCard 10 password. " + ex.Message);
                    return false;
                }
            }
        }

        public class InactivitySettings
        {
            public string NotificationText { get; set; } = "Sie sind seit einiger Zeit inaktiv. Ohne Eingabe wird bald ein Gehen gebucht.";

            /// <summary>
            /// Seconds without input until the notification shows; 0 turns it off.
            /// </summary>
            public uint NotificationTimeout { get; set; } = 240;

            /// <summary>
            /// Seconds without input until Gehen is booked.
            /// </summary>
            public uint ReportingTimeout { get; set; } = 300;
        }

        public class BookableActionsSettings
        {
            public bool Inactivity { get; set; } = true;

            public bool SignOnOff { get; set; } = true;

            public bool LockUnlock { get; set; } = true;

            public bool SuspendWakeUp { get; set; } = true;

            public bool Shutdown { get; set; } = true;
        }

        private string m_fileText;

        public SmartActivitySettings SmartActivity { get; set; } = new SmartActivitySettings();

        public TimeCard10Settings TimeCard10 { get; set; } = new TimeCard10Settings();

        public InactivitySettings Inactivity { get; set; } = new InactivitySettings();

        public BookableActionsSettings BookableActions { get; set; } = new BookableActionsSettings();

        public bool DemoMode { get; set; }

        /// <summary>
        /// A Serilog level name.
        /// </summary>
        public string LogLevel { get; set; } = "Information";

        /// <summary>
        /// Until an admin password is set, this is the hash of the empty password.
        /// </summary>
        public string AdminPasswordHash { get; set; } = Encryption.GeneratePasswordHash("");

        [JsonIgnore]
        public string UserDataPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BrataBex", "SmartActivity");

        [JsonIgnore]
        public string SettingsFilePath => Path.Combine(UserDataPath, "settings.json");

        [JsonIgnore]
        public bool IsValid => SmartActivity.IsValid && TimeCard10.IsValid;

        /// <param name="readFromFile">true reads the user's settings file; a missing file gives the defaults</param>
        public Configuration(bool readFromFile)
        {
            if (readFromFile && File.Exists(SettingsFilePath))
            {
                m_fileText = File.ReadAllText(SettingsFilePath);
                JsonConvert.PopulateObject(m_fileText, this);
            }
        }

        /// <summary>
        /// Whether the settings file holds other settings than this configuration read or wrote.
        /// </summary>
        public bool CheckSettingsChanged()
        {
            return (File.Exists(SettingsFilePath) ? File.ReadAllText(SettingsFilePath) : null) != m_fileText;
        }

        public void WriteToFile()
        {
            Directory.CreateDirectory(UserDataPath);
            m_fileText = JsonConvert.SerializeObject(this, Formatting.Indented);
            File.WriteAllText(SettingsFilePath, m_fileText);
        }

        /// <summary>
        /// Encrypts the secure settings (the timeCard 10 password) with the licence's password key.
        /// </summary>
        public bool CreateSecureSettings(string passwordKey)
        {
            return TimeCard10.UpdatePassword(TimeCard10.ApiPassword, passwordKey);
        }

        /// <summary>
        /// Decrypts the secure settings with the licence's password key; false when the key does not fit.
        /// </summary>
        public bool ParseSecureSettings(string passwordKey)
        {
            try
            {
                TimeCard10.ApiPassword = Encryption.Decrypt(TimeCard10.ApiPasswordEncrypted, passwordKey);
                return true;
            }
            catch (Exception ex)
            {
                Logging.Error("Error decrypting the secure settings. " + ex.Message);
                return false;
            }
        }
    }
}
