/*
 * A Windows service that, once a second, runs queued admin requests found as .cmd files in a
 * shared data folder and keeps a SimpleDisableKey process alive for the signed-in console user.
 * OnStart stores a fresh run ID in the machine registry, empties the folder and enables the timer.
 * Each tick first claims a lock-guarded flag so ticks never overlap. It then checks every request
 * with IsProgramRequest, hands accepted ones to the helper executable and writes a True or False
 * .res file. Finally it resolves the session's account, skips it when its exit marker matches this
 * run or the include/exclude lists reject it, and starts the program as that user only when no
 * live copy owned by them exists.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.ServiceProcess;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Text.RegularExpressions;
using SimpleDisableKey;

namespace SimpleDisableKeyMainService
{
    public class Main : ServiceBase
    {
        private IContainer components;

        private int RunCount;

        /// <summary>
        /// Fires every 1000 ms on thread-pool threads once OnStart enables it; ticks that start
        /// while another is still working return at once because of InCheckRunning.
        /// </summary>
        public System.Timers.Timer timCheckRunning = new System.Timers.Timer();

        private string ServiceRunID = "";

        public Main()
        {
            InitializeComponent();

            timCheckRunning.Interval = 1000;
            timCheckRunning.Elapsed += timCheckRunning_Elapsed;
        }

        public string GetProcessOwner(int processId)
        {
            string qry = "Select * From Win32_Process Where ProcessID = " + processId;
            string[] argList;

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(qry))
            using (ManagementObjectCollection processList = searcher.Get())
            foreach (ManagementObject result in processList)
            using (result)
            {
                argList = new string[] { string.Empty, string.Empty };

                // GetOwner writes its out-parameters back into argList (index 0 user, index 1
                // domain) and returns 0 on success.
                int returnVal = Convert.ToInt32(result.InvokeMethod("GetOwner", argList));
                if (returnVal == 0)
                {
                    // return DOMAIN\user
                    return argList[1] + "\\" + argList[0];
                }
            }

            return "NO OWNER";
        }

        /// <summary>
        /// Cache of the last inputs and verdict; the user name starts null, so the first call with
        /// any real account name always misses and computes.
        /// </summary>
        private string PreviousIncludedUsers = null;
        private string PreviousExcludedUsers = "";
        private string PreviousUserName = null;
        private bool PreviousShouldRun = false;

        private bool UserShouldRunApplication(string username)
        {
            string includeusers = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "Included Users");
            string excludeusers = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "Excluded Users");

            // With unchanged lists and user the cached verdict is reused, so the regexes are not
            // rebuilt on every one-second tick.
            if ((includeusers == PreviousIncludedUsers) && (excludeusers == PreviousExcludedUsers) && (username == PreviousUserName))
            {
                return PreviousShouldRun;
            }

            bool res = false;

            string[] includeSplitted;
            string[] excludeSplitted;

            // An empty list or exactly "All Users|||" includes everyone, though the exclude list
            // can still remove the user.
            if ((includeusers == "All Users|||") || (string.IsNullOrEmpty(includeusers)))
            {
                res = true;
            }

            if (!res)
            {
                // Entries are separated by "|||" and the trailing separator yields no empty entry,
                // e.g. "PC\a|||RegExp:PC\\b.*|||" gives "PC\a" and "RegExp:PC\\b.*".
                includeSplitted = includeusers.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < includeSplitted.Length; i++)
                {
                    if (includeSplitted[i].StartsWith("RegExp:"))
                    {
                        string pattern = "^" + includeSplitted[i].Substring("RegExp:".Length) + "$";
                        System.Text.RegularExpressions.Regex oRegex = new System.Text.RegularExpressions.Regex(pattern);
                        if (oRegex.IsMatch(username))
                        {
                            res = true;
                            break;
                        }
                    }
                    else
                    {
                        if (includeSplitted[i].ToLower() == username.ToLower())
                        {
                            res = true;
                            break;
                        }
                    }
                }
            }

            // Exclusion is checked only for included users and overrides inclusion on the first
            // match.
            if (res)
            {
                excludeSplitted = excludeusers.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < excludeSplitted.Length; i++)
                {
                    if (excludeSplitted[i].StartsWith("RegExp:"))
                    {
                        string pattern = "^" + excludeSplitted[i].Substring("RegExp:".Length) + "$";
                        System.Text.RegularExpressions.Regex oRegex = new System.Text.RegularExpressions.Regex(pattern);
                        if (oRegex.IsMatch(username))
                        {
                            res = false;
                            break;
                        }
                    }
                    else
                    {
                        if (excludeSplitted[i].ToLower() == username.ToLower())
                        {
                            res = false;
                            break;
                        }
                    }
                }
            }

            // The cache is updated only after a full evaluation, keyed on the raw registry
            // strings.
            PreviousIncludedUsers = includeusers;
            PreviousExcludedUsers = excludeusers;
            PreviousUserName = username;
            PreviousShouldRun = res;

            return res;
        }

        private bool InCheckRunning = false;
        private readonly object CheckRunningLock = new object();

        private void timCheckRunning_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer's ticks run on pool threads, so the flag is tested and set under a lock:
            // only one tick at a time handles the command files.
            lock (CheckRunningLock)
            {
                if (InCheckRunning)
                {
                    return;
                }
                InCheckRunning = true;
            }

            try
            {
                // The shared folder path comes from the registry; the same folder is cleared in
                // OnStart.
                string commondir = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "CommonAppData");

                // A missing folder is created and the helper is run with -setpermissions on it
                // before any requests are read.
                if (!Directory.Exists(commondir))
                {
                    Directory.CreateDirectory(commondir);

                    try
                    {
                        System.Diagnostics.Process p = new System.Diagnostics.Process();

                        string instdir = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "InstallationDirectory");

                        p.StartInfo.FileName = instdir + "\\belbenexAdminActions.exe";
                        p.StartInfo.Arguments = "-setpermissions \"" + commondir + "\"";

                        p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                        p.Start();

                        // The tick blocks, polling HasExited, until the helper finishes.
                        Thread.Sleep(300);
                        while (!p.HasExited)
                        {
                            Application.DoEvents();
                        }
                    }
                    catch
                    {
                    }
                }

                // Only *.cmd files are requests; the "x.cmd.res" result written beside "x.cmd"
                // does not match the pattern, so it is never read back as a request.
                string[] files = Directory.GetFiles(commondir, "*.cmd");
                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        try
                        {
                            string instdir = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "InstallationDirectory");
                            // The whole file text becomes the helper's argument string, which is
                            // why it must first pass IsProgramRequest.
                            string request = File.ReadAllText(files[i]);

                            // Any user can write to this folder, so only the requests the program
                            // sends are run under the service's account; any other is refused.
                            if (!IsProgramRequest(request, instdir))
                            {
                                // The continue still runs the finally below, so a refused request
                                // is answered False and its file removed.
                                File.WriteAllText(files[i] + ".res", false.ToString());
                                continue;
                            }

                            System.Diagnostics.Process p = new System.Diagnostics.Process();

                            p.StartInfo.FileName = instdir + "\\belbenexAdminActions.exe";
                            p.StartInfo.Arguments = request;

                            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                            p.Start();

                            Thread.Sleep(300);
                            while (!p.HasExited)
                            {
                                Application.DoEvents();
                            }

                            // The process is released once its exit code is read.
                            int exitCode = p.ExitCode;
                            p.Dispose();
                            // Exit code 0 is reported as "True", any other code as "False", the
                            // strings bool.ToString produces.
                            if (exitCode != 0)
                            {
                                File.WriteAllText(files[i] + ".res", false.ToString());
                            }
                            else
                            {
                                File.WriteAllText(files[i] + ".res", true.ToString());
                            }
                        }
                        catch
                        {
                            // Any failure while reading or running the request is reported as
                            // "False".
                            File.WriteAllText(files[i] + ".res", false.ToString());
                        }
                    }
                    finally
                    {
                        try
                        {
                            // Attributes are reset first so a read-only request file can still be
                            // deleted; if deletion fails the file is seen again on the next tick.
                            FileInfo fi = new FileInfo(files[i]);
                            fi.Attributes = FileAttributes.Normal;
                            fi.Delete();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

            // This stage runs even when the command stage failed, since that stage's errors are
            // swallowed.
            try
            {
                InCheckRunning = true;

                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("SimpleDisableKey");

                bool hasProcess = false;

                string currentUserName = ProcessExtensions.GetCurrentSessionUsername();

                string currentUserNameReal = new System.Security.Principal.SecurityIdentifier(currentUserName).Translate(typeof(System.Security.Principal.NTAccount)).ToString();

                string uservalname = "ExitID";

                string sidid = RegistryHelper.GetKeyValueWithSid(currentUserName, "Simple Disable Key", uservalname);

                string expectedExitId = ServiceRunID + "|||" + currentUserNameReal;

                // Because OnStart makes a new ID, an exit marker stored during an earlier run no
                // longer matches and the program is started again.
                if (sidid == expectedExitId)
                {
                    return;
                }

                if (!UserShouldRunApplication(currentUserNameReal))
                {
                    return;
                }

                if (processes.Length != 0)
                {
                    for (int i = 0; i < processes.Length; i++)
                    {
                        // A copy counts only if owned by exactly this account name and still
                        // running; copies of other session users are ignored.
                        if ((GetProcessOwner(processes[i].Id) == currentUserNameReal) && (processes[i].HasExited == false))
                        {
                            hasProcess = true;
                            break;
                        }
                    }
                }

                if (!hasProcess)
                {
                    string instdir = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "InstallationDirectory");

                    // Start the program in the user's session with the /hide argument.
                    ProcessExtensions.StartProcessAsCurrentUser(Path.Combine(instdir, "SimpleDisableKey.exe"), " /hide", null, true);

                    // Holding the flag for five seconds makes the following ticks skip, giving the
                    // new process time to appear in the process list before the next check.
                    Thread.Sleep(5000);
                }
            }
            finally
            {
                // Clearing the flag in finally releases it on the early returns above as well.
                InCheckRunning = false;
            }
        }

        /// <summary>
        /// The requests that the program sends through Module.RunAdminAction, each operand in
        /// double quotes (a quote inside one escaped with a backslash): the edge swipe, Ctrl+Alt+Del
        /// and task manager policies, the users the service covers, and the logon screen service
        /// of this installation.
        /// </summary>
        private static bool IsProgramRequest(string request, string instdir)
        {
            // Matches one double-quoted operand: any characters except quote and backslash, or a
            // backslash followed by any character, so the operand text a\"b is accepted.
            const string quoted = "\"(?:[^\"\\\\]|\\\\.)*\"";
            string[] requests =
            {
                "-regedgeswipe \"True\"",
                "-regctrlaltdel \"(True|False)\" \"S-[0-9-]+\"",
                "-disabletaskmgr " + quoted + " \"(True|False)\" \"S-[0-9-]+\"",
                "-regkeymultilm \"Simple Disable Key\" \"Included Users\" " + quoted + " \"Excluded Users\" " + quoted,
                "-installservicegeneric \"" + Regex.Escape(Path.Combine(instdir, "LogonScreenLauncher.exe")) + "\" \"Simple Disable Key Logon Screen Service\"",
                "-uninstallservicegeneric \"Simple Disable Key Logon Screen Service\""
            };
            foreach (string pattern in requests)
            {
                // "^" and "\z" require the whole request to match one pattern with nothing before
                // or after, not even a final newline; "-regedgeswipe \"True\" x" is rejected.
                if (Regex.IsMatch(request, "^" + pattern + "\\z"))
                    return true;
            }
            return false;
        }

        public static void ShowMsg(string msg)
        {
            // Appends to a fixed log file path, creating the file if it does not exist.
            using (StreamWriter sw = new StreamWriter(@"c:\1\sdk_service.txt", true))
            { sw.WriteLine(msg); }
        }

        protected override void OnStart(string[] args)
        {
            // A new ID on every start invalidates exit markers stored during earlier runs.
            ServiceRunID = Guid.NewGuid().ToString();

            RegistryHelper.SetKeyValueLM("Simple Disable Key", "ServiceRunID", ServiceRunID);

            // delete leftover files if any
            string commondir = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "CommonAppData");

            if (Directory.Exists(commondir))
            {
                // Every file is removed, not only .cmd files, so stale .res results are cleared
                // too.
                string[] files = Directory.GetFiles(commondir);

                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        FileInfo fi = new FileInfo(files[i]);
                        fi.Attributes = FileAttributes.Normal;
                        fi.Delete();
                    }
                    catch
                    {
                    }
                }
            }

            // The timer is enabled last so the first tick already sees the new run ID and an
            // emptied folder.
            timCheckRunning.Enabled = true;
        }

        protected override void OnStop()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "Simple Disable Key Main Service";
        }
    }
}
