namespace SimpleDisableKey
{
    public partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                keyboardHook.Unhook();
                if (mouseHook != null) mouseHook.Unhook();
                CurrentApplicationFilenameRetriever.Stop();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblKey = new System.Windows.Forms.Label();
            this.tbHotkey = new System.Windows.Forms.TextBox();
            this.btnClearKey = new System.Windows.Forms.Button();
            this.btnSelectKey = new System.Windows.Forms.Button();
            this.chkCtrl = new System.Windows.Forms.CheckBox();
            this.chkVkAlt = new System.Windows.Forms.CheckBox();
            this.chkVkAltGR = new System.Windows.Forms.CheckBox();
            this.chkVkShift = new System.Windows.Forms.CheckBox();
            this.chkWin = new System.Windows.Forms.CheckBox();
            this.chkVkApps = new System.Windows.Forms.CheckBox();
            this.chkAllModifiers = new System.Windows.Forms.CheckBox();
            this.chkStateOn = new System.Windows.Forms.CheckBox();
            this.chkStateOff = new System.Windows.Forms.CheckBox();
            this.btnDisableWhen = new System.Windows.Forms.Button();
            this.btnDisableMouse = new System.Windows.Forms.Button();
            this.btnUsers = new System.Windows.Forms.Button();
            this.btnRegisterOffline = new System.Windows.Forms.Button();
            this.btnSaveConfig = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblStatus = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timHotkey = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblKey
            // 
            this.lblKey.AutoSize = true;
            this.lblKey.Location = new System.Drawing.Point(12, 15);
            this.lblKey.Name = "lblKey";
            this.lblKey.Text = "Key :";
            // 
            // tbHotkey
            // 
            this.tbHotkey.Location = new System.Drawing.Point(60, 12);
            this.tbHotkey.Name = "tbHotkey";
            this.tbHotkey.ReadOnly = true;
            this.tbHotkey.Size = new System.Drawing.Size(200, 20);
            this.tbHotkey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbHotkey_KeyDown);
            // 
            // btnClearKey
            // 
            this.btnClearKey.Location = new System.Drawing.Point(266, 10);
            this.btnClearKey.Name = "btnClearKey";
            this.btnClearKey.Size = new System.Drawing.Size(75, 24);
            this.btnClearKey.Text = "Clear";
            this.btnClearKey.Click += new System.EventHandler(this.btnClearKey_Click);
            // 
            // btnSelectKey
            // 
            this.btnSelectKey.Location = new System.Drawing.Point(347, 10);
            this.btnSelectKey.Name = "btnSelectKey";
            this.btnSelectKey.Size = new System.Drawing.Size(110, 24);
            this.btnSelectKey.Text = "Select Key";
            this.btnSelectKey.Click += new System.EventHandler(this.btnSelectKey_Click);
            // 
            // modifier and state boxes
            // 
            this.chkCtrl.Text = "Ctrl";
            this.chkVkAlt.Text = "Alt";
            this.chkVkAltGR.Text = "Alt Gr";
            this.chkVkShift.Text = "Shift";
            this.chkWin.Text = "Win";
            this.chkVkApps.Text = "Apps";
            this.chkAllModifiers.Text = "All Modifiers";
            this.chkStateOn.Text = "State On";
            this.chkStateOff.Text = "State Off";
            System.Windows.Forms.CheckBox[] boxes = { this.chkCtrl, this.chkVkAlt, this.chkVkAltGR, this.chkVkShift, this.chkWin, this.chkVkApps, this.chkAllModifiers, this.chkStateOn, this.chkStateOff };
            string[] names = { "chkCtrl", "chkVkAlt", "chkVkAltGR", "chkVkShift", "chkWin", "chkVkApps", "chkAllModifiers", "chkStateOn", "chkStateOff" };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Name = names[i];
                boxes[i].AutoSize = true;
                boxes[i].Location = new System.Drawing.Point(12 + (i % 5) * 110, 44 + (i / 5) * 26);
                this.Controls.Add(boxes[i]);
            }
            // 
            // buttons
            // 
            this.btnDisableWhen.Text = "Add Key Rule...";
            this.btnDisableMouse.Text = "Disable Mouse...";
            this.btnUsers.Text = "Users...";
            this.btnRegisterOffline.Text = "Register Offline...";
            this.btnSaveConfig.Text = "Save and Disable";
            System.Windows.Forms.Button[] buttons = { this.btnDisableWhen, this.btnDisableMouse, this.btnUsers, this.btnRegisterOffline, this.btnSaveConfig };
            string[] buttonNames = { "btnDisableWhen", "btnDisableMouse", "btnUsers", "btnRegisterOffline", "btnSaveConfig" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Name = buttonNames[i];
                buttons[i].Location = new System.Drawing.Point(12 + i * 130, 100);
                buttons[i].Size = new System.Drawing.Size(124, 28);
                this.Controls.Add(buttons[i]);
            }
            this.btnDisableWhen.Click += new System.EventHandler(this.btnDisableWhen_Click);
            this.btnDisableMouse.Click += new System.EventHandler(this.btnDisableMouse_Click);
            this.btnUsers.Click += new System.EventHandler(this.btnUsers_Click);
            this.btnRegisterOffline.Click += new System.EventHandler(this.btnRegisterOffline_Click);
            this.btnSaveConfig.Click += new System.EventHandler(this.btnDisableKey_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView.Location = new System.Drawing.Point(12, 138);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(636, 270);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.removeSelectedToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.removeSelectedToolStripMenuItem.Name = "removeSelectedToolStripMenuItem";
            this.removeSelectedToolStripMenuItem.Text = "Remove Selected";
            this.removeSelectedToolStripMenuItem.Click += new System.EventHandler(this.removeSelectedToolStripMenuItem_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 416);
            this.lblStatus.Name = "lblStatus";
            // 
            // timers
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2.Enabled = true;
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.timer3.Enabled = true;
            this.timer3.Interval = 5000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            this.timHotkey.Interval = 1000;
            this.timHotkey.Tick += new System.EventHandler(this.timHotkey_Tick);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(660, 440);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.tbHotkey);
            this.Controls.Add(this.btnClearKey);
            this.Controls.Add(this.btnSelectKey);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.lblStatus);
            this.Name = "frmMain";
            this.ShowInTaskbar = true;
            this.Text = "Simple Disable Key";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.KeyPressedEvent += new System.EventHandler<Common.KeyPressedEventArgs>(this.frmMain_KeyPressedEvent);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblKey;
        public System.Windows.Forms.TextBox tbHotkey;
        private System.Windows.Forms.Button btnClearKey;
        private System.Windows.Forms.Button btnSelectKey;
        public System.Windows.Forms.CheckBox chkCtrl;
        public System.Windows.Forms.CheckBox chkVkAlt;
        public System.Windows.Forms.CheckBox chkVkAltGR;
        public System.Windows.Forms.CheckBox chkVkShift;
        public System.Windows.Forms.CheckBox chkWin;
        public System.Windows.Forms.CheckBox chkVkApps;
        public System.Windows.Forms.CheckBox chkAllModifiers;
        public System.Windows.Forms.CheckBox chkStateOn;
        public System.Windows.Forms.CheckBox chkStateOff;
        public System.Windows.Forms.Button btnDisableWhen;
        public System.Windows.Forms.Button btnDisableMouse;
        private System.Windows.Forms.Button btnUsers;
        private System.Windows.Forms.Button btnRegisterOffline;
        public System.Windows.Forms.Button btnSaveConfig;
        public System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        public System.Windows.Forms.ToolStripMenuItem removeSelectedToolStripMenuItem;
        public System.Windows.Forms.Label lblStatus;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Timer timer3;
        public System.Windows.Forms.Timer timHotkey;
    }
}
