using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using SimpleDisableKey;
using Xunit;

namespace SimpleDisableKey.Tests
{
    /// <summary>
    /// The service answering the program's elevated requests, and its choice of users. Both use
    /// the program's key in the machine's registry; the values are put back afterwards.
    /// </summary>
    [Collection("MainWindow")]
    public class ServiceTests : IDisposable
    {
        const string Key = @"Software\belbenex Software\Simple Disable Key";
        static readonly string[] Names = { "CommonAppData", "InstallationDirectory", "Included Users", "Excluded Users", "ServiceRunID" };
        private readonly object[] saved = new object[Names.Length];

        public ServiceTests()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                for (int i = 0; i < Names.Length; i++) saved[i] = key.GetValue(Names[i]);
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                for (int i = 0; i < Names.Length; i++)
                    if (saved[i] == null) key.DeleteValue(Names[i], false); else key.SetValue(Names[i], saved[i]);
        }

        static void Set(string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key)) key.SetValue(name, value);
        }

        static string Program()
        {
            string here = Path.GetDirectoryName(typeof(ServiceTests).Assembly.Location);
            return Path.GetFullPath(Path.Combine(here, "../../../../../001_AreaSelection/bin/Debug/net48"));
        }

        [Fact]
        public void ProgramsElevatedRequestsAreAnsweredByTheService()
        {
            string commands = TestFiles.Path("commands");
            Set("CommonAppData", commands);
            Set("InstallationDirectory", Program());
            var service = new SimpleDisableKeyMainService.Main();
            typeof(SimpleDisableKeyMainService.Main).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { new string[0] });
            try
            {
                Assert.True(Module.RunAdminAction("-regkeymultilm \"Simple Disable Key\" \"Included Users\" \"HOST\\\\bob|||\" \"Excluded Users\" \"RegExp:guest.*|||\""));
                Assert.Equal("HOST\\bob|||", RegistryHelper2.GetKeyValueLMLowPriv("Simple Disable Key", "Included Users"));
                Assert.Equal("RegExp:guest.*|||", RegistryHelper2.GetKeyValueLMLowPriv("Simple Disable Key", "Excluded Users"));
                Assert.False(Module.RunAdminAction("-installservicegeneric \"x.exe\" \"Some Service\""));
                Assert.Empty(Directory.GetFiles(commands));
            }
            finally
            {
                service.timCheckRunning.Enabled = false;
            }
        }

        static bool ShouldRun(string included, string excluded, string user)
        {
            Set("Included Users", included);
            Set("Excluded Users", excluded);
            var service = new SimpleDisableKeyMainService.Main();
            return (bool)typeof(SimpleDisableKeyMainService.Main).GetMethod("UserShouldRunApplication", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { user });
        }

        [Fact]
        public void ServiceStartsTheProgramForTheUsersTheRulesCover()
        {
            Assert.True(ShouldRun("All Users|||", "", "HOST\\ann"));
            Assert.True(ShouldRun("", "", "HOST\\ann"));
            Assert.True(ShouldRun("host\\ANN|||", "", "HOST\\ann"));
            Assert.False(ShouldRun("HOST\\bob|||", "", "HOST\\ann"));
            Assert.True(ShouldRun("RegExp:HOST\\\\a.*|||", "", "HOST\\ann"));
            Assert.False(ShouldRun("RegExp:a.*|||", "", "HOST\\ann"));
            Assert.False(ShouldRun("All Users|||", "HOST\\ann|||", "HOST\\ann"));
            Assert.False(ShouldRun("All Users|||", "RegExp:.*\\\\ann|||", "HOST\\ann"));
            Assert.True(ShouldRun("All Users|||", "RegExp:.*\\\\bob|||", "HOST\\ann"));
        }
    }
}
