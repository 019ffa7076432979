using System;

namespace BrataBex.SmartActivity.Agent
{
    /// <summary>
    /// Raises MouseMoved for every movement of the mouse anywhere on the desktop, through a
    /// low-level mouse hook.
    /// </summary>
    public class MouseInput : LowLevelHook
    {
        private const int WH_MOUSE_LL = 14;
        private const int WM_MOUSEMOVE = 0x0200;

        public event EventHandler MouseMoved;

        public MouseInput() : base(WH_MOUSE_LL)
        {
        }

        protected override void OnMessage(int message)
        {
            if (message == WM_MOUSEMOVE)
            {
                MouseMoved?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
