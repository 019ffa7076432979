using System;

namespace BrataBex.SmartActivity.Agent
{
    /// <summary>
    /// Raises KeyBoardKeyPressed for every key that goes down anywhere on the desktop, through a
    /// low-level keyboard hook.
    /// </summary>
    public class KeyboardInput
    {
        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        // Kept in a field, so the garbage collector leaves the delegate alive while the hook uses it.
        private readonly WindowsHookHelper.HookDelegate m_hookDelegate;
        private readonly IntPtr m_hook;

        public event EventHandler KeyBoardKeyPressed;

        public KeyboardInput()
        {
            m_hookDelegate = HookProc;
            m_hook = WindowsHookHelper.SetWindowsHookEx(WH_KEYBOARD_LL, m_hookDelegate, IntPtr.Zero, 0);
        }

        ~KeyboardInput()
        {
            WindowsHookHelper.UnhookWindowsHookEx(m_hook);
        }

        private IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam)
        {
            if (code >= 0 && (wParam == (IntPtr)WM_KEYDOWN || wParam == (IntPtr)WM_SYSKEYDOWN))
            {
                KeyBoardKeyPressed?.Invoke(this, EventArgs.Empty);
            }
            return WindowsHookHelper.CallNextHookEx(m_hook, code, wParam, lParam);
        }
    }
}
