using BrataBex.SmartActivity.Common;
using SmartActivityModelLib.TimeCard10.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// The tests share the settings file, the local database and the screen.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrataBex.SmartActivity.Tests
{
    internal static class Helpers
    {
        /// <summary>
        /// Stands for the password key that a passed licence check hands out; the tests begin behind
        /// that check (the licence stand-in refuses every licence).
        /// </summary>
        public const string PasswordKey = "schluessel-aus-der-lizenzpruefung";

        public static string TimeCardUrl => "https://localhost:" + Environment.GetEnvironmentVariable("TIMECARD10_PORT");

        public static string LicenseUrl => "http://localhost:" + Environment.GetEnvironmentVariable("LICENSE_PORT");

        /// <summary>
        /// Settings in the state after a passed licence check: the password stored encrypted with
        /// the licence's key and decrypted again.
        /// </summary>
        public static Configuration SecuredConfiguration(string user = "mmuster", string password = "Geheim123")
        {
            var configuration = new Configuration(false);
            configuration.SmartActivity.LicenseKey = Guid.NewGuid();
            configuration.SmartActivity.ApiBaseUrl = LicenseUrl;
            configuration.TimeCard10.ApiBaseUrl = TimeCardUrl;
            configuration.TimeCard10.ApiUsername = user;
            Assert.True(configuration.TimeCard10.UpdatePassword(password, PasswordKey));
            return configuration;
        }

        /// <summary>
        /// The day's bookings of a user at the timeCard 10 stand-in. Read on the thread pool: a
        /// tray icon may have given the calling thread a WinForms synchronization context.
        /// </summary>
        public static Booking[] BookingsOf(DateTime day, string user = "mmuster", string password = "Geheim123")
        {
            return Task.Run(() => new TimeCard10Api(TimeCardUrl, user, password).GetBookingsAsync(day)).Result.Data;
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static bool WaitFor(Func<bool> condition, int seconds = 15)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(100);
            }
            return true;
        }

        public static string Run(string file, string arguments, string display = null)
        {
            var start = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            if (display != null)
            {
                start.EnvironmentVariables["DISPLAY"] = display;
            }
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// The names of the windows on the X display; Mono names a control's window by its text.
        /// </summary>
        public static string Screen(string display = null)
        {
            return Run("xwininfo", "-root -tree", display);
        }

        /// <summary>
        /// Runs an action that opens modal windows on this thread and hands each of them, once,
        /// to answer, which closes it.
        /// </summary>
        public static void WithModals(Action action, Action<Form> answer)
        {
            var seen = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && seen.Add(f)).ToList())
                    {
                        answer(form);
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// The text of a message box (Mono's MessageBoxForm), which is then closed.
        /// </summary>
        public static string ReadAndClose(Form messageBox)
        {
            var text = (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
            messageBox.Close();
            return text;
        }

        public static string RepositoryFolder()
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "BrataBex.sln")))
            {
                folder = folder.Parent;
            }
            return folder.FullName;
        }
    }
}
