using System;
using System.Runtime.InteropServices;

namespace BrataBex.SmartActivity.Agent
{
    public class WindowsHookHelper
    {
        /// <see cref="https://docs.microsoft.com/windows/win32/winmsg/lowlevelkeyboardproc"/>.
        public delegate IntPtr HookDelegate(int Code, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll")]
        public static extern IntPtr UnhookWindowsHookEx(IntPtr hHook);

        /// <summary>
        /// Returns the hook handle that CallNextHookEx and UnhookWindowsHookEx expect later.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr SetWindowsHookEx(int idHook, HookDelegate lpfn, IntPtr hmod, int dwThreadId);
    }
}
