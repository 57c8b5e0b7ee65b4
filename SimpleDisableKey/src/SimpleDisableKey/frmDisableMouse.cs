/*
 * A modal settings dialog that collects which mouse buttons, wheel actions and movement to
 * disable, an optional taskbar height, and up to four coordinate ranges. Pressing OK checks that
 * at least one input checkbox is ticked, then copies every control into the MouseDisableSettings
 * instance and sets DialogResult to OK, so a caller can read that object once ShowDialog returns.
 * The two select-area buttons hide this form and frmMain.Instance while a frmPreSelectArea dialog
 * runs. They then read the chosen rectangle back from Properties.Settings.Default (fLeft, fTop,
 * fWidth, fHeight) into the numeric range fields, first shifting it by the foreground window when
 * window coordinates are selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using SimpleDisableKey.Properties;
using SimpleDisableKey;



namespace SimpleDisableKey
{
    public class frmDisableMouse : CustomForm
    {
        public int SelectedIndex = 0;
        bool isLanguageDropdownLoading = true;
        /// <summary>
        /// Output of the dialog, filled only by btnOK_Click. A range pair is written only when its
        /// chkPos box is ticked; otherwise that pair keeps whatever value it already held.
        /// </summary>
        public MouseDisableSettings MouseDisableSettings = new MouseDisableSettings();

        public frmDisableMouse()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and returns this value from
            // ShowDialog.
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only these thirteen input checkboxes count toward the rule; the taskbar and position
            // boxes do not. On failure DialogResult is left unset, so the dialog stays open for
            // correction.
            if (!chkLeft.Checked && !chkMiddle.Checked && !chkX1.Checked && !chkRight.Checked && !chkX2.Checked && !chkMouseMove.Checked && !chkMouseWheel.Checked && !chkMouseWheelTilt.Checked && !chkX1D.Checked && !chkX2D.Checked && !chkRightD.Checked && !chkLeftD.Checked && !chkMiddleD.Checked)
            {
                Module.ShowMessage("Please specify at least one Mouse Button or Mouse Move to disable !");
            }
            else
            {
                MouseDisableSettings.LeftButton = chkLeft.Checked;
                MouseDisableSettings.LeftD = chkLeftD.Checked;
                MouseDisableSettings.MiddleButton = chkMiddle.Checked;
                MouseDisableSettings.MiddleD = chkMiddleD.Checked;
                MouseDisableSettings.Move = chkMouseMove.Checked;
                MouseDisableSettings.RightButton = chkRight.Checked;
                MouseDisableSettings.RightD = chkRightD.Checked;
                MouseDisableSettings.Wheel = chkMouseWheel.Checked;
                MouseDisableSettings.WheelTilt = chkMouseWheelTilt.Checked;
                MouseDisableSettings.EnableTaskbar = chkTaskbar.Checked;
                // The decimal value is cast to int, so any fraction is dropped; the designer
                // default is 40.
                MouseDisableSettings.TaskbarHeight = (int)nudTaskbar.Value;
                // False means the application-window radio button is selected, since the two
                // buttons share one group box.
                MouseDisableSettings.ScreenCoordinates = rdScreenCoordinates.Checked;                 
                MouseDisableSettings.X1Button = chkX1.Checked;
                MouseDisableSettings.X2Button = chkX2.Checked;
                MouseDisableSettings.X1D = chkX1D.Checked;
                MouseDisableSettings.X2D = chkX2D.Checked;
                // Each chkPos box gates one min/max pair: for example, with nudX1 = 100 and nudX1B
                // = 500 this sets Xmin1 = 100 and Xmax1 = 500.
                if (chkPos1.Checked) {

                    MouseDisableSettings.Xmin1 = (int)nudX1.Value;
                    MouseDisableSettings.Xmax1 = (int)nudX1B.Value;

                }
                if (chkPos2.Checked) {

                    MouseDisableSettings.Ymin2 = (int)nudY2.Value;
                    MouseDisableSettings.Ymax2 = (int)nudY2B.Value;
                
                }
                if (chkPos3.Checked) {

                    MouseDisableSettings.Xmin3 = (int)nudX3.Value;
                    MouseDisableSettings.Xmax3 = (int)nudX3B.Value;
                
                }
                if (chkPos4.Checked) {
                    
                    MouseDisableSettings.Ymin4 = (int)nudY4.Value;
                    MouseDisableSettings.Ymax4 = (int)nudY4B.Value;
                
                }

                DialogResult = DialogResult.OK;
            }

        }

        void frmDisableMouse_Load(object sender, EventArgs e)
        {
            if (isLanguageDropdownLoading)
            {
                for (int i = 0; i < gbxProgrammableDeviceAlternateKeys.Controls.Count; i++)
                {
                }
            }
        }

        private void btnSelectArea1_Click(object sender, EventArgs e)
        {
            try
            {
                // Both windows are hidden while the selection dialog runs, and the finally block
                // shows them again even if it throws.
                this.Visible = false;
                frmMain.Instance.Visible = false;
                frmPreSelectArea NewFrm = new frmPreSelectArea();
                if (NewFrm.ShowDialog() == DialogResult.OK)
                {
					// In window mode the selected rectangle is made relative to the foreground
					// window.
					if (rdApplicationWindowCoordinates.Checked)
						WindowHelper.MakeSelectionWindowRelative();
					// Area 1 fills the X range under chkPos1 and the Y range under chkPos2; area 2
					// below uses chkPos3 and chkPos4 instead.
					chkPos1.Checked = true;
                    // The right and bottom edges are left + width and top + height. Math.Max
                    // clamps negatives to 0, because setting a NumericUpDown below its Minimum (0
                    // here) throws. For example, fLeft = -8 and fWidth = 300 give 0 and 292.
                    nudX1.Value = Math.Max(0, Properties.Settings.Default.fLeft);
                    nudX1B.Value = Math.Max(0, Properties.Settings.Default.fLeft + Properties.Settings.Default.fWidth);
                    chkPos2.Checked = true;
                    nudY2.Value = Math.Max(0, Properties.Settings.Default.fTop );
                    nudY2B.Value = Math.Max(0, Properties.Settings.Default.fTop + Properties.Settings.Default.fHeight );


                }
                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // here.
                NewFrm.Dispose();
            }
            finally
            {
                this.Visible = true;
                frmMain.Instance.Visible = true;
            }
        }

        private void btnSelectArea2_Click(object sender, EventArgs e)
        {
            try
            {
                this.Visible = false;
                frmMain.Instance.Visible = false;
                frmPreSelectArea NewFrm = new frmPreSelectArea();
                if (NewFrm.ShowDialog() == DialogResult.OK)
                {
					// In window mode the second area is shifted by the foreground window's
					// top-left, as area 1 is.
					if (rdApplicationWindowCoordinates.Checked)
						WindowHelper.MakeSelectionWindowRelative();
					// Same steps as area 1, but the rectangle goes into the second pair of ranges.
					chkPos3.Checked = true;
                    nudX3.Value = Math.Max(0, Properties.Settings.Default.fLeft);
                    nudX3B.Value = Math.Max(0, Properties.Settings.Default.fLeft + Properties.Settings.Default.fWidth);
                    chkPos4.Checked = true;
                    nudY4.Value = Math.Max(0, Properties.Settings.Default.fTop);
                    nudY4B.Value = Math.Max(0, Properties.Settings.Default.fTop + Properties.Settings.Default.fHeight);
                }
                NewFrm.Dispose();
            }
            finally
            {
                this.Visible = true;
                frmMain.Instance.Visible = true;
            }
        }

        private void chkLeft_CheckedChanged(object sender, EventArgs e)
        {

        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies their localized text and layout from the resource file, and
        /// wires the click, load and check handlers. It also sets the defaults: screen coordinates
        /// selected, taskbar enabled with height 40, and each upper range bound at 500 with lower
        /// bounds at 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisableMouse));
            this.gbxProgrammableDeviceAlternateKeys = new System.Windows.Forms.GroupBox();
            this.rdApplicationWindowCoordinates = new System.Windows.Forms.RadioButton();
            this.rdScreenCoordinates = new System.Windows.Forms.RadioButton();
            this.btnSelectArea2 = new System.Windows.Forms.Button();
            this.btnSelectArea1 = new System.Windows.Forms.Button();
            this.nudTaskbar = new System.Windows.Forms.NumericUpDown();
            this.chkTaskbar = new System.Windows.Forms.CheckBox();
            this.chkPos4 = new System.Windows.Forms.CheckBox();
            this.nudY4B = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.nudY4 = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.chkPos3 = new System.Windows.Forms.CheckBox();
            this.nudX3B = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nudX3 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.chkPos2 = new System.Windows.Forms.CheckBox();
            this.nudY2B = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nudX1B = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.chkMouseMove = new System.Windows.Forms.CheckBox();
            this.chkX2D = new System.Windows.Forms.CheckBox();
            this.chkX1D = new System.Windows.Forms.CheckBox();
            this.chkMiddleD = new System.Windows.Forms.CheckBox();
            this.chkRightD = new System.Windows.Forms.CheckBox();
            this.chkLeftD = new System.Windows.Forms.CheckBox();
            this.chkMouseWheelTilt = new System.Windows.Forms.CheckBox();
            this.chkMouseWheel = new System.Windows.Forms.CheckBox();
            this.chkX2 = new System.Windows.Forms.CheckBox();
            this.chkX1 = new System.Windows.Forms.CheckBox();
            this.chkMiddle = new System.Windows.Forms.CheckBox();
            this.chkRight = new System.Windows.Forms.CheckBox();
            this.chkLeft = new System.Windows.Forms.CheckBox();
            this.chkPos1 = new System.Windows.Forms.CheckBox();
            this.nudY2 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nudX1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbxProgrammableDeviceAlternateKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTaskbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY4B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX3B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY2B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX1B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxProgrammableDeviceAlternateKeys
            // 
            this.gbxProgrammableDeviceAlternateKeys.BackColor = System.Drawing.Color.Transparent;
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.rdApplicationWindowCoordinates);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.rdScreenCoordinates);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.btnSelectArea2);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.btnSelectArea1);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.nudTaskbar);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkTaskbar);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkPos4);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.nudY4B);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.label7);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.nudY4);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.label8);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkPos3);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.nudX3B);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.label5);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.nudX3);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.label6);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkPos2);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.nudY2B);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.label4);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.nudX1B);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.label3);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkMouseMove);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkX2D);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkX1D);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkMiddleD);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkRightD);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkLeftD);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkMouseWheelTilt);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkMouseWheel);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkX2);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkX1);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkMiddle);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkRight);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkLeft);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.chkPos1);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.nudY2);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.label2);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.nudX1);
            this.gbxProgrammableDeviceAlternateKeys.Controls.Add(this.label1);
            resources.ApplyResources(this.gbxProgrammableDeviceAlternateKeys, "groupBox1");
            this.gbxProgrammableDeviceAlternateKeys.ForeColor = System.Drawing.Color.DarkBlue;
            this.gbxProgrammableDeviceAlternateKeys.Name = "groupBox1";
            this.gbxProgrammableDeviceAlternateKeys.TabStop = false;
            // 
            // rdApplicationWindowCoordinates
            // 
            resources.ApplyResources(this.rdApplicationWindowCoordinates, "rdApplicationWindowCoordinates");
            this.rdApplicationWindowCoordinates.Name = "rdApplicationWindowCoordinates";
            this.rdApplicationWindowCoordinates.UseVisualStyleBackColor = true;
            // 
            // rdScreenCoordinates
            // 
            resources.ApplyResources(this.rdScreenCoordinates, "rdScreenCoordinates");
            this.rdScreenCoordinates.Checked = true;
            this.rdScreenCoordinates.Name = "rdScreenCoordinates";
            this.rdScreenCoordinates.TabStop = true;
            this.rdScreenCoordinates.UseVisualStyleBackColor = true;
            // 
            // btnSelectArea2
            // 
            resources.ApplyResources(this.btnSelectArea2, "btnSelectArea2");
            this.btnSelectArea2.Image = Properties.Resources.fit_to_size;
            this.btnSelectArea2.Name = "btnSelectArea2";
            this.btnSelectArea2.UseVisualStyleBackColor = true;
            this.btnSelectArea2.Click += new System.EventHandler(this.btnSelectArea2_Click);
            // 
            // btnSelectArea1
            // 
            resources.ApplyResources(this.btnSelectArea1, "btnSelectArea1");
            this.btnSelectArea1.Image = Properties.Resources.fit_to_size;
            this.btnSelectArea1.Name = "btnSelectArea1";
            this.btnSelectArea1.UseVisualStyleBackColor = true;
            this.btnSelectArea1.Click += new System.EventHandler(this.btnSelectArea1_Click);
            // 
            // nudTaskbar
            // 
            resources.ApplyResources(this.nudTaskbar, "nudTaskbar");
            this.nudTaskbar.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudTaskbar.Name = "nudTaskbar";
            this.nudTaskbar.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // chkTaskbar
            // 
            resources.ApplyResources(this.chkTaskbar, "chkTaskbar");
            this.chkTaskbar.BackColor = System.Drawing.Color.Transparent;
            this.chkTaskbar.Checked = true;
            this.chkTaskbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTaskbar.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkTaskbar.Name = "chkTaskbar";
            this.chkTaskbar.UseVisualStyleBackColor = false;
            // 
            // chkPos4
            // 
            resources.ApplyResources(this.chkPos4, "chkPos4");
            this.chkPos4.BackColor = System.Drawing.Color.Transparent;
            this.chkPos4.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkPos4.Name = "chkPos4";
            this.chkPos4.UseVisualStyleBackColor = false;
            // 
            // nudY4B
            // 
            resources.ApplyResources(this.nudY4B, "nudY4B");
            this.nudY4B.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudY4B.Name = "nudY4B";
            this.nudY4B.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.DarkBlue;
            this.label7.Name = "label7";
            // 
            // nudY4
            // 
            resources.ApplyResources(this.nudY4, "nudY4");
            this.nudY4.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudY4.Name = "nudY4";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.DarkBlue;
            this.label8.Name = "label8";
            // 
            // chkPos3
            // 
            resources.ApplyResources(this.chkPos3, "chkPos3");
            this.chkPos3.BackColor = System.Drawing.Color.Transparent;
            this.chkPos3.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkPos3.Name = "chkPos3";
            this.chkPos3.UseVisualStyleBackColor = false;
            // 
            // nudX3B
            // 
            resources.ApplyResources(this.nudX3B, "nudX3B");
            this.nudX3B.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudX3B.Name = "nudX3B";
            this.nudX3B.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label5.Name = "label5";
            // 
            // nudX3
            // 
            resources.ApplyResources(this.nudX3, "nudX3");
            this.nudX3.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudX3.Name = "nudX3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.DarkBlue;
            this.label6.Name = "label6";
            // 
            // chkPos2
            // 
            resources.ApplyResources(this.chkPos2, "chkPos2");
            this.chkPos2.BackColor = System.Drawing.Color.Transparent;
            this.chkPos2.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkPos2.Name = "chkPos2";
            this.chkPos2.UseVisualStyleBackColor = false;
            // 
            // nudY2B
            // 
            resources.ApplyResources(this.nudY2B, "nudY2B");
            this.nudY2B.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudY2B.Name = "nudY2B";
            this.nudY2B.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label4.Name = "label4";
            // 
            // nudX1B
            // 
            resources.ApplyResources(this.nudX1B, "nudX1B");
            this.nudX1B.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudX1B.Name = "nudX1B";
            this.nudX1B.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label3.Name = "label3";
            // 
            // chkMouseMove
            // 
            resources.ApplyResources(this.chkMouseMove, "chkMouseMove");
            this.chkMouseMove.Name = "chkMouseMove";
            this.chkMouseMove.UseVisualStyleBackColor = true;
            // 
            // chkX2D
            // 
            resources.ApplyResources(this.chkX2D, "chkX2D");
            this.chkX2D.Name = "chkX2D";
            this.chkX2D.UseVisualStyleBackColor = true;
            // 
            // chkX1D
            // 
            resources.ApplyResources(this.chkX1D, "chkX1D");
            this.chkX1D.Name = "chkX1D";
            this.chkX1D.UseVisualStyleBackColor = true;
            // 
            // chkMiddleD
            // 
            resources.ApplyResources(this.chkMiddleD, "chkMiddleD");
            this.chkMiddleD.Name = "chkMiddleD";
            this.chkMiddleD.UseVisualStyleBackColor = true;
            // 
            // chkRightD
            // 
            resources.ApplyResources(this.chkRightD, "chkRightD");
            this.chkRightD.Name = "chkRightD";
            this.chkRightD.UseVisualStyleBackColor = true;
            // 
            // chkLeftD
            // 
            resources.ApplyResources(this.chkLeftD, "chkLeftD");
            this.chkLeftD.Name = "chkLeftD";
            this.chkLeftD.UseVisualStyleBackColor = true;
            // 
            // chkMouseWheelTilt
            // 
            resources.ApplyResources(this.chkMouseWheelTilt, "chkMouseWheelTilt");
            this.chkMouseWheelTilt.Name = "chkMouseWheelTilt";
            this.chkMouseWheelTilt.UseVisualStyleBackColor = true;
            // 
            // chkMouseWheel
            // 
            resources.ApplyResources(this.chkMouseWheel, "chkMouseWheel");
            this.chkMouseWheel.Name = "chkMouseWheel";
            this.chkMouseWheel.UseVisualStyleBackColor = true;
            // 
            // chkX2
            // 
            resources.ApplyResources(this.chkX2, "chkX2");
            this.chkX2.Name = "chkX2";
            this.chkX2.UseVisualStyleBackColor = true;
            // 
            // chkX1
            // 
            resources.ApplyResources(this.chkX1, "chkX1");
            this.chkX1.Name = "chkX1";
            this.chkX1.UseVisualStyleBackColor = true;
            // 
            // chkMiddle
            // 
            resources.ApplyResources(this.chkMiddle, "chkMiddle");
            this.chkMiddle.Name = "chkMiddle";
            this.chkMiddle.UseVisualStyleBackColor = true;
            // 
            // chkRight
            // 
            resources.ApplyResources(this.chkRight, "chkRight");
            this.chkRight.Name = "chkRight";
            this.chkRight.UseVisualStyleBackColor = true;
            // 
            // chkLeft
            // 
            resources.ApplyResources(this.chkLeft, "chkLeft");
            this.chkLeft.Name = "chkLeft";
            this.chkLeft.UseVisualStyleBackColor = true;
            this.chkLeft.CheckedChanged += new System.EventHandler(this.chkLeft_CheckedChanged);
            // 
            // chkPos1
            // 
            resources.ApplyResources(this.chkPos1, "chkPos1");
            this.chkPos1.BackColor = System.Drawing.Color.Transparent;
            this.chkPos1.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkPos1.Name = "chkPos1";
            this.chkPos1.UseVisualStyleBackColor = false;
            // 
            // nudY2
            // 
            resources.ApplyResources(this.nudY2, "nudY2");
            this.nudY2.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudY2.Name = "nudY2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Name = "label2";
            // 
            // nudX1
            // 
            resources.ApplyResources(this.nudX1, "nudX1");
            this.nudX1.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.nudX1.Name = "nudX1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Name = "label1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Image = Properties.Resources.exit1;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Image = Properties.Resources.check1;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmDisableMouse
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbxProgrammableDeviceAlternateKeys);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmDisableMouse";
            this.Load += new System.EventHandler(this.frmDisableMouse_Load);
            this.gbxProgrammableDeviceAlternateKeys.ResumeLayout(false);
            this.gbxProgrammableDeviceAlternateKeys.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTaskbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY4B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX3B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY2B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX1B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The range, position and taskbar controls are public, so they can be accessed from
        /// outside the form; the other controls are private.
        /// </summary>
        private System.Windows.Forms.GroupBox gbxProgrammableDeviceAlternateKeys;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.NumericUpDown nudY2;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown nudX1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox chkPos1;
        private System.Windows.Forms.CheckBox chkMouseWheelTilt;
        private System.Windows.Forms.CheckBox chkMouseWheel;
        private System.Windows.Forms.CheckBox chkX2;
        private System.Windows.Forms.CheckBox chkX1;
        private System.Windows.Forms.CheckBox chkMiddle;
        private System.Windows.Forms.CheckBox chkRight;
        private System.Windows.Forms.CheckBox chkLeft;
        private System.Windows.Forms.CheckBox chkMouseMove;
        private System.Windows.Forms.CheckBox chkX2D;
        private System.Windows.Forms.CheckBox chkX1D;
        private System.Windows.Forms.CheckBox chkMiddleD;
        private System.Windows.Forms.CheckBox chkRightD;
        private System.Windows.Forms.CheckBox chkLeftD;
        public System.Windows.Forms.CheckBox chkPos2;
        public System.Windows.Forms.NumericUpDown nudY2B;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.NumericUpDown nudX1B;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.CheckBox chkPos4;
        public System.Windows.Forms.NumericUpDown nudY4B;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.NumericUpDown nudY4;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.CheckBox chkPos3;
        public System.Windows.Forms.NumericUpDown nudX3B;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.NumericUpDown nudX3;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.NumericUpDown nudTaskbar;
        public System.Windows.Forms.CheckBox chkTaskbar;
        private System.Windows.Forms.Button btnSelectArea1;
        private System.Windows.Forms.Button btnSelectArea2;
        private System.Windows.Forms.RadioButton rdApplicationWindowCoordinates;
        private System.Windows.Forms.RadioButton rdScreenCoordinates;
    }
}
