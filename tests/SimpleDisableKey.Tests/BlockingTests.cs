using System;
using System.Data;
using System.Diagnostics;
using SimpleDisableKey;
using Xunit;

namespace SimpleDisableKey.Tests
{
    /// <summary>
    /// Each kind of rule, applied as the console mode applies it (ArgsHelper.ExamineArgs, then
    /// frmMain.DisableKeys), and the input then sent through the keyboard and mouse hooks.
    /// </summary>
    [Collection("MainWindow")]
    public class BlockingTests : IDisposable
    {
        /// <summary>
        /// These are Windows virtual-key codes. A letter's code equals its uppercase character,
        /// which is why Press('C') works below.
        /// </summary>
        const int Ctrl = 17, Alt = 18, A = 65, B = 66, X = 88;

        public BlockingTests()
        {
            Device.Init();
            // Each test starts from a file with no rules, so the table holds only the rows its
            // Apply call adds.
            frmMain.SettingsFilepath = TestFiles.Path("no-rules.xml");
            ContextMenuHelper.LDT = null;
        }

        public void Dispose()
        {
            // Disposing the form gives the next test of the collection a fresh frmMain.Instance.
            frmMain.Instance.Dispose();
            Module.IsCommandLine = false;
        }

        static void Apply(params string[] args)
        {
            Assert.True(ArgsHelper.ExamineArgs(args));
        }

        [Fact]
        public void KeyRuleBlocksOnlyItsCombination()
        {
            Apply("/keycode:65", "/ctrl");
            Assert.Equal("blocked", Device.Press(A, Ctrl));
            Assert.Equal("passed", Device.Press(A));
            Assert.Equal("passed", Device.Press(B));
            // The combination must match exactly: with Alt held as well, the Ctrl+A rule no longer
            // applies.
            Assert.Equal("passed", Device.Press(A, Ctrl, Alt));
        }

        [Fact]
        public void AllModifiersRuleBlocksTheKeyWithAnyModifiers()
        {
            Apply("/keycode:65", "/allmodifiers");
            Assert.Equal("blocked", Device.Press(A));
            Assert.Equal("blocked", Device.Press(A, Ctrl, Alt));
        }

        [Fact]
        public void ModifiersOnlyRuleBlocksWhileAllItsModifiersAreHeld()
        {
            Apply("/ctrl", "/alt");
            // Only Ctrl is held here, and the rule needs both Ctrl and Alt.
            Assert.Equal("passed", Device.Press(X, Ctrl));
            Assert.Equal("blocked", Device.Press(X, Ctrl, Alt));
        }

        [Fact]
        public void KeyRangeRuleBlocksIncludedKeysButNotExcludedOnes()
        {
            // X lies outside the included keys. B is included but then excluded.
            Apply("/includekeys:abc", "/excludekeys:b");
            Assert.Equal("blocked", Device.Press(A));
            Assert.Equal("passed", Device.Press(B));
            Assert.Equal("passed", Device.Press(X));
        }

        [Fact]
        public void ProgramRuleBlocksOnlyWhileItsProgramIsInFront()
        {
            // A real process gives the program rule a window to bring to the front. Its ".exe" is
            // stripped when the switch is read, as SwitchesBuildTheRule shows.
            using (Process sleep = Process.Start("sleep", "30"))
            {
                try
                {
                    Apply("/keycode:65", "/program:sleep.exe");
                    Device.Foreground(Process.GetCurrentProcess().Id);
                    Assert.Equal("passed", Device.Press(A));
                    Device.Foreground(sleep.Id);
                    Assert.Equal("blocked", Device.Press(A));
                }
                finally
                {
                    // The process is killed in the finally block, so a failing assertion leaves no
                    // sleep running.
                    sleep.Kill();
                }
            }
        }

