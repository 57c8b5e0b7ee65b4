/*
 * A dialog that edits when a disable rule applies: always, while a named program runs, on a weekly
 * schedule, or within a from–to time period, with an optional presses-per-time-period limit and,
 * for key rules, optional screen or window areas. The DataRow constructor fills the controls from
 * a stored row, and the CheckedChanged handlers show only the controls that belong to the chosen
 * mode. On OK, btnOK_Click checks the time-period range and copies the control values into the
 * public fields. Callers read those fields and the public controls only after DialogResult is OK.
 * The area pickers and the window finder hide this form and frmMain.Instance while their own
 * dialogs run.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace SimpleDisableKey
{
    /// <summary>
    /// The dialog's result is its public state: the checked radio button, the schedule and program
    /// controls, MouseDisableSettings, and the SelectedTimePeriod, TimePeriodSeconds,
    /// TimePeriodPresses, TimePeriodDesc, tsFrom and tsTo fields, which btnOK_Click sets.
    /// </summary>
    public class frmDisableWhen : SimpleDisableKey.CustomForm
    {
        private Button btnCancel;
        private Button btnOK;

        public TextBox txtProgramName;
        private OpenFileDialog openFileDialog1;

        public Label lblProgram;
        public Label lblDisable;
        public Label lblSStart;
        public Label lblSEnd;
        public Label lblSWeek;

        public DateTimePicker dtStart;
        public DateTimePicker dtEnd;

        public CheckBox chkMon;
        public CheckBox chkTue;
        public CheckBox chkWed;
        public CheckBox chkThu;
        public CheckBox chkFri;
        public CheckBox chkSat;
        public CheckBox chkSun;

        public Button btnBrowse;
        public Button btnFindWindow;

        /// <summary>
        /// btnOK_Click writes the checked area bounds into this instance, or sets it to null when
        /// chkArea is unchecked, so readers of an OK result must allow for null.
        /// </summary>
        public MouseDisableSettings MouseDisableSettings = new MouseDisableSettings();

        public RadioButton rdAlways;
        public RadioButton rdSchedule;
        public RadioButton rdProgram;
        private RadioButton rdApplicationWindowCoordinates;
        private RadioButton rdScreenCoordinates;
        private Button btnSelectArea2;
        private Button btnSelectArea1;
        public CheckBox chkPos4;
        public NumericUpDown nudY4B;
        private Label label7;
        public NumericUpDown nudY4;
        private Label label8;
        public CheckBox chkPos3;
        public NumericUpDown nudX3B;
        private Label label5;
        public NumericUpDown nudX3;
        private Label label6;
        public CheckBox chkPos2;
        public NumericUpDown nudY2B;
        private Label label4;
        public NumericUpDown nudX1B;
        private Label label3;
        public CheckBox chkPos1;
        public NumericUpDown nudY2;
        private Label label1;
        public NumericUpDown nudX1;
        private Label label9;
        public CheckBox chkArea;
        private GroupBox grpArea;
        private TabControl tabControl1;
        private TabPage tabPage3;
        private TabPage tpScreenArea;
        private TabPage tabPage2;
        public CheckBox chkTimePeriod;
        public NumericUpDown nudTimePeriodPresses;
        private Label lblTimePeriod;
        private GroupBox grpTimePeriod;
        public NumericUpDown nudTimePeriodSeconds;
        private Label label13;
        public NumericUpDown nudTimePeriodMinutes;
        private Label label12;
        public NumericUpDown nudTimePeriodHours;
        private Label label11;
        public NumericUpDown nudTimePeriodDays;
        private Label label10;
        private GroupBox grpToTimePeriod;
        public NumericUpDown nudToSeconds;
        private Label label17;
        public NumericUpDown nudToMinutes;
        private Label label18;
        public NumericUpDown nudToHours;
        private Label label19;
        public NumericUpDown nudToDays;
        private Label label20;
        private GroupBox grpFromTimePeriod;
        public NumericUpDown nudFromSeconds;
        private Label label2;
        public NumericUpDown nudFromMinutes;
        private Label label14;
        public NumericUpDown nudFromHours;
        private Label label15;
        public NumericUpDown nudFromDays;
        private Label label16;
        public RadioButton rdTimePeriod;
        /// <summary>
        /// SelectedTimePeriod, TimePeriodSeconds, TimePeriodPresses and TimePeriodDesc are set only
        /// when chkTimePeriod is checked at OK; otherwise they keep these initial values.
        /// </summary>
        public bool SelectedTimePeriod = false;
        public int TimePeriodSeconds = 0;
        public int TimePeriodPresses = 0;
        public string TimePeriodDesc = "";
        /// <summary>
        /// True when the dialog edits a mouse rule; the constructors set it, and the screen-area
        /// tab is removed in that case.
        /// </summary>
        public bool ForDisableMouse = false;

        /// <summary>
        /// Filled from the row in the DataRow constructor and rebuilt from the From/To boxes in
        /// btnOK_Click when the time-period mode is chosen.
        /// </summary>
        public System.TimeSpan tsFrom = new System.TimeSpan();
        public System.TimeSpan tsTo = new System.TimeSpan();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The designer checks rdAlways by default, so HideAll leaves only the mode radios on the
        /// first tab visible.
        /// </summary>
        public frmDisableWhen()
        {
            InitializeComponent();
            ForDisableMouse = false;
            HideAll();
        }

        /// <summary>
        /// For a mouse rule the screen-area tab is taken out of the tab control, so its controls
        /// keep their designer values and stay unchecked.
        /// </summary>
        public frmDisableWhen(bool forMouse)
            : this()
        {
            if (forMouse)
            {
                tabControl1.TabPages.Remove(tpScreenArea);
            }
            ForDisableMouse = forMouse;
        }

        /// <summary>
        /// Row fields are read with int.Parse, long.Parse and the TimeSpan converter, so a missing
        /// column or a badly formed value throws here. Checking a radio button raises its
        /// CheckedChanged handler, which updates which controls are visible.
        /// </summary>
        public frmDisableWhen(DataRow dr)
            : this()
        {
            // disablemode 0 is always, 2 is schedule and 3 is time period; any other value picks
            // the program mode, but only when dprogram is not blank.
            int num = int.Parse(dr["disablemode"].ToString());
            txtProgramName.Text = dr["dprogram"].ToString();
            if (num == 0)
            {
                rdAlways.Checked = true;
            }
            else if (num == 2)
            {
                rdSchedule.Checked = true;
            }
            else if (num == 3)
            {
                rdTimePeriod.Checked = true;
            }
            else
            {
                // With a blank program name no radio is set here, and rdAlways stays checked from
                // the designer.
                if (txtProgramName.Text.Trim() != string.Empty)
                {
                    rdProgram.Checked = true;
                }
            }
            if (num == 3)
            {
                // The stored from/to strings are parsed into TimeSpans and split into their parts;
                // for example "1.02:03:04" gives days 1, hours 2, minutes 3, seconds 4.
                System.ComponentModel.TimeSpanConverter timeSpanConverter = new System.ComponentModel.TimeSpanConverter();
                tsFrom = (System.TimeSpan)timeSpanConverter.ConvertFromString(dr["fromtimeperiod"].ToString());
                tsTo = (System.TimeSpan)timeSpanConverter.ConvertFromString(dr["totimeperiod"].ToString());
                nudFromDays.Value = tsFrom.Days;
                nudFromHours.Value = tsFrom.Hours;
                nudFromMinutes.Value = tsFrom.Minutes;
                nudFromSeconds.Value = tsFrom.Seconds;
                nudToDays.Value = tsTo.Days;
                nudToHours.Value = tsTo.Hours;
                nudToMinutes.Value = tsTo.Minutes;
                nudToSeconds.Value = tsTo.Seconds;
            }
            string text;
            // The day list is matched by substring, so a value such as "Mon,Wed" checks only
            // Monday and Wednesday. An empty value leaves the times and the designer default of
            // all seven days untouched.
            text = dr["dscheduleday"].ToString();
            if (text != string.Empty)
            {
                // Start and end are stored as Windows file-time numbers, and FromFileTime converts
                // them to local DateTime values.
                dtStart.Value = DateTime.FromFileTime(long.Parse(dr["dschedulestart"].ToString()));
                dtEnd.Value = DateTime.FromFileTime(long.Parse(dr["dscheduleend"].ToString()));
                chkMon.Checked = text.IndexOf("Mon") >= 0;
                chkTue.Checked = text.IndexOf("Tue") >= 0;
                chkWed.Checked = text.IndexOf("Wed") >= 0;
                chkThu.Checked = text.IndexOf("Thu") >= 0;
                chkFri.Checked = text.IndexOf("Fri") >= 0;
                chkSat.Checked = text.IndexOf("Sat") >= 0;
                chkSun.Checked = text.IndexOf("Sun") >= 0;
            }
            // The flag is compared with bool.TrueString, so only the exact text "True" turns the
            // presses limit on.
            if (dr["timeperiod"].ToString() == bool.TrueString)
            {
                chkTimePeriod.Checked = true;
                nudTimePeriodPresses.Value = int.Parse(dr["timeperiodpresses"].ToString());
                int timePeriodSeconds = int.Parse(dr["timeperiodseconds"].ToString());
                // The stored total seconds are split back into the four boxes; for example 90061
                // seconds gives 1 D 1 H 1 M 1 S.
                System.TimeSpan ts = new System.TimeSpan(0, 0, timePeriodSeconds);
                nudTimePeriodDays.Value = ts.Days;
                nudTimePeriodHours.Value = ts.Hours;
                nudTimePeriodMinutes.Value = ts.Minutes;
                nudTimePeriodSeconds.Value = ts.Seconds;
                // Called directly so the label, group and presses box become visible even if
                // setting Checked raised no CheckedChanged event.
                chkTimePeriod_CheckedChanged(null, null);
            }
            if (dr["mouse"].ToString() != string.Empty)
            {
                // A non-empty mouse column is parsed, and its ForKeyDisabling flag chooses between
                // a key rule with area limits and a mouse rule.
                MouseDisableSettings mouseDisableSettings = SimpleDisableKey.MouseDisableSettings.Parse(dr["mouse"].ToString());
                if (mouseDisableSettings.ForKeyDisabling)
                {
                    ForDisableMouse = false;
                    chkArea.Checked = true;
                    // Called directly so grpArea becomes visible whether or not the change above
                    // raised the event.
                    chkArea_CheckedChanged(null, null);
                    if (mouseDisableSettings.ScreenCoordinates)
                    {
                        rdScreenCoordinates.Checked = true;
                    }
                    else
                    {
                        rdApplicationWindowCoordinates.Checked = true;
                    }
                    // -1 in a parsed bound is read as "not set": that box keeps its designer
                    // value, and only a set lower bound checks its pair's check box.
                    if (mouseDisableSettings.Xmin1 != -1)
                    {
                        nudX1.Value = mouseDisableSettings.Xmin1;
                        chkPos1.Checked = true;
                    }
                    if (mouseDisableSettings.Xmax1 != -1)
                    {
                        nudX1B.Value = mouseDisableSettings.Xmax1;
                    }
                    if (mouseDisableSettings.Ymin2 != -1)
                    {
                        nudY2.Value = mouseDisableSettings.Ymin2;
                        chkPos2.Checked = true;
                    }
                    if (mouseDisableSettings.Ymax2 != -1)
                    {
                        nudY2B.Value = mouseDisableSettings.Ymax2;
                    }
                    if (mouseDisableSettings.Xmin3 != -1)
                    {
                        nudX3.Value = mouseDisableSettings.Xmin3;
                        chkPos3.Checked = true;
                    }
                    if (mouseDisableSettings.Xmax3 != -1)
                    {
                        nudX3B.Value = mouseDisableSettings.Xmax3;
                    }
                    if (mouseDisableSettings.Ymin4 != -1)
                    {
                        nudY4.Value = mouseDisableSettings.Ymin4;
                        chkPos4.Checked = true;
                    }
                    if (mouseDisableSettings.Ymax4 != -1)
                    {
                        nudY4B.Value = mouseDisableSettings.Ymax4;
                    }
                }
                else
                {
                    // A mouse rule has no area tab, matching the forMouse constructor.
                    tabControl1.TabPages.Remove(tpScreenArea);
                    ForDisableMouse = true;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Validation failures show an error and return without setting DialogResult, so the dialog
        /// stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rdTimePeriod.Checked)
            {
                // The From and To boxes are compared part by part before any TimeSpan is built, so
                // identical entries are refused.
                if (nudFromDays.Value == nudToDays.Value && nudFromHours.Value == nudToHours.Value && nudFromMinutes.Value == nudToMinutes.Value && nudFromSeconds.Value == nudToSeconds.Value)
                {
                    Module.ShowError("Error. The From Time Period and To Time Perioid Values are equal !");
                    return;
                }
                // The TimeSpan constructor carries over parts that exceed their unit, for example
                // 0 days, 0 hours, 90 minutes becomes 1 h 30 m, before the two values are
                // compared.
                tsFrom = new System.TimeSpan((int)nudFromDays.Value, (int)nudFromHours.Value, (int)nudFromMinutes.Value, (int)nudFromSeconds.Value);
                tsTo = new System.TimeSpan((int)nudToDays.Value, (int)nudToHours.Value, (int)nudToMinutes.Value, (int)nudToSeconds.Value);
                if (tsFrom.CompareTo(tsTo) > 0)
                {
                    Module.ShowError("Error. The From Time Period is greater than the To Time Period !");
                    return;
                }
            }
            // Only the pairs whose check box is on are written; for pairs left unchecked the
            // fields keep the values the instance already held.
            if (chkArea.Checked)
            {
                if (chkPos1.Checked)
                {
                    this.MouseDisableSettings.Xmin1 = (int)this.nudX1.Value;
                    this.MouseDisableSettings.Xmax1 = (int)this.nudX1B.Value;
                }
                if (chkPos2.Checked)
                {
                    this.MouseDisableSettings.Ymin2 = (int)this.nudY2.Value;
                    this.MouseDisableSettings.Ymax2 = (int)this.nudY2B.Value;
                }
                if (chkPos3.Checked)
                {
                    this.MouseDisableSettings.Xmin3 = (int)this.nudX3.Value;
                    this.MouseDisableSettings.Xmax3 = (int)this.nudX3B.Value;
                }
                if (chkPos4.Checked)
                {
                    this.MouseDisableSettings.Ymin4 = (int)this.nudY4.Value;
                    this.MouseDisableSettings.Ymax4 = (int)this.nudY4B.Value;
                }
                if (rdScreenCoordinates.Checked)
                {
                    this.MouseDisableSettings.ScreenCoordinates = true;
                }
                else
                {
                    this.MouseDisableSettings.ScreenCoordinates = false;
                }
                this.MouseDisableSettings.ForKeyDisabling = true;
            }
            else
            {
                // With no area limit the settings object is dropped altogether rather than left
                // holding bounds.
                this.MouseDisableSettings = null;
            }
            if (chkTimePeriod.Checked)
            {
                SelectedTimePeriod = true;
                System.TimeSpan timeSpan = new System.TimeSpan((int)nudTimePeriodDays.Value, (int)nudTimePeriodHours.Value, (int)nudTimePeriodMinutes.Value, (int)nudTimePeriodSeconds.Value);
                // The period is turned into whole seconds; for example 0 D 0 H 2 M 30 S gives 150.
                int num = (int)timeSpan.TotalSeconds;
                TimePeriodPresses = (int)nudTimePeriodPresses.Value;
                TimePeriodSeconds = num;
                // The description is built from the translated labels and the raw box values, in
                // the form "Time Period : 0 D 0 H 2 M 30 S Presses : 3", ending with a '|'
                // character.
                TimePeriodDesc = TranslateHelper.Translate("Time Period") + " : " + nudTimePeriodDays.Value.ToString() + " D " + nudTimePeriodHours.Value.ToString() + " H " + nudTimePeriodMinutes.Value.ToString() + " M " + nudTimePeriodSeconds.Value.ToString() + " S " + TranslateHelper.Translate("Presses") + " : " + nudTimePeriodPresses.Value.ToString() + "|";
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Hides every mode-dependent control on the first tab; the area group and the presses tab
        /// are not touched. Each mode handler calls this before ShowSelected so no control from an
        /// earlier mode stays visible.
        /// </summary>
        private void HideAll()
        {
            lblProgram.Visible = false;
            lblSEnd.Visible = false;
            lblSStart.Visible = false;
            lblSWeek.Visible = false;
            dtStart.Visible = false;
            dtEnd.Visible = false;
            chkFri.Visible = false;
            chkMon.Visible = false;
            chkSat.Visible = false;
            chkSun.Visible = false;
            chkThu.Visible = false;
            chkTue.Visible = false;
            chkWed.Visible = false;
            txtProgramName.Visible = false;
            btnBrowse.Visible = false;
            btnFindWindow.Visible = false;
            grpFromTimePeriod.Visible = false;
            grpToTimePeriod.Visible = false;
        }

        private void frmDisableWhen_Load(object sender, EventArgs e)
        {

        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The name is cleared first, so the dialog does not open with the designer's
            // placeholder file name.
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only the file name without folder or extension is kept, so choosing a path
                // ending in "notepad.exe" stores "notepad".
                txtProgramName.Text = Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Always mode needs no extra controls, so this handler only hides and never calls
        /// ShowSelected.
        /// </summary>
        private void rdAlways_CheckedChanged(object sender, EventArgs e)
        {
            HideAll();
        }

        /// <summary>
        /// Schedule mode shows the day and time controls, and the program, schedule and time-period
        /// modes all show the program name, Browse and Find Window controls.
        /// </summary>
        private void ShowSelected()
        {
            if (rdSchedule.Checked)
            {
                lblSEnd.Visible = true;
                lblSStart.Visible = true;
                lblSWeek.Visible = true;
                dtStart.Visible = true;
                dtEnd.Visible = true;
                chkFri.Visible = true;
                chkMon.Visible = true;
                chkSat.Visible = true;
                chkSun.Visible = true;
                chkThu.Visible = true;
                chkTue.Visible = true;
                chkWed.Visible = true;
            }
            if (rdProgram.Checked || rdSchedule.Checked || rdTimePeriod.Checked)
            {
                lblProgram.Visible = true;
                txtProgramName.Visible = true;
                btnBrowse.Visible = true;
                btnFindWindow.Visible = true;
            }
            if (rdTimePeriod.Checked)
            {
                grpFromTimePeriod.Visible = true;
                grpToTimePeriod.Visible = true;
                // The From and To groups are placed in the space below lblSStart, which the hidden
                // schedule pickers would otherwise take, with To placed 5 pixels to the right of
                // From.
                grpFromTimePeriod.Left = lblSStart.Left;
                grpFromTimePeriod.Top = lblSStart.Bottom + 5;
                grpToTimePeriod.Left = grpFromTimePeriod.Right + 5;
                grpToTimePeriod.Top = lblSStart.Bottom + 5;
            }
        }

        private void rdSchedule_CheckedChanged(object sender, EventArgs e)
        {
            HideAll();
            ShowSelected();
        }

        private void rdProgram_CheckedChanged(object sender, EventArgs e)
        {
            HideAll();
            ShowSelected();
        }

        /// <summary>
        /// Both this dialog and the main form are hidden while the window picker runs, and the
        /// finally block makes them visible again even if ShowDialog throws.
        /// </summary>
        private void btnFindWindow_Click(object sender, EventArgs e)
        {
            frmFindWindow frmFindWindow = new frmFindWindow();
            Visible = false;
            frmMain.Instance.Visible = false;
            try
            {
                DialogResult dialogResult = frmFindWindow.ShowDialog();
                Visible = true;
                frmMain.Instance.Visible = true;
                BringToFront();
                Show();
                // The executable reported by the picker is kept only when a window was picked.
                if (dialogResult == DialogResult.OK)
                    txtProgramName.Text = frmFindWindow.SelectedApplicationExe;
            }
            finally
            {
                Visible = true;
                frmMain.Instance.Visible = true;
            }
        }

        private void chkArea_CheckedChanged(object sender, EventArgs e)
        {
            // The area group is shown only while area limiting is checked; the constructor also
            // calls this directly.
            grpArea.Visible = chkArea.Checked;
        }

        /// <summary>
        /// After an OK selection, the rectangle is read from the application settings fLeft, fTop,
        /// fWidth and fHeight and written into pairs 1 and 2 as left/right and top/bottom.
        /// </summary>
        private void btnSelectArea1_Click(object sender, EventArgs e)
        {
            try
            {
                Visible = false;
                frmMain.Instance.Visible = false;
                frmPreSelectArea frmPreSelectArea = new frmPreSelectArea();
                if (frmPreSelectArea.ShowDialog() == DialogResult.OK)
                {
                    // The selection is stored in screen coordinates; in window mode it is made
                    // relative to the focused window.
                    if (rdApplicationWindowCoordinates.Checked)
                        WindowHelper.MakeSelectionWindowRelative();
                    chkPos1.Checked = true;
                    // Each bound is clamped at zero; for example fLeft -8 and fWidth 100 give X1 0
                    // and X1B 92.
                    nudX1.Value = Math.Max(0, Properties.Settings.Default.fLeft);
                    nudX1B.Value = Math.Max(0, Properties.Settings.Default.fLeft + Properties.Settings.Default.fWidth);
                    chkPos2.Checked = true;
                    nudY2.Value = Math.Max(0, Properties.Settings.Default.fTop);
                    nudY2B.Value = Math.Max(0, Properties.Settings.Default.fTop + Properties.Settings.Default.fHeight);
                }
                // The picker form is disposed here only when no exception occurred above; the
                // finally block still restores both forms.
                frmPreSelectArea.Dispose();
            }
            finally
            {
                Visible = true;
                frmMain.Instance.Visible = true;
            }
        }

        /// <summary>
        /// Same flow as btnSelectArea1_Click, but the selection fills pairs 3 and 4 and their check
        /// boxes.
        /// </summary>
        private void btnSelectArea2_Click(object sender, EventArgs e)
        {
            try
            {
                Visible = false;
                frmMain.Instance.Visible = false;
                frmPreSelectArea frmPreSelectArea = new frmPreSelectArea();
                if (frmPreSelectArea.ShowDialog() == DialogResult.OK)
                {
                    // In window mode the second area is made window-relative, as the first is.
                    if (rdApplicationWindowCoordinates.Checked)
                        WindowHelper.MakeSelectionWindowRelative();
                    chkPos3.Checked = true;
                    nudX3.Value = Math.Max(0, Properties.Settings.Default.fLeft);
                    nudX3B.Value = Math.Max(0, Properties.Settings.Default.fLeft + Properties.Settings.Default.fWidth);
                    chkPos4.Checked = true;
                    nudY4.Value = Math.Max(0, Properties.Settings.Default.fTop);
                    nudY4B.Value = Math.Max(0, Properties.Settings.Default.fTop + Properties.Settings.Default.fHeight);
                }
                frmPreSelectArea.Dispose();
            }
            finally
            {
                Visible = true;
                frmMain.Instance.Visible = true;
            }
        }

        /// <summary>
        /// The label, the period group and the presses box are shown and hidden together with the
        /// check box.
        /// </summary>
        private void chkTimePeriod_CheckedChanged(object sender, EventArgs e)
        {
            lblTimePeriod.Visible = chkTimePeriod.Checked;
            grpTimePeriod.Visible = chkTimePeriod.Checked;
            nudTimePeriodPresses.Visible = chkTimePeriod.Checked;
        }

        /// <summary>
        /// Shows the From/To period groups along with the program controls, through ShowSelected.
        /// </summary>
        private void rdTimePeriod_CheckedChanged(object sender, EventArgs e)
        {
            HideAll();
            ShowSelected();
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control, applies localized resources, and wires the event
        /// handlers. It also sets the starting state the other methods rely on: rdAlways and
        /// rdScreenCoordinates are checked, all seven day boxes are checked, the presses box has a
        /// minimum and starting value of 1, and the upper bound of each area pair starts at 500.
        /// The tabs are added in this order: the mode tab, the screen-area tab, then the presses
        /// tab.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmDisableWhen));
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            grpArea = new System.Windows.Forms.GroupBox();
            rdApplicationWindowCoordinates = new System.Windows.Forms.RadioButton();
            rdScreenCoordinates = new System.Windows.Forms.RadioButton();
            btnSelectArea2 = new System.Windows.Forms.Button();
            btnSelectArea1 = new System.Windows.Forms.Button();
            chkPos4 = new System.Windows.Forms.CheckBox();
            nudY4B = new System.Windows.Forms.NumericUpDown();
            label7 = new System.Windows.Forms.Label();
            nudY4 = new System.Windows.Forms.NumericUpDown();
            label8 = new System.Windows.Forms.Label();
            chkPos3 = new System.Windows.Forms.CheckBox();
            nudX3B = new System.Windows.Forms.NumericUpDown();
            label5 = new System.Windows.Forms.Label();
            nudX3 = new System.Windows.Forms.NumericUpDown();
            label6 = new System.Windows.Forms.Label();
            chkPos2 = new System.Windows.Forms.CheckBox();
            nudY2B = new System.Windows.Forms.NumericUpDown();
            label4 = new System.Windows.Forms.Label();
            nudX1B = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            chkPos1 = new System.Windows.Forms.CheckBox();
            nudY2 = new System.Windows.Forms.NumericUpDown();
            label1 = new System.Windows.Forms.Label();
            nudX1 = new System.Windows.Forms.NumericUpDown();
            label9 = new System.Windows.Forms.Label();
            chkArea = new System.Windows.Forms.CheckBox();
            rdProgram = new System.Windows.Forms.RadioButton();
            rdSchedule = new System.Windows.Forms.RadioButton();
            rdAlways = new System.Windows.Forms.RadioButton();
            btnFindWindow = new System.Windows.Forms.Button();
            btnBrowse = new System.Windows.Forms.Button();
            chkSun = new System.Windows.Forms.CheckBox();
            chkSat = new System.Windows.Forms.CheckBox();
            chkFri = new System.Windows.Forms.CheckBox();
            chkThu = new System.Windows.Forms.CheckBox();
            chkWed = new System.Windows.Forms.CheckBox();
            chkTue = new System.Windows.Forms.CheckBox();
            chkMon = new System.Windows.Forms.CheckBox();
            dtEnd = new System.Windows.Forms.DateTimePicker();
            dtStart = new System.Windows.Forms.DateTimePicker();
            lblSWeek = new System.Windows.Forms.Label();
            lblSEnd = new System.Windows.Forms.Label();
            lblSStart = new System.Windows.Forms.Label();
            lblDisable = new System.Windows.Forms.Label();
            lblProgram = new System.Windows.Forms.Label();
            txtProgramName = new System.Windows.Forms.TextBox();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage3 = new System.Windows.Forms.TabPage();
            grpToTimePeriod = new System.Windows.Forms.GroupBox();
            nudToSeconds = new System.Windows.Forms.NumericUpDown();
            label17 = new System.Windows.Forms.Label();
            nudToMinutes = new System.Windows.Forms.NumericUpDown();
            label18 = new System.Windows.Forms.Label();
            nudToHours = new System.Windows.Forms.NumericUpDown();
            label19 = new System.Windows.Forms.Label();
            nudToDays = new System.Windows.Forms.NumericUpDown();
            label20 = new System.Windows.Forms.Label();
            grpFromTimePeriod = new System.Windows.Forms.GroupBox();
            nudFromSeconds = new System.Windows.Forms.NumericUpDown();
            label2 = new System.Windows.Forms.Label();
            nudFromMinutes = new System.Windows.Forms.NumericUpDown();
            label14 = new System.Windows.Forms.Label();
            nudFromHours = new System.Windows.Forms.NumericUpDown();
            label15 = new System.Windows.Forms.Label();
            nudFromDays = new System.Windows.Forms.NumericUpDown();
            label16 = new System.Windows.Forms.Label();
            rdTimePeriod = new System.Windows.Forms.RadioButton();
            tpScreenArea = new System.Windows.Forms.TabPage();
            tabPage2 = new System.Windows.Forms.TabPage();
            grpTimePeriod = new System.Windows.Forms.GroupBox();
            nudTimePeriodSeconds = new System.Windows.Forms.NumericUpDown();
            label13 = new System.Windows.Forms.Label();
            nudTimePeriodMinutes = new System.Windows.Forms.NumericUpDown();
            label12 = new System.Windows.Forms.Label();
            nudTimePeriodHours = new System.Windows.Forms.NumericUpDown();
            label11 = new System.Windows.Forms.Label();
            nudTimePeriodDays = new System.Windows.Forms.NumericUpDown();
            label10 = new System.Windows.Forms.Label();
            chkTimePeriod = new System.Windows.Forms.CheckBox();
            nudTimePeriodPresses = new System.Windows.Forms.NumericUpDown();
            lblTimePeriod = new System.Windows.Forms.Label();
            grpArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudY4B).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudY4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudX3B).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudX3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudY2B).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudX1B).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudY2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudX1).BeginInit();
            tabControl1.SuspendLayout();
            tabPage3.SuspendLayout();
            grpToTimePeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudToSeconds).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudToMinutes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudToHours).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudToDays).BeginInit();
            grpFromTimePeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudFromSeconds).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudFromMinutes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudFromHours).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudFromDays).BeginInit();
            tpScreenArea.SuspendLayout();
            tabPage2.SuspendLayout();
            grpTimePeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudTimePeriodSeconds).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudTimePeriodMinutes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudTimePeriodHours).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudTimePeriodDays).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudTimePeriodPresses).BeginInit();
            SuspendLayout();
            openFileDialog1.FileName = "openFileDialog1";
            grpArea.Controls.Add(rdApplicationWindowCoordinates);
            grpArea.Controls.Add(rdScreenCoordinates);
            grpArea.Controls.Add(btnSelectArea2);
            grpArea.Controls.Add(btnSelectArea1);
            grpArea.Controls.Add(chkPos4);
            grpArea.Controls.Add(nudY4B);
            grpArea.Controls.Add(label7);
            grpArea.Controls.Add(nudY4);
            grpArea.Controls.Add(label8);
            grpArea.Controls.Add(chkPos3);
            grpArea.Controls.Add(nudX3B);
            grpArea.Controls.Add(label5);
            grpArea.Controls.Add(nudX3);
            grpArea.Controls.Add(label6);
            grpArea.Controls.Add(chkPos2);
            grpArea.Controls.Add(nudY2B);
            grpArea.Controls.Add(label4);
            grpArea.Controls.Add(nudX1B);
            grpArea.Controls.Add(label3);
            grpArea.Controls.Add(chkPos1);
            grpArea.Controls.Add(nudY2);
            grpArea.Controls.Add(label1);
            grpArea.Controls.Add(nudX1);
            grpArea.Controls.Add(label9);
            componentResourceManager.ApplyResources(grpArea, "grpArea");
            grpArea.Name = "grpArea";
            grpArea.TabStop = false;
            componentResourceManager.ApplyResources(rdApplicationWindowCoordinates, "rdApplicationWindowCoordinates");
            rdApplicationWindowCoordinates.ForeColor = System.Drawing.Color.DarkBlue;
            rdApplicationWindowCoordinates.Name = "rdApplicationWindowCoordinates";
            rdApplicationWindowCoordinates.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(rdScreenCoordinates, "rdScreenCoordinates");
            rdScreenCoordinates.Checked = true;
            rdScreenCoordinates.ForeColor = System.Drawing.Color.DarkBlue;
            rdScreenCoordinates.Name = "rdScreenCoordinates";
            rdScreenCoordinates.TabStop = true;
            rdScreenCoordinates.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(btnSelectArea2, "btnSelectArea2");
            btnSelectArea2.Image = Properties.Resources.fit_to_size;
            btnSelectArea2.Name = "btnSelectArea2";
            btnSelectArea2.UseVisualStyleBackColor = true;
            btnSelectArea2.Click += new System.EventHandler(btnSelectArea2_Click);
            componentResourceManager.ApplyResources(btnSelectArea1, "btnSelectArea1");
            btnSelectArea1.Image = Properties.Resources.fit_to_size;
            btnSelectArea1.Name = "btnSelectArea1";
            btnSelectArea1.UseVisualStyleBackColor = true;
            btnSelectArea1.Click += new System.EventHandler(btnSelectArea1_Click);
            componentResourceManager.ApplyResources(chkPos4, "chkPos4");
            chkPos4.BackColor = System.Drawing.Color.Transparent;
            chkPos4.ForeColor = System.Drawing.Color.DarkBlue;
            chkPos4.Name = "chkPos4";
            chkPos4.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(nudY4B, "nudY4B");
            nudY4B.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudY4B.Name = "nudY4B";
            nudY4B.Value = new decimal(new int[] { 500, 0, 0, 0 });
            componentResourceManager.ApplyResources(label7, "label7");
            label7.BackColor = System.Drawing.Color.Transparent;
            label7.ForeColor = System.Drawing.Color.DarkBlue;
            label7.Name = "label7";
            componentResourceManager.ApplyResources(nudY4, "nudY4");
            nudY4.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudY4.Name = "nudY4";
            componentResourceManager.ApplyResources(label8, "label8");
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.ForeColor = System.Drawing.Color.DarkBlue;
            label8.Name = "label8";
            componentResourceManager.ApplyResources(chkPos3, "chkPos3");
            chkPos3.BackColor = System.Drawing.Color.Transparent;
            chkPos3.ForeColor = System.Drawing.Color.DarkBlue;
            chkPos3.Name = "chkPos3";
            chkPos3.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(nudX3B, "nudX3B");
            nudX3B.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudX3B.Name = "nudX3B";
            nudX3B.Value = new decimal(new int[] { 500, 0, 0, 0 });
            componentResourceManager.ApplyResources(label5, "label5");
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.ForeColor = System.Drawing.Color.DarkBlue;
            label5.Name = "label5";
            componentResourceManager.ApplyResources(nudX3, "nudX3");
            nudX3.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudX3.Name = "nudX3";
            componentResourceManager.ApplyResources(label6, "label6");
            label6.BackColor = System.Drawing.Color.Transparent;
            label6.ForeColor = System.Drawing.Color.DarkBlue;
            label6.Name = "label6";
            componentResourceManager.ApplyResources(chkPos2, "chkPos2");
            chkPos2.BackColor = System.Drawing.Color.Transparent;
            chkPos2.ForeColor = System.Drawing.Color.DarkBlue;
            chkPos2.Name = "chkPos2";
            chkPos2.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(nudY2B, "nudY2B");
            nudY2B.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudY2B.Name = "nudY2B";
            nudY2B.Value = new decimal(new int[] { 500, 0, 0, 0 });
            componentResourceManager.ApplyResources(label4, "label4");
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.ForeColor = System.Drawing.Color.DarkBlue;
            label4.Name = "label4";
            componentResourceManager.ApplyResources(nudX1B, "nudX1B");
            nudX1B.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudX1B.Name = "nudX1B";
            nudX1B.Value = new decimal(new int[] { 500, 0, 0, 0 });
            componentResourceManager.ApplyResources(label3, "label3");
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.ForeColor = System.Drawing.Color.DarkBlue;
            label3.Name = "label3";
            componentResourceManager.ApplyResources(chkPos1, "chkPos1");
            chkPos1.BackColor = System.Drawing.Color.Transparent;
            chkPos1.ForeColor = System.Drawing.Color.DarkBlue;
            chkPos1.Name = "chkPos1";
            chkPos1.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(nudY2, "nudY2");
            nudY2.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudY2.Name = "nudY2";
            componentResourceManager.ApplyResources(label1, "label1");
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.ForeColor = System.Drawing.Color.DarkBlue;
            label1.Name = "label1";
            componentResourceManager.ApplyResources(nudX1, "nudX1");
            nudX1.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudX1.Name = "nudX1";
            componentResourceManager.ApplyResources(label9, "label9");
            label9.BackColor = System.Drawing.Color.Transparent;
            label9.ForeColor = System.Drawing.Color.DarkBlue;
            label9.Name = "label9";
            componentResourceManager.ApplyResources(chkArea, "chkArea");
            chkArea.BackColor = System.Drawing.Color.Transparent;
            chkArea.Name = "chkArea";
            chkArea.UseVisualStyleBackColor = false;
            chkArea.CheckedChanged += new System.EventHandler(chkArea_CheckedChanged);
            componentResourceManager.ApplyResources(rdProgram, "rdProgram");
            rdProgram.BackColor = System.Drawing.Color.Transparent;
            rdProgram.Name = "rdProgram";
            rdProgram.UseVisualStyleBackColor = false;
            rdProgram.CheckedChanged += new System.EventHandler(rdProgram_CheckedChanged);
            componentResourceManager.ApplyResources(rdSchedule, "rdSchedule");
            rdSchedule.BackColor = System.Drawing.Color.Transparent;
            rdSchedule.Name = "rdSchedule";
            rdSchedule.UseVisualStyleBackColor = false;
            rdSchedule.CheckedChanged += new System.EventHandler(rdSchedule_CheckedChanged);
            componentResourceManager.ApplyResources(rdAlways, "rdAlways");
            rdAlways.BackColor = System.Drawing.Color.Transparent;
            rdAlways.Checked = true;
            rdAlways.Name = "rdAlways";
            rdAlways.TabStop = true;
            rdAlways.UseVisualStyleBackColor = false;
            rdAlways.CheckedChanged += new System.EventHandler(rdAlways_CheckedChanged);
            componentResourceManager.ApplyResources(btnFindWindow, "btnFindWindow");
            btnFindWindow.Name = "btnFindWindow";
            btnFindWindow.UseVisualStyleBackColor = true;
            btnFindWindow.Click += new System.EventHandler(btnFindWindow_Click);
            componentResourceManager.ApplyResources(btnBrowse, "btnBrowse");
            btnBrowse.Name = "btnBrowse";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += new System.EventHandler(btnBrowse_Click);
            componentResourceManager.ApplyResources(chkSun, "chkSun");
            chkSun.BackColor = System.Drawing.Color.Transparent;
            chkSun.Checked = true;
            chkSun.CheckState = System.Windows.Forms.CheckState.Checked;
            chkSun.Name = "chkSun";
            chkSun.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(chkSat, "chkSat");
            chkSat.BackColor = System.Drawing.Color.Transparent;
            chkSat.Checked = true;
            chkSat.CheckState = System.Windows.Forms.CheckState.Checked;
            chkSat.Name = "chkSat";
            chkSat.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(chkFri, "chkFri");
            chkFri.BackColor = System.Drawing.Color.Transparent;
            chkFri.Checked = true;
            chkFri.CheckState = System.Windows.Forms.CheckState.Checked;
            chkFri.Name = "chkFri";
            chkFri.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(chkThu, "chkThu");
            chkThu.BackColor = System.Drawing.Color.Transparent;
            chkThu.Checked = true;
            chkThu.CheckState = System.Windows.Forms.CheckState.Checked;
            chkThu.Name = "chkThu";
            chkThu.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(chkWed, "chkWed");
            chkWed.BackColor = System.Drawing.Color.Transparent;
            chkWed.Checked = true;
            chkWed.CheckState = System.Windows.Forms.CheckState.Checked;
            chkWed.Name = "chkWed";
            chkWed.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(chkTue, "chkTue");
            chkTue.BackColor = System.Drawing.Color.Transparent;
            chkTue.Checked = true;
            chkTue.CheckState = System.Windows.Forms.CheckState.Checked;
            chkTue.Name = "chkTue";
            chkTue.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(chkMon, "chkMon");
            chkMon.BackColor = System.Drawing.Color.Transparent;
            chkMon.Checked = true;
            chkMon.CheckState = System.Windows.Forms.CheckState.Checked;
            chkMon.Name = "chkMon";
            chkMon.UseVisualStyleBackColor = false;
            componentResourceManager.ApplyResources(dtEnd, "dtEnd");
            dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            dtEnd.Name = "dtEnd";
            dtEnd.ShowUpDown = true;
            componentResourceManager.ApplyResources(dtStart, "dtStart");
            dtStart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            dtStart.Name = "dtStart";
            dtStart.ShowUpDown = true;
            componentResourceManager.ApplyResources(lblSWeek, "lblSWeek");
            lblSWeek.BackColor = System.Drawing.Color.Transparent;
            lblSWeek.ForeColor = System.Drawing.Color.DarkBlue;
            lblSWeek.Name = "lblSWeek";
            componentResourceManager.ApplyResources(lblSEnd, "lblSEnd");
            lblSEnd.BackColor = System.Drawing.Color.Transparent;
            lblSEnd.ForeColor = System.Drawing.Color.DarkBlue;
            lblSEnd.Name = "lblSEnd";
            componentResourceManager.ApplyResources(lblSStart, "lblSStart");
            lblSStart.BackColor = System.Drawing.Color.Transparent;
            lblSStart.ForeColor = System.Drawing.Color.DarkBlue;
            lblSStart.Name = "lblSStart";
            componentResourceManager.ApplyResources(lblDisable, "lblDisable");
            lblDisable.BackColor = System.Drawing.Color.Transparent;
            lblDisable.ForeColor = System.Drawing.Color.DarkBlue;
            lblDisable.Name = "lblDisable";
            componentResourceManager.ApplyResources(lblProgram, "lblProgram");
            lblProgram.BackColor = System.Drawing.Color.Transparent;
            lblProgram.ForeColor = System.Drawing.Color.DarkBlue;
            lblProgram.Name = "lblProgram";
            componentResourceManager.ApplyResources(txtProgramName, "txtProgramName");
            txtProgramName.Name = "txtProgramName";
            componentResourceManager.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Image = Properties.Resources.exit1;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            componentResourceManager.ApplyResources(btnOK, "btnOK");
            btnOK.Image = Properties.Resources.check1;
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tpScreenArea);
            tabControl1.Controls.Add(tabPage2);
            componentResourceManager.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabPage3.Controls.Add(grpToTimePeriod);
            tabPage3.Controls.Add(grpFromTimePeriod);
            tabPage3.Controls.Add(rdTimePeriod);
            tabPage3.Controls.Add(rdAlways);
            tabPage3.Controls.Add(rdProgram);
            tabPage3.Controls.Add(txtProgramName);
            tabPage3.Controls.Add(rdSchedule);
            tabPage3.Controls.Add(lblProgram);
            tabPage3.Controls.Add(lblDisable);
            tabPage3.Controls.Add(btnFindWindow);
            tabPage3.Controls.Add(lblSStart);
            tabPage3.Controls.Add(btnBrowse);
            tabPage3.Controls.Add(lblSEnd);
            tabPage3.Controls.Add(chkSun);
            tabPage3.Controls.Add(lblSWeek);
            tabPage3.Controls.Add(chkSat);
            tabPage3.Controls.Add(dtStart);
            tabPage3.Controls.Add(chkFri);
            tabPage3.Controls.Add(dtEnd);
            tabPage3.Controls.Add(chkThu);
            tabPage3.Controls.Add(chkMon);
            tabPage3.Controls.Add(chkWed);
            tabPage3.Controls.Add(chkTue);
            componentResourceManager.ApplyResources(tabPage3, "tabPage3");
            tabPage3.Name = "tabPage3";
            tabPage3.UseVisualStyleBackColor = true;
            grpToTimePeriod.Controls.Add(nudToSeconds);
            grpToTimePeriod.Controls.Add(label17);
            grpToTimePeriod.Controls.Add(nudToMinutes);
            grpToTimePeriod.Controls.Add(label18);
            grpToTimePeriod.Controls.Add(nudToHours);
            grpToTimePeriod.Controls.Add(label19);
            grpToTimePeriod.Controls.Add(nudToDays);
            grpToTimePeriod.Controls.Add(label20);
            componentResourceManager.ApplyResources(grpToTimePeriod, "grpToTimePeriod");
            grpToTimePeriod.ForeColor = System.Drawing.Color.DarkBlue;
            grpToTimePeriod.Name = "grpToTimePeriod";
            grpToTimePeriod.TabStop = false;
            componentResourceManager.ApplyResources(nudToSeconds, "nudToSeconds");
            nudToSeconds.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudToSeconds.Name = "nudToSeconds";
            componentResourceManager.ApplyResources(label17, "label17");
            label17.BackColor = System.Drawing.Color.Transparent;
            label17.ForeColor = System.Drawing.Color.DarkBlue;
            label17.Name = "label17";
            componentResourceManager.ApplyResources(nudToMinutes, "nudToMinutes");
            nudToMinutes.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudToMinutes.Name = "nudToMinutes";
            componentResourceManager.ApplyResources(label18, "label18");
            label18.BackColor = System.Drawing.Color.Transparent;
            label18.ForeColor = System.Drawing.Color.DarkBlue;
            label18.Name = "label18";
            componentResourceManager.ApplyResources(nudToHours, "nudToHours");
            nudToHours.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudToHours.Name = "nudToHours";
            componentResourceManager.ApplyResources(label19, "label19");
            label19.BackColor = System.Drawing.Color.Transparent;
            label19.ForeColor = System.Drawing.Color.DarkBlue;
            label19.Name = "label19";
            componentResourceManager.ApplyResources(nudToDays, "nudToDays");
            nudToDays.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudToDays.Name = "nudToDays";
            componentResourceManager.ApplyResources(label20, "label20");
            label20.BackColor = System.Drawing.Color.Transparent;
            label20.ForeColor = System.Drawing.Color.DarkBlue;
            label20.Name = "label20";
            grpFromTimePeriod.Controls.Add(nudFromSeconds);
            grpFromTimePeriod.Controls.Add(label2);
            grpFromTimePeriod.Controls.Add(nudFromMinutes);
            grpFromTimePeriod.Controls.Add(label14);
            grpFromTimePeriod.Controls.Add(nudFromHours);
            grpFromTimePeriod.Controls.Add(label15);
            grpFromTimePeriod.Controls.Add(nudFromDays);
            grpFromTimePeriod.Controls.Add(label16);
            componentResourceManager.ApplyResources(grpFromTimePeriod, "grpFromTimePeriod");
            grpFromTimePeriod.ForeColor = System.Drawing.Color.DarkBlue;
            grpFromTimePeriod.Name = "grpFromTimePeriod";
            grpFromTimePeriod.TabStop = false;
            componentResourceManager.ApplyResources(nudFromSeconds, "nudFromSeconds");
            nudFromSeconds.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudFromSeconds.Name = "nudFromSeconds";
            componentResourceManager.ApplyResources(label2, "label2");
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.ForeColor = System.Drawing.Color.DarkBlue;
            label2.Name = "label2";
            componentResourceManager.ApplyResources(nudFromMinutes, "nudFromMinutes");
            nudFromMinutes.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudFromMinutes.Name = "nudFromMinutes";
            componentResourceManager.ApplyResources(label14, "label14");
            label14.BackColor = System.Drawing.Color.Transparent;
            label14.ForeColor = System.Drawing.Color.DarkBlue;
            label14.Name = "label14";
            componentResourceManager.ApplyResources(nudFromHours, "nudFromHours");
            nudFromHours.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudFromHours.Name = "nudFromHours";
            componentResourceManager.ApplyResources(label15, "label15");
            label15.BackColor = System.Drawing.Color.Transparent;
            label15.ForeColor = System.Drawing.Color.DarkBlue;
            label15.Name = "label15";
            componentResourceManager.ApplyResources(nudFromDays, "nudFromDays");
            nudFromDays.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudFromDays.Name = "nudFromDays";
            componentResourceManager.ApplyResources(label16, "label16");
            label16.BackColor = System.Drawing.Color.Transparent;
            label16.ForeColor = System.Drawing.Color.DarkBlue;
            label16.Name = "label16";
            componentResourceManager.ApplyResources(rdTimePeriod, "rdTimePeriod");
            rdTimePeriod.BackColor = System.Drawing.Color.Transparent;
            rdTimePeriod.Name = "rdTimePeriod";
            rdTimePeriod.UseVisualStyleBackColor = false;
            rdTimePeriod.CheckedChanged += new System.EventHandler(rdTimePeriod_CheckedChanged);
            tpScreenArea.Controls.Add(chkArea);
            tpScreenArea.Controls.Add(grpArea);
            componentResourceManager.ApplyResources(tpScreenArea, "tpScreenArea");
            tpScreenArea.Name = "tpScreenArea";
            tpScreenArea.UseVisualStyleBackColor = true;
            tabPage2.Controls.Add(grpTimePeriod);
            tabPage2.Controls.Add(chkTimePeriod);
            tabPage2.Controls.Add(nudTimePeriodPresses);
            tabPage2.Controls.Add(lblTimePeriod);
            componentResourceManager.ApplyResources(tabPage2, "tabPage2");
            tabPage2.Name = "tabPage2";
            tabPage2.UseVisualStyleBackColor = true;
            grpTimePeriod.Controls.Add(nudTimePeriodSeconds);
            grpTimePeriod.Controls.Add(label13);
            grpTimePeriod.Controls.Add(nudTimePeriodMinutes);
            grpTimePeriod.Controls.Add(label12);
            grpTimePeriod.Controls.Add(nudTimePeriodHours);
            grpTimePeriod.Controls.Add(label11);
            grpTimePeriod.Controls.Add(nudTimePeriodDays);
            grpTimePeriod.Controls.Add(label10);
            componentResourceManager.ApplyResources(grpTimePeriod, "grpTimePeriod");
            grpTimePeriod.ForeColor = System.Drawing.Color.DarkBlue;
            grpTimePeriod.Name = "grpTimePeriod";
            grpTimePeriod.TabStop = false;
            componentResourceManager.ApplyResources(nudTimePeriodSeconds, "nudTimePeriodSeconds");
            nudTimePeriodSeconds.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudTimePeriodSeconds.Name = "nudTimePeriodSeconds";
            componentResourceManager.ApplyResources(label13, "label13");
            label13.BackColor = System.Drawing.Color.Transparent;
            label13.ForeColor = System.Drawing.Color.DarkBlue;
            label13.Name = "label13";
            componentResourceManager.ApplyResources(nudTimePeriodMinutes, "nudTimePeriodMinutes");
            nudTimePeriodMinutes.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudTimePeriodMinutes.Name = "nudTimePeriodMinutes";
            componentResourceManager.ApplyResources(label12, "label12");
            label12.BackColor = System.Drawing.Color.Transparent;
            label12.ForeColor = System.Drawing.Color.DarkBlue;
            label12.Name = "label12";
            componentResourceManager.ApplyResources(nudTimePeriodHours, "nudTimePeriodHours");
            nudTimePeriodHours.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudTimePeriodHours.Name = "nudTimePeriodHours";
            componentResourceManager.ApplyResources(label11, "label11");
            label11.BackColor = System.Drawing.Color.Transparent;
            label11.ForeColor = System.Drawing.Color.DarkBlue;
            label11.Name = "label11";
            componentResourceManager.ApplyResources(nudTimePeriodDays, "nudTimePeriodDays");
            nudTimePeriodDays.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudTimePeriodDays.Name = "nudTimePeriodDays";
            componentResourceManager.ApplyResources(label10, "label10");
            label10.BackColor = System.Drawing.Color.Transparent;
            label10.ForeColor = System.Drawing.Color.DarkBlue;
            label10.Name = "label10";
            componentResourceManager.ApplyResources(chkTimePeriod, "chkTimePeriod");
            chkTimePeriod.BackColor = System.Drawing.Color.Transparent;
            chkTimePeriod.Name = "chkTimePeriod";
            chkTimePeriod.UseVisualStyleBackColor = false;
            chkTimePeriod.CheckedChanged += new System.EventHandler(chkTimePeriod_CheckedChanged);
            componentResourceManager.ApplyResources(nudTimePeriodPresses, "nudTimePeriodPresses");
            nudTimePeriodPresses.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
            nudTimePeriodPresses.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudTimePeriodPresses.Name = "nudTimePeriodPresses";
            nudTimePeriodPresses.Value = new decimal(new int[] { 1, 0, 0, 0 });
            componentResourceManager.ApplyResources(lblTimePeriod, "lblTimePeriod");
            lblTimePeriod.BackColor = System.Drawing.Color.Transparent;
            lblTimePeriod.ForeColor = System.Drawing.Color.DarkBlue;
            lblTimePeriod.Name = "lblTimePeriod";
            componentResourceManager.ApplyResources(this, "$this");
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(tabControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmDisableWhen";
            Load += new System.EventHandler(frmDisableWhen_Load);
            grpArea.ResumeLayout(false);
            grpArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudY4B).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudY4).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudX3B).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudX3).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudY2B).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudX1B).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudY2).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudX1).EndInit();
            tabControl1.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            grpToTimePeriod.ResumeLayout(false);
            grpToTimePeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudToSeconds).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudToMinutes).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudToHours).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudToDays).EndInit();
            grpFromTimePeriod.ResumeLayout(false);
            grpFromTimePeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudFromSeconds).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudFromMinutes).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudFromHours).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudFromDays).EndInit();
            tpScreenArea.ResumeLayout(false);
            tpScreenArea.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            grpTimePeriod.ResumeLayout(false);
            grpTimePeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudTimePeriodSeconds).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudTimePeriodMinutes).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudTimePeriodHours).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudTimePeriodDays).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudTimePeriodPresses).EndInit();
            ResumeLayout(false);
        }
    }
}
