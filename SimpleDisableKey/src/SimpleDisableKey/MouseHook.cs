using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common;

namespace SimpleDisableKey
{
    /// <summary>
    /// The low-level mouse hook. Each mouse event is handed to MouseEvaluator, and an event that
    /// a mouse rule matches is blocked.
    /// </summary>
    public class MouseHook : LowLevelHook
    {
        public enum MouseMessages
        {
            WM_MOUSEMOVE = 0x0200,
            WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202,
            WM_LBUTTONDBLCLK = 0x0203,
            WM_RBUTTONDOWN = 0x0204,
            WM_RBUTTONUP = 0x0205,
            WM_RBUTTONDBLCLK = 0x0206,
            WM_MBUTTONDOWN = 0x0207,
            WM_MBUTTONUP = 0x0208,
            WM_MBUTTONDBLCLK = 0x0209,
            WM_MOUSEWHEEL = 0x020A,
            WM_XBUTTONDOWN = 0x020B,
            WM_XBUTTONUP = 0x020C,
            WM_XBUTTONDBLCLK = 0x020D,
            WM_MOUSEHWHEEL = 0x020E
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MSLLHOOKSTRUCT
        {
            public int x;
            public int y;
            public uint mouseData;
            public uint flags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        private readonly MouseEvaluator evaluator;
        private MouseMessages lastDown;
        private uint lastDownTime;

        public MouseHook(MouseEvaluator mouseEvaluator) : base(NativeHooks.WH_MOUSE_LL)
        {
            evaluator = mouseEvaluator;
        }

        protected override bool Blocks(IntPtr wParam, IntPtr lParam)
        {
            var info = (MSLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(MSLLHOOKSTRUCT));
            var msg = (MouseMessages)wParam.ToInt32();
            // For the X buttons the high word of mouseData says which one: 1 is X1, 2 is X2.
            int xButton = (int)(info.mouseData >> 16);
            // A low-level hook sees no double-click messages, so a second press of the same
            // button within the system's double-click time counts as one.
            bool doubleClick = false;
            if (msg == MouseMessages.WM_LBUTTONDOWN || msg == MouseMessages.WM_RBUTTONDOWN || msg == MouseMessages.WM_MBUTTONDOWN || msg == MouseMessages.WM_XBUTTONDOWN)
            {
                doubleClick = msg == lastDown && info.time - lastDownTime <= (uint)SystemInformation.DoubleClickTime;
                lastDown = msg;
                lastDownTime = info.time;
            }
            return frmMain.Instance.OnUiThread(() =>
            {
                frmMain.Instance.UpdateShouldDisable();
                return evaluator.IsMouseHotButton(msg, info.x, info.y, xButton == 1, xButton == 2, doubleClick);
            });
        }
    }
}
