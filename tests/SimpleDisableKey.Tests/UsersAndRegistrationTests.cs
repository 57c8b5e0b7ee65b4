using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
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

        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void UsersAreSavedAsTheServiceReadsThem()
        {
            settings.Start();
            var users = new frmDisableUsers();
            Field<CheckBox>(users, "chkAllUsers").Checked = false;
            Field<TextBox>(users, "txtAddInclude").Text = "HOST\\bob";
            Call(users, "btnAddInclude_Click");
            Field<TextBox>(users, "txtAddIncludeRegExp").Text = "HOST.a.*";
            Call(users, "btnAddRegExp_Click");
            Field<TextBox>(users, "txtAddExclude").Text = "HOST\\ann";
            Call(users, "btnAddExclude_Click");
            Call(users, "btnOK_Click");

            Assert.Equal(DialogResult.OK, users.DialogResult);
            Assert.Equal("HOST\\bob|||RegExp:HOST.a.*|||", RegistryHelper2.GetKeyValueLMLowPriv("Simple Disable Key", "Included Users"));
            Assert.Equal("HOST\\ann|||", RegistryHelper2.GetKeyValueLMLowPriv("Simple Disable Key", "Excluded Users"));
        }

        [Fact]
        public void EmptyNamesAndBadPatternsAreRefused()
        {
            var users = new frmDisableUsers();
            Call(users, "btnAddInclude_Click");
            Assert.Contains("Please specify a Username in the format Domain\\Username !", output.ToString());
            Field<TextBox>(users, "txtAddExcludeRegExp").Text = "(unclosed";
            Call(users, "btnAddExcludeRegExp_Click");
            Assert.Contains("Please specify a valid Regular Expression !", output.ToString());
            Assert.Empty(Field<CheckedListBox>(users, "chklInclude").Items);
            Assert.Empty(Field<CheckedListBox>(users, "chklExclude").Items);
        }

        [Fact]
        public void RegistrationAsksForBothCodesBeforeTrying()
        {
            var register = new frmRegisterOffline();
            Call(register, "frmRegisterOffline_Load");
            Assert.Matches("^[0-9A-F]{5}(-[0-9A-F]{5}){3}$", Field<TextBox>(register, "txtMachineCode").Text);
            Call(register, "btnOK_Click");
            Assert.Contains("Please speciffy Machine Registration Code and Serial Number !", output.ToString());
        }
    }
}
