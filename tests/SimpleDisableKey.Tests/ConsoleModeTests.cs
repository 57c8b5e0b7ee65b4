using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using SimpleDisableKey;
using Xunit;

namespace SimpleDisableKey.Tests
{
    /// <summary>
    /// The test classes that share frmMain.Instance and the device files belong to one collection,
    /// which xUnit runs one test at a time.
    /// </summary>
    [Collection("MainWindow")]
    public class ConsoleModeTests : IDisposable
    {
        public ConsoleModeTests()
        {
            Device.Init();
            frmMain.SettingsFilepath = TestFiles.Path("no-rules.xml");
            ContextMenuHelper.LDT = null;
        }

        public void Dispose()
        {
            // Some tests here never create the main window.
            if (frmMain.Instance != null) frmMain.Instance.Dispose();
            Module.IsCommandLine = false;
        }

        [Fact]
        public void SwitchesBuildTheRule()
        {
            // Quotes are stripped, ".EXE" is dropped from the program, and the include keys are
            // stored as character codes: "ab" becomes "97,98".
            Assert.True(ArgsHelper.ExamineArgs(new[] { "/hexkeycode:41", "/ctrl", "/altgr", "/program:'Notepad.EXE'", "/state:1", "/includekeys:ab", "/timeperiodpresses:3", "/specificwords:\"cab\"" }));
            DataRow row = frmMain.Instance.dt.Rows[0];
            Assert.Equal(0x41, row["keycode"]);
            Assert.True((bool)row["ctrl"]);
            Assert.True((bool)row["altgr"]);
            Assert.False((bool)row["alt"]);
            Assert.Equal("Notepad", row["dprogram"]);
            Assert.Equal(1, row["disablemode"]);
            Assert.Equal(1, row["state"]);
            Assert.Equal("97,98", row["strincludekeyranges"]);
            Assert.True((bool)row["timeperiod"]);
            Assert.Equal(3, row["timeperiodpresses"]);
            Assert.Equal("cab", row["specificwordstxt"]);
            Assert.NotEqual("", row["specificwordsguid"]);
            Assert.True(frmMain.Instance.KeysAreDisabled);
        }

        [Fact]
        public void ABadNumberIsReportedAndAddsNoRule()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // The error is written to Console.Out. The finally block restores the console even
            // when the assertion fails.
            Console.SetOut(output);
            try
            {
                Assert.False(ArgsHelper.ExamineArgs(new[] { "/keycode:abc" }));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Error could not parse Arguments !", output.ToString());
            Assert.Equal(0, frmMain.Instance.dt.Rows.Count);
        }

        [Fact]
        public void TemporaryFileHandsItsSwitchesOn()
        {
            string file = TestFiles.Path("switches.txt");
            // The file is written as UTF-16, with a quoted path that contains a space.
            File.WriteAllText(file, "/keycode:66 /program:\"my app.exe\"", Encoding.Unicode);
            Assert.True(ArgsHelper.ExamineArgs(new[] { "-tempfile:" + file }));
            DataRow row = frmMain.Instance.dt.Rows[0];
            Assert.Equal(66, row["keycode"]);
        }

        [Fact]
        public void SplitArgumentsKeepsQuotedTextTogether()
        {
            // The doubled space yields no empty element. A switch's value becomes its own element
            // without its outer quotes, and single quotes keep the double quotes inside.
            Assert.Equal(new[] { "/keycode:65", "/program:", "my app", "/specificwords:", "say \"hi\"" },
                ArgsHelper.SplitArguments("/keycode:65  /program:\"my app\" /specificwords:'say \"hi\"'"));
        }

        [Fact]
        public void SelectKeyScreenFindsKeysByTheirVkName()
        {
            Assert.True(ArgsHelper.ExamineArgs(new[] { "/vkcode:VK_F1" }));
            Assert.Equal(112, frmMain.Instance.dt.Rows[0]["keycode"]);
            var keys = new frmSelectKey();
            // The key table is filled first, so that the lookup has rows to search.
            keys.AddColumns();
            keys.AddKeys();
            // -1 means no key has that name.
            Assert.Equal(-1, keys.GetKeyCodeFromVkCode("VK_NOSUCHKEY"));
        }

        [Fact]
        public void InitAppPointsTheLogonLauncherAtThisFolder()
        {
            // The program files are copied, so that -initapp rewrites the LogonApps.xml in this
            // folder and not the one beside the tested assembly.
            string program = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);
            string folder = TestFiles.Path("install");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(program))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
            // This stale entry must be replaced by this folder's launcher.
            File.WriteAllText(Path.Combine(folder, "LogonApps.xml"), "<applications><application path=\"C:\\old.exe\" arguments=\"\" /></applications>");

            // The settings file is written, so that its access rights can be set; one already
            // there is put back afterwards.
            string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SimpleDisableKey", "dtv3.xml");
            string kept = settings + ".kept";
            if (File.Exists(settings)) File.Move(settings, kept);
            try
            {
                var start = new ProcessStartInfo("mono", "SimpleDisableKey.exe -initapp") { WorkingDirectory = folder, UseShellExecute = false };
                // MONO_IOMAP=all lets Mono resolve Windows-style paths, which ignore case and use
                // backslashes.
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process p = Process.Start(start))
                    Assert.True(p.WaitForExit(60000));
                Assert.True(File.Exists(settings));
            }
            finally
            {
                // The file is deleted even after a failure, so the kept file can be moved back.
                File.Delete(settings);
                if (File.Exists(kept)) File.Move(kept, settings);
            }

            Assert.Equal("<applications><application path=\"" + Path.Combine(folder, "SimpleDisableKeyKeyDisabler.exe") + "\" arguments=\"\" /></applications>",
                File.ReadAllText(Path.Combine(folder, "LogonApps.xml")));
        }
    }
}
