using Microsoft.Toolkit.Uwp.Notifications;
using Microsoft.Win32;
using BrataBex.SmartActivity.Agent.Properties;
using BrataBex.SmartActivity.Common;
using BrataBex.SmartActivity.Models;
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace BrataBex.SmartActivity.Agent
{
    internal class Main : IDisposable
    {
        private Configuration m_configuration;
        private readonly Reporter m_reporter;
        private readonly MouseInput m_mouse = new MouseInput();
        private readonly KeyboardInput m_keyboard = new KeyboardInput();
        private System.Timers.Timer m_inactivityTimer = null;
        private DateTime m_lastMouseMove = DateTime.Now;
        private DateTime m_lastKeyboardInput = DateTime.Now;
        private NotifyIcon m_trayIcon;
        private readonly object m_stateLock = new object();
        private bool m_screenLocked;
        private ActivityType m_activityState;
        private bool m_configurationErrorShown;
        private bool m_notificationShown;

        /// <summary>
        /// The newer of the two input times; the inactivity checks measure the timeouts from this
        /// value.
        /// </summary>
        private DateTime LastActivity => m_lastKeyboardInput > m_lastMouseMove ? m_lastKeyboardInput : m_lastMouseMove;

        public static string Version
        {
            get
            {
                var version = Assembly.GetExecutingAssembly().GetName().Version;
                return $"{version.Major}.{version.Minor}.{version.Build}";
            }
        }

        private void NotifyConfigurationError()
        {
            if (m_configurationErrorShown)
            {
                return;
            }

            new ToastContentBuilder()
                .AddArgument("open-settings")
                .AddText("Ungültige Konfiguration erkannt. Bitte öffnen Sie die Einstellungen, um diese anzupassen.")
                .SetToastDuration(ToastDuration.Short)
                .Show();

            m_configurationErrorShown = true;
        }

        public Main(Configuration configuration)
        {
            Logging.Verbose("Application V " + Version + " warming up...");

            // A click on the configuration toast carries the "open-settings" argument and opens
            // the settings dialog.
            ToastNotificationManagerCompat.OnActivated += toastArgs =>
            {
                if (toastArgs.Argument == "open-settings")
                {
                    OpenSettings(null, null);
                    return;
                }
            };

            // Session end and lock count as inactive without a booking here; SetActive then
            // ignores input until unlock or logon clears the flag.
            SystemEvents.SessionEnded += (s, e) =>
            {
                m_screenLocked = true;
                m_activityState = ActivityType.Inactive;
            };

            SystemEvents.SessionEnding += (s, e) =>
            {
                m_screenLocked = true;
                m_activityState = ActivityType.Inactive;
            };

            SystemEvents.SessionSwitch += (s, e) =>
            {
                switch (e.Reason)
                {
                    case SessionSwitchReason.SessionLogoff:
                    case SessionSwitchReason.SessionLock:
                        m_screenLocked = true;
                        m_activityState = ActivityType.Inactive;
                        break;

                    // Unlock and logon set the state to active directly, so SetActive books no
                    // start for the first input afterwards.
                    case SessionSwitchReason.SessionLogon:
                    case SessionSwitchReason.SessionUnlock:
                        m_screenLocked = false;
                        m_activityState = ActivityType.Active;
                        break;
                }
            };

            m_trayIcon = new NotifyIcon
            {
                Icon = Resources.telranex,
                Text = "SmartActivity Agent V " + Version,
                ContextMenu = new ContextMenu(new MenuItem[]
                {
                    new MenuItem("Einstellungen", OpenSettings),
                }),
                Visible = true
            };

            m_configuration = configuration;
            m_reporter = new Reporter(m_configuration);
            m_reporter.OnInvalidSettings += HandleInvalidSettings;

            // Bookings and inactivity tracking start only once the license check returns a key
            // that the secure settings accept.
            if (m_configuration.IsValid)
            {
                m_reporter.VerifyLicenseRetrievePasswordKey().ContinueWith(task =>
                {
                    // A faulted check counts as a refused licence.
                    var apiKey = task.Status == TaskStatus.RanToCompletion ? task.Result : null;

                    if (!string.IsNullOrWhiteSpace(apiKey) && m_configuration.ParseSecureSettings(apiKey))
                    {
                        HandleConfigurationChange();
                        // The start booking is made once, after the configuration change has set
                        // up input tracking.
                        CreateBookingInternal(ActivityType.Active).Wait();
                    }
                    else
                    {
                        NotifyConfigurationError();
                    }
                });
            }
            else
            {
                NotifyConfigurationError();
            }

            Logging.Information("Application V " + Version + " started.");
        }

        private void HandleConfigurationChange()
        {
            // Each handler is removed before it is added, so repeated settings changes keep one
            // subscription.
            if (m_configuration.BookableActions.Inactivity)
            {
                Logging.Verbose("Creating mouse movement subscription");
                m_mouse.MouseMoved -= MouseMoved;
                m_mouse.MouseMoved += MouseMoved;

                Logging.Verbose("Creating keyboard key press subscription");
                m_keyboard.KeyBoardKeyPressed -= KeyBoardKeyPressed;
                m_keyboard.KeyBoardKeyPressed += KeyBoardKeyPressed;

                // At most one timer exists; it ticks every second and checks both timeouts.
                if (m_inactivityTimer == null)
                {
                    Logging.Verbose("Starting inactivity timer");
                    m_inactivityTimer = new System.Timers.Timer();
                    m_inactivityTimer.Elapsed += InactivityTimer_Tick;
                    m_inactivityTimer.Interval = 1000;
                    m_inactivityTimer.Start();
                }
            }
            else
            {
                Logging.Verbose("Deleting mouse movement subscription");
                m_mouse.MouseMoved -= MouseMoved;

                Logging.Verbose("Deleting keyboard key press subscription");
                m_keyboard.KeyBoardKeyPressed -= KeyBoardKeyPressed;

                if (m_inactivityTimer != null)
                {
                    Logging.Verbose("Stopping inactivity timer");
                    m_inactivityTimer.Stop();
                    m_inactivityTimer.Dispose();
                    m_inactivityTimer = null;
                }
            }
            m_reporter.HandleConfigurationChange(m_configuration);
        }

        /// <summary>
        /// Called by the reporter when settings turn out invalid.
        /// </summary>
        private void HandleInvalidSettings(Reporter.SettingsSource source, Exception exception)
        {
            // Im Fall der von der API kommenden Einstellungen, löschen wir unsere interne API, 
            // da diese ja offensichtlich ungültig sind
            if (source == Reporter.SettingsSource.TimeCard10)
            {
                // Only the timeCard 10 credentials are cleared and written to file; the toast
                // appears for both sources.
                m_configuration.TimeCard10.ApiPassword = "";
                m_configuration.TimeCard10.ApiPasswordEncrypted = "";
                m_configuration.WriteToFile();
            }
            NotifyConfigurationError();
        }

        public void Dispose()
        {
            m_mouse.MouseMoved -= MouseMoved;
            m_keyboard.KeyBoardKeyPressed -= KeyBoardKeyPressed;
            if (m_inactivityTimer != null)
            {
                m_inactivityTimer.Stop();
                m_inactivityTimer.Elapsed -= InactivityTimer_Tick;
                m_inactivityTimer.Dispose();
            }
            m_trayIcon.Dispose();

            m_reporter.OnInvalidSettings -= HandleInvalidSettings;
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the object, so the log line may appear
        /// late or not at all.
        /// </summary>
        ~Main()
        {
            Logging.Information("Application V " + Version + " stopped.");
        }

        private delegate void CreateBookingCallback(bool success);

        private void MouseMoved(object sender, EventArgs e)
        {
            m_lastMouseMove = DateTime.Now;
            SetActive();
        }

        private void KeyBoardKeyPressed(object sender, EventArgs e)
        {
            m_lastKeyboardInput = DateTime.Now;
            SetActive();
        }

        private void OpenSettings(object sender, EventArgs e)
        {
            var form = new SettingsForm(m_configuration);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Resetting the flag lets the configuration toast be shown again after the user
                // saves new settings.
                m_configurationErrorShown = false;
                m_configuration = form.Configuration;
                HandleConfigurationChange();
            }
        }

        /// <summary>
        /// Called on every mouse move and key press, so it must stay cheap while already active.
        /// </summary>
        private void SetActive()
        {
            // wenn der Schirm gesperrt ist, dann wollen wir uns auch nicht reinschalten, da das zentrale Erkenntnisquelle für
            // den Sperrzustand ist
            if(m_screenLocked)
            {
                return;
            }

            // Egal, welcher Status, wir wenden die Nachricht und eventuelle Icon-Anzeigen aus
            HideInactivityWarning();

            // The lock keeps a start from running alongside the timer's end booking.
            lock (m_stateLock)
            {
                if (m_activityState == ActivityType.Inactive)
                {
                    m_activityState = ActivityType.Active;
                    // Switching the state before booking keeps later input from booking a second
                    // start.
                    CreateBookingInternal(ActivityType.Active).Wait();
                }
            }
        }

        /// <summary>
        /// The flag makes sure one toast is shown per idle stretch, not one per timer tick.
        /// </summary>
        private void ShowInactivityWarning()
        {
            if (m_notificationShown)
            {
                return;
            }
            m_notificationShown = true;

            Task.Run(() =>
            {
                new ToastContentBuilder()
                    .AddText(m_configuration.Inactivity.NotificationText)
                    .SetToastDuration(ToastDuration.Long)
                    .Show();
            });
        }

        /// <summary>
        /// Clearing the history removes every toast of the app, including a configuration toast.
        /// </summary>
        private void HideInactivityWarning()
        {
            if (!m_notificationShown)
            {
                return;
            }
            m_notificationShown = false;

            Task.Run(() =>
            {
                ToastNotificationManagerCompat.History.Clear();
            });
        }

        /// <summary>
        /// Timer ticks run on thread pool threads, so a tick can start while the previous one is
        /// still waiting for its booking; the lock, shared with SetActive, lets only one run.
        /// </summary>
        private void InactivityTimer_Tick(object sender, ElapsedEventArgs e)
        {
            // Falls wir bereits verarbeiten, überspringen wir die weitere Verarbeitung und warten auf den nächsten Tick
            if (!Monitor.TryEnter(m_stateLock))
            {
                return;
            }

            try
            {
                if (m_activityState == ActivityType.Active && m_configuration.IsValid)
                {
                    // Wann wollen wir die Benachrichtigung auf dem Bildschirm anzeigen?
                    if (!m_notificationShown && m_configuration.Inactivity.NotificationTimeout > 0)
                    {
                        // With NotificationTimeout 300 and last input at 10:00:00, the warning
                        // shows at the first tick after 10:05:00.
                        if (LastActivity.AddSeconds(m_configuration.Inactivity.NotificationTimeout) < DateTime.Now)
                        {
                            ShowInactivityWarning();
                        }
                    }

                    // Wann wollen wir buchen?
                    if (m_configuration.Inactivity.ReportingTimeout > 0)
                    {
                        if (LastActivity.AddSeconds(m_configuration.Inactivity.ReportingTimeout) < DateTime.Now)
                        {
                            m_activityState = ActivityType.Inactive;
                            CreateBookingInternal(ActivityType.Inactive).Wait();

                            HideInactivityWarning();
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(m_stateLock);
            }
        }

        /// <summary>
        /// The task completes once the booking has ended; a failed booking only shows the
        /// configuration toast.
        /// </summary>
        private Task CreateBookingInternal(ActivityType activityType)
        {
            return Task.Run(() =>
            {
                return m_reporter.CreateBooking(activityType, DateTime.Now, UserInfo.UserSID, UserInfo.UserName)
                    .ContinueWith(task =>
                    {
                        if (task.Exception != null)
                        {
                            NotifyConfigurationError();
                        }
                    });
            });
        }
    }
}
