using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SimpleDisableKey;
using Xunit;

namespace SimpleDisableKey.Tests
{
    /// <summary>
    /// Adding rules from the main window and its dialogs, filled in as a person would.
    /// </summary>
    [Collection("MainWindow")]
    public class RuleDialogTests : IDisposable
    {
        /// <summary>
        /// Built fresh for each test, and disposed in Dispose.
        /// </summary>
        private readonly frmMain form;
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;

        public RuleDialogTests()
        {
            Device.Init();
            // Each test gets a settings file of its own, so rules saved by one test never show up
            // in another.
            frmMain.SettingsFilepath = TestFiles.Path(Guid.NewGuid() + ".xml");
            ContextMenuHelper.LDT = null;
            form = new frmMain(true);
            // Messages go to the console instead of message boxes.
            Module.IsCommandLine = true;
            // Console output is redirected only after the window is built. The test then checks
            // the messages with Assert.Contains against this buffer.
            Console.SetOut(output);
        }

        public void Dispose()
        {
            // Restored so tests that run after this one write to the real console and show message
            // boxes again.
            Console.SetOut(console);
            Module.IsCommandLine = false;
            form.Dispose();
        }

        [Fact]
        public void KeyRuleIsAddedWithItsModeAndSaved()
        {
            form.tbHotkey.Text = "F1";
            // The key code is set along with the text, because the row's keycode column is taken
            // from it.
            form.HotkeyKeyCode = 112;
            form.chkCtrl.Checked = true;
            // The answerer is armed before the handler runs. The handler shows the dialog modally
            // and does not return until that dialog is closed.
            Screens.Answering<frmDisableWhen>(dialog =>
            {
                dialog.rdProgram.Checked = true;
                dialog.txtProgramName.Text = "Notepad.exe";
                Screens.Call(dialog, "btnOK_Click");
            });
            Screens.Call(form, "btnDisableWhen_Click");

            DataRow row = form.dt.Rows[0];
            Assert.Equal(112, row["keycode"]);
            Assert.True((bool)row["ctrl"]);
            Assert.Equal(1, row["disablemode"]);
            // The dialog was given "Notepad.exe" and the row holds "Notepad", so the extension is
            // dropped.
            Assert.Equal("Notepad", row["dprogram"]);
            var saved = new DataSet();
            // The file is read back to show the rule reached the disk and not only the table.
            saved.ReadXml(frmMain.SettingsFilepath);
            Assert.Equal("Notepad", saved.Tables[0].Rows[0]["dprogram"]);
        }

        [Fact]
        public void RulesThatCannotBeSavedAreReportedAndNotApplied()
        {
            // The settings path is a folder, so writing the settings file there fails.
            frmMain.SettingsFilepath = TestFiles.Path("folder-" + Guid.NewGuid());
            Directory.CreateDirectory(frmMain.SettingsFilepath);
            using (var machine = new MachineSettings())
            {
                // The machine's registry values are put back when machine is disposed.
                machine.Set("Included Users", "All Users|||");
                form.tbHotkey.Text = "B";
                form.HotkeyKeyCode = 66;
                Screens.Answering<frmDisableWhen>(dialog => Screens.Call(dialog, "btnOK_Click"));
                Screens.Call(form, "btnDisableWhen_Click");
                Assert.Contains("Error:", output.ToString());

                // After a failed save, disabling keys stays off.
                form.btnDisableKey_Click(null, EventArgs.Empty);
                Assert.False(form.KeysAreDisabled);
            }
        }

        [Fact]
        public void NoKeyAndNoModifierAddsNothing()
        {
            // There is no hotkey text and no modifier, so no rule dialog is answered and no row
            // appears.
            Screens.Call(form, "btnDisableWhen_Click");
            Assert.Equal(0, form.dt.Rows.Count);
        }

        [Fact]
        public void TimePeriodWhoseFromIsNotBeforeToIsRefused()
        {
            var dialog = new frmDisableWhen();
            dialog.rdTimePeriod.Checked = true;
            // With the dialog's initial values, From equals To. A DialogResult of None means the
            // dialog stays open.
            Screens.Call(dialog, "btnOK_Click");
            Assert.Contains("The From Time Period and To Time Perioid Values are equal !", output.ToString());
            Assert.Equal(DialogResult.None, dialog.DialogResult);

            // From 2 and To 1 takes the second refusal.
            dialog.nudFromHours.Value = 2;
            dialog.nudToHours.Value = 1;
            Screens.Call(dialog, "btnOK_Click");
            Assert.Contains("The From Time Period is greater than the To Time Period !", output.ToString());
            Assert.Equal(DialogResult.None, dialog.DialogResult);
        }

        [Fact]
        public void MouseRuleIsAddedWithItsSettingsAndReadBack()
        {
            // OK on the mouse dialog opens the when dialog, so its answerer is armed inside,
            // before that OK.
            Screens.Answering<frmDisableMouse>(mouse =>
            {
                Screens.Field<CheckBox>(mouse, "chkLeft").Checked = true;
                mouse.chkPos1.Checked = true;
                mouse.nudX1.Value = 10;
                mouse.nudX1B.Value = 200;
                Screens.Call(mouse, "btnOK_Click");
                Screens.Answering<frmDisableWhen>(when => Screens.Call(when, "btnOK_Click"));
            });
            Screens.Call(form, "btnDisableMouse_Click");

            DataRow row = form.dt.Rows[0];
            // A keycode of -2 marks the row as a mouse rule.
            Assert.Equal(-2, row["keycode"]);
            MouseDisableSettings settings = MouseDisableSettings.Parse(row["mouse"].ToString());
            Assert.True(settings.LeftButton);
            Assert.False(settings.RightButton);
            Assert.Equal(10, settings.Xmin1);
            Assert.Equal(200, settings.Xmax1);
            // An area that was not filled in reads back as -1.
            Assert.Equal(-1, settings.Ymin2);

            // A mouse rule's dialog has no screen area tab.
            var when2 = new frmDisableWhen(row);
            Assert.True(when2.ForDisableMouse);
        }

        [Fact]
        public void MouseScreenWithNothingCheckedRefuses()
        {
            var mouse = new frmDisableMouse();
            Screens.Call(mouse, "btnOK_Click");
            Assert.Contains("Please specify at least one Mouse Button or Mouse Move to disable !", output.ToString());
            Assert.Equal(DialogResult.None, mouse.DialogResult);
        }

        [Fact]
        public void KeyAreaIsReadBackIntoTheDialog()
        {
            DataRow row = form.dt.NewRow();
            // Only the columns the dialog reads are set.
            row["disablemode"] = 0;
            row["dprogram"] = "";
            row["dscheduleday"] = "";
            row["timeperiod"] = false;
            // Areas 1 and 4 are set and area 2 is not, so pos1 and pos4 come back checked and pos2
            // unchecked.
            row["mouse"] = new MouseDisableSettings { ForKeyDisabling = true, ScreenCoordinates = true, Xmin1 = 10, Xmax1 = 300, Ymin4 = 7, Ymax4 = 70 }.ToString();
            var dialog = new frmDisableWhen(row);
            Assert.True(dialog.chkArea.Checked);
            Assert.True(dialog.chkPos1.Checked);
            Assert.Equal(10, dialog.nudX1.Value);
            Assert.Equal(300, dialog.nudX1B.Value);
            Assert.False(dialog.chkPos2.Checked);
            Assert.True(dialog.chkPos4.Checked);
            Assert.Equal(70, dialog.nudY4B.Value);
        }
    }
}
