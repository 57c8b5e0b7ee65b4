/*
 * Edits the conditions of a single rule in a modal dialog. The conditions are a mode (always,
 * program, schedule or time-period window), a program name, weekly schedule times and days,
 * optional screen-area coordinates, and an optional press limit over a time span. The DataRow
 * constructor fills the controls from a stored row. OkButton_Click validates the input and copies
 * it into the public fields CurrentSettings, HasTimePeriod, TotalSeconds, TimePeriodPresses,
 * SummaryText, FromTimePeriod and ToTimePeriod, then sets DialogResult. The mode, program name and
 * schedule are not copied anywhere and stay only in the public controls. Each mode change runs
 * HideOptionalControls and then ShowSelectedControls, so visibility is rebuilt from nothing every
 * time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AreaSelection.Forms
{
    public class DisableWhenForm : BaseDialog
    {
        private Button CancelDialogButton;
        private Button OkButton;
        public TextBox ProgramNameTextBox;
        private OpenFileDialog OpenProgramDialog;
        public Label ProgramLabel;
        public Label DisableLabel;
        public Label ScheduleStartLabel;
        public Label ScheduleEndLabel;
        public Label ScheduleWeekLabel;
        public DateTimePicker ScheduleStartPicker;
        public DateTimePicker ScheduleEndPicker;
        public CheckBox MondayCheckBox;
        public CheckBox TuesdayCheckBox;
        public CheckBox WednesdayCheckBox;
        public CheckBox ThursdayCheckBox;
        public CheckBox FridayCheckBox;
        public CheckBox SaturdayCheckBox;
        public CheckBox SundayCheckBox;
        public Button BrowseButton;
        public Button FindWindowButton;
        public RadioButton AlwaysRadioButton;
        public RadioButton ScheduleRadioButton;
        public RadioButton ProgramRadioButton;
        private RadioButton ApplicationCoordinatesRadioButton;
        private RadioButton ScreenCoordinatesRadioButton;
        private Button SelectArea2Button;
        private Button SelectArea1Button;
        public CheckBox Position4CheckBox;
        public NumericUpDown Y4BUpDown;
        private Label Y4BLabel;
        public NumericUpDown Y4UpDown;
        private Label Y4Label;
        public CheckBox Position3CheckBox;
        public NumericUpDown X3BUpDown;
        private Label X3BLabel;
        public NumericUpDown X3UpDown;
        private Label X3Label;
        public CheckBox Position2CheckBox;
        public NumericUpDown Y2BUpDown;
        private Label Y2BLabel;
        public NumericUpDown X1BUpDown;
        private Label X1BLabel;
        public CheckBox Position1CheckBox;
        public NumericUpDown Y2UpDown;
        private Label Y2Label;
        public NumericUpDown X1UpDown;
        private Label X1Label;
        public CheckBox AreaCheckBox;
        private GroupBox AreaGroupBox;
        private TabControl OptionsTabControl;
        private TabPage ScheduleTabPage;
        private TabPage ScreenAreaTabPage;
        private TabPage TimePeriodTabPage;
        public CheckBox TimePeriodCheckBox;
        public NumericUpDown TimePeriodPressesUpDown;
        private Label TimePeriodLabel;
        private GroupBox TimePeriodGroupBox;
        public NumericUpDown TimePeriodSecondsUpDown;
        private Label TimePeriodSecondsLabel;
        public NumericUpDown TimePeriodMinutesUpDown;
        private Label TimePeriodMinutesLabel;
        public NumericUpDown TimePeriodHoursUpDown;
        private Label TimePeriodHoursLabel;
        public NumericUpDown TimePeriodDaysUpDown;
        private Label TimePeriodDaysLabel;
        private GroupBox ToTimePeriodGroupBox;
        public NumericUpDown ToSecondsUpDown;
        private Label ToSecondsLabel;
        public NumericUpDown ToMinutesUpDown;
        private Label ToMinutesLabel;
        public NumericUpDown ToHoursUpDown;
        private Label ToHoursLabel;
        public NumericUpDown ToDaysUpDown;
        private Label ToDaysLabel;
        private GroupBox FromTimePeriodGroupBox;
        public NumericUpDown FromSecondsUpDown;
        private Label FromSecondsLabel;
        public NumericUpDown FromMinutesUpDown;
        private Label FromMinutesLabel;
        public NumericUpDown FromHoursUpDown;
        private Label FromHoursLabel;
        public NumericUpDown FromDaysUpDown;
        private Label FromDaysLabel;
        public RadioButton TimePeriodRadioButton;

        /// <summary>
        /// Holds the screen-area coordinates after OK. OkButton_Click sets it to null when the area
        /// box is unchecked, so any reader must handle null.
        /// </summary>
        public DisableSettings CurrentSettings = new DisableSettings();
        /// <summary>
        /// HasTimePeriod, TotalSeconds, TimePeriodPresses and SummaryText are written only by
        /// OkButton_Click, and only when the time-period box is checked. Otherwise they keep these
        /// initial values.
        /// </summary>
        public bool HasTimePeriod = false;
        public int TotalSeconds = 0;
        public int TimePeriodPresses = 0;
        public string SummaryText = "";
        /// <summary>
        /// Tells the owner whether the screen-area tab was removed: true in tray mode, or when a
        /// loaded row has mouse settings that are disabled.
        /// </summary>
        public bool HideScreenAreaTab = false;

        /// <summary>
        /// Loaded from the row in mode 3, and recomputed on OK when the time-period radio button is
        /// selected.
        /// </summary>
        public TimeSpan FromTimePeriod = new TimeSpan();
        public TimeSpan ToTimePeriod = new TimeSpan();

        private System.ComponentModel.IContainer components = null;

        #region Constructors

        /// <summary>
        /// Every other constructor chains to this one, so the controls exist and the optional ones
        /// are hidden before any row data is applied.
        /// </summary>
        public DisableWhenForm()
        {
            this.InitializeComponent();

            this.HideScreenAreaTab = false;

            HideOptionalControls();
        }
        /// <summary>
        /// In tray mode the screen-area tab is taken out of the tab control, so its controls stay
        /// in the form but cannot be reached.
        /// </summary>
        public DisableWhenForm(bool TrayMode)
            : this()
        {
            if (TrayMode)
            {
                this.OptionsTabControl.TabPages.Remove(this.ScreenAreaTabPage);
            }

            this.HideScreenAreaTab = TrayMode;
        }

        /// <summary>
        /// Restores a saved rule from a row. Unknown modes fall back to program mode, but only when
        /// a program name is present; otherwise the designer default "Always" stays selected.
        /// </summary>
        public DisableWhenForm(System.Data.DataRow DR)
            : this()
        {
            // int.Parse throws if the column is empty or not numeric, so "disablemode" must always
            // hold an integer.
            int DisableMode = int.Parse(DR["disablemode"].ToString());
            
            this.ProgramNameTextBox.Text = DR["dprogram"].ToString();

            // Checking a radio button raises its CheckedChanged handler, so these assignments also
            // show the matching controls.
            if (DisableMode == 0)
            {
                this.AlwaysRadioButton.Checked = true;
            }
            else if (DisableMode == 2)
            {
                this.ScheduleRadioButton.Checked = true;
            }
            else if (DisableMode == 3)
            {
                this.TimePeriodRadioButton.Checked = true;
            }
            else
            {
                // Modes other than 0, 2 and 3 (for example 1) select program mode only when the
                // name is not blank.
                if (this.ProgramNameTextBox.Text.Trim() != String.Empty)
                    this.ProgramRadioButton.Checked = true;
            }

            if (DisableMode == 3)
            {
                // TimeSpanConverter parses the invariant "d.hh:mm:ss" form. For example
                // "1.02:03:04" gives Days 1, Hours 2, Minutes 3, Seconds 4, and these fill the
                // four From or To boxes.
                System.ComponentModel.TimeSpanConverter tsc =
                new System.ComponentModel.TimeSpanConverter();

                this.FromTimePeriod = (TimeSpan)tsc.ConvertFromString(DR["fromtimeperiod"].ToString());
                this.ToTimePeriod = (TimeSpan)tsc.ConvertFromString(DR["totimeperiod"].ToString());

                this.FromDaysUpDown.Value = (decimal)this.FromTimePeriod.Days;
                this.FromHoursUpDown.Value = (decimal)this.FromTimePeriod.Hours;
                this.FromMinutesUpDown.Value = (decimal)this.FromTimePeriod.Minutes;
                this.FromSecondsUpDown.Value = (decimal)this.FromTimePeriod.Seconds;

                this.ToDaysUpDown.Value = (decimal)this.ToTimePeriod.Days;
                this.ToHoursUpDown.Value = (decimal)this.ToTimePeriod.Hours;
                this.ToMinutesUpDown.Value = (decimal)this.ToTimePeriod.Minutes;
                this.ToSecondsUpDown.Value = (decimal)this.ToTimePeriod.Seconds;
                
            }

            // An empty day string leaves the designer defaults: all seven days checked and the
            // pickers at their initial time.
            string ScheduleDay = DR["dscheduleday"].ToString();

            if (ScheduleDay != System.String.Empty)
            {
                // Both columns must hold Windows file-time integers. FromFileTime turns them into
                // local DateTime values.
                this.ScheduleStartPicker.Value =
                    System.DateTime.FromFileTime(long.Parse(DR["dschedulestart"].ToString()));

                this.ScheduleEndPicker.Value =
                        System.DateTime.FromFileTime(long.Parse(DR["dscheduleend"].ToString()));

                // Days are found by substring, so "Mon,Wed" checks Monday and Wednesday and clears
                // the other five boxes.
                this.MondayCheckBox.Checked = (ScheduleDay.IndexOf("Mon") >= 0);
                this.TuesdayCheckBox.Checked = (ScheduleDay.IndexOf("Tue") >= 0);
                this.WednesdayCheckBox.Checked = (ScheduleDay.IndexOf("Wed") >= 0);
                this.ThursdayCheckBox.Checked = (ScheduleDay.IndexOf("Thu") >= 0);
                this.FridayCheckBox.Checked = (ScheduleDay.IndexOf("Fri") >= 0);
                this.SaturdayCheckBox.Checked = (ScheduleDay.IndexOf("Sat") >= 0);
                this.SundayCheckBox.Checked = (ScheduleDay.IndexOf("Sun") >= 0);

            }


            // The comparison uses bool.TrueString ("True") with an exact, case-sensitive match, so
            // "true" or "1" leaves the time-period limit off.
            if (DR["timeperiod"].ToString() == bool.TrueString)
            {
                this.TimePeriodCheckBox.Checked = true;
                this.TimePeriodPressesUpDown.Value = (decimal)int.Parse(DR["timeperiodpresses"].ToString());
                int seconds = int.Parse(DR["timeperiodseconds"].ToString());

                // Splits the stored total back into the four boxes. For example 90061 seconds
                // gives 1 day, 1 hour, 1 minute, 1 second.
                TimeSpan ts = new TimeSpan(0, 0, seconds);
                this.TimePeriodDaysUpDown.Value = (decimal)ts.Days;
                this.TimePeriodHoursUpDown.Value = (decimal)ts.Hours;
                this.TimePeriodMinutesUpDown.Value = (decimal)ts.Minutes;
                this.TimePeriodSecondsUpDown.Value = (decimal)ts.Seconds;
                // Called directly so the label, group and presses box follow the checkbox. The
                // handler ignores its arguments, so passing nulls is fine.
                this.TimePeriodCheckBox_CheckedChanged(null, null);
            }

            if (DR["mouse"].ToString() != string.Empty)
            {
                // Only a non-empty "mouse" column is parsed. An empty one leaves the area tab in
                // place and unchecked.
                DisableSettings MouseInfo = DisableSettings.Parse(DR["mouse"].ToString());
                if (MouseInfo.Enabled)
                {
                    this.HideScreenAreaTab = false;
                    this.AreaCheckBox.Checked = true;
                    this.AreaCheckBox_CheckedChanged(null, null);

                    if (MouseInfo.UseScreenCoordinates) { this.ScreenCoordinatesRadioButton.Checked = true; }
                    else { this.ApplicationCoordinatesRadioButton.Checked = true; }

                    // -1 marks a coordinate that was not stored. The first value of each pair also
                    // checks that position's box; the second value is set on its own. Assigning
                    // any other value outside the up-down's range throws.
                    if (MouseInfo.Region1X != -1)
                    {
                        this.X1UpDown.Value = MouseInfo.Region1X;
                        this.Position1CheckBox.Checked = true;
                    }
                    if (MouseInfo.Region1X2 != -1)
                    {
                        this.X1BUpDown.Value = MouseInfo.Region1X2;
                    }
                    if (MouseInfo.Region2Y != -1)
                    {
                        this.Y2UpDown.Value = MouseInfo.Region2Y;
                        this.Position2CheckBox.Checked = true;
                    }
                    if (MouseInfo.Region2Y2 != -1)
                    {
                        this.Y2BUpDown.Value = MouseInfo.Region2Y2;
                    }

                    if (MouseInfo.Region3X != -1)
                    {
                        this.X3UpDown.Value = MouseInfo.Region3X;
                        this.Position3CheckBox.Checked = true;
                    }
                    if (MouseInfo.Region3X2 != -1)
                    {
                        this.X3BUpDown.Value = MouseInfo.Region3X2;
                    }
                    if (MouseInfo.Region4Y != -1)
                    {
                        this.Y4UpDown.Value = MouseInfo.Region4Y;
                        this.Position4CheckBox.Checked = true;
                    }
                    if (MouseInfo.Region4Y2 != -1)
                    {
                        this.Y4BUpDown.Value = MouseInfo.Region4Y2;
                    }
                }
                else
                {
                    // Disabled mouse settings remove the screen-area tab, and the flag reports
                    // this to the owner.
                    this.OptionsTabControl.TabPages.Remove(this.ScreenAreaTabPage);
                    this.HideScreenAreaTab = true;
                }
            }
        }
        #endregion

        /// <summary>
        ///  Cancel all changes
        /// </summary>
        private void CancelDialogButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog without touching any output field.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Apply all changes
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // The From/To window is checked only in time-period mode. Each failure shows an error
            // and returns before DialogResult is set, so the dialog stays open.
            if (this.TimePeriodRadioButton.Checked)
            {
                if (
                this.FromDaysUpDown.Value == this.ToDaysUpDown.Value &&
                this.FromHoursUpDown.Value == this.ToHoursUpDown.Value &&
                this.FromMinutesUpDown.Value == this.ToMinutesUpDown.Value &&
                this.FromSecondsUpDown.Value == this.ToSecondsUpDown.Value)
                {

                    AppState.ShowError("Error. The From Time Period and To Time Perioid Values are equal !");
                    return;
                }

                // The TimeSpan constructor normalises overflowing parts. For example 0 days 25
                // hours becomes 1.01:00:00, so the check below compares total lengths, not
                // individual boxes.
                this.FromTimePeriod = new TimeSpan((int)this.FromDaysUpDown.Value, (int)this.FromHoursUpDown.Value,
                                (int)this.FromMinutesUpDown.Value, (int)this.FromSecondsUpDown.Value);

                this.ToTimePeriod = new TimeSpan((int)this.ToDaysUpDown.Value, (int)this.ToHoursUpDown.Value,
                                (int)this.ToMinutesUpDown.Value, (int)this.ToSecondsUpDown.Value);

                if (this.FromTimePeriod.CompareTo(this.ToTimePeriod) > 0)
                {
                    AppState.ShowError("Error. The From Time Period is greater than the To Time Period !");
                    return;
                }
            }

            // Only positions whose boxes are checked are copied into CurrentSettings. The other
            // coordinates keep whatever the DisableSettings instance already held.
            if (this.AreaCheckBox.Checked)
            {
                if (this.Position1CheckBox.Checked)
                {
                    this.CurrentSettings.Region1X = (int)this.X1UpDown.Value;
                    this.CurrentSettings.Region1X2 = (int)this.X1BUpDown.Value;
                }
                if (this.Position2CheckBox.Checked)
                {
                    this.CurrentSettings.Region2Y = (int)this.Y2UpDown.Value;
                    this.CurrentSettings.Region2Y2 = (int)this.Y2BUpDown.Value;
                }
                if (this.Position3CheckBox.Checked)
                {
                    this.CurrentSettings.Region3X = (int)this.X3UpDown.Value;
                    this.CurrentSettings.Region3X2 = (int)this.X3BUpDown.Value;
                }
                if (this.Position4CheckBox.Checked)
                {
                    this.CurrentSettings.Region4Y = (int)this.Y4UpDown.Value;
                    this.CurrentSettings.Region4Y2 = (int)this.Y4BUpDown.Value;
                }
                if (this.ScreenCoordinatesRadioButton.Checked)
                {
                    this.CurrentSettings.UseScreenCoordinates = true;
                }
                else { this.CurrentSettings.UseScreenCoordinates = false; }
                this.CurrentSettings.Enabled = true;
            }
            else
            {
                // Null here means "no screen area", and it replaces the instance the field was
                // created with.
                this.CurrentSettings = null;
            }

            if (this.TimePeriodCheckBox.Checked)
            {
                this.HasTimePeriod = true;
                // The four boxes are combined into seconds. For example 1 d 2 h 3 m 4 s gives
                // 93784. The cast to int truncates any fraction.
                TimeSpan ts = new TimeSpan((int)this.TimePeriodDaysUpDown.Value, (int)this.TimePeriodHoursUpDown.Value, (int)this.TimePeriodMinutesUpDown.Value, (int)this.TimePeriodSecondsUpDown.Value);
                int sec = (int)ts.TotalSeconds;
                this.TimePeriodPresses = (int)this.TimePeriodPressesUpDown.Value;
                this.TotalSeconds = sec;
                // Builds text such as "Time Period : 1 D 2 H 3 M 4 S Presses : 5|", with the two
                // labels translated and a trailing pipe.
                this.SummaryText = Localizer.Translate("Time Period") + " : " +
                          this.TimePeriodDaysUpDown.Value.ToString() + " D " +
                          this.TimePeriodHoursUpDown.Value.ToString() + " H " +
                          this.TimePeriodMinutesUpDown.Value.ToString() + " M " +
                          this.TimePeriodSecondsUpDown.Value.ToString() + " S " +
                          Localizer.Translate("Presses") + " : " + this.TimePeriodPressesUpDown.Value.ToString() + "|";

            }

            // Set last, so the modal dialog closes only after every output field has been filled.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Hide all supplementary controls
        /// </summary>
        private void HideOptionalControls()
        {
            // Hides program, schedule and time-period-window controls. The constructor and each
            // mode handler call it, so a mode change never leaves the previous mode's controls
            // showing.
            this.ProgramLabel.Visible = false;
            this.ScheduleEndLabel.Visible = false;
            this.ScheduleStartLabel.Visible = false;
            this.ScheduleWeekLabel.Visible = false;
            this.ScheduleStartPicker.Visible = false;
            this.ScheduleEndPicker.Visible = false;
            this.FridayCheckBox.Visible = false;
            this.MondayCheckBox.Visible = false;
            this.SaturdayCheckBox.Visible = false;
            this.SundayCheckBox.Visible = false;
            this.ThursdayCheckBox.Visible = false;
            this.TuesdayCheckBox.Visible = false;
            this.WednesdayCheckBox.Visible = false;
            this.ProgramNameTextBox.Visible = false;
            this.BrowseButton.Visible = false;
            this.FindWindowButton.Visible = false;
            this.FromTimePeriodGroupBox.Visible = false;
            this.ToTimePeriodGroupBox.Visible = false;
        }

        private void DisableWhenForm_Load(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// The file name is cleared before the dialog opens so an earlier choice is not pre-filled.
        /// For example C:\Apps\notepad.exe stores "notepad".
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            this.OpenProgramDialog.FileName = "";
            if (this.OpenProgramDialog.ShowDialog() == DialogResult.OK)
            {
                this.ProgramNameTextBox.Text =
                System.IO.Path.GetFileNameWithoutExtension(this.OpenProgramDialog.FileName);
            }
        }

        /// <summary>
        /// "Always" needs no extra inputs, so this handler only hides.
        /// </summary>
        private void AlwaysRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.HideOptionalControls();
        }

        /// <summary>
        /// Adds controls cumulatively: schedule mode shows the schedule and program controls,
        /// time-period mode shows the program controls plus both window groups, and program mode
        /// shows only the program controls.
        /// </summary>
        private void ShowSelectedControls()
        {
            if (this.ScheduleRadioButton.Checked)
            {
                this.ScheduleEndLabel.Visible = true;
                this.ScheduleStartLabel.Visible = true;
                this.ScheduleWeekLabel.Visible = true;
                this.ScheduleStartPicker.Visible = true;
                this.ScheduleEndPicker.Visible = true;
                this.FridayCheckBox.Visible = true;
                this.MondayCheckBox.Visible = true;
                this.SaturdayCheckBox.Visible = true;
                this.SundayCheckBox.Visible = true;
                this.ThursdayCheckBox.Visible = true;
                this.TuesdayCheckBox.Visible = true;
                this.WednesdayCheckBox.Visible = true;
            }
            if (this.ProgramRadioButton.Checked || this.ScheduleRadioButton.Checked || this.TimePeriodRadioButton.Checked)
            {
                this.ProgramLabel.Visible = true;
                this.ProgramNameTextBox.Visible = true;
                this.BrowseButton.Visible = true;
                this.FindWindowButton.Visible = true;
            }
            if (this.TimePeriodRadioButton.Checked)
            {
                this.FromTimePeriodGroupBox.Visible = true;
                this.ToTimePeriodGroupBox.Visible = true;
                // The window groups are placed from ScheduleStartLabel's bounds, which stay valid
                // while it is hidden. From starts 5 px below the label, and To sits 5 px to the
                // right of From.
                this.FromTimePeriodGroupBox.Left = this.ScheduleStartLabel.Left;
                this.FromTimePeriodGroupBox.Top = this.ScheduleStartLabel.Bottom + 5;
                this.ToTimePeriodGroupBox.Left = this.FromTimePeriodGroupBox.Right + 5;
                this.ToTimePeriodGroupBox.Top = this.ScheduleStartLabel.Bottom + 5;
            }
        }

        /// <summary>
        /// Schedule, program and time-period handlers all hide first and then show the selection,
        /// so only the current mode's controls remain.
        /// </summary>
        private void ScheduleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.HideOptionalControls();
            this.ShowSelectedControls();
        }

        private void ProgramRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.HideOptionalControls();
            this.ShowSelectedControls();
        }

        /// <summary>
        /// Find window
        /// </summary>
        private void FindWindowButton_Click(object sender, EventArgs e)
        {
            // This dialog and Host.Instance are hidden while the finder runs, and the finally
            // block restores both even if ShowDialog throws.
            WindowFinderForm SWF = new WindowFinderForm();

            this.Visible = false; Host.Instance.Visible = false;
            try
            {
                DialogResult DR = SWF.ShowDialog();
                this.Visible = true; Host.Instance.Visible = true;
                this.BringToFront();
                base.Show();
                // The picked name replaces the text only when a window was picked.
                if (DR == DialogResult.OK)
                    this.ProgramNameTextBox.Text = SWF.SelectedProgramName;
            }
            finally
            {
                this.Visible = true; Host.Instance.Visible = true;
            } 
        }

        /// <summary>
        /// Check / Uncheck screen area check box
        /// </summary>
        private void AreaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The coordinate group is shown only while the area box is checked. OkButton_Click
            // uses the same checkbox to decide whether CurrentSettings is kept.
            this.AreaGroupBox.Visible = this.AreaCheckBox.Checked;
        }

        /// <summary>
        ///  Set screen area coordinates
        /// </summary>
        private void SelectArea1Button_Click(object sender, EventArgs e)
        {
            // Hides this form and Host.Instance while AreaSelectorForm is open. The chosen
            // rectangle is then read from fLeft, fTop, fWidth and fHeight in the application
            // settings.
            try
            {
                this.Visible = false; Host.Instance.Visible = false;

                AreaSelectorForm SSF = new AreaSelectorForm();

                if (SSF.ShowDialog() == DialogResult.OK)
                {
                    if (this.ApplicationCoordinatesRadioButton.Checked)
                    {
                        // In application mode the foreground window's offset is subtracted, and
                        // the result is written back into the stored settings. For example fLeft
                        // 300 with offset.Left 100 becomes 200.
                        IntPtr windowHandle = WindowHelper.GetForegroundWindowHandle();
                        WindowHelper.WindowOffset offset;
                        bool found = WindowHelper.GetWindowOffset(windowHandle, out offset);
                        SimpleDisableKey.Properties.Settings.Default.fLeft =
                        SimpleDisableKey.Properties.Settings.Default.fLeft - offset.Left;

                        SimpleDisableKey.Properties.Settings.Default.fTop =
                        SimpleDisableKey.Properties.Settings.Default.fTop - offset.Top;
                    }
                    this.Position1CheckBox.Checked = true;
                    // Math.Max clamps negative results to 0 so the up-downs accept them. The right
                    // edge is left + width. For example left 200 and width 50 give X1 200 and X1B
                    // 250.
                    this.X1UpDown.Value = Math.Max(0,
                                     SimpleDisableKey.Properties.Settings.Default.fLeft);

                    this.X1BUpDown.Value = Math.Max(0,
                                     SimpleDisableKey.Properties.Settings.Default.fLeft +
                                     SimpleDisableKey.Properties.Settings.Default.fWidth);

                    // The vertical pair uses top and top + height in the same way. For example top
                    // 80 and height 40 give 80 and 120.
                    this.Position2CheckBox.Checked = true;
                    this.Y2UpDown.Value = Math.Max(0,
                                     SimpleDisableKey.Properties.Settings.Default.fTop);

                    this.Y2BUpDown.Value = Math.Max(0,
                                     SimpleDisableKey.Properties.Settings.Default.fTop +
                                     SimpleDisableKey.Properties.Settings.Default.fHeight);
                }

            }
            finally
            {
                // Runs even if the selector throws, so the dialog and host never stay hidden.
                this.Visible = true; Host.Instance.Visible = true;
            } 
        }

        /// <summary>
        /// Set mouse location
        /// </summary>
        private void SelectArea2Button_Click(object sender, EventArgs e)
        {
            // Fills positions 3 and 4 the same way as the first area, window-relative in
            // application mode as the first area is.
            try
            {
                this.Visible = false; Host.Instance.Visible = false;

                AreaSelectorForm SSF = new AreaSelectorForm();
                if (SSF.ShowDialog() == DialogResult.OK)
                {
                    if (this.ApplicationCoordinatesRadioButton.Checked)
                    {
                        // Adjusts the stored fLeft and fTop by the foreground window's offset
                        // before the clamped values are copied below.
                        IntPtr windowHandle = WindowHelper.GetForegroundWindowHandle();
                        WindowHelper.WindowOffset offset;
                        WindowHelper.GetWindowOffset(windowHandle, out offset);
                        SimpleDisableKey.Properties.Settings.Default.fLeft =
                        SimpleDisableKey.Properties.Settings.Default.fLeft - offset.Left;

                        SimpleDisableKey.Properties.Settings.Default.fTop =
                        SimpleDisableKey.Properties.Settings.Default.fTop - offset.Top;
                    }
                    // Position 3 receives left and left + width, and position 4 receives top and
                    // top + height, each clamped at 0.
                    this.Position3CheckBox.Checked = true;
                    this.X3UpDown.Value = Math.Max(0,
                                     SimpleDisableKey.Properties.Settings.Default.fLeft);

                    this.X3BUpDown.Value = Math.Max(0,
                                     SimpleDisableKey.Properties.Settings.Default.fLeft +
                                     SimpleDisableKey.Properties.Settings.Default.fWidth);


                    this.Position4CheckBox.Checked = true;
                    this.Y4UpDown.Value = Math.Max(0,
                                     SimpleDisableKey.Properties.Settings.Default.fTop);

                    this.Y4BUpDown.Value = Math.Max(0,
                                     SimpleDisableKey.Properties.Settings.Default.fTop +
                                     SimpleDisableKey.Properties.Settings.Default.fHeight);
                }
            }
            finally
            {
                this.Visible = true; Host.Instance.Visible = true;
            } 
        }

        /// <summary>
        /// The label, the time-span group and the presses box all follow the checkbox. The presses
        /// box has a minimum of 1.
        /// </summary>
        private void TimePeriodCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.TimePeriodLabel.Visible = this.TimePeriodCheckBox.Checked;
            this.TimePeriodGroupBox.Visible = this.TimePeriodCheckBox.Checked;
            this.TimePeriodPressesUpDown.Visible = this.TimePeriodCheckBox.Checked;
        }

        /// <summary>
        /// Shows the program controls and the From/To window groups after hiding everything else.
        /// </summary>
        private void TimePeriodRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.HideOptionalControls();
            this.ShowSelectedControls();
        }


        /// <summary>
        /// Disposes the component container when one exists, then lets the base dialog release its
        /// own resources.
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
        /// Creates every control and applies localized text and layout from the form's resources.
        /// It wires the click and CheckedChanged handlers and sets the defaults: Always mode, all
        /// days checked, screen coordinates, each B up-down at 500, and a press count of 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisableWhenForm));
            this.OpenProgramDialog = new System.Windows.Forms.OpenFileDialog();
            this.AreaGroupBox = new System.Windows.Forms.GroupBox();
            this.ApplicationCoordinatesRadioButton = new System.Windows.Forms.RadioButton();
            this.ScreenCoordinatesRadioButton = new System.Windows.Forms.RadioButton();
            this.SelectArea2Button = new System.Windows.Forms.Button();
            this.SelectArea1Button = new System.Windows.Forms.Button();
            this.Position4CheckBox = new System.Windows.Forms.CheckBox();
            this.Y4BUpDown = new System.Windows.Forms.NumericUpDown();
            this.Y4BLabel = new System.Windows.Forms.Label();
            this.Y4UpDown = new System.Windows.Forms.NumericUpDown();
            this.Y4Label = new System.Windows.Forms.Label();
            this.Position3CheckBox = new System.Windows.Forms.CheckBox();
            this.X3BUpDown = new System.Windows.Forms.NumericUpDown();
            this.X3BLabel = new System.Windows.Forms.Label();
            this.X3UpDown = new System.Windows.Forms.NumericUpDown();
            this.X3Label = new System.Windows.Forms.Label();
            this.Position2CheckBox = new System.Windows.Forms.CheckBox();
            this.Y2BUpDown = new System.Windows.Forms.NumericUpDown();
            this.Y2BLabel = new System.Windows.Forms.Label();
            this.X1BUpDown = new System.Windows.Forms.NumericUpDown();
            this.X1BLabel = new System.Windows.Forms.Label();
            this.Position1CheckBox = new System.Windows.Forms.CheckBox();
            this.Y2UpDown = new System.Windows.Forms.NumericUpDown();
            this.Y2Label = new System.Windows.Forms.Label();
            this.X1UpDown = new System.Windows.Forms.NumericUpDown();
            this.X1Label = new System.Windows.Forms.Label();
            this.AreaCheckBox = new System.Windows.Forms.CheckBox();
            this.ProgramRadioButton = new System.Windows.Forms.RadioButton();
            this.ScheduleRadioButton = new System.Windows.Forms.RadioButton();
            this.AlwaysRadioButton = new System.Windows.Forms.RadioButton();
            this.FindWindowButton = new System.Windows.Forms.Button();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.SundayCheckBox = new System.Windows.Forms.CheckBox();
            this.SaturdayCheckBox = new System.Windows.Forms.CheckBox();
            this.FridayCheckBox = new System.Windows.Forms.CheckBox();
            this.ThursdayCheckBox = new System.Windows.Forms.CheckBox();
            this.WednesdayCheckBox = new System.Windows.Forms.CheckBox();
            this.TuesdayCheckBox = new System.Windows.Forms.CheckBox();
            this.MondayCheckBox = new System.Windows.Forms.CheckBox();
            this.ScheduleEndPicker = new System.Windows.Forms.DateTimePicker();
            this.ScheduleStartPicker = new System.Windows.Forms.DateTimePicker();
            this.ScheduleWeekLabel = new System.Windows.Forms.Label();
            this.ScheduleEndLabel = new System.Windows.Forms.Label();
            this.ScheduleStartLabel = new System.Windows.Forms.Label();
            this.DisableLabel = new System.Windows.Forms.Label();
            this.ProgramLabel = new System.Windows.Forms.Label();
            this.ProgramNameTextBox = new System.Windows.Forms.TextBox();
            this.CancelDialogButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.OptionsTabControl = new System.Windows.Forms.TabControl();
            this.ScheduleTabPage = new System.Windows.Forms.TabPage();
            this.ToTimePeriodGroupBox = new System.Windows.Forms.GroupBox();
            this.ToSecondsUpDown = new System.Windows.Forms.NumericUpDown();
            this.ToSecondsLabel = new System.Windows.Forms.Label();
            this.ToMinutesUpDown = new System.Windows.Forms.NumericUpDown();
            this.ToMinutesLabel = new System.Windows.Forms.Label();
            this.ToHoursUpDown = new System.Windows.Forms.NumericUpDown();
            this.ToHoursLabel = new System.Windows.Forms.Label();
            this.ToDaysUpDown = new System.Windows.Forms.NumericUpDown();
            this.ToDaysLabel = new System.Windows.Forms.Label();
            this.FromTimePeriodGroupBox = new System.Windows.Forms.GroupBox();
            this.FromSecondsUpDown = new System.Windows.Forms.NumericUpDown();
            this.FromSecondsLabel = new System.Windows.Forms.Label();
            this.FromMinutesUpDown = new System.Windows.Forms.NumericUpDown();
            this.FromMinutesLabel = new System.Windows.Forms.Label();
            this.FromHoursUpDown = new System.Windows.Forms.NumericUpDown();
            this.FromHoursLabel = new System.Windows.Forms.Label();
            this.FromDaysUpDown = new System.Windows.Forms.NumericUpDown();
            this.FromDaysLabel = new System.Windows.Forms.Label();
            this.TimePeriodRadioButton = new System.Windows.Forms.RadioButton();
            this.ScreenAreaTabPage = new System.Windows.Forms.TabPage();
            this.TimePeriodTabPage = new System.Windows.Forms.TabPage();
            this.TimePeriodGroupBox = new System.Windows.Forms.GroupBox();
            this.TimePeriodSecondsUpDown = new System.Windows.Forms.NumericUpDown();
            this.TimePeriodSecondsLabel = new System.Windows.Forms.Label();
            this.TimePeriodMinutesUpDown = new System.Windows.Forms.NumericUpDown();
            this.TimePeriodMinutesLabel = new System.Windows.Forms.Label();
            this.TimePeriodHoursUpDown = new System.Windows.Forms.NumericUpDown();
            this.TimePeriodHoursLabel = new System.Windows.Forms.Label();
            this.TimePeriodDaysUpDown = new System.Windows.Forms.NumericUpDown();
            this.TimePeriodDaysLabel = new System.Windows.Forms.Label();
            this.TimePeriodCheckBox = new System.Windows.Forms.CheckBox();
            this.TimePeriodPressesUpDown = new System.Windows.Forms.NumericUpDown();
            this.TimePeriodLabel = new System.Windows.Forms.Label();
            this.AreaGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Y4BUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Y4UpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.X3BUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.X3UpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Y2BUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.X1BUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Y2UpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.X1UpDown)).BeginInit();
            this.OptionsTabControl.SuspendLayout();
            this.ScheduleTabPage.SuspendLayout();
            this.ToTimePeriodGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToSecondsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToMinutesUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToHoursUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToDaysUpDown)).BeginInit();
            this.FromTimePeriodGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FromSecondsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FromMinutesUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FromHoursUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FromDaysUpDown)).BeginInit();
            this.ScreenAreaTabPage.SuspendLayout();
            this.TimePeriodTabPage.SuspendLayout();
            this.TimePeriodGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TimePeriodSecondsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimePeriodMinutesUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimePeriodHoursUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimePeriodDaysUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimePeriodPressesUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.OpenProgramDialog.FileName = "openFileDialog1";
            // 
            // grpArea
            // 
            this.AreaGroupBox.Controls.Add(this.ApplicationCoordinatesRadioButton);
            this.AreaGroupBox.Controls.Add(this.ScreenCoordinatesRadioButton);
            this.AreaGroupBox.Controls.Add(this.SelectArea2Button);
            this.AreaGroupBox.Controls.Add(this.SelectArea1Button);
            this.AreaGroupBox.Controls.Add(this.Position4CheckBox);
            this.AreaGroupBox.Controls.Add(this.Y4BUpDown);
            this.AreaGroupBox.Controls.Add(this.Y4BLabel);
            this.AreaGroupBox.Controls.Add(this.Y4UpDown);
            this.AreaGroupBox.Controls.Add(this.Y4Label);
            this.AreaGroupBox.Controls.Add(this.Position3CheckBox);
            this.AreaGroupBox.Controls.Add(this.X3BUpDown);
            this.AreaGroupBox.Controls.Add(this.X3BLabel);
            this.AreaGroupBox.Controls.Add(this.X3UpDown);
            this.AreaGroupBox.Controls.Add(this.X3Label);
            this.AreaGroupBox.Controls.Add(this.Position2CheckBox);
            this.AreaGroupBox.Controls.Add(this.Y2BUpDown);
            this.AreaGroupBox.Controls.Add(this.Y2BLabel);
            this.AreaGroupBox.Controls.Add(this.X1BUpDown);
            this.AreaGroupBox.Controls.Add(this.X1BLabel);
            this.AreaGroupBox.Controls.Add(this.Position1CheckBox);
            this.AreaGroupBox.Controls.Add(this.Y2UpDown);
            this.AreaGroupBox.Controls.Add(this.Y2Label);
            this.AreaGroupBox.Controls.Add(this.X1UpDown);
            this.AreaGroupBox.Controls.Add(this.X1Label);
            resources.ApplyResources(this.AreaGroupBox, "grpArea");
            this.AreaGroupBox.Name = "grpArea";
            this.AreaGroupBox.TabStop = false;
            // 
            // rdApplicationWindowCoordinates
            // 
            resources.ApplyResources(this.ApplicationCoordinatesRadioButton, "rdApplicationWindowCoordinates");
            this.ApplicationCoordinatesRadioButton.ForeColor = System.Drawing.Color.DarkBlue;
            this.ApplicationCoordinatesRadioButton.Name = "rdApplicationWindowCoordinates";
            this.ApplicationCoordinatesRadioButton.UseVisualStyleBackColor = true;
            // 
            // rdScreenCoordinates
            // 
            resources.ApplyResources(this.ScreenCoordinatesRadioButton, "rdScreenCoordinates");
            this.ScreenCoordinatesRadioButton.Checked = true;
            this.ScreenCoordinatesRadioButton.ForeColor = System.Drawing.Color.DarkBlue;
            this.ScreenCoordinatesRadioButton.Name = "rdScreenCoordinates";
            this.ScreenCoordinatesRadioButton.TabStop = true;
            this.ScreenCoordinatesRadioButton.UseVisualStyleBackColor = true;
            // 
            // btnSelectArea2
            // 
            resources.ApplyResources(this.SelectArea2Button, "btnSelectArea2");
            this.SelectArea2Button.Image = global::AreaSelection.Forms.ImageResources.fit_to_size;
            this.SelectArea2Button.Name = "btnSelectArea2";
            this.SelectArea2Button.UseVisualStyleBackColor = true;
            this.SelectArea2Button.Click += new System.EventHandler(this.SelectArea2Button_Click);
            // 
            // btnSelectArea1
            // 
            resources.ApplyResources(this.SelectArea1Button, "btnSelectArea1");
            this.SelectArea1Button.Image = global::AreaSelection.Forms.ImageResources.fit_to_size;
            this.SelectArea1Button.Name = "btnSelectArea1";
            this.SelectArea1Button.UseVisualStyleBackColor = true;
            this.SelectArea1Button.Click += new System.EventHandler(this.SelectArea1Button_Click);
            // 
            // chkPos4
            // 
            resources.ApplyResources(this.Position4CheckBox, "chkPos4");
            this.Position4CheckBox.BackColor = System.Drawing.Color.Transparent;
            this.Position4CheckBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.Position4CheckBox.Name = "chkPos4";
            this.Position4CheckBox.UseVisualStyleBackColor = false;
            // 
            // nudY4B
            // 
            resources.ApplyResources(this.Y4BUpDown, "nudY4B");
            this.Y4BUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.Y4BUpDown.Name = "nudY4B";
            this.Y4BUpDown.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label7
            // 
            resources.ApplyResources(this.Y4BLabel, "label7");
            this.Y4BLabel.BackColor = System.Drawing.Color.Transparent;
            this.Y4BLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.Y4BLabel.Name = "label7";
            // 
            // nudY4
            // 
            resources.ApplyResources(this.Y4UpDown, "nudY4");
            this.Y4UpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.Y4UpDown.Name = "nudY4";
            // 
            // label8
            // 
            resources.ApplyResources(this.Y4Label, "label8");
            this.Y4Label.BackColor = System.Drawing.Color.Transparent;
            this.Y4Label.ForeColor = System.Drawing.Color.DarkBlue;
            this.Y4Label.Name = "label8";
            // 
            // chkPos3
            // 
            resources.ApplyResources(this.Position3CheckBox, "chkPos3");
            this.Position3CheckBox.BackColor = System.Drawing.Color.Transparent;
            this.Position3CheckBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.Position3CheckBox.Name = "chkPos3";
            this.Position3CheckBox.UseVisualStyleBackColor = false;
            // 
            // nudX3B
            // 
            resources.ApplyResources(this.X3BUpDown, "nudX3B");
            this.X3BUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.X3BUpDown.Name = "nudX3B";
            this.X3BUpDown.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label5
            // 
            resources.ApplyResources(this.X3BLabel, "label5");
            this.X3BLabel.BackColor = System.Drawing.Color.Transparent;
            this.X3BLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.X3BLabel.Name = "label5";
            // 
            // nudX3
            // 
            resources.ApplyResources(this.X3UpDown, "nudX3");
            this.X3UpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.X3UpDown.Name = "nudX3";
            // 
            // label6
            // 
            resources.ApplyResources(this.X3Label, "label6");
            this.X3Label.BackColor = System.Drawing.Color.Transparent;
            this.X3Label.ForeColor = System.Drawing.Color.DarkBlue;
            this.X3Label.Name = "label6";
            // 
            // chkPos2
            // 
            resources.ApplyResources(this.Position2CheckBox, "chkPos2");
            this.Position2CheckBox.BackColor = System.Drawing.Color.Transparent;
            this.Position2CheckBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.Position2CheckBox.Name = "chkPos2";
            this.Position2CheckBox.UseVisualStyleBackColor = false;
            // 
            // nudY2B
            // 
            resources.ApplyResources(this.Y2BUpDown, "nudY2B");
            this.Y2BUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.Y2BUpDown.Name = "nudY2B";
            this.Y2BUpDown.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label4
            // 
            resources.ApplyResources(this.Y2BLabel, "label4");
            this.Y2BLabel.BackColor = System.Drawing.Color.Transparent;
            this.Y2BLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.Y2BLabel.Name = "label4";
            // 
            // nudX1B
            // 
            resources.ApplyResources(this.X1BUpDown, "nudX1B");
            this.X1BUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.X1BUpDown.Name = "nudX1B";
            this.X1BUpDown.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.X1BLabel, "label3");
            this.X1BLabel.BackColor = System.Drawing.Color.Transparent;
            this.X1BLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.X1BLabel.Name = "label3";
            // 
            // chkPos1
            // 
            resources.ApplyResources(this.Position1CheckBox, "chkPos1");
            this.Position1CheckBox.BackColor = System.Drawing.Color.Transparent;
            this.Position1CheckBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.Position1CheckBox.Name = "chkPos1";
            this.Position1CheckBox.UseVisualStyleBackColor = false;
            // 
            // nudY2
            // 
            resources.ApplyResources(this.Y2UpDown, "nudY2");
            this.Y2UpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.Y2UpDown.Name = "nudY2";
            // 
            // label1
            // 
            resources.ApplyResources(this.Y2Label, "label1");
            this.Y2Label.BackColor = System.Drawing.Color.Transparent;
            this.Y2Label.ForeColor = System.Drawing.Color.DarkBlue;
            this.Y2Label.Name = "label1";
            // 
            // nudX1
            // 
            resources.ApplyResources(this.X1UpDown, "nudX1");
            this.X1UpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.X1UpDown.Name = "nudX1";
            // 
            // label9
            // 
            resources.ApplyResources(this.X1Label, "label9");
            this.X1Label.BackColor = System.Drawing.Color.Transparent;
            this.X1Label.ForeColor = System.Drawing.Color.DarkBlue;
            this.X1Label.Name = "label9";
            // 
            // chkArea
            // 
            resources.ApplyResources(this.AreaCheckBox, "chkArea");
            this.AreaCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.AreaCheckBox.Name = "chkArea";
            this.AreaCheckBox.UseVisualStyleBackColor = false;
            this.AreaCheckBox.CheckedChanged += new System.EventHandler(this.AreaCheckBox_CheckedChanged);
            // 
            // rdProgram
            // 
            resources.ApplyResources(this.ProgramRadioButton, "rdProgram");
            this.ProgramRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.ProgramRadioButton.Name = "rdProgram";
            this.ProgramRadioButton.UseVisualStyleBackColor = false;
            this.ProgramRadioButton.CheckedChanged += new System.EventHandler(this.ProgramRadioButton_CheckedChanged);
            // 
            // rdSchedule
            // 
            resources.ApplyResources(this.ScheduleRadioButton, "rdSchedule");
            this.ScheduleRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.ScheduleRadioButton.Name = "rdSchedule";
            this.ScheduleRadioButton.UseVisualStyleBackColor = false;
            this.ScheduleRadioButton.CheckedChanged += new System.EventHandler(this.ScheduleRadioButton_CheckedChanged);
            // 
            // rdAlways
            // 
            resources.ApplyResources(this.AlwaysRadioButton, "rdAlways");
            this.AlwaysRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.AlwaysRadioButton.Checked = true;
            this.AlwaysRadioButton.Name = "rdAlways";
            this.AlwaysRadioButton.TabStop = true;
            this.AlwaysRadioButton.UseVisualStyleBackColor = false;
            this.AlwaysRadioButton.CheckedChanged += new System.EventHandler(this.AlwaysRadioButton_CheckedChanged);
            // 
            // btnFindWindow
            // 
            resources.ApplyResources(this.FindWindowButton, "btnFindWindow");
            this.FindWindowButton.Name = "btnFindWindow";
            this.FindWindowButton.UseVisualStyleBackColor = true;
            this.FindWindowButton.Click += new System.EventHandler(this.FindWindowButton_Click);
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.BrowseButton, "btnBrowse");
            this.BrowseButton.Name = "btnBrowse";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // chkSun
            // 
            resources.ApplyResources(this.SundayCheckBox, "chkSun");
            this.SundayCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.SundayCheckBox.Checked = true;
            this.SundayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SundayCheckBox.Name = "chkSun";
            this.SundayCheckBox.UseVisualStyleBackColor = false;
            // 
            // chkSat
            // 
            resources.ApplyResources(this.SaturdayCheckBox, "chkSat");
            this.SaturdayCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.SaturdayCheckBox.Checked = true;
            this.SaturdayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SaturdayCheckBox.Name = "chkSat";
            this.SaturdayCheckBox.UseVisualStyleBackColor = false;
            // 
            // chkFri
            // 
            resources.ApplyResources(this.FridayCheckBox, "chkFri");
            this.FridayCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.FridayCheckBox.Checked = true;
            this.FridayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.FridayCheckBox.Name = "chkFri";
            this.FridayCheckBox.UseVisualStyleBackColor = false;
            // 
            // chkThu
            // 
            resources.ApplyResources(this.ThursdayCheckBox, "chkThu");
            this.ThursdayCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.ThursdayCheckBox.Checked = true;
            this.ThursdayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ThursdayCheckBox.Name = "chkThu";
            this.ThursdayCheckBox.UseVisualStyleBackColor = false;
            // 
            // chkWed
            // 
            resources.ApplyResources(this.WednesdayCheckBox, "chkWed");
            this.WednesdayCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.WednesdayCheckBox.Checked = true;
            this.WednesdayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WednesdayCheckBox.Name = "chkWed";
            this.WednesdayCheckBox.UseVisualStyleBackColor = false;
            // 
            // chkTue
            // 
            resources.ApplyResources(this.TuesdayCheckBox, "chkTue");
            this.TuesdayCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.TuesdayCheckBox.Checked = true;
            this.TuesdayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TuesdayCheckBox.Name = "chkTue";
            this.TuesdayCheckBox.UseVisualStyleBackColor = false;
            // 
            // chkMon
            // 
            resources.ApplyResources(this.MondayCheckBox, "chkMon");
            this.MondayCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.MondayCheckBox.Checked = true;
            this.MondayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MondayCheckBox.Name = "chkMon";
            this.MondayCheckBox.UseVisualStyleBackColor = false;
            // 
            // dtEnd
            // 
            resources.ApplyResources(this.ScheduleEndPicker, "dtEnd");
            this.ScheduleEndPicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.ScheduleEndPicker.Name = "dtEnd";
            this.ScheduleEndPicker.ShowUpDown = true;
            // 
            // dtStart
            // 
            resources.ApplyResources(this.ScheduleStartPicker, "dtStart");
            this.ScheduleStartPicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.ScheduleStartPicker.Name = "dtStart";
            this.ScheduleStartPicker.ShowUpDown = true;
            // 
            // lblSWeek
            // 
            resources.ApplyResources(this.ScheduleWeekLabel, "lblSWeek");
            this.ScheduleWeekLabel.BackColor = System.Drawing.Color.Transparent;
            this.ScheduleWeekLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.ScheduleWeekLabel.Name = "lblSWeek";
            // 
            // lblSEnd
            // 
            resources.ApplyResources(this.ScheduleEndLabel, "lblSEnd");
            this.ScheduleEndLabel.BackColor = System.Drawing.Color.Transparent;
            this.ScheduleEndLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.ScheduleEndLabel.Name = "lblSEnd";
            // 
            // lblSStart
            // 
            resources.ApplyResources(this.ScheduleStartLabel, "lblSStart");
            this.ScheduleStartLabel.BackColor = System.Drawing.Color.Transparent;
            this.ScheduleStartLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.ScheduleStartLabel.Name = "lblSStart";
            // 
            // lblDisable
            // 
            resources.ApplyResources(this.DisableLabel, "lblDisable");
            this.DisableLabel.BackColor = System.Drawing.Color.Transparent;
            this.DisableLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.DisableLabel.Name = "lblDisable";
            // 
            // lblProgram
            // 
            resources.ApplyResources(this.ProgramLabel, "lblProgram");
            this.ProgramLabel.BackColor = System.Drawing.Color.Transparent;
            this.ProgramLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.ProgramLabel.Name = "lblProgram";
            // 
            // txtProgramName
            // 
            resources.ApplyResources(this.ProgramNameTextBox, "txtProgramName");
            this.ProgramNameTextBox.Name = "txtProgramName";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.CancelDialogButton, "btnCancel");
            this.CancelDialogButton.Image = global::AreaSelection.Forms.ImageResources.exit1;
            this.CancelDialogButton.Name = "btnCancel";
            this.CancelDialogButton.UseVisualStyleBackColor = true;
            this.CancelDialogButton.Click += new System.EventHandler(this.CancelDialogButton_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.OkButton, "btnOK");
            this.OkButton.Image = global::AreaSelection.Forms.ImageResources.check1;
            this.OkButton.Name = "btnOK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // tabControl1
            // 
            this.OptionsTabControl.Controls.Add(this.ScheduleTabPage);
            this.OptionsTabControl.Controls.Add(this.ScreenAreaTabPage);
            this.OptionsTabControl.Controls.Add(this.TimePeriodTabPage);
            resources.ApplyResources(this.OptionsTabControl, "tabControl1");
            this.OptionsTabControl.Name = "tabControl1";
            this.OptionsTabControl.SelectedIndex = 0;
            // 
            // tabPage3
            // 
            this.ScheduleTabPage.Controls.Add(this.ToTimePeriodGroupBox);
            this.ScheduleTabPage.Controls.Add(this.FromTimePeriodGroupBox);
            this.ScheduleTabPage.Controls.Add(this.TimePeriodRadioButton);
            this.ScheduleTabPage.Controls.Add(this.AlwaysRadioButton);
            this.ScheduleTabPage.Controls.Add(this.ProgramRadioButton);
            this.ScheduleTabPage.Controls.Add(this.ProgramNameTextBox);
            this.ScheduleTabPage.Controls.Add(this.ScheduleRadioButton);
            this.ScheduleTabPage.Controls.Add(this.ProgramLabel);
            this.ScheduleTabPage.Controls.Add(this.DisableLabel);
            this.ScheduleTabPage.Controls.Add(this.FindWindowButton);
            this.ScheduleTabPage.Controls.Add(this.ScheduleStartLabel);
            this.ScheduleTabPage.Controls.Add(this.BrowseButton);
            this.ScheduleTabPage.Controls.Add(this.ScheduleEndLabel);
            this.ScheduleTabPage.Controls.Add(this.SundayCheckBox);
            this.ScheduleTabPage.Controls.Add(this.ScheduleWeekLabel);
            this.ScheduleTabPage.Controls.Add(this.SaturdayCheckBox);
            this.ScheduleTabPage.Controls.Add(this.ScheduleStartPicker);
            this.ScheduleTabPage.Controls.Add(this.FridayCheckBox);
            this.ScheduleTabPage.Controls.Add(this.ScheduleEndPicker);
            this.ScheduleTabPage.Controls.Add(this.ThursdayCheckBox);
            this.ScheduleTabPage.Controls.Add(this.MondayCheckBox);
            this.ScheduleTabPage.Controls.Add(this.WednesdayCheckBox);
            this.ScheduleTabPage.Controls.Add(this.TuesdayCheckBox);
            resources.ApplyResources(this.ScheduleTabPage, "tabPage3");
            this.ScheduleTabPage.Name = "tabPage3";
            this.ScheduleTabPage.UseVisualStyleBackColor = true;
            // 
            // grpToTimePeriod
            // 
            this.ToTimePeriodGroupBox.Controls.Add(this.ToSecondsUpDown);
            this.ToTimePeriodGroupBox.Controls.Add(this.ToSecondsLabel);
            this.ToTimePeriodGroupBox.Controls.Add(this.ToMinutesUpDown);
            this.ToTimePeriodGroupBox.Controls.Add(this.ToMinutesLabel);
            this.ToTimePeriodGroupBox.Controls.Add(this.ToHoursUpDown);
            this.ToTimePeriodGroupBox.Controls.Add(this.ToHoursLabel);
            this.ToTimePeriodGroupBox.Controls.Add(this.ToDaysUpDown);
            this.ToTimePeriodGroupBox.Controls.Add(this.ToDaysLabel);
            resources.ApplyResources(this.ToTimePeriodGroupBox, "grpToTimePeriod");
            this.ToTimePeriodGroupBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.ToTimePeriodGroupBox.Name = "grpToTimePeriod";
            this.ToTimePeriodGroupBox.TabStop = false;
            // 
            // nudToSeconds
            // 
            resources.ApplyResources(this.ToSecondsUpDown, "nudToSeconds");
            this.ToSecondsUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.ToSecondsUpDown.Name = "nudToSeconds";
            // 
            // label17
            // 
            resources.ApplyResources(this.ToSecondsLabel, "label17");
            this.ToSecondsLabel.BackColor = System.Drawing.Color.Transparent;
            this.ToSecondsLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.ToSecondsLabel.Name = "label17";
            // 
            // nudToMinutes
            // 
            resources.ApplyResources(this.ToMinutesUpDown, "nudToMinutes");
            this.ToMinutesUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.ToMinutesUpDown.Name = "nudToMinutes";
            // 
            // label18
            // 
            resources.ApplyResources(this.ToMinutesLabel, "label18");
            this.ToMinutesLabel.BackColor = System.Drawing.Color.Transparent;
            this.ToMinutesLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.ToMinutesLabel.Name = "label18";
            // 
            // nudToHours
            // 
            resources.ApplyResources(this.ToHoursUpDown, "nudToHours");
            this.ToHoursUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.ToHoursUpDown.Name = "nudToHours";
            // 
            // label19
            // 
            resources.ApplyResources(this.ToHoursLabel, "label19");
            this.ToHoursLabel.BackColor = System.Drawing.Color.Transparent;
            this.ToHoursLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.ToHoursLabel.Name = "label19";
            // 
            // nudToDays
            // 
            resources.ApplyResources(this.ToDaysUpDown, "nudToDays");
            this.ToDaysUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.ToDaysUpDown.Name = "nudToDays";
            // 
            // label20
            // 
            resources.ApplyResources(this.ToDaysLabel, "label20");
            this.ToDaysLabel.BackColor = System.Drawing.Color.Transparent;
            this.ToDaysLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.ToDaysLabel.Name = "label20";
            // 
            // grpFromTimePeriod
            // 
            this.FromTimePeriodGroupBox.Controls.Add(this.FromSecondsUpDown);
            this.FromTimePeriodGroupBox.Controls.Add(this.FromSecondsLabel);
            this.FromTimePeriodGroupBox.Controls.Add(this.FromMinutesUpDown);
            this.FromTimePeriodGroupBox.Controls.Add(this.FromMinutesLabel);
            this.FromTimePeriodGroupBox.Controls.Add(this.FromHoursUpDown);
            this.FromTimePeriodGroupBox.Controls.Add(this.FromHoursLabel);
            this.FromTimePeriodGroupBox.Controls.Add(this.FromDaysUpDown);
            this.FromTimePeriodGroupBox.Controls.Add(this.FromDaysLabel);
            resources.ApplyResources(this.FromTimePeriodGroupBox, "grpFromTimePeriod");
            this.FromTimePeriodGroupBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.FromTimePeriodGroupBox.Name = "grpFromTimePeriod";
            this.FromTimePeriodGroupBox.TabStop = false;
            // 
            // nudFromSeconds
            // 
            resources.ApplyResources(this.FromSecondsUpDown, "nudFromSeconds");
            this.FromSecondsUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.FromSecondsUpDown.Name = "nudFromSeconds";
            // 
            // label2
            // 
            resources.ApplyResources(this.FromSecondsLabel, "label2");
            this.FromSecondsLabel.BackColor = System.Drawing.Color.Transparent;
            this.FromSecondsLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.FromSecondsLabel.Name = "label2";
            // 
            // nudFromMinutes
            // 
            resources.ApplyResources(this.FromMinutesUpDown, "nudFromMinutes");
            this.FromMinutesUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.FromMinutesUpDown.Name = "nudFromMinutes";
            // 
            // label14
            // 
            resources.ApplyResources(this.FromMinutesLabel, "label14");
            this.FromMinutesLabel.BackColor = System.Drawing.Color.Transparent;
            this.FromMinutesLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.FromMinutesLabel.Name = "label14";
            // 
            // nudFromHours
            // 
            resources.ApplyResources(this.FromHoursUpDown, "nudFromHours");
            this.FromHoursUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.FromHoursUpDown.Name = "nudFromHours";
            // 
            // label15
            // 
            resources.ApplyResources(this.FromHoursLabel, "label15");
            this.FromHoursLabel.BackColor = System.Drawing.Color.Transparent;
            this.FromHoursLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.FromHoursLabel.Name = "label15";
            // 
            // nudFromDays
            // 
            resources.ApplyResources(this.FromDaysUpDown, "nudFromDays");
            this.FromDaysUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.FromDaysUpDown.Name = "nudFromDays";
            // 
            // label16
            // 
            resources.ApplyResources(this.FromDaysLabel, "label16");
            this.FromDaysLabel.BackColor = System.Drawing.Color.Transparent;
            this.FromDaysLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.FromDaysLabel.Name = "label16";
            // 
            // rdTimePeriod
            // 
            resources.ApplyResources(this.TimePeriodRadioButton, "rdTimePeriod");
            this.TimePeriodRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.TimePeriodRadioButton.Name = "rdTimePeriod";
            this.TimePeriodRadioButton.UseVisualStyleBackColor = false;
            this.TimePeriodRadioButton.CheckedChanged += new System.EventHandler(this.TimePeriodRadioButton_CheckedChanged);
            // 
            // tpScreenArea
            // 
            this.ScreenAreaTabPage.Controls.Add(this.AreaCheckBox);
            this.ScreenAreaTabPage.Controls.Add(this.AreaGroupBox);
            resources.ApplyResources(this.ScreenAreaTabPage, "tpScreenArea");
            this.ScreenAreaTabPage.Name = "tpScreenArea";
            this.ScreenAreaTabPage.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.TimePeriodTabPage.Controls.Add(this.TimePeriodGroupBox);
            this.TimePeriodTabPage.Controls.Add(this.TimePeriodCheckBox);
            this.TimePeriodTabPage.Controls.Add(this.TimePeriodPressesUpDown);
            this.TimePeriodTabPage.Controls.Add(this.TimePeriodLabel);
            resources.ApplyResources(this.TimePeriodTabPage, "tabPage2");
            this.TimePeriodTabPage.Name = "tabPage2";
            this.TimePeriodTabPage.UseVisualStyleBackColor = true;
            // 
            // grpTimePeriod
            // 
            this.TimePeriodGroupBox.Controls.Add(this.TimePeriodSecondsUpDown);
            this.TimePeriodGroupBox.Controls.Add(this.TimePeriodSecondsLabel);
            this.TimePeriodGroupBox.Controls.Add(this.TimePeriodMinutesUpDown);
            this.TimePeriodGroupBox.Controls.Add(this.TimePeriodMinutesLabel);
            this.TimePeriodGroupBox.Controls.Add(this.TimePeriodHoursUpDown);
            this.TimePeriodGroupBox.Controls.Add(this.TimePeriodHoursLabel);
            this.TimePeriodGroupBox.Controls.Add(this.TimePeriodDaysUpDown);
            this.TimePeriodGroupBox.Controls.Add(this.TimePeriodDaysLabel);
            resources.ApplyResources(this.TimePeriodGroupBox, "grpTimePeriod");
            this.TimePeriodGroupBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.TimePeriodGroupBox.Name = "grpTimePeriod";
            this.TimePeriodGroupBox.TabStop = false;
            // 
            // nudTimePeriodSeconds
            // 
            resources.ApplyResources(this.TimePeriodSecondsUpDown, "nudTimePeriodSeconds");
            this.TimePeriodSecondsUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.TimePeriodSecondsUpDown.Name = "nudTimePeriodSeconds";
            // 
            // label13
            // 
            resources.ApplyResources(this.TimePeriodSecondsLabel, "label13");
            this.TimePeriodSecondsLabel.BackColor = System.Drawing.Color.Transparent;
            this.TimePeriodSecondsLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.TimePeriodSecondsLabel.Name = "label13";
            // 
            // nudTimePeriodMinutes
            // 
            resources.ApplyResources(this.TimePeriodMinutesUpDown, "nudTimePeriodMinutes");
            this.TimePeriodMinutesUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.TimePeriodMinutesUpDown.Name = "nudTimePeriodMinutes";
            // 
            // label12
            // 
            resources.ApplyResources(this.TimePeriodMinutesLabel, "label12");
            this.TimePeriodMinutesLabel.BackColor = System.Drawing.Color.Transparent;
            this.TimePeriodMinutesLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.TimePeriodMinutesLabel.Name = "label12";
            // 
            // nudTimePeriodHours
            // 
            resources.ApplyResources(this.TimePeriodHoursUpDown, "nudTimePeriodHours");
            this.TimePeriodHoursUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.TimePeriodHoursUpDown.Name = "nudTimePeriodHours";
            // 
            // label11
            // 
            resources.ApplyResources(this.TimePeriodHoursLabel, "label11");
            this.TimePeriodHoursLabel.BackColor = System.Drawing.Color.Transparent;
            this.TimePeriodHoursLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.TimePeriodHoursLabel.Name = "label11";
            // 
            // nudTimePeriodDays
            // 
            resources.ApplyResources(this.TimePeriodDaysUpDown, "nudTimePeriodDays");
            this.TimePeriodDaysUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.TimePeriodDaysUpDown.Name = "nudTimePeriodDays";
            // 
            // label10
            // 
            resources.ApplyResources(this.TimePeriodDaysLabel, "label10");
            this.TimePeriodDaysLabel.BackColor = System.Drawing.Color.Transparent;
            this.TimePeriodDaysLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.TimePeriodDaysLabel.Name = "label10";
            // 
            // chkTimePeriod
            // 
            resources.ApplyResources(this.TimePeriodCheckBox, "chkTimePeriod");
            this.TimePeriodCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.TimePeriodCheckBox.Name = "chkTimePeriod";
            this.TimePeriodCheckBox.UseVisualStyleBackColor = false;
            this.TimePeriodCheckBox.CheckedChanged += new System.EventHandler(this.TimePeriodCheckBox_CheckedChanged);
            // 
            // nudTimePeriodPresses
            // 
            resources.ApplyResources(this.TimePeriodPressesUpDown, "nudTimePeriodPresses");
            this.TimePeriodPressesUpDown.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.TimePeriodPressesUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TimePeriodPressesUpDown.Name = "nudTimePeriodPresses";
            this.TimePeriodPressesUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblTimePeriod
            // 
            resources.ApplyResources(this.TimePeriodLabel, "lblTimePeriod");
            this.TimePeriodLabel.BackColor = System.Drawing.Color.Transparent;
            this.TimePeriodLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.TimePeriodLabel.Name = "lblTimePeriod";
            // 
            // frmDisableWhen
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.CancelDialogButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.OptionsTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmDisableWhen";
            this.Load += new System.EventHandler(this.DisableWhenForm_Load);
            this.AreaGroupBox.ResumeLayout(false);
            this.AreaGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Y4BUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Y4UpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.X3BUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.X3UpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Y2BUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.X1BUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Y2UpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.X1UpDown)).EndInit();
            this.OptionsTabControl.ResumeLayout(false);
            this.ScheduleTabPage.ResumeLayout(false);
            this.ScheduleTabPage.PerformLayout();
            this.ToTimePeriodGroupBox.ResumeLayout(false);
            this.ToTimePeriodGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToSecondsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToMinutesUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToHoursUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToDaysUpDown)).EndInit();
            this.FromTimePeriodGroupBox.ResumeLayout(false);
            this.FromTimePeriodGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FromSecondsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FromMinutesUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FromHoursUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FromDaysUpDown)).EndInit();
            this.ScreenAreaTabPage.ResumeLayout(false);
            this.ScreenAreaTabPage.PerformLayout();
            this.TimePeriodTabPage.ResumeLayout(false);
            this.TimePeriodTabPage.PerformLayout();
            this.TimePeriodGroupBox.ResumeLayout(false);
            this.TimePeriodGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TimePeriodSecondsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimePeriodMinutesUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimePeriodHoursUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimePeriodDaysUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimePeriodPressesUpDown)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
