using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SimpleDisableKey
{
    /// <summary>
    /// Finds the program of a window: the running programs are listed, and the program whose
    /// window comes to the foreground while this screen is open is selected.
    /// </summary>
    public class frmFindWindow : CustomForm
    {
        private Label lblMessage = new Label();
        private ListBox lstPrograms = new ListBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        private Timer timForeground = new Timer();
        private IntPtr lastForeground = IntPtr.Zero;

        public string SelectedApplicationExe = "";

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        public frmFindWindow()
        {
            Text = TranslateHelper.Translate("Find Window");
            ClientSize = new Size(360, 400);
            lblMessage.Bounds = new Rectangle(12, 9, 336, 32);
            lblMessage.Text = TranslateHelper.Translate("Click on the window of the program, or choose it in the list");
            lstPrograms.Bounds = new Rectangle(12, 44, 336, 300);
            lstPrograms.Sorted = true;
            foreach (Process p in Process.GetProcesses())
            {
                string name = ProgramName(p);
                // Several processes can run one executable, so each name is listed once. Processes
                // whose path cannot be read give an empty name and are left out.
                if (name != string.Empty && !lstPrograms.Items.Contains(name)) lstPrograms.Items.Add(name);
            }
            btnOK.Bounds = new Rectangle(90, 356, 120, 28);
            btnOK.Text = "OK";
            btnOK.Click += (s, e) =>
            {
                if (lstPrograms.SelectedItem != null) SelectedApplicationExe = lstPrograms.SelectedItem.ToString();
                DialogResult = DialogResult.OK;
            };
            btnCancel.Bounds = new Rectangle(228, 356, 120, 28);
            btnCancel.Text = TranslateHelper.Translate("Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblMessage, lstPrograms, btnOK, btnCancel });
            // Counting from the window in front at opening means that window is never selected;
            // only a later switch counts.
            lastForeground = WindowHelper.GetForegroundWindow();
            timForeground.Interval = 300;
            timForeground.Tick += timForeground_Tick;
            timForeground.Start();
        }

        private static string ProgramName(Process p)
        {
            try { return Path.GetFileNameWithoutExtension(ProcessHelper.GetExecutablePath(p)); }
            catch { return ""; }
        }

        private void timForeground_Tick(object sender, EventArgs e)
        {
            IntPtr hwnd = WindowHelper.GetForegroundWindow();
            // Each foreground change is handled once, on the first tick that sees it.
            if (hwnd == lastForeground || hwnd == IntPtr.Zero) return;
            lastForeground = hwnd;
            uint pid;
            GetWindowThreadProcessId(hwnd, out pid);
            // Clicking into this screen brings its own window forward, and that must not select
            // this program.
            if (pid == (uint)Process.GetCurrentProcess().Id) return;
            // The process may have exited or be out of reach by now; the tick is then skipped.
            try
            {
                string name = ProgramName(Process.GetProcessById((int)pid));
                if (!lstPrograms.Items.Contains(name)) lstPrograms.Items.Add(name);
                lstPrograms.SelectedItem = name;
            }
            catch { }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stopped so no tick touches the list after closing.
            timForeground.Stop();
            base.OnFormClosed(e);
        }
    }
}