        [Fact]
        public void ScheduleRuleBlocksInsideItsTimesOnItsDays()
        {
            DateTime now = DateTime.Now;
            // This gives the first three letters of the English day name, for example "Mon".
            string today = now.DayOfWeek.ToString().Substring(0, 3);
            string tomorrow = now.AddDays(1).DayOfWeek.ToString().Substring(0, 3);
            Apply("/keycode:65", "/schstart:" + now.AddHours(-1).ToFileTime(), "/schend:" + now.AddHours(1).ToFileTime(), "/schday:" + today);
            Assert.Equal("blocked", Device.Press(A));
            // The row is edited without calling DisableKeys again, and the outcome still changes.
            // The time-period test below needs DisableKeys to pick up its changes.
            frmMain.Instance.dt.Rows[0]["dscheduleday"] = tomorrow;
            Assert.Equal("passed", Device.Press(A));
            frmMain.Instance.dt.Rows[0]["dscheduleday"] = today;
            // The day is today again, but the window now runs from one to two hours ahead, so the
            // present time falls outside it.
            frmMain.Instance.dt.Rows[0]["dschedulestart"] = now.AddHours(1).ToFileTime().ToString();
            frmMain.Instance.dt.Rows[0]["dscheduleend"] = now.AddHours(2).ToFileTime().ToString();
            Assert.Equal("passed", Device.Press(A));
        }

        [Fact]
        public void TimePeriodRuleBlocksBetweenItsTimesAfterApplying()
        {
            Apply("/keycode:65");
            DataRow row = frmMain.Instance.dt.Rows[0];
            row["disablemode"] = 3;
            row["fromtimeperiod"] = "00:00:00";
            row["totimeperiod"] = "01:00:00";
            // The changed times take effect only when the rules are applied again.
            frmMain.Instance.DisableKeys();
            Assert.Equal("blocked", Device.Press(A));
            row["fromtimeperiod"] = "01:00:00";
            row["totimeperiod"] = "02:00:00";
            frmMain.Instance.DisableKeys();
            Assert.Equal("passed", Device.Press(A));
        }

        [Fact]
        public void PressesPerPeriodRuleLetsOnlyItsCountThrough()
        {
            // Two presses of A pass within 60 seconds and the third is blocked. B is not the
            // rule's key, so it is not counted.
            Apply("/keycode:65", "/timeperiodpresses:2", "/timeperiodseconds:60");
            Assert.Equal("passed", Device.Press(A));
            Assert.Equal("passed", Device.Press(A));
            Assert.Equal("blocked", Device.Press(A));
            Assert.Equal("passed", Device.Press(B));
        }

        [Fact]
        public void SpecificWordsRuleLetsOnlyItsWordsBeTyped()
        {
            // With every letter included, only letters that continue "cab" pass. C and A do, X is
            // blocked, and B completes the word.
            Apply("/includekeys:abcdefghijklmnopqrstuvwxyz", "/specificwords:cab");
            Assert.Equal("passed", Device.Press('C'));
            Assert.Equal("passed", Device.Press('A'));
            Assert.Equal("blocked", Device.Press('X'));
            Assert.Equal("passed", Device.Press('B'));
        }

        [Fact]
        public void MouseRuleBlocksItsButtonInsideItsArea()
        {
            // The area is x 0 to 100 and y 0 to 100. 0x0002 is left button down and 0x0008 is
            // right button down.
            Apply("/mouse:LEFTBUTTON|XMIN1:0|XMAX1:100|YMIN2:0|YMAX2:100");
            Assert.Equal("blocked", Device.Mouse(0x0002, 50, 50));
            Assert.Equal("passed", Device.Mouse(0x0002, 500, 500));
            Assert.Equal("passed", Device.Mouse(0x0008, 50, 50));
        }

        [Fact]
        public void NothingIsBlockedBeforeTheRulesAreApplied()
        {
            var form = new frmMain(true);
            DataRow row = form.dt.NewRow();
            // The bool columns are set, so the row is complete. It is added straight to the table
            // and DisableKeys is never called.
            foreach (DataColumn c in form.dt.Columns) if (c.DataType == typeof(bool)) row[c] = false;
            row["keycode"] = A; row["disablemode"] = 0; row["state"] = 0; row["timeperiod"] = false;
            form.dt.Rows.Add(row);
            Assert.Equal("passed", Device.Press(A));
        }
    }
}
