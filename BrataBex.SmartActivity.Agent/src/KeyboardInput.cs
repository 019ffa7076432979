using System;

namespace BrataBex.SmartActivity.Agent
{
    /// <summary>
    /// Raises KeyBoardKeyPressed for every key that goes down anywhere on the desktop, through a
    /// low-level keyboard hook.
    /// </summary>
    public class KeyboardInput : LowLevelHook
    {
        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        public event EventHandler KeyBoardKeyPressed;

        public KeyboardInput() : base(WH_KEYBOARD_LL)
        {
        }

        protected override void OnMessage(int message)
        {
            if (message == WM_KEYDOWN || message == WM_SYSKEYDOWN)
            {
                KeyBoardKeyPressed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
