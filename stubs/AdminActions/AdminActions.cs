// STAND-IN for the program's elevated helper (AdminActions.exe, belbenexAdminActions.exe), which is
// outside code that cannot be had here. It does each switch the program and the service send,
// against Mono's registry and the files, and exits non-zero on what it cannot do:
//   -regkeylm APPKEY NAME VALUE                  a value of the program's machine key
//   -regkeymultilm APPKEY NAME VALUE [NAME VALUE ...]
//   -fileaccess FILE / -setpermissions FOLDER    lets every user read and write it
//   -regctrlaltdel TRUE|FALSE SID                the Ctrl+Alt+Del options of that user
//   -disabletaskmgr APPNAME TRUE|FALSE [SID]     the task manager of that user (or this one)
//   -regedgeswipe TRUE|FALSE                     the machine's edge swipe policy
//   -installservicegeneric / -uninstallservicegeneric  refused: no Windows services here
using System;
using System.IO;
using Microsoft.Win32;

static class AdminActions
{
    const string VendorKey = @"Software\belbenex Software\";
    const string SystemPolicies = @"Software\Microsoft\Windows\CurrentVersion\Policies\System";

    static int Main(string[] args)
    {
        try
        {
            if (args.Length == 0) return Fail("no switch");
            switch (args[0].ToLowerInvariant())
            {
                case "-regkeylm":
                case "-regkeymultilm":
                    if (args.Length < 4 || args.Length % 2 != 0) return Fail("expected APPKEY NAME VALUE ...");
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(VendorKey + args[1]))
                        for (int i = 2; i + 1 < args.Length; i += 2) key.SetValue(args[i], args[i + 1]);
                    return 0;
                case "-fileaccess":
                case "-setpermissions":
                    if (args.Length < 2) return Fail("expected a path");
                    if (Directory.Exists(args[1])) { Allow(args[1], true); return 0; }
                    if (File.Exists(args[1])) { Allow(args[1], false); return 0; }
                    return Fail("no such file or folder: " + args[1]);
                case "-regctrlaltdel":
                    if (args.Length < 3) return Fail("expected TRUE|FALSE SID");
                    using (RegistryKey key = Registry.Users.CreateSubKey(args[2] + "\\" + SystemPolicies))
                    {
                        int value = bool.Parse(args[1]) ? 1 : 0;
                        key.SetValue("DisableLockWorkstation", value, RegistryValueKind.DWord);
                        key.SetValue("DisableChangePassword", value, RegistryValueKind.DWord);
                        key.SetValue("DisableTaskMgr", value, RegistryValueKind.DWord);
                    }
                    return 0;
                case "-disabletaskmgr":
                    if (args.Length < 3) return Fail("expected APPNAME TRUE|FALSE [SID]");
                    using (RegistryKey key = args.Length > 3 ? Registry.Users.CreateSubKey(args[3] + "\\" + SystemPolicies) : Registry.CurrentUser.CreateSubKey(SystemPolicies))
                        key.SetValue("DisableTaskMgr", bool.Parse(args[2]) ? 1 : 0, RegistryValueKind.DWord);
                    return 0;
                case "-regedgeswipe":
                    if (args.Length < 2) return Fail("expected TRUE|FALSE");
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Policies\Microsoft\Windows\EdgeUI"))
                        key.SetValue("AllowEdgeSwipe", bool.Parse(args[1]) ? 0 : 1, RegistryValueKind.DWord);
                    return 0;
                case "-installservicegeneric":
                case "-uninstallservicegeneric":
                    return Fail("Windows services cannot be installed or removed here");
                default:
                    return Fail("unknown switch " + args[0]);
            }
        }
        catch (Exception ex)
        {
            return Fail(ex.Message);
        }
    }

    static int Fail(string why)
    {
        Console.Error.WriteLine("AdminActions: " + why);
        return 1;
    }

    /// <summary>
    /// Read and write for everyone: mode 666 for a file, 777 for a folder and what it holds.
    /// </summary>
    static void Allow(string path, bool folder)
    {
        var chmod = System.Diagnostics.Process.Start("chmod", (folder ? "-R a+rwX \"" : "a+rw \"") + path + "\"");
        chmod.WaitForExit();
        if (chmod.ExitCode != 0) throw new IOException("chmod failed on " + path);
    }
}
