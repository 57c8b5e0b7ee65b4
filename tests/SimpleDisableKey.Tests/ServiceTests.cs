using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using SimpleDisableKey;
using Xunit;

namespace SimpleDisableKey.Tests
{
    /// <summary>
    /// The program's key in the machine's registry for a test, put back afterwards; Start runs the
    /// service in this process, answering requests in a folder of the test's own.
    /// </summary>
    public class MachineSettings : IDisposable
    {
        const string Key = @"Software\belbenex Software\Simple Disable Key";
        /// <summary>
        /// These values are saved and put back. Writing under HKLM needs the tests to run elevated.
        /// </summary>
        static readonly string[] Names = { "CommonAppData", "InstallationDirectory", "Included Users", "Excluded Users", "ServiceRunID" };
        private readonly object[] saved = new object[Names.Length];
        private SimpleDisableKeyMainService.Main service;
        public string Commands;

        public MachineSettings()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                for (int i = 0; i < Names.Length; i++) saved[i] = key.GetValue(Names[i]);
        }

        public void Dispose()
        {
            // The service's timer is stopped first, so it no longer acts once the values are
            // restored.
            if (service != null) service.timCheckRunning.Enabled = false;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                for (int i = 0; i < Names.Length; i++)
                    if (saved[i] == null) key.DeleteValue(Names[i], false); else key.SetValue(Names[i], saved[i]);
        }

        public void Set(string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key)) key.SetValue(name, value);
        }

        public void Start()
        {
            string here = Path.GetDirectoryName(typeof(MachineSettings).Assembly.Location);
            // Each Start uses a new commands folder, named in CommonAppData.
            Commands = TestFiles.Path("commands-" + Guid.NewGuid().ToString("N"));
            Set("CommonAppData", Commands);
            // The path climbs five folders from the test output to the program's build output, so
            // it depends on that layout.
            Set("InstallationDirectory", Path.GetFullPath(Path.Combine(here, "../../../../../SimpleDisableKey/bin/Debug/net48")));
            service = new SimpleDisableKeyMainService.Main();
            // OnStart is protected, so it is called by reflection, with no arguments.
            typeof(SimpleDisableKeyMainService.Main).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { new string[0] });
        }
    }

    [Collection("MainWindow")]
    public class ServiceTests : IDisposable
    {
        private readonly MachineSettings settings = new MachineSettings();

        public void Dispose()
        {
            settings.Dispose();
        }

        [Fact]
        public void ProgramsElevatedRequestsAreAnsweredByTheService()
        {
            settings.Start();
            // Each "\\\\" in the C# text becomes two backslashes in the argument and is stored as
            // one.
            Assert.True(Module.RunAdminAction("-regkeymultilm \"Simple Disable Key\" \"Included Users\" \"HOST\\\\bob|||\" \"Excluded Users\" \"RegExp:guest.*|||\""));
            Assert.Equal("HOST\\bob|||", RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "Included Users"));
            Assert.Equal("RegExp:guest.*|||", RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "Excluded Users"));
            Assert.False(Module.RunAdminAction("-installservicegeneric \"x.exe\" \"Some Service\""));
            // A request the program does not send is refused, and changes nothing.
            Assert.False(Module.RunAdminAction("-regkeylm \"Simple Disable Key\" \"Included Users\" \"HOST\\\\eve|||\""));
            Assert.Equal("HOST\\bob|||", RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "Included Users"));
            // Every request file, answered or refused, is gone from the folder afterwards.
            Assert.Empty(Directory.GetFiles(settings.Commands));
        }

        private bool ShouldRun(string included, string excluded, string user)
        {
            settings.Set("Included Users", included);
            settings.Set("Excluded Users", excluded);
            // A new service is used each time, so each question reads the rules just set.
            return Ask(new SimpleDisableKeyMainService.Main(), user);
        }

        private static bool Ask(SimpleDisableKeyMainService.Main service, string user)
        {
            return (bool)typeof(SimpleDisableKeyMainService.Main).GetMethod("UserShouldRunApplication", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { user });
        }

        [Fact]
        public void ServiceStartsTheProgramForTheUsersTheRulesCover()
        {
            Assert.True(ShouldRun("All Users|||", "", "HOST\\ann"));
            // Empty Included Users counts as all users.
            Assert.True(ShouldRun("", "", "HOST\\ann"));
            // Names are compared without regard to case.
            Assert.True(ShouldRun("host\\ANN|||", "", "HOST\\ann"));
            Assert.False(ShouldRun("HOST\\bob|||", "", "HOST\\ann"));
            Assert.True(ShouldRun("RegExp:HOST\\\\a.*|||", "", "HOST\\ann"));
            // A pattern is not searched anywhere in the name: "a.*" against "HOST\ann" is refused.
            Assert.False(ShouldRun("RegExp:a.*|||", "", "HOST\\ann"));
            // An exclusion wins over All Users.
            Assert.False(ShouldRun("All Users|||", "HOST\\ann|||", "HOST\\ann"));
            Assert.False(ShouldRun("All Users|||", "RegExp:.*\\\\ann|||", "HOST\\ann"));
            Assert.True(ShouldRun("All Users|||", "RegExp:.*\\\\bob|||", "HOST\\ann"));

            // With the same rules, one service answers for each user that logs on in turn.
            var service = new SimpleDisableKeyMainService.Main();
            // The rules are set after service was created, and service still answers by them.
            Assert.False(ShouldRun("HOST\\bob|||", "", "HOST\\ann"));
            Assert.False(Ask(service, "HOST\\ann"));
            Assert.True(Ask(service, "HOST\\bob"));
        }
    }
}
