using System;

namespace BrataBex.SmartActivity.Agent
{
    /// <summary>
    /// Raises MouseMoved for every movement of the mouse anywhere on the desktop, through a
    /// low-level mouse hook.
    /// </summary>
    public class MouseInput
    {
        private const int WH_MOUSE_LL = 14;
        private const int WM_MOUSEMOVE = 0x0200;

        // Kept in a field, so the garbage collector leaves the delegate alive while the hook uses it.
        private readonly WindowsHookHelper.HookDelegate m_hookDelegate;
        private readonly IntPtr m_hook;

        public event EventHandler MouseMoved;

        public MouseInput()
        {
            m_hookDelegate = HookProc;
            m_hook = WindowsHookHelper.SetWindowsHookEx(WH_MOUSE_LL, m_hookDelegate, IntPtr.Zero, 0);
        }

        ~MouseInput()
        {
            WindowsHookHelper.UnhookWindowsHookEx(m_hook);
        }

        private IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam)
        {
            if (code >= 0 && wParam == (IntPtr)WM_MOUSEMOVE)
            {
                MouseMoved?.Invoke(this, EventArgs.Empty);
            }
            return WindowsHookHelper.CallNextHookEx(m_hook, code, wParam, lParam);
        }
    }
}
