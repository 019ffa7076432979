using System;

namespace BrataBex.SmartActivity.Agent
{
    /// <summary>
    /// A low-level hook through WindowsHookHelper, which hands each input message of the whole
    /// desktop to OnMessage.
    /// </summary>
    public abstract class LowLevelHook
    {
        // Kept in a field, so the garbage collector leaves the delegate alive while the hook uses it.
        private readonly WindowsHookHelper.HookDelegate m_hookDelegate;
        private readonly IntPtr m_hook;

        protected LowLevelHook(int hookId)
        {
            m_hookDelegate = HookProc;
            m_hook = WindowsHookHelper.SetWindowsHookEx(hookId, m_hookDelegate, IntPtr.Zero, 0);
        }

        ~LowLevelHook()
        {
            WindowsHookHelper.UnhookWindowsHookEx(m_hook);
        }

        protected abstract void OnMessage(int message);

        private IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam)
        {
            if (code >= 0)
            {
                OnMessage((int)wParam);
            }
            return WindowsHookHelper.CallNextHookEx(m_hook, code, wParam, lParam);
        }
    }
}
