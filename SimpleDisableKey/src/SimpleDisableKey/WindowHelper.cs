using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SimpleDisableKey
{
    /// <summary>
    /// The foreground window and window placement.
    /// </summary>
    public class WindowHelper
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        private const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public static void BringProcessWindowToFront(IntPtr hwnd)
        {
            ShowWindow(hwnd, SW_RESTORE);
            SetForegroundWindow(hwnd);
        }

        /// <summary>
        /// Makes the area selection stored in the settings relative to the foreground window: the
        /// selection arrives in screen coordinates and is shifted by that window's top-left, and
        /// the shifted values are written back, so later reads of fLeft and fTop see
        /// window-relative numbers. Example: a selection at left 300 over a window whose left edge
        /// is 100 stores 200.
        /// </summary>
        public static void MakeSelectionWindowRelative()
        {
            RECT windowRect;
            GetWindowRect(GetForegroundWindow(), out windowRect);
            Properties.Settings.Default.fLeft -= windowRect.Left;
            Properties.Settings.Default.fTop -= windowRect.Top;
        }
    }

    /// <summary>
    /// Messages between two running copies of the program.
    /// </summary>
    public class MessageHelper
    {
        public const int WM_ACTIVATEAPP = 0x001C;
        private const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        public bool bringAppToFront(IntPtr hWnd)
        {
            WindowHelper.BringProcessWindowToFront(hWnd);
            return WindowHelper.GetForegroundWindow() == hWnd;
        }

        /// <summary>
        /// Sends the text to the window as WM_COPYDATA, as frmMain.WndProc reads it.
        /// </summary>
        public int sendWindowsStringMessage(IntPtr hWnd, IntPtr wParam, string msg)
        {
            var cds = new COPYDATASTRUCT();
            cds.dwData = IntPtr.Zero;
            cds.cbData = msg.Length + 1;
            cds.lpData = msg;
            return SendMessage(hWnd, WM_COPYDATA, wParam, ref cds);
        }
    }

    public class ProcessHelper
    {
        /// <summary>
        /// The full path of the process's executable, or its name where the path cannot be read.
        /// </summary>
        public static string GetExecutablePath(Process p)
        {
            try
            {
                return p.MainModule.FileName;
            }
            catch
            {
                return p.ProcessName;
            }
        }
    }
}
