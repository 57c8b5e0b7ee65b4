using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using SimpleDisableKey;

namespace Common
{
    /// <summary>
    /// The Windows functions behind the hooks, the hotkeys and the taskbar.
    /// </summary>
    internal static class NativeHooks
    {
        public const int WH_KEYBOARD_LL = 13;
        public const int WH_MOUSE_LL = 14;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_SYSKEYDOWN = 0x0104;

        public delegate IntPtr LowLevelProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetWindowsHookEx(int idHook, LowLevelProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport("user32.dll")]
        public static extern short GetKeyState(int nVirtKey);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct KBDLLHOOKSTRUCT
    {
        public int vkCode;
        public int scanCode;
        public int flags;
        public int time;
        public IntPtr dwExtraInfo;
    }

    /// <summary>
    /// The low-level keyboard hook. Each key event is handed to the handler, and an event the
    /// handler answers true for is blocked.
    /// </summary>
    public class KeyboardHook : LowLevelHook
    {
        private readonly Func<int, bool, bool> handler;

        public KeyboardHook(Func<int, bool, bool> shouldBlock) : base(NativeHooks.WH_KEYBOARD_LL)
        {
            handler = shouldBlock;
        }

        protected override bool Blocks(IntPtr wParam, IntPtr lParam)
        {
            var info = (KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));
            int msg = wParam.ToInt32();
            bool down = msg == NativeHooks.WM_KEYDOWN || msg == NativeHooks.WM_SYSKEYDOWN;
            return frmMain.Instance.OnUiThread(() => handler(info.vkCode, down));
        }
    }

    /// <summary>
    /// A low-level hook of one kind (keyboard or mouse): an event that Blocks answers true for
    /// is blocked, the others go on to the next hook.
    /// </summary>
    public abstract class LowLevelHook
    {
        private IntPtr hookId = IntPtr.Zero;
        private readonly int kind;
        private readonly NativeHooks.LowLevelProc proc;

        protected LowLevelHook(int hookKind)
        {
            kind = hookKind;
            proc = HookCallback;
        }

        public bool Hook()
        {
            if (hookId == IntPtr.Zero)
                hookId = NativeHooks.SetWindowsHookEx(kind, proc, Marshal.GetHINSTANCE(typeof(LowLevelHook).Module), 0);
            return hookId != IntPtr.Zero;
        }

        public void Unhook()
        {
            if (hookId != IntPtr.Zero) NativeHooks.UnhookWindowsHookEx(hookId);
            hookId = IntPtr.Zero;
        }

        protected abstract bool Blocks(IntPtr wParam, IntPtr lParam);

        private IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                if (nCode >= 0 && Blocks(wParam, lParam)) return (IntPtr)1;
            }
            catch { }
            return NativeHooks.CallNextHookEx(hookId, nCode, wParam, lParam);
        }
    }

    /// <summary>
    /// Starts the mouse hook that blocks what the mouse rules match.
    /// </summary>
    public static class InterceptMouse
    {
        public static bool DisableMouse()
        {
            if (frmMain.Instance.mouseHook == null)
                frmMain.Instance.mouseHook = new MouseHook(frmMain.Instance.MouseEvaluator);
            return frmMain.Instance.mouseHook.Hook();
        }
    }

    /// <summary>
    /// The modifier flags of RegisterHotKey and of WM_HOTKEY's low word.
    /// </summary>
    [Flags]
    public enum ModifierKeys : uint
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Win = 8
    }

    public class KeyPressedEventArgs : EventArgs
    {
        public ModifierKeys Modifier { get; private set; }
        public Keys Key { get; private set; }

        public KeyPressedEventArgs(ModifierKeys modifier, Keys key)
        {
            Modifier = modifier;
            Key = key;
        }
    }

    /// <summary>
    /// The hotkeys registered for the rules: one entry per row of the rules table, whether that
    /// row's hotkey is registered and under which id (-1 when not).
    /// </summary>
    public class HotKeyHook
    {
        public List<bool> IsRegisteredDrk = new List<bool>();
        public List<int> RegistereDrkdId = new List<int>();
        private int lastId = 0;

        public bool Register(IntPtr hwnd, int row, ModifierKeys modifiers, int keyCode)
        {
            int id = ++lastId;
            if (!NativeHooks.RegisterHotKey(hwnd, id, (uint)modifiers, (uint)keyCode)) return false;
            IsRegisteredDrk[row] = true;
            RegistereDrkdId[row] = id;
            return true;
        }

        public void Unregister(IntPtr hwnd, int row)
        {
            if (IsRegisteredDrk[row]) NativeHooks.UnregisterHotKey(hwnd, RegistereDrkdId[row]);
            IsRegisteredDrk[row] = false;
            RegistereDrkdId[row] = -1;
        }
    }

    /// <summary>
    /// Windows drops a low-level hook whose handler is too slow. Once the rules are applied, the
    /// main window's timer calls Protect every few seconds, which sets the hooks again.
    /// </summary>
    public class HookingProtector
    {
        private readonly frmMain form;

        public HookingProtector(frmMain mainForm)
        {
            form = mainForm;
        }

        public void Protect()
        {
            form.keyboardHook.Unhook();
            form.keyboardHook.Hook();
            if (form.mouseHook != null)
            {
                form.mouseHook.Unhook();
                form.mouseHook.Hook();
            }
        }
    }

    public static class Taskbar
    {
        private const int SW_HIDE = 0;

        public static void Hide()
        {
            IntPtr taskbar = NativeHooks.FindWindow("Shell_TrayWnd", null);
            if (taskbar != IntPtr.Zero) NativeHooks.ShowWindow(taskbar, SW_HIDE);
        }
    }

    /// <summary>
    /// Restarts the program's Windows service so that it reads the new settings.
    /// </summary>
    public static class ServiceControl
    {
        public const string ServiceName = "SimpleDisableKeyMainService";

        public static void ReStartService()
        {
            try
            {
                using (var service = new ServiceController(ServiceName))
                {
                    if (service.Status != ServiceControllerStatus.Stopped)
                    {
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
                    }
                    service.Start();
                }
            }
            catch (Exception ex)
            {
                Module.WriteToLog("Could not restart the service: " + ex.Message);
            }
        }
    }
}
