using BrataBex.SmartActivity.Agent;
using BrataBex.SmartActivity.Common;
using BrataBex.SmartActivity.Models;
using SmartActivityModelLib.TimeCard10.Models;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static BrataBex.SmartActivity.Tests.Helpers;

namespace BrataBex.SmartActivity.Tests
{
    public class AgentTests
    {
        private static readonly Version AgentVersion = typeof(SettingsForm).Assembly.GetName().Version;
        private static readonly string Version = $"{AgentVersion.Major}.{AgentVersion.Minor}.{AgentVersion.Build}";

        private static Process StartAgent(string display)
        {
            var folder = Path.Combine(RepositoryFolder(), "BrataBex.SmartActivity.Agent", "bin", "Debug", "net48");
            var agent = Path.Combine(folder, "BrataBex.SmartActivity.Agent");
            var start = new ProcessStartInfo(agent, agent + ".exe") { UseShellExecute = false };
            start.EnvironmentVariables["DISPLAY"] = display;
            return Process.Start(start);
        }

        private static IDisposable NewMain(Configuration configuration)
        {
            // As on Windows, where the tray icon is no control, the licence check's continuation
            // runs on the thread pool instead of waiting for a message loop of the tests.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            var type = typeof(SettingsForm).Assembly.GetType("BrataBex.SmartActivity.Agent.Main");
            return (IDisposable)Activator.CreateInstance(type, configuration);
        }

        private static ExistingBookingType LastBookingToday(string user, string password)
        {
            return BookingsOf(DateTime.Today, user, password).LastOrDefault()?.Type ?? ExistingBookingType.Unset;
        }

        [Fact]
        public void NewUserGetsConfigurationToastThatOpensSettingsAndASecondStartEndsTheFirst()
        {
            var configuration = new Configuration(false);
            File.Delete(configuration.SettingsFilePath);
            // A screen of its own, apart from the windows of the other tests
            const string display = ":73";
            var screen = Process.Start(new ProcessStartInfo("Xvfb", display + " -screen 0 1280x1024x24") { UseShellExecute = false });
            Process first = null, second = null;
            try
            {
                Assert.True(WaitFor(() => Screen(display).Contains("root window")));
                first = StartAgent(display);
                Assert.True(WaitFor(() => Screen(display).Contains("Konfiguration erkannt.")));
                var toast = Run("xdotool", "search --name \"Konfiguration erkannt\"", display).Split('\n')[0];
                Run("xdotool", $"mousemove --window {toast} 20 20 click 1", display);
                Assert.True(WaitFor(() => Screen(display).Contains("SmartActivity Agent V " + Version + " - Einstellungen")));

                second = StartAgent(display);
                Assert.True(first.WaitForExit(15000));
                Assert.False(second.HasExited);
                var log = Directory.GetFiles(Path.Combine(configuration.UserDataPath, "Logs"), "agent-*.log").Single();
                Assert.True(WaitFor(() => File.ReadAllText(log).Contains("Application V " + Version + " started.")));
            }
            finally
            {
                foreach (var agent in new[] { first, second }.Where(p => p != null && !p.HasExited))
                {
                    agent.Kill();
                }
                Run("kill", screen.Id.ToString());
            }
        }

        [Fact]
        public void TrayIconNamesTheAgentAndItsMenuOpensTheSettings()
        {
            using (var main = NewMain(new Configuration(false)))
            {
                var icon = Field<NotifyIcon>(main, "m_trayIcon");
                Assert.Equal("SmartActivity Agent V " + Version, icon.Text);
                string title = null;
                WithModals(icon.ContextMenu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Einstellungen").PerformClick, form =>
                {
                    title = form.Text;
                    form.Close();
                });
                Assert.Equal("SmartActivity Agent V " + Version + " - Einstellungen", title);
            }
        }

        [Fact]
        public void BehindTheLicenceCheckInputBooksKommenAndInactivityWarnsAndBooksGehen()
        {
            var configuration = SecuredConfiguration("emuster", "Passwort456");
            configuration.Inactivity.NotificationText = "Inaktiv seit einer Sekunde";
            configuration.Inactivity.NotificationTimeout = 1;
            configuration.Inactivity.ReportingTimeout = 6;
            using (var main = NewMain(configuration))
            {
                // The licence stand-in refuses the licence: no tracking, the configuration toast shows.
                Assert.True(WaitFor(() => Field<bool>(main, "m_configurationErrorShown")));
                Assert.Null(Field<System.Timers.Timer>(main, "m_inactivityTimer"));

                // What Main does once a licence check has given the key that opens the secure settings.
                Call(main, "HandleConfigurationChange");
                Call(main, "CreateBookingInternal", ActivityType.Active);
                Assert.True(WaitFor(() => LastBookingToday("emuster", "Passwort456") == ExistingBookingType.Kommen));
                Assert.True(WaitFor(() => Screen().Contains("Inaktiv seit einer Sekunde")));
                Assert.True(WaitFor(() => LastBookingToday("emuster", "Passwort456") == ExistingBookingType.Gehen));
                Assert.True(WaitFor(() => !Screen().Contains("Inaktiv seit einer Sekunde")));

                Run("xdotool", "mousemove 300 300 mousemove 310 310");
                Assert.True(WaitFor(() => LastBookingToday("emuster", "Passwort456") == ExistingBookingType.Kommen));
            }
        }

        [Fact]
        public void InputHooksReportPointerAndKeysOfTheWholeDisplay()
        {
            int moved = 0, pressed = 0;
            var mouse = new MouseInput();
            var keyboard = new KeyboardInput();
            mouse.MouseMoved += (s, e) => Interlocked.Increment(ref moved);
            keyboard.KeyBoardKeyPressed += (s, e) => Interlocked.Increment(ref pressed);
            var before = new AllInputSources().GetLastInputTime();
            Thread.Sleep(1000);

            Run("xdotool", "mousemove 100 120 mousemove 130 150");
            Assert.True(WaitFor(() => moved > 0, 5));
            Assert.Equal(0, pressed);
            Run("xdotool", "key shift");
            Assert.True(WaitFor(() => pressed > 0, 5));
            Assert.True(new AllInputSources().GetLastInputTime() > before.AddMilliseconds(900));
            GC.KeepAlive(mouse);
            GC.KeepAlive(keyboard);
        }

        [Fact]
        public void RefusedCredentialsClearTheStoredPasswordAndQueueTheBooking()
        {
            var configuration = SecuredConfiguration("emuster", "falsch");
            configuration.WriteToFile();
            File.Delete(new Database().DatabaseFilePath);
            using (var main = NewMain(configuration))
            {
                Call(main, "CreateBookingInternal", ActivityType.Active);
                Assert.True(WaitFor(() => new Configuration(true).TimeCard10.ApiPasswordEncrypted == ""));
                Assert.False(new Configuration(true).IsValid);
                Assert.Contains(new Database().GetQueue(), a => a.ActivityType == ActivityType.Active && a.UserSID == UserInfo.UserSID);
            }
        }
    }
}
