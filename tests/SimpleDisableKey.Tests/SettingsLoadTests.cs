using System.IO;
using SimpleDisableKey;
using Xunit;

namespace SimpleDisableKey.Tests
{
    [Collection("MainWindow")]
    public class SettingsLoadTests
    {
        [Fact]
        public void MainWindowLoadsTheRulesOfTheSettingsFile()
        {
            string file = TestFiles.Write("two-rules.xml", TestFiles.TwoRules);
            // The path is static and is read while the window is built, so it is set first.
            frmMain.SettingsFilepath = file;
            ContextMenuHelper.LDT = null;
            var form = new frmMain(true);

            Assert.Equal(2, form.dt.Rows.Count);
            Assert.Equal("A", form.dt.Rows[0]["hotkey"]);
            Assert.Equal(65, form.dt.Rows[0]["keycode"]);
            Assert.True((bool)form.dt.Rows[0]["ctrl"]);
            // Rows keep their order from the file.
            Assert.Equal("notepad", form.dt.Rows[1]["dprogram"]);
            // Columns the older file lacks are brought in by UpdateConfigTable.
            Assert.Equal("", form.dt.Rows[1]["specificwordstxt"]);
            // The grid shows every loaded row.
            Assert.Equal(2, form.dataGridView.RowCount);
        }

        [Fact]
        public void MissingOrBrokenSettingsFileGivesAnEmptyTable()
        {
            frmMain.SettingsFilepath = TestFiles.Path("missing.xml");
            ContextMenuHelper.LDT = null;
            Assert.Equal(0, new frmMain(true).dt.Rows.Count);

            frmMain.SettingsFilepath = TestFiles.Write("broken.xml", "<NewDataSet><table><hotkey>");
            var form = new frmMain(true);
            Assert.Equal(0, form.dt.Rows.Count);
            // Even after a broken file, the table has its full set of 33 columns.
            Assert.Equal(33, form.dt.Columns.Count);
        }
    }
}
