// Stand-in for Windows toasts (Microsoft.Toolkit.Uwp.Notifications), which don't exist under Mono:
// only the members the project calls. Show() puts the toast's text into a small window in the
// screen's corner; a click on it closes it and raises OnActivated with the toast's argument.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.Toolkit.Uwp.Notifications
{
    public enum ToastDuration
    {
        Short,
        Long
    }

    public class ToastNotificationActivatedEventArgsCompat : EventArgs
    {
        public string Argument { get; internal set; }
    }

    public delegate void OnActivated(ToastNotificationActivatedEventArgsCompat e);

    public class ToastContentBuilder
    {
        private readonly List<string> m_texts = new List<string>();
        private string m_argument = "";
        private ToastDuration m_duration = ToastDuration.Short;

        public ToastContentBuilder AddArgument(string key)
        {
            m_argument = key;
            return this;
        }

        public ToastContentBuilder AddText(string text)
        {
            m_texts.Add(text);
            return this;
        }

        public ToastContentBuilder SetToastDuration(ToastDuration duration)
        {
            m_duration = duration;
            return this;
        }

        /// <summary>
        /// Each toast gets a thread of its own with its own message loop, so it can be shown from
        /// any thread, as Windows' toasts can.
        /// </summary>
        public void Show()
        {
            var text = string.Join(Environment.NewLine, m_texts);
            var argument = m_argument;
            var seconds = m_duration == ToastDuration.Long ? 25 : 7;
            var thread = new Thread(() =>
            {
                var clicked = false;
                using (var form = new Form
                {
                    Text = "SmartActivity",
                    FormBorderStyle = FormBorderStyle.FixedToolWindow,
                    ShowInTaskbar = false,
                    TopMost = true,
                    StartPosition = FormStartPosition.Manual,
                    Size = new Size(360, 110)
                })
                {
                    var label = new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(8) };
                    label.Click += (s, e) => { clicked = true; form.Close(); };
                    form.Controls.Add(label);
                    var area = Screen.PrimaryScreen.WorkingArea;
                    form.Location = new Point(area.Right - form.Width - 10, area.Bottom - form.Height - 10);
                    var timer = new System.Windows.Forms.Timer { Interval = seconds * 1000 };
                    timer.Tick += (s, e) => form.Close();
                    timer.Start();
                    form.Load += (s, e) =>
                    {
                        lock (ToastNotificationManagerCompat.Shown)
                        {
                            ToastNotificationManagerCompat.Shown.Add(form);
                        }
                    };
                    Application.Run(form);
                    timer.Dispose();
                    lock (ToastNotificationManagerCompat.Shown)
                    {
                        ToastNotificationManagerCompat.Shown.Remove(form);
                    }
                }
                if (clicked)
                {
                    ToastNotificationManagerCompat.Activate(argument);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }
    }

    public static class ToastNotificationManagerCompat
    {
        internal static readonly List<Form> Shown = new List<Form>();

        public static event OnActivated OnActivated;

        public static ToastNotificationHistoryCompat History { get; } = new ToastNotificationHistoryCompat();

        internal static void Activate(string argument)
        {
            OnActivated?.Invoke(new ToastNotificationActivatedEventArgsCompat { Argument = argument });
        }
    }

    public class ToastNotificationHistoryCompat
    {
        /// <summary>
        /// Closes every toast that is shown.
        /// </summary>
        public void Clear()
        {
            lock (ToastNotificationManagerCompat.Shown)
            {
                foreach (var form in ToastNotificationManagerCompat.Shown)
                {
                    form.BeginInvoke(new Action(form.Close));
                }
            }
        }
    }
}
