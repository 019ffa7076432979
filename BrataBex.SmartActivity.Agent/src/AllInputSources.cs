using System;
using System.Runtime.InteropServices;

namespace BrataBex.SmartActivity.Agent
{
    public class AllInputSources
    {
        internal struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        [DllImport("User32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        public DateTime GetLastInputTime()
        {
            LASTINPUTINFO lastInputInfo = new LASTINPUTINFO();
            // The struct size must be filled in before the call, as GetLastInputInfo expects it.
            lastInputInfo.cbSize = (uint)Marshal.SizeOf(lastInputInfo);
            GetLastInputInfo(ref lastInputInfo);
            // Environment.TickCount and dwTime are both milliseconds since boot, so a difference
            // of 5000 puts the last input five seconds before now. Both wrap as 32-bit counters,
            // so the difference is taken unsigned.
            return DateTime.Now.AddMilliseconds(-((uint)Environment.TickCount - lastInputInfo.dwTime));
        }
    }
}
