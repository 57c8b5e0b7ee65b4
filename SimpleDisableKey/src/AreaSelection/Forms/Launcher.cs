/*
 * Routes the command-line switches to one of several start paths: uninstall, one-time setup,
 * ending every running copy, a hidden console mode, or the normal windowed start. Main checks the
 * switches in a fixed order, and several of them end the process before the next check is reached.
 * The setup path prepares a shared data folder, loads or rebuilds the key-rule table from XML, and
 * hands privileged file and registry work to AdminCommands or a separate helper executable. Before
 * a normal start shows a window, it reads a process id, start time and window handle from the user
 * registry; if that process still runs, it brings that process's window forward and exits.
 * RegistryHelper reads and writes string settings under a vendor subkey of Software, for the
 * current user or for the machine.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Web;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Data;
using System.Linq;

namespace AreaSelection.Forms
{
    /// <summary>
    /// Holds the program entry point and the one-time setup steps; dtkeys and mydataset are shared
    /// by InitApp_InitDTs, InitNewData and AdjustData.
    /// </summary>
    static class Launcher
    {
        /// <summary>
        /// ATTACH_PARENT_PROCESS (-1) is the Win32 value that tells AttachConsole to use the parent
        /// process's console, and SW_SHOW (5) is the standard ShowWindow command.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool FreeConsole();

        /// <summary>
        /// Key-rule table. InitNewData and AdjustData each replace it with a new 33-column table
        /// instead of changing the old one in place.
        /// </summary>
        static DataTable dtkeys = null;
        
        [DllImport("kernel32.dll")]
        static extern bool AttachConsole(int dwProcessId);
        [DllImport("kernel32.dll")]
        public static extern bool AllocConsole();
        const int ATTACH_PARENT_PROCESS = -1;
        const int SW_SHOW = 5;
        /// <summary>
        /// After either builder runs, this holds dtkeys as its only table.
        /// </summary>
        static DataSet mydataset = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both calls must come before any form is created, because
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // StartsWith makes this a prefix match, so any first argument that begins with
            // "/uninstall" takes this path. The app name is URL-encoded into the query string of a
            // page opened in the default browser, and the process then exits.
            if (args.Length != 0 && args[0].StartsWith("/uninstall"))
            {
                bool exitprogram = AdminCommands.Uninstall();

                Process.Start(@"https://www.vendor.example/support/bugfeature.php?uninstall=true&app=" + HttpUtility.UrlEncode(AdminCommands.AppName));
                Environment.Exit(0);
                return;
            }
            // The four steps run in this order: point the logon app entry at the key disabler,
            // load or upgrade the key table and record its path, set access on the table file, and
            // register the startup reset program. The process then exits without showing a window.
            if (args != null && args.Length != 0 && args[0] == "-initapp")
            {
                InitApp_LogonScreenApps();
                InitApp_InitDTs();
                InitApp_FileAccess();
                InitApp_StartupReset();
                Environment.Exit(0);
            }
            // When UserStartup is false, control falls through to the normal start. Because
            // args[0] is "/hide", the check for an already running copy further down is skipped.
            if (args != null && args.Length == 2 && args[0].ToLower() == "/hide" && args[1] == "/userstartup")
            {
                if (AdminCommands.UserStartup)
                {
                    Environment.Exit(0);
                }
            }
            // Matches either spelling, case-insensitively. The kill includes this process, so the
            // return is reached only if killing this process fails.
            if (args != null && args.Length >= 1 && ((args[0].ToLower() == "/enableall" || args[0].ToLower() == "-enableall")))
            {
                KillCurrentProcess();
                return;
            }

            AdminCommands.MyArgs = args;

            // In hidden mode the arguments are parsed, and then the loop pumps messages and blocks
            // on a console line read forever. Nothing after this block runs in that mode, so the
            // process ends only from outside.
            if (CommandLineParser.IsHiddenMode)
            {
                Console.WriteLine("Starting to disable keys and/or mouse");
                bool parsed = CommandLineParser.Parse(args);
                while (true)
                {
                    Application.DoEvents();
                    Console.ReadLine();
                }
            }
            

            ConfigLoader.Load();

            // Joins the arguments with a trailing space, for example {"/hide", "/x"} becomes
            // "/hide /x ".
            string st = "";
            for (int i = 0; i < AdminCommands.MyArgs.Length; i++)
            {
                st += AdminCommands.MyArgs[i] + " ";
            }
            // Registered after ConfigLoader.Load and before the language lists are filled, so the
            // exit handler is attached for the rest of the run.
            AppDomain.CurrentDomain.ProcessExit += ExitHandler.AppDomain_ProcessExit;
            LanguageDialog.PopulateLists();
            
            LanguageDialog.InitializeLanguage();
            

            // Any start whose first argument is not exactly "/redisable" (including a start with
            // no arguments) stores the current time as FirstStart, written as a Windows file time
            // (100-nanosecond ticks since 1601) in decimal text.
            if (args.Length < 1 || args[0] != "/redisable")
            {
                RegistryHelper.WriteUserSetting("Simple Disable Key", "FirstStart", DateTime.Now.ToFileTime().ToString());
            }
            else
            {
                // Both redisable paths lock the enable panel, the main menu and the tray menu
                // panel. They then run the message loop on the static Host.mymainform rather than
                // on the local instance. Application.Run blocks until that form closes, after
                // which Main continues to the checks below.
                if (args.Length >= 2 && args[0] == "/redisable" && args[1] == "/hide")
                {
                    Host k = new Host(true);
                    k.SFEnable_Panel.Enabled = false;
                    k.MainMenu.Enabled = false;
                    k.Tray_ContextMenus_Panel.Enabled = false;
                    Application.Run(Host.mymainform);
                }
                else if (args.Length >= 1 && args[0] == "/redisable")
                {
                    // Without "/hide", the Host is built with the parameterless constructor, and
                    // Redisable_Actions is set to true before the loop starts.
                    Host d = new Host();
                    d.Redisable_Actions = true;
                    d.SFEnable_Panel.Enabled = false;
                    d.MainMenu.Enabled = false;
                    d.Tray_ContextMenus_Panel.Enabled = false;
                    Application.Run(Host.mymainform);
                }
            }
            // Unless the first argument is "/hide" (in any case), the method looks for an earlier
            // running copy. If it finds one, it brings that copy forward and ends this process
            // without returning.
            if (args == null || args.Length == 0 || args[0].ToLower() != "/hide")
            {
                ShowInterProcessExistsWindow("Simple Disable Key");
            }

            AppCleanup.Cleanup();

            // GC.KeepAlive keeps the main form and these controls reachable until this point in
            // Main, so they cannot be collected earlier.
            if (Host.mymainform != null)
            {
                GC.KeepAlive(Host.mymainform);
                GC.KeepAlive(Host.mymainform.bottom_panel_noconflict_underline);
                GC.KeepAlive(Host.mymainform.main_left_panel);
                GC.KeepAlive(Host.mymainform.change_license_panel);
                GC.KeepAlive(Host.mymainform.customImageComboBox1);
                GC.KeepAlive(Host.mymainform.exit_at_program_end);
                GC.KeepAlive(Host.mymainform.lblFiller);
                GC.KeepAlive(Host.mymainform.add_button);
                GC.KeepAlive(Host.mymainform.remove_button);
            }
        }

        /// <summary>
        /// Empty handler that fits any EventHandler signature, so attaching it makes an event do
        /// nothing.
        /// </summary>
        public static void IgnoreEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The 300 ms pause after each kill gives the ended process time to go away before the next
        /// one is handled. Failures such as access denied or an already exited process are ignored.
        /// This process comes last, so that every other copy is ended before it.
        /// </summary>
        static void KillCurrentProcess()
        {
            // Ordering by a bool puts false before true, and OrderBy is a stable sort, so other
            // copies keep their original order and this process sorts last. The process name is
            // fixed here and does not come from the caller.
            Process[] pp = System.Diagnostics.Process.GetProcessesByName("SimpleDisableKey").OrderBy(p => p.Id == Process.GetCurrentProcess().Id).ToArray();
            for (int i = 0; i < pp.Length; i++)
            {
                try
                {
                    pp[i].Kill();
                    System.Threading.Thread.Sleep(300);
                }
                catch { }
            }
        }
        /// <summary>
        /// Finds the first process with the given name that is not this one and has not exited. If
        /// it finds none, the method returns and the caller carries on. Any exception is swallowed
        /// in the same way.
        /// </summary>
        static void ShowInstanceWindow(string app)
        {
            try
            {
                Process[] p = System.Diagnostics.Process.GetProcessesByName(app);
                int bopened = -1;
                for (int i = 0; i <= p.GetUpperBound(0); i++)
                {
                    if (Process.GetCurrentProcess().Id == p[i].Id)
                        continue;

                    if (p[i].HasExited == false)
                    {
                        bopened = i;
                        break;
                    }
                }
                if (bopened != -1)
                {
                    //Work with the already opened app
                    WindowHelper winapi = new WindowHelper();
                    // A process can be found before it has a main window, so this loop keeps
                    // pumping messages, broadcasting, and re-scanning until it gets a non-zero
                    // handle. It has no timeout.
                    int show = 0;
                    IntPtr hwnd = p[bopened].MainWindowHandle;
                    while (hwnd == IntPtr.Zero)
                    {
                        Application.DoEvents();

                        // (IntPtr)0xFFFF is HWND_BROADCAST, so every top-level window receives
                        // WM_USER_CONTROL.
                        int z = WindowHelper.SendMessageTimeout(
                        (IntPtr)0xFFFF,
                            (uint)WindowHelper.WM_USER_CONTROL,
                            IntPtr.Zero,
                            IntPtr.Zero);


                        // The scan is repeated because the copy found earlier may have exited, or
                        // a different copy may now be the first one listed.
                        p = System.Diagnostics.Process.GetProcessesByName(app);
                        bopened = -1;
                        for (int i = 0; i <= p.GetUpperBound(0); i++)
                        {
                            if (Process.GetCurrentProcess().Id == p[i].Id)
                                continue;

                            if (p[i].HasExited == false)
                            {
                                bopened = i;
                                break;
                            }
                        }
                        if (bopened != -1)
                        {
                            hwnd = p[bopened].MainWindowHandle;
                        }
                    }

                    // The window is brought forward and shown, and then this process exits, so
                    // only the existing copy stays open.
                    bool am = winapi.SetForegroundWindow(hwnd);

                    show = winapi.ShowWindow(hwnd, IntPtr.Zero, "SHOW");

                    Environment.Exit(0);
                    return;
                }
            }
            catch { }
        }
        /// <summary>
        /// Compares a process id, start time and window handle stored in the user registry with the
        /// running system. The method returns (so the caller goes on to start normally) when the id
        /// is empty or not a number, the process is gone or is this process, or its start time
        /// differs. Any exception, including a missing or non-numeric stored handle, also makes it
        /// return.
        /// </summary>
        static void ShowInterProcessExistsWindow(string app)
        {
            try
            {
                string mypproc = RegistryHelper.ReadUserSetting(app, "CurrentProc");
                string mystarttime = RegistryHelper.ReadUserSetting(app, "CurrentProcStartTime");
                // An empty id means nothing was recorded, so there is no other copy to show.
                if (mypproc == String.Empty)
                    return;
                int proc = int.Parse(mypproc);
                Process p = null;
                try
                {
                    p = Process.GetProcessById(proc);

                    // Process ids can be reused, so a live process with the stored id must also be
                    // a different process and have a matching start time before it counts as the
                    // earlier copy.
                    if (p != null && !p.HasExited && p.Id != Process.GetCurrentProcess().Id)
                    {
                        // The start time is compared as text, so the stored value must have been
                        // written with the same DateTime.ToString format and culture for the two
                        // to match.
                        if (p.StartTime.ToString() == mystarttime)
                        {
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }

                WindowHelper winapi = new WindowHelper();

                int show = 0;

                // The handle is read under the fixed app name, not under the app parameter.
                // int.Parse throws on an empty value, and the outer catch then returns without
                // exiting.
                IntPtr hwnd = new IntPtr(int.Parse(RegistryHelper.ReadUserSetting("Simple Disable Key", "CurrentProcHwnd")));
                bool am = false;

                // The window is restored first, then shown, brought forward, and shown again.
                // After that the new process exits so that only the existing copy stays open.
                WindowRestorer.Restore(hwnd);

                show = winapi.ShowWindow(hwnd, IntPtr.Zero, "SHOW");
                winapi.SetForegroundWindow(hwnd);
                show = winapi.ShowWindow(hwnd, IntPtr.Zero, "SHOW");

                          
                Environment.Exit(0);
                

                
            }
            catch { }
        }
        /// <summary>
        /// Splices the full path of the key disabler executable from the startup folder into
        /// LogonApps.xml. It works on the file as text, not as parsed XML, and only the first
        /// application path attribute is changed.
        /// </summary>
        static void InitApp_LogonScreenApps()
        {
            string mylogonscreenpath = Path.Combine(Application.StartupPath, "LogonScreenLauncher.exe");
            string mynewlogonscreenpath = Path.Combine(Application.StartupPath, "SimpleDisableKeyKeyDisabler.exe");

            string logonapps = Path.Combine(Application.StartupPath, "LogonApps.xml");
            string mylogins = File.ReadAllText(logonapps);
            int i1 = mylogins.IndexOf("<application path=\"");
            if (i1 >= 0)
            {
                // For the input "<application path=\"C:\\a.exe\" />", i1 is the start of the tag
                // and i2 is the index of the quote after a.exe. The output keeps everything up to
                // and including the opening quote, inserts the new path, and keeps everything from
                // the closing quote on.
                int i2 = mylogins.IndexOf("\"", i1 + ("<application path=\"").Length);

                mylogins = mylogins.Substring(0, i1 + ("<application path=\"").Length) + mynewlogonscreenpath + mylogins.Substring(i2);
                File.WriteAllText(logonapps, mylogins);
            }
        }
        /// <summary>
        /// Ensures the shared data folder exists under CommonApplicationData, fills dtkeys from
        /// dtv3.xml or with an empty table, and then records the file path through AdminCommands.
        /// The table is only loaded into memory here and is not written back.
        /// </summary>
        static void InitApp_InitDTs()
        {
            string appfolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SimpleDisableKey");
            

            if (!Directory.Exists(appfolder))
            {
                Directory.CreateDirectory(appfolder);
            }

            string filepath = "";            
            filepath = Path.Combine(appfolder, "dtv3.xml");
            
            string filepath3 = filepath; //to be read from
            
            if (!File.Exists(filepath3))
            {
                // If the file is missing, the result is an empty table with the full column set.
                InitNewData();
            }
            else
            {
                // A read error, an XML file with no tables (Tables[0] then throws), or any failure
                // inside AdjustData all lead to InitNewData. In those cases every stored rule is
                // dropped.
                try
                {
                    mydataset = new DataSet();
                    XmlReadMode xrm = mydataset.ReadXml(filepath3);
                    dtkeys = mydataset.Tables[0];
                    AdjustData();
                }
                catch
                {
                    InitNewData();
                }
            }

            // Each of these checks adds a column only when the table lacks it, so a column that
            // already exists never raises a duplicate-name error.
            if (dtkeys.Columns.IndexOf("allmodifiers") < 0)
            {
                DataColumn column = dtkeys.Columns.Add("allmodifiers", typeof(bool));
            }


            if (dtkeys.Columns.IndexOf("specificwordstxt") < 0)
            {
                DataColumn column = dtkeys.Columns.Add("specificwordstxt", typeof(string));
            }


            if (dtkeys.Columns.IndexOf("specificwordsguid") < 0)
            {
                DataColumn column = dtkeys.Columns.Add("specificwordsguid", typeof(string));
            }

            if (dtkeys.Columns.IndexOf("fromtimeperiod") < 0)
            {
                DataColumn column = dtkeys.Columns.Add("fromtimeperiod", typeof(string));
            }


            if (dtkeys.Columns.IndexOf("totimeperiod") < 0)
            {
                DataColumn column = dtkeys.Columns.Add("totimeperiod", typeof(string));
            }

            if (dtkeys.Columns.IndexOf("fromtimeperioddate") < 0)
            {
                DataColumn column = dtkeys.Columns.Add("fromtimeperioddate", typeof(string));
            }


            if (dtkeys.Columns.IndexOf("totimeperioddate") < 0)
            {
                DataColumn column = dtkeys.Columns.Add("totimeperioddate", typeof(string));
            }
            // The settings name and the full path of dtv3.xml are passed as quoted arguments to
            // RunAdminAction, and the result is not checked.
            AdminCommands.RunAdminAction("-regkeylm \"Simple Disable Key\" \"SettingsFilepath\" \"" + filepath + "\"");
        }
        /// <summary>
        /// Builds an empty table with 33 columns. Columns added without a type hold strings. The
        /// column list must stay the same as the one in AdjustData, because both methods produce
        /// the dtkeys shape that the rest of the program reads.
        /// </summary>
        static void InitNewData()
        {
            dtkeys = new DataTable("table");

            DataColumn column = dtkeys.Columns.Add("hotkey");
            column = dtkeys.Columns.Add("ctrl", typeof(bool));
            column = dtkeys.Columns.Add("shift", typeof(bool));
            column = dtkeys.Columns.Add("alt", typeof(bool));
            column = dtkeys.Columns.Add("altgr", typeof(bool));
            column = dtkeys.Columns.Add("win", typeof(bool));
            column = dtkeys.Columns.Add("apps", typeof(bool));
            column = dtkeys.Columns.Add("disablemode", typeof(int));
            column = dtkeys.Columns.Add("dprogram");
            column = dtkeys.Columns.Add("dschedulestart");
            column = dtkeys.Columns.Add("dscheduleend");
            column = dtkeys.Columns.Add("dscheduleday");
            column = dtkeys.Columns.Add("shoulddisable", typeof(bool));
            column = dtkeys.Columns.Add("keycode", typeof(int));
            column = dtkeys.Columns.Add("state", typeof(int));
            column = dtkeys.Columns.Add("allmodifiers", typeof(bool));
            column = dtkeys.Columns.Add("mouse");

            column = dtkeys.Columns.Add("haskeyranges", typeof(bool));
            // These two columns hold List<int> objects directly, next to string columns that hold
            // the ranges as text.
            column = dtkeys.Columns.Add("includekeyranges", typeof(List<int>));
            column = dtkeys.Columns.Add("excludekeyranges", typeof(List<int>));
            column = dtkeys.Columns.Add("strincludekeyranges", typeof(string));
            column = dtkeys.Columns.Add("strexcludekeyranges", typeof(string));
            column = dtkeys.Columns.Add("timeperiod", typeof(bool));
            column = dtkeys.Columns.Add("timeperiodpresses", typeof(int));
            column = dtkeys.Columns.Add("timeperiodseconds", typeof(int));
            column = dtkeys.Columns.Add("keyrangesdesc", typeof(string));
            column = dtkeys.Columns.Add("timeperioddesc", typeof(string));

            column = dtkeys.Columns.Add("specificwordstxt", typeof(string));
            column = dtkeys.Columns.Add("specificwordsguid", typeof(string));

            column = dtkeys.Columns.Add("fromtimeperiod", typeof(string));
            column = dtkeys.Columns.Add("totimeperiod", typeof(string));
            column = dtkeys.Columns.Add("fromtimeperioddate", typeof(string));
            column = dtkeys.Columns.Add("totimeperioddate", typeof(string));

            mydataset = new DataSet();
            mydataset.Tables.Add(dtkeys);
        }
        /// <summary>
        /// Rebuilds the table just read from XML into the fixed 33-column shape and copies each row
        /// through ToString plus Parse, so this works whether a loaded column came back typed or as
        /// text. Optional fields each sit in their own try block and fall back to false, 0, "" or
        /// null. Required fields have no such guard: a missing column or an unparseable value
        /// throws out of this method, and InitApp_InitDTs then starts again with an empty table.
        /// </summary>
        static void AdjustData()
        {
            DataTable myoldtable = dtkeys;
            dtkeys = new DataTable("table");

            DataColumn column = dtkeys.Columns.Add("hotkey");
            column = dtkeys.Columns.Add("ctrl", typeof(bool));
            column = dtkeys.Columns.Add("shift", typeof(bool));
            column = dtkeys.Columns.Add("alt", typeof(bool));
            column = dtkeys.Columns.Add("altgr", typeof(bool));
            column = dtkeys.Columns.Add("win", typeof(bool));
            column = dtkeys.Columns.Add("apps", typeof(bool));
            column = dtkeys.Columns.Add("disablemode", typeof(int));
            column = dtkeys.Columns.Add("dprogram");
            column = dtkeys.Columns.Add("dschedulestart");
            column = dtkeys.Columns.Add("dscheduleend");
            column = dtkeys.Columns.Add("dscheduleday");
            column = dtkeys.Columns.Add("shoulddisable", typeof(bool));
            column = dtkeys.Columns.Add("keycode", typeof(int));
            column = dtkeys.Columns.Add("state", typeof(int));
            column = dtkeys.Columns.Add("allmodifiers", typeof(bool));
            column = dtkeys.Columns.Add("mouse");

            column = dtkeys.Columns.Add("haskeyranges", typeof(bool));
            column = dtkeys.Columns.Add("includekeyranges", typeof(List<int>));
            column = dtkeys.Columns.Add("excludekeyranges", typeof(List<int>));
            column = dtkeys.Columns.Add("strincludekeyranges", typeof(string));
            column = dtkeys.Columns.Add("strexcludekeyranges", typeof(string));
            column = dtkeys.Columns.Add("timeperiod", typeof(bool));
            column = dtkeys.Columns.Add("timeperiodpresses", typeof(int));
            column = dtkeys.Columns.Add("timeperiodseconds", typeof(int));
            column = dtkeys.Columns.Add("keyrangesdesc", typeof(string));
            column = dtkeys.Columns.Add("timeperioddesc", typeof(string));

            column = dtkeys.Columns.Add("specificwordstxt", typeof(string));
            column = dtkeys.Columns.Add("specificwordsguid", typeof(string));

            column = dtkeys.Columns.Add("fromtimeperiod", typeof(string));
            column = dtkeys.Columns.Add("totimeperiod", typeof(string));
            column = dtkeys.Columns.Add("fromtimeperioddate", typeof(string));
            column = dtkeys.Columns.Add("totimeperioddate", typeof(string));

            mydataset = new DataSet();
            mydataset.Tables.Add(dtkeys);

            
            // Rows are copied in their stored order. The old table is only read here, and after
            // the loop it is no longer referenced.
            for (int myrow = 0; myrow < myoldtable.Rows.Count; myrow++)
            {
                DataRow dr = myoldtable.Rows[myrow];
                DataRow dr2 = dtkeys.NewRow();
                // The hotkey and the six modifier flags are required. bool.Parse accepts only
                // "True" or "False" in any case, so a value such as "1" or an empty cell throws.
                dr2["hotkey"] = dr["hotkey"];
                dr2["ctrl"] = bool.Parse(dr["ctrl"].ToString());
                dr2["shift"] = bool.Parse(dr["shift"].ToString());
                dr2["alt"] = bool.Parse(dr["alt"].ToString());
                dr2["altgr"] = bool.Parse(dr["altgr"].ToString());
                dr2["win"] = bool.Parse(dr["win"].ToString());
                dr2["apps"] = bool.Parse(dr["apps"].ToString());
                // Asking for a column that does not exist throws an ArgumentException, which lands
                // in the catch. A DBNull value turns into "" through ToString.
                try
                {
                    dr2["mouse"] = dr["mouse"].ToString();
                }
                catch
                {
                    dr2["mouse"] = "";
                }
                try
                {
                    // Example: an older file without a timeperiod column makes dr["timeperiod"]
                    // throw, and the new row gets false.
                    dr2["allmodifiers"] = bool.Parse(dr["allmodifiers"].ToString());
                }
                catch { dr2["allmodifiers"] = false; }

                try
                {
                    dr2["timeperiod"] = bool.Parse(dr["timeperiod"].ToString());
                }
                catch { dr2["timeperiod"] = false; }
                try
                {
                    dr2["timeperiodpresses"] = int.Parse(dr["timeperiodpresses"].ToString());
                }
                catch { dr2["timeperiodpresses"] = 0; }
                try
                {
                    dr2["timeperiodseconds"] = int.Parse(dr["timeperiodseconds"].ToString());
                }
                catch { dr2["timeperiodseconds"] = 0; }

                try
                {
                    dr2["haskeyranges"] = bool.Parse(dr["haskeyranges"].ToString());
                }
                catch { dr2["haskeyranges"] = false; }
                try
                {
                    // Only a value that is already a List<int> object survives the cast. Anything
                    // else, such as text read from XML or DBNull, is replaced by null.
                    List<int> includedlst = (List<int>)dr["includekeyranges"];
                    dr2["includekeyranges"] = includedlst;
                }
                catch { dr2["includekeyranges"] = null; }
                try
                {
                    dr2["strincludekeyranges"] = dr["strincludekeyranges"].ToString();
                }
                catch { dr2["strincludekeyranges"] = ""; }
                try
                {
                    List<int> excludedlst = (List<int>)dr["excludekeyranges"];
                    dr2["excludekeyranges"] = excludedlst;
                }
                catch { dr2["excludekeyranges"] = null; }
                try
                {
                    dr2["strexcludekeyranges"] = dr["strexcludekeyranges"].ToString();
                }
                catch { dr2["strexcludekeyranges"] = ""; }

                try
                {
                    dr2["keyrangesdesc"] = dr["keyrangesdesc"].ToString();
                }
                catch { dr2["keyrangesdesc"] = ""; }
                try
                {
                    dr2["timeperioddesc"] = dr["timeperioddesc"].ToString();
                }
                catch { dr2["timeperioddesc"] = ""; }

                // Each text field falls back to "" on its own, so one missing column does not
                // affect the others.
                try
                {
                    dr2["specificwordstxt"] = dr["specificwordstxt"].ToString();
                }
                catch { dr2["specificwordstxt"] = ""; }
                try
                {
                    dr2["specificwordsguid"] = dr["specificwordsguid"].ToString();
                }
                catch { dr2["specificwordsguid"] = ""; }

                try
                {
                    dr2["fromtimeperiod"] = dr["fromtimeperiod"].ToString();
                }
                catch { dr2["fromtimeperiod"] = ""; }
                try
                {
                    dr2["totimeperiod"] = dr["totimeperiod"].ToString();
                }
                catch { dr2["totimeperiod"] = ""; }
                try
                {
                    dr2["fromtimeperioddate"] = dr["fromtimeperioddate"].ToString();
                }
                catch { dr2["fromtimeperioddate"] = ""; }
                try
                {
                    dr2["totimeperioddate"] = dr["totimeperioddate"].ToString();
                }
                catch { dr2["totimeperioddate"] = ""; }
                // These required fields are copied last. If any of them fails, the row is never
                // added, and the exception ends the whole rebuild.
                dr2["disablemode"] = int.Parse(dr["disablemode"].ToString());
                dr2["dprogram"] = dr["dprogram"];
                dr2["dschedulestart"] = dr["dschedulestart"];
                dr2["dscheduleend"] = dr["dscheduleend"];
                dr2["dscheduleday"] = dr["dscheduleday"];
                dr2["shoulddisable"] = bool.Parse(dr["shoulddisable"].ToString());
                dr2["keycode"] = int.Parse(dr["keycode"].ToString());
                dr2["state"] = int.Parse(dr["state"].ToString());
                dtkeys.Rows.Add(dr2);

            }
        }
        /// <summary>
        /// Runs the admin helper executable from the startup folder, hidden, with a -fileaccess
        /// argument for dtv3.xml. It waits for the helper to exit before going on, and does not
        /// check the exit code.
        /// </summary>
        static void InitApp_FileAccess()
        {
            string appfolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SimpleDisableKey");

            string filepath = Path.Combine(appfolder, "dtv3.xml");
            Process p = new Process();
            p.StartInfo.Arguments = "-fileaccess \"" + filepath + "\"";
            p.StartInfo.FileName = "belbenexAdminActions.exe";
            p.StartInfo.WorkingDirectory = Application.StartupPath;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            bool started = p.Start();
            p.WaitForExit();

            //save appfolder
            bool bResult = AdminCommands.RunAdminAction("-regkeylm \"Simple Disable Key\" \"CommonAppData\" \"" + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SimpleDisableKey\\Commands") + "\"");
        }
        /// <summary>
        /// Asks RunAdminAction to register SimpleDisableKeyStartup.exe from the startup folder as a
        /// startup entry. The first argument is "True", and the last argument is an empty quoted
        /// string.
        /// </summary>
        static void InitApp_StartupReset()
        {
            bool b = AdminCommands.RunAdminAction("-runstartuplm \"" + bool.TrueString + "\" \"Simple Disable Key Startup Reset\" \"" + Application.StartupPath + "\\SimpleDisableKeyStartup.exe\" \"\"");
        }
    }

    /// <summary>
    /// Each method opens Software, then the vendor subkey, then the AppName subkey, and closes the
    /// keys in finally blocks, innermost first. ReadUserSetting and ReadMachineSetting open the
    /// keys writable and create any that are missing, so a read can create keys. Every read method
    /// returns "" on any failure, while the write methods let exceptions reach the caller and
    /// otherwise return true.
    /// </summary>
    class RegistryHelper
    {
        public RegistryHelper()
        {
        }
        /// <summary>
        /// The value is turned into text with ToString, so a DWORD value of 5 comes back as "5",
        /// and a missing value comes back as "".
        /// </summary>
        public static string ReadUserSetting(string AppName, string Setting)
        {
            try
            {
                RegistryKey myk = Registry.CurrentUser;
                myk = myk.OpenSubKey("Software", true);

                RegistryKey dotsk = null;
                try
                {
                    dotsk = myk.OpenSubKey("belbenex Software", true);
                    if (dotsk == null)
                        dotsk = myk.CreateSubKey("belbenex Software");

                    RegistryKey appk = dotsk.OpenSubKey(AppName, true);
                    try
                    {
                        if (appk == null)
                        {
                            appk = dotsk.CreateSubKey(AppName);
                        }

                        if (appk != null)
                        {
                            return appk.GetValue(Setting, "").ToString();
                        }
                        else
                        {
                            return "";
                        }
                    }
                    finally
                    {
                        if(appk != null)
                        {
                            appk.Close();
                        }
                    }
                }
                finally
                {
                    if (dotsk != null)
                    {
                        dotsk.Close();
                    }
                    myk.Close();
                }
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Stores the value as a string. When the app subkey is missing, it is created, closed, and
        /// then reopened writable by the next line, and that reopened key is the one the finally
        /// block closes. Any exception, such as Software failing to open, is passed to the caller.
        /// </summary>
        public static bool WriteUserSetting(string AppName, string Setting, string Value)
        {
            RegistryKey myk = Registry.CurrentUser;
            myk = myk.OpenSubKey("Software", true);

            RegistryKey dotsk = null;
            try
            {
                dotsk = myk.OpenSubKey("belbenex Software", true);
                if (dotsk == null)
                    dotsk = myk.CreateSubKey("belbenex Software");

                RegistryKey appk = dotsk.OpenSubKey(AppName, true);
                try
                {
                    if (appk == null)
                    {
                        appk = dotsk.CreateSubKey(AppName);
                        appk.Close();
                    }
                    appk = dotsk.OpenSubKey(AppName, true);
                    if (appk != null)
                    {
                        appk.SetValue(Setting, Value);
                    }
                }
                finally
                {
                    if(appk != null)
                        appk.Close();
                }
            }
            finally
            {
                if (dotsk != null)
                {
                    dotsk.Close();
                }
                myk.Close();
            }
            return true;
        }
        /// <summary>
        /// Works the same way as ReadUserSetting but under LocalMachine. The keys are opened
        /// writable, so without write access to that hive the open throws and the catch returns "".
        /// </summary>
        public static string ReadMachineSetting(string AppName, string Setting)
        {
            try
            {
                RegistryKey myk = Registry.LocalMachine;
                myk = myk.OpenSubKey("Software", true);

                RegistryKey dotsk = null;
                try
                {
                    dotsk = myk.OpenSubKey("belbenex Software", true);
                    if (dotsk == null)
                        dotsk = myk.CreateSubKey("belbenex Software");

                    RegistryKey appk = dotsk.OpenSubKey(AppName, true);
                    try
                    {
                        if (appk == null)
                        {
                            appk = dotsk.CreateSubKey(AppName);
                        }

                        if (appk != null)
                        {
                            return appk.GetValue(Setting, "").ToString();
                        }
                        else
                        {
                            return "";
                        }
                    }
                    finally
                    {
                        if (appk != null)
                        {
                            appk.Close();
                        }
                    }
                }
                finally
                {
                    if (dotsk != null)
                    {
                        dotsk.Close();
                    }
                    myk.Close();
                }
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Opens every key read-only and creates nothing. If the vendor subkey is missing, dotsk is
        /// null, the next call throws, and the catch returns "". If only the app subkey is missing,
        /// the result is also "".
        /// </summary>
        public static string ReadMachineSettingNoCreate(string AppName, string Setting)
        {
            try
            {
                RegistryKey myk = Registry.LocalMachine;
                myk = myk.OpenSubKey("Software");

                RegistryKey dotsk = null;
                try
                {
                    dotsk = myk.OpenSubKey("belbenex Software");
                    RegistryKey appk = dotsk.OpenSubKey(AppName);
                    try
                    {
                        if (appk != null)
                        {
                            return appk.GetValue(Setting, "").ToString();
                        }
                        else
                        {
                            return "";
                        }
                    }
                    finally
                    {
                        if (appk != null)
                        {
                            appk.Close();
                        }
                    }
                }
                finally
                {
                    if (dotsk != null)
                    {
                        dotsk.Close();
                    }
                    myk.Close();
                }
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Works the same way as WriteUserSetting but under LocalMachine, so writing requires write
        /// access to that hive, and any failure is thrown to the caller.
        /// </summary>
        public static bool WriteMachineSetting(string AppName, string Setting, string Value)
        {
            RegistryKey myk = Registry.LocalMachine;
            myk = myk.OpenSubKey("Software", true);

            RegistryKey dotsk = null;
            try
            {
                dotsk = myk.OpenSubKey("belbenex Software", true);
                if (dotsk == null)
                    dotsk = myk.CreateSubKey("belbenex Software");

                RegistryKey appk = dotsk.OpenSubKey(AppName, true);
                try
                {
                    if (appk == null)
                    {
                        appk = dotsk.CreateSubKey(AppName);
                        appk.Close();
                    }
                    appk = dotsk.OpenSubKey(AppName, true);
                    if (appk != null)
                    {
                        appk.SetValue(Setting, Value);
                    }
                }
                finally 
                {
                    if (appk != null)
                        appk.Close();
                }
            }
            finally
            {
                if (dotsk != null)
                {
                    dotsk.Close();
                }
                myk.Close();
            }
            return true;
        }
        /// <summary>
        /// Gets the SID of the account this process runs as. The identity object is disposed once
        /// its User value has been read.
        /// </summary>
        public static SecurityIdentifier CurrentUserSid
        {
            get
            {
                using (WindowsIdentity id = WindowsIdentity.GetCurrent())
                    return id.User;
            }
        }

        //Enable or disable the Control - Alt - Delete options
        public static void SetCtrlAltDelete(bool setenabled)
        {
            // The flag is passed as "True" or "False" together with the SID string. If
            // FileActionsRegLm reports failure, the user sees a balloon tip and no exception is
            // raised.
            bool b = AdminCommands.FileActionsRegLm("-regctrlaltdel \"" + setenabled.ToString() + "\" \"" + CurrentUserSid.Value + "\"");
            if (!b)
            {
                AdminCommands.ShowBalloonTip("Error could not Enable or Disable Control - Alt - Delete Options");
            }
        }
        
        //Enable or disable the Task Manager
        public static void SetTaskManagerDisabled(bool setenabled)
        {
            // Passes three quoted arguments: RegCurrentUser, the flag text, and the SID. This is
            // the same argument form that ResetTaskManagerPolicy uses, except that it adds the
            // SID.
            bool b = AdminCommands.FileActionsRegLm("-disabletaskmgr \"" + AdminCommands.RegCurrentUser + "\" \"" + setenabled.ToString() + "\" \"" + CurrentUserSid.Value + "\"");
            if (!b)
            {
                AdminCommands.ShowBalloonTip("Error could not Enable or Disable Task Manager");
            }
        }
        /// <summary>
        /// Does something only when setenabled is false. It reads DisableTaskMgr from the user's
        /// Policies\\System key. If that key is missing or the value is not "1", it runs the admin
        /// action with "True" (the negated flag). Example: a DWORD value of 1 becomes "1" and
        /// nothing happens, while a value of 0 or no value at all triggers the call. Unlike
        /// SetTaskManagerDisabled, it passes no SID.
        /// </summary>
        public static void ResetTaskManagerPolicy(bool setenabled)
        {
            if (setenabled == false)
            {
                RegistryKey myk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\System");
                bool bshouldenable = false;
                if (myk == null)
                {
                    bshouldenable = true;
                }
                string sval = myk != null ? myk.GetValue("DisableTaskMgr", "").ToString() : "";
                if (myk != null) myk.Close();
                if (sval != "1")
                {
                    bshouldenable = true;
                }
                if (bshouldenable)
                {
                    bool b = AdminCommands.RunAdminAction("-disabletaskmgr \"" + AdminCommands.RegCurrentUser + "\" \"" + (!setenabled).ToString() + "\"");

                    if (!b)
                    {
                        AdminCommands.ShowBalloonTip("Error could not Enable or Disable Task Manager");
                    }
                }
            }
        }
    }
}
