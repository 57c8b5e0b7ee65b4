using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using SimpleDisableKey;
using Xunit;

namespace SimpleDisableKey.Tests
{
    [Collection("MainWindow")]
    public class UsersAndRegistrationTests : IDisposable
    {
        private readonly MachineSettings settings = new MachineSettings();
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;

        /// <summary>
        /// Messages are written to the console and kept in output for the assertions.
        /// </summary>
        public UsersAndRegistrationTests()
        {
            Module.IsCommandLine = true;
            Console.SetOut(output);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Module.IsCommandLine = false;
            settings.Dispose();
        }

        [Fact]
        public void UsersAreSavedAsTheServiceReadsThem()
        {
            // The service is started so the dialog's save of machine values is carried out.
            settings.Start();
            var users = new frmDisableUsers();
            // With All Users cleared, Included Users holds exactly the added entries.
            Screens.Field<CheckBox>(users, "chkAllUsers").Checked = false;
            Screens.Field<TextBox>(users, "txtAddInclude").Text = "HOST\\bob";
            Screens.Call(users, "btnAddInclude_Click");
            // The dot matches the backslash in a name such as "HOST\ann".
            Screens.Field<TextBox>(users, "txtAddIncludeRegExp").Text = "HOST.a.*";
            Screens.Call(users, "btnAddRegExp_Click");
            Screens.Field<TextBox>(users, "txtAddExclude").Text = "HOST\\ann";
            Screens.Call(users, "btnAddExclude_Click");
            Screens.Call(users, "btnOK_Click");

            Assert.Equal(DialogResult.OK, users.DialogResult);
            // Entries are kept in the order they were added. Each ends in "|||", and patterns
            // start with "RegExp:".
            Assert.Equal("HOST\\bob|||RegExp:HOST.a.*|||", RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "Included Users"));
            Assert.Equal("HOST\\ann|||", RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "Excluded Users"));
        }

        [Fact]
        public void EmptyNamesAndBadPatternsAreRefused()
        {
            var users = new frmDisableUsers();
            Screens.Call(users, "btnAddInclude_Click");
            Assert.Contains("Please specify a Username in the format Domain\\Username !", output.ToString());
            // An unclosed parenthesis is not a valid regular expression.
            Screens.Field<TextBox>(users, "txtAddExcludeRegExp").Text = "(unclosed";
            Screens.Call(users, "btnAddExcludeRegExp_Click");
            Assert.Contains("Please specify a valid Regular Expression !", output.ToString());
            // Refused entries are not added to either list.
            Assert.Empty(Screens.Field<CheckedListBox>(users, "chklInclude").Items);
            Assert.Empty(Screens.Field<CheckedListBox>(users, "chklExclude").Items);
        }

        [Fact]
        public void RegistrationAsksForBothCodesBeforeTrying()
        {
            var register = new frmRegisterOffline();
            Screens.Call(register, "frmRegisterOffline_Load");
            // The code is four groups of five uppercase hex digits, joined by hyphens.
            Assert.Matches("^[0-9A-F]{5}(-[0-9A-F]{5}){3}$", Screens.Field<TextBox>(register, "txtMachineCode").Text);
            // Neither code is filled in.
            Screens.Call(register, "btnOK_Click");
            Assert.Contains("Please speciffy Machine Registration Code and Serial Number !", output.ToString());
        }

        [Fact]
        public void HookTimeoutNoticeIsShownWhenTheMainWindowRaisesTheTimeout()
        {
            // 200 sits below the timeout the window sets, so the notice is due.
            using (RegistryKey desktop = Registry.CurrentUser.CreateSubKey("Control Panel\\Desktop"))
                desktop.SetValue("LowLevelHooksTimeout", 200, RegistryValueKind.DWord);
            // An empty value leaves the notice switched on.
            RegistryHelper.SetKeyValue("Simple Disable Key", "DoNotShowTimeOutValueRegistry", "");
            frmMain.SettingsFilepath = TestFiles.Path("no-rules.xml");
            bool shown = false;
            // Armed before the window is built, because the notice opens during construction.
            Screens.Answering<frmMessageCheckbox>(notice => { shown = true; notice.Close(); });
            new frmMain(false).Dispose();
            Assert.True(shown);
            using (RegistryKey desktop = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop"))
                Assert.Equal("50000", desktop.GetValue("LowLevelHooksTimeout").ToString());

            // Once raised, the timeout is left as it is and the notice is not shown again.
            shown = false;
            Timer answering = Screens.Answering<frmMessageCheckbox>(notice => { shown = true; notice.Close(); });
            new frmMain(false).Dispose();
            // No notice opened, so the timer is stopped; otherwise it would go on polling into
            // later tests.
            answering.Stop();
            Assert.False(shown);
        }
    }
}
