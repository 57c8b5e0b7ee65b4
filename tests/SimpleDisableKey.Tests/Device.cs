using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using AreaSelection.Forms;

namespace SimpleDisableKey.Tests
{
    /// <summary>
    /// The keyboard and mouse of the user32 stand-in: input is injected with SendInput, as the
    /// program's InputSimulator does, and each event's outcome is read from WINSTUB_OUTPUT.
    /// </summary>
    public static class Device
    {
        public static readonly string Output = TestFiles.Path("events.log");
        public static readonly string Input = TestFiles.Path("device-input");

        static Device()
        {
            File.WriteAllText(Input, "");
            Environment.SetEnvironmentVariable("WINSTUB_OUTPUT", Output);
            Environment.SetEnvironmentVariable("WINSTUB_INPUT", Input);
        }

        public static void Init()
        {
        }

        private static string Last(Action inject)
        {
            File.WriteAllText(Output, "");
            inject();
            return File.ReadAllLines(Output).Last().Split(' ').Last();
        }

        public static string Down(int vk)
        {
            return Last(() => InputSimulator.KeyDown((InputSimulator.VirtualKey)vk));
        }

        public static string Up(int vk)
        {
            return Last(() => InputSimulator.KeyUp((InputSimulator.VirtualKey)vk));
        }

        /// <summary>
        /// The outcome of the key's down event, with the modifiers held around it.
        /// </summary>
        public static string Press(int vk, params int[] modifiers)
        {
            foreach (int m in modifiers) Down(m);
            string outcome = Down(vk);
            Up(vk);
            foreach (int m in modifiers) Up(m);
            return outcome;
        }

        [DllImport("user32.dll")]
        private static extern uint SendInput(uint count, InputSimulator.InputEvent[] inputs, int size);

        /// <summary>
        /// A mouse button event (flag as SendInput takes it, 2 for the left button down) at a
        /// point of the stand-in's 1280 by 1024 screen.
        /// </summary>
        public static string Mouse(uint flag, int x, int y)
        {
            var input = new InputSimulator.InputEvent();
            input.Type = 0;
            input.Data.Mouse.DeltaX = x * 65536 / 1280 + 1;
            input.Data.Mouse.DeltaY = y * 65536 / 1024 + 1;
            input.Data.Mouse.Flags = flag | 0x8000;
            return Last(() => SendInput(1, new[] { input }, Marshal.SizeOf(typeof(InputSimulator.InputEvent))));
        }

        /// <summary>
        /// Brings the window of a process to the foreground, through the device input.
        /// </summary>
        public static void Foreground(int pid)
        {
            File.WriteAllText(Output, "");
            File.AppendAllText(Input, "foreground " + pid + "\n");
            var wait = Stopwatch.StartNew();
            while (!File.ReadAllText(Output).Contains("foreground " + pid) && wait.ElapsedMilliseconds < 5000)
                Thread.Sleep(20);
        }
    }
}
