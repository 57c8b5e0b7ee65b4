/*
 * Starts the application and routes its launch switches. The one-shot switches do their work and
 * end the process: uninstall cleanup, first-time setup with -initapp, and /enableall. A
 * command-line launch hands the arguments to ArgsHelper and keeps running. Any other launch sets
 * up language and exception handling, hands off to an already running instance if there is one,
 * and shows the context menu. The -initapp setup builds the settings table in the shared data
 * folder through the static dt and ds fields and saves it, then has the admin helper grant file
 * access and record paths in the local machine registry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Linq;

using System.Runtime.InteropServices;
using System.Data;
using System.Security.Principal;
using System.Security.Permissions;
using System.IO;
using Microsoft.Win32;

namespace SimpleDisableKey
{
    static class Program
    {

        /// <summary>
        /// -1 is the value AttachConsole takes to mean the console of the parent process.
        /// </summary>
        private const int ATTACH_PARENT_PROCESS = -1;
        /// <summary>
        /// 5 is the Win32 error code for access denied.
        /// </summary>
        private const int ERROR_ACCESS_DENIED = 5;

        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool FreeConsole();

        /// <summary>
        /// Win32 console function from kernel32; it takes a process id, or ATTACH_PARENT_PROCESS
        /// for the parent's console.
        /// </summary>
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
        static extern bool AttachConsole(int dwProcessId);

        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AllocConsole();


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // /uninstall is matched as a prefix, so any first argument beginning with it triggers
            // the cleanup. The process exits before any other switch is looked at.
            if (args.Length > 0 && args[0].StartsWith("/uninstall"))
            {
                Module.DeleteApplicationSettingsFile();
                // Appending an empty string turns a null short title into an empty string before
                // it is URL encoded into the app parameter.
                Process.Start("https://www.vendor.example/support/bugfeature.php?uninstall=true" + "&app=" + System.Web.HttpUtility.UrlEncode(Module.ShortApplicationTitle + ""));
                Environment.Exit(0);
            }

            // First-time setup runs these steps in this order and then exits. WriteSettingsTable
            // must come before SetFileAccessSettingsTable, since the latter grants access to the
            // file the former saves.
            if (args != null && args.Length > 0 && args[0] == "-initapp")
            {
                ContextMenuHelper.InitApp();

                WriteLogonXML();
             
                WriteSettingsTable();
                                
                SetFileAccessSettingsTable();

                SetSimpleDisableKeyStartupReset();

                Environment.Exit(0);
            }

            // Exits at once when Module.IsRunWindowsStartupLocalMachine is true; otherwise these
            // two arguments fall through to the checks below.
            if (args != null && args.Length == 2 && args[0].ToLower() == "/hide" && args[1] == "/userstartup")
            {
                if (Module.IsRunWindowsStartupLocalMachine)
                {
                    Environment.Exit(0);
                    return;
                }
            }

            // Both slash and dash forms are accepted and compared case-insensitively. EnableAll
            // kills the running copies, this one included, so the return is reached only if this
            // process survives.
            if (args != null && args.Length >= 1 && (args[0].ToLower() == "/enableall" || args[0].ToLower() == "-enableall"))
            {
                EnableAll();
                return;
            }
            
           
            // The arguments are kept in Module for the code that runs from here on; none of the
            // one-shot switches above reach this line.
            Module.args = args;
           

            if (ArgsHelper.IsFromCommandLine)
            {
                Console.WriteLine("Starting to disable keys and/or mouse");

                ArgsHelper.ExamineArgs(args);

                // The loop never ends, so a command-line launch never reaches the GUI setup below.
                // Each pass pumps pending window messages and then blocks on a console line, so
                // messages are processed only between lines of input.
                while (true)
                {
                    Application.DoEvents();
                    Console.ReadLine();
                }
            }

            ExceptionHandlersHelper.AddUnhandledExceptionHandlers();


      
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(Program.CurrentDomain_ProcessExit);


            // Language lists are filled before the language is applied, and both happen before any
            // form is created below.
            AreaSelection.Forms.LanguageDialog.PopulateLists();
            AreaSelection.Forms.LanguageDialog.InitializeLanguage();

       
                // A normal launch records the current time as a file-time string. /redisable
                // launches skip that record and start the main form directly with its three timers
                // off. /redisable /hide constructs the form with true, while plain /redisable
                // calls ContextMenuHelper.GetLDT and sets DisableOnLoad. When Application.Run
                // returns, control falls through to the activation check and context menu below.
                if (args.Length < 1 || (args.Length > 0 && args[0] != "/redisable"))
                {
                    RegistryHelper.SetKeyValue("Simple Disable Key", "FirstStart", DateTime.Now.ToFileTime().ToString());
                }
                else if (args.Length >= 2 && args[0] == "/redisable" && args[1] == "/hide")
                {
                    frmMain frm = new frmMain(true);
                    frm.timer1.Enabled = false;
                    frm.timer2.Enabled = false;
                    frm.timer3.Enabled = false;
                    Application.Run(frmMain.Instance);


                }
                else if (args.Length >= 1 && args[0] == "/redisable")
                {
                    ContextMenuHelper.GetLDT();


                    frmMain frm = new frmMain();
                    frm.DisableOnLoad = true;
                    frm.timer1.Enabled = false;
                    frm.timer2.Enabled = false;
                    frm.timer3.Enabled = false;
                    Application.Run(frmMain.Instance);
                }
         
       
            

            // Ends this process when a recorded earlier instance is still alive and has been asked
            // to show itself; otherwise startup goes on.
            ActivateIfApplicationIsRunning("Simple Disable Key");
  

            ContextMenuHelper.DisplayContextMenu();

            // GC.KeepAlive marks the form and its hooks, timers, tables and helper objects as
            // reachable up to this point of Main, so the collector cannot reclaim them while
            // DisplayContextMenu runs.
            if (frmMain.Instance != null)
            {
                System.GC.KeepAlive(frmMain.Instance);
                System.GC.KeepAlive(frmMain.Instance.keyboardHook);
                System.GC.KeepAlive(frmMain.Instance.mouseHook);
                System.GC.KeepAlive(frmMain.Instance.timHotkey);
                System.GC.KeepAlive(frmMain.Instance.dt);
 
                System.GC.KeepAlive(frmMain.Instance.ds);
     
                System.GC.KeepAlive(frmMain.Instance.HookingProtector);
                System.GC.KeepAlive(frmMain.Instance.MouseEvaluator);
                System.GC.KeepAlive(frmMain.Instance.CurrentApplicationFilenameRetriever);
            }

        }
        

        public static void CurrentDomain_ProcessExit(System.Object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Kills every process with this application's process name. Ordering by the boolean "is
        /// the current process" sorts false before true, so other copies die first and this process
        /// last. For copies 1200 and 1500 with this one 1300, the order is 1200, 1500, 1300. Each
        /// kill is followed by a 300 ms pause, and failures such as an already exited process are
        /// ignored.
        /// </summary>
        private static void EnableAll()
        {
            Process[] procs = Process.GetProcessesByName("SimpleDisableKey").OrderBy(p => p.Id == Process.GetCurrentProcess().Id).ToArray();

            for (int i = 0; i < procs.Length; i++)
            {
                try
                {
                    procs[i].Kill();
                    Thread.Sleep(300);
                }
                catch { }
            }
        }
        
        /// <summary>
        /// Finds another live process with the given name and hands control to it. While that
        /// process has no main window handle yet, this loop pumps local messages and broadcasts
        /// WM_ACTIVATEAPP to all top-level windows (0xFFFF is HWND_BROADCAST), then looks the
        /// process up again. Once a handle appears, it brings the window forward, sends it the
        /// string SHOW and exits this process. Any exception ends the method silently and startup
        /// goes on.
        /// </summary>
        private static void OldActivateIfApplicationIsRunning(string applicationName)
        {
            try
            {
                Process[] procs = Process.GetProcessesByName(applicationName);
                int _index = -1;
                for (int i = 0; i <= procs.GetUpperBound(0); i++)
                {
                    if (Process.GetCurrentProcess().Id != procs[i].Id)
                    {
                        if (procs[i].HasExited == false)
                        {
                            _index = i;
                            break;
                        }
                    }
                }
                if (_index != -1)
                {
                    MessageHelper msgHelper = new MessageHelper();
                    IntPtr hwnd = procs[_index].MainWindowHandle;
                    while (hwnd == IntPtr.Zero)
                    {
                        Application.DoEvents();
                        MessageHelper.PostMessage(
                                                  (IntPtr)0xFFFF,
                                                  (uint)MessageHelper.WM_ACTIVATEAPP,
                                                  IntPtr.Zero,
                                                  IntPtr.Zero);

                        procs = Process.GetProcessesByName(applicationName);
                        _index = -1;
                        for (int i = 0; i <= procs.GetUpperBound(0); i++)
                        {
                            if (Process.GetCurrentProcess().Id != procs[i].Id)
                            {
                                if (procs[i].HasExited == false)
                                {
                                    _index = i;
                                    break;
                                }
                            }
                        }

                        if (_index != -1)
                            hwnd = procs[_index].MainWindowHandle;


                    }
                    msgHelper.bringAppToFront(hwnd);
                    msgHelper.sendWindowsStringMessage(hwnd, IntPtr.Zero, "SHOW");
                    Environment.Exit(0);
                    return;
                }
            }
            catch { }


        }


        /// <summary>
        /// Relies on three registry values naming a running instance: its process id, its start
        /// time as text and its window handle. The start time check guards against a reused id. If
        /// 4312 is recorded but the process now holding 4312 started at another time, the strings
        /// differ and this launch continues normally. A missing or unparsable id, an exited process
        /// or this process's own id also return without action. Only a verified match shows the
        /// other window and exits.
        /// </summary>
        private static void ActivateIfApplicationIsRunning(string applicationName)
        {
            try
            {
                string strCurrentProc = RegistryHelper.GetKeyValue(applicationName, "CurrentProc");//process id of current process
                string strCurrentProcStartTime = RegistryHelper.GetKeyValue(applicationName, "CurrentProcStartTime");
                if (strCurrentProc == String.Empty)
                    return;

                int currentProcId = int.Parse(strCurrentProc);

                Process procActive = null;
                try
                {
                    // GetProcessById throws when no process has that id, and the catch turns that
                    // into a plain return.
                    procActive = Process.GetProcessById(currentProcId);

                    if (procActive != null && procActive.HasExited == false && procActive.Id != Process.GetCurrentProcess().Id)
                    {
                        if (procActive.StartTime.ToString() != strCurrentProcStartTime)
                            return;
                    }
                    else//exited or Id == our process's Id
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }


                MessageHelper msgHelper = new MessageHelper();
                IntPtr hwnd = new IntPtr(int.Parse(RegistryHelper.GetKeyValue("Simple Disable Key", "CurrentProcHwnd")));

                // The window is brought forward and sent SHOW twice: once after WindowHelper's
                // bring-to-front and once after MessageHelper's own.
                WindowHelper.BringProcessWindowToFront(hwnd);

                msgHelper.sendWindowsStringMessage(hwnd, IntPtr.Zero, "SHOW");
                
                msgHelper.bringAppToFront(hwnd);
                msgHelper.sendWindowsStringMessage(hwnd, IntPtr.Zero, "SHOW");
                
           

                Environment.Exit(0);

            }
            catch { }


        }

        /// <summary>
        /// Points the first application entry in LogonApps.xml at the key disabler executable in
        /// the startup folder. It does this by text replacement rather than XML parsing. Everything
        /// between the quote after application path= and the next quote is replaced, so
        /// path="old.exe" becomes the full path. A file with no such entry is left unchanged.
        /// </summary>
        private static void WriteLogonXML()
        { 
            string logonScreenLauncherPath = Path.Combine(Application.StartupPath, "LogonScreenLauncher.exe");
            string app2launch = Path.Combine(Application.StartupPath, "SimpleDisableKeyKeyDisabler.exe");


            string xmlFile = Path.Combine(Application.StartupPath, "LogonApps.xml");
            string xmlText = File.ReadAllText(xmlFile);

            int ind = xmlText.IndexOf("<application path=\"");
            if (ind >= 0)
            {
                // indFrom is the closing quote, so the text from it onward, quote included, is
                // kept after the new path.
                int indFrom = xmlText.IndexOf("\"", ind + "<application path=\"".Length);

                xmlText = xmlText.Substring(0, ind + "<application path=\"".Length) + app2launch + xmlText.Substring(indFrom);

                File.WriteAllText(xmlFile, xmlText);
            }
        }

        /// <summary>
        /// Loads or creates the settings DataTable in the common application data folder,
        /// adds missing columns, saves it and stores the settings file path in the registry
        /// </summary>
        private static void WriteSettingsTable()
        {
            string OutsidePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SimpleDisableKey");
            // The folder under common application data is created if missing, because the table is
            // saved into it at the end of this method.
            if (!Directory.Exists(OutsidePath))
                Directory.CreateDirectory(OutsidePath);

            string commonAppData_dtfilepath = Path.Combine(OutsidePath, "dtv3.xml");

            // A missing file gets a fresh empty table. An existing one is read and rebuilt by
            // FixTable into typed columns. If reading or rebuilding throws, the stored rows are
            // dropped and a fresh table is used instead.
            if (File.Exists(commonAppData_dtfilepath) == false)
                CreateNewDataTable();
            else
            {
                try
                {
                    ds = new DataSet();
                    ds.ReadXml(commonAppData_dtfilepath);
                    dt = ds.Tables[0];
                    FixTable();
                }
                catch { CreateNewDataTable(); }


            }


            // Each column is added only when absent, because adding a column name that already
            // exists throws a DuplicateNameException.
            if (dt.Columns.IndexOf("allmodifiers") < 0)
                dt.Columns.Add("allmodifiers", Type.GetType("System.Boolean"));

            if (dt.Columns.IndexOf("specificwordstxt") < 0)
                dt.Columns.Add("specificwordstxt", Type.GetType("System.String"));

            if (dt.Columns.IndexOf("specificwordsguid") < 0)
                dt.Columns.Add("specificwordsguid", Type.GetType("System.String"));

            if (dt.Columns.IndexOf("fromtimeperiod") < 0)
                dt.Columns.Add("fromtimeperiod", Type.GetType("System.String"));

            if (dt.Columns.IndexOf("totimeperiod") < 0)
                dt.Columns.Add("totimeperiod", Type.GetType("System.String"));
            
            if (dt.Columns.IndexOf("fromtimeperioddate") < 0)
                dt.Columns.Add("fromtimeperioddate", Type.GetType("System.String"));

            if (dt.Columns.IndexOf("totimeperioddate") < 0)
                dt.Columns.Add("totimeperioddate", Type.GetType("System.String"));


            // The table is saved, so that the file access step finds the file. The settings file
            // path is written to HKLM through the elevated helper, because writing to HKLM needs
            // elevation.
            ds.WriteXml(commonAppData_dtfilepath);
            Module.RunAdminActionOld("-regkeylm \"Simple Disable Key\" " +
                            "\"SettingsFilepath\" \"" + commonAppData_dtfilepath + "\"");
        }




        /// <summary>
        /// Builds the empty settings schema. Columns given no type hold strings, and the two key
        /// range columns hold List&lt;int&gt; objects. The table becomes the only table of a new
        /// DataSet in ds.
        /// </summary>
        private static void CreateNewDataTable()
        {
            dt = new DataTable("table");
            dt.Columns.Add("hotkey");
            dt.Columns.Add("ctrl", Type.GetType("System.Boolean"));
            dt.Columns.Add("shift", Type.GetType("System.Boolean"));
            dt.Columns.Add("alt", Type.GetType("System.Boolean"));
            dt.Columns.Add("altgr", Type.GetType("System.Boolean"));
            dt.Columns.Add("win", Type.GetType("System.Boolean"));
            dt.Columns.Add("apps", Type.GetType("System.Boolean"));
            dt.Columns.Add("disablemode", Type.GetType("System.Int32"));
            dt.Columns.Add("dprogram");
            dt.Columns.Add("dschedulestart");
            dt.Columns.Add("dscheduleend");
            dt.Columns.Add("dscheduleday");
            dt.Columns.Add("shoulddisable", Type.GetType("System.Boolean"));
            dt.Columns.Add("keycode", Type.GetType("System.Int32"));
            dt.Columns.Add("state", Type.GetType("System.Int32"));
            dt.Columns.Add("allmodifiers", Type.GetType("System.Boolean"));

            dt.Columns.Add("mouse");

            dt.Columns.Add("haskeyranges", Type.GetType("System.Boolean"));
            dt.Columns.Add("includekeyranges", typeof(List<int>));
            dt.Columns.Add("excludekeyranges", typeof(List<int>));
            dt.Columns.Add("strincludekeyranges", Type.GetType("System.String"));
            dt.Columns.Add("strexcludekeyranges", Type.GetType("System.String"));

            dt.Columns.Add("timeperiod", Type.GetType("System.Boolean"));
            dt.Columns.Add("timeperiodpresses", Type.GetType("System.Int32"));
            dt.Columns.Add("timeperiodseconds", Type.GetType("System.Int32"));

            dt.Columns.Add("keyrangesdesc", Type.GetType("System.String"));
            dt.Columns.Add("timeperioddesc", Type.GetType("System.String"));
            dt.Columns.Add("specificwordstxt", Type.GetType("System.String"));//contains comma separated
            dt.Columns.Add("specificwordsguid", Type.GetType("System.String"));//contains comma separated
            dt.Columns.Add("fromtimeperiod", Type.GetType("System.String"));
            dt.Columns.Add("totimeperiod", Type.GetType("System.String"));
            dt.Columns.Add("fromtimeperioddate", Type.GetType("System.String"));
            dt.Columns.Add("totimeperioddate", Type.GetType("System.String"));

            ds = new DataSet();
            ds.Tables.Add(dt);
        }







        /// <summary>
        /// Rebuilds dt with the current typed schema and copies each loaded row across, parsing
        /// typed values from their string form as they come back from XML. Core columns are parsed
        /// without protection, so a missing column or bad value throws out to WriteSettingsTable,
        /// which then replaces the whole table. Newer columns fall back to false, 0 or an empty
        /// string; a file without timeperiod gives false.
        /// </summary>
        private static void FixTable()
        {
            DataTable old = dt;
            dt = new DataTable("table");

            dt.Columns.Add("hotkey");
            dt.Columns.Add("ctrl", Type.GetType("System.Boolean"));
            dt.Columns.Add("shift", Type.GetType("System.Boolean"));
            dt.Columns.Add("alt", Type.GetType("System.Boolean"));
            dt.Columns.Add("altgr", Type.GetType("System.Boolean"));
            dt.Columns.Add("win", Type.GetType("System.Boolean"));
            dt.Columns.Add("apps", Type.GetType("System.Boolean"));
            dt.Columns.Add("disablemode", Type.GetType("System.Int32"));
            dt.Columns.Add("dprogram");
            dt.Columns.Add("dschedulestart");
            dt.Columns.Add("dscheduleend");
            dt.Columns.Add("dscheduleday");
            dt.Columns.Add("shoulddisable", Type.GetType("System.Boolean"));
            dt.Columns.Add("keycode", Type.GetType("System.Int32"));
            dt.Columns.Add("state", Type.GetType("System.Int32"));
            dt.Columns.Add("allmodifiers", Type.GetType("System.Boolean"));

            dt.Columns.Add("mouse");


            dt.Columns.Add("haskeyranges", Type.GetType("System.Boolean"));
            dt.Columns.Add("includekeyranges", typeof(List<int>));
            dt.Columns.Add("excludekeyranges", typeof(List<int>));
            dt.Columns.Add("strincludekeyranges", Type.GetType("System.String"));
            dt.Columns.Add("strexcludekeyranges", Type.GetType("System.String"));

            dt.Columns.Add("timeperiod", Type.GetType("System.Boolean"));
            dt.Columns.Add("timeperiodpresses", Type.GetType("System.Int32"));
            dt.Columns.Add("timeperiodseconds", Type.GetType("System.Int32"));

            dt.Columns.Add("keyrangesdesc", Type.GetType("System.String"));
            dt.Columns.Add("timeperioddesc", Type.GetType("System.String"));
            dt.Columns.Add("specificwordstxt", Type.GetType("System.String"));//contains comma separated
            dt.Columns.Add("specificwordsguid", Type.GetType("System.String"));//contains comma separated
            dt.Columns.Add("fromtimeperiod", Type.GetType("System.String"));
            dt.Columns.Add("totimeperiod", Type.GetType("System.String"));
            dt.Columns.Add("fromtimeperioddate", Type.GetType("System.String"));
            dt.Columns.Add("totimeperioddate", Type.GetType("System.String"));
            
            ds = new DataSet();
            ds.Tables.Add(dt);



            for (int i = 0; i < old.Rows.Count; i++)
            {

                DataRow row = old.Rows[i];

                DataRow newRow = dt.NewRow();

                newRow["hotkey"] = row["hotkey"];
                newRow["ctrl"] = bool.Parse(row["ctrl"].ToString());
                newRow["shift"] = bool.Parse(row["shift"].ToString());
                newRow["alt"] = bool.Parse(row["alt"].ToString());
                newRow["altgr"] = bool.Parse(row["altgr"].ToString());
                newRow["win"] = bool.Parse(row["win"].ToString());
                newRow["apps"] = bool.Parse(row["apps"].ToString());

                try { newRow["mouse"] = row["mouse"].ToString(); }
                catch { newRow["mouse"] = ""; }

                try { newRow["allmodifiers"] = bool.Parse(row["allmodifiers"].ToString()); }
                catch { newRow["allmodifiers"] = false; }

                try { newRow["timeperiod"] = bool.Parse(row["timeperiod"].ToString()); }
                catch { newRow["timeperiod"] = false; }

                try { newRow["timeperiodpresses"] = int.Parse(row["timeperiodpresses"].ToString()); }
                catch { newRow["timeperiodpresses"] = 0; }

                try { newRow["timeperiodseconds"] = int.Parse(row["timeperiodseconds"].ToString()); }
                catch { newRow["timeperiodseconds"] = 0; }

                try { newRow["haskeyranges"] = bool.Parse(row["haskeyranges"].ToString()); }
                catch { newRow["haskeyranges"] = false; }

                // The cast succeeds only when the stored value is already a List<int>. Text or
                // DBNull fail it, and the new row gets null.
                try { List<int> listincl = (List<int>)(row["includekeyranges"]); newRow["includekeyranges"] = listincl; }
                catch { newRow["includekeyranges"] = null; }

                try { newRow["strincludekeyranges"] = row["strincludekeyranges"].ToString(); }
                catch { newRow["strincludekeyranges"] = ""; }


                try { List<int> listexcl = (List<int>)(row["excludekeyranges"]); newRow["excludekeyranges"] = listexcl; }
                catch { newRow["excludekeyranges"] = null; }
                try { newRow["strexcludekeyranges"] = row["strexcludekeyranges"].ToString(); }
                catch { newRow["strexcludekeyranges"] = ""; }



                try { newRow["keyrangesdesc"] = row["keyrangesdesc"].ToString(); }
                catch { newRow["keyrangesdesc"] = ""; }

                try { newRow["timeperioddesc"] = row["timeperioddesc"].ToString(); }
                catch { newRow["timeperioddesc"] = ""; }

                try { newRow["specificwordstxt"] = row["specificwordstxt"].ToString(); }
                catch { newRow["specificwordstxt"] = ""; }

                try { newRow["specificwordsguid"] = row["specificwordsguid"].ToString(); }
                catch { newRow["specificwordsguid"] = ""; }

                try { newRow["fromtimeperiod"] = row["fromtimeperiod"].ToString(); }
                catch { newRow["fromtimeperiod"] = ""; }

                try { newRow["totimeperiod"] = row["totimeperiod"].ToString(); }
                catch { newRow["totimeperiod"] = ""; }

                try { newRow["fromtimeperioddate"] = row["fromtimeperioddate"].ToString(); }
                catch { newRow["fromtimeperioddate"] = ""; }

                try { newRow["totimeperioddate"] = row["totimeperioddate"].ToString(); }
                catch { newRow["totimeperioddate"] = ""; }

                // These columns are copied or parsed with no fallback, so a row lacking any of
                // them makes the method throw.
                newRow["disablemode"] = int.Parse(row["disablemode"].ToString());
                newRow["dprogram"] = row["dprogram"];
                newRow["dschedulestart"] = row["dschedulestart"];
                newRow["dscheduleend"] = row["dscheduleend"];
                newRow["dscheduleday"] = row["dscheduleday"];
                newRow["shoulddisable"] = bool.Parse(row["shoulddisable"].ToString());
                newRow["keycode"] = int.Parse(row["keycode"].ToString());
                newRow["state"] = int.Parse(row["state"].ToString());





                dt.Rows.Add(newRow);
            }
        }




        /// <summary>
        /// Runs the admin helper hidden with -fileaccess and the settings file path. It waits for
        /// the helper to finish before recording the Commands folder under common application data
        /// in the local machine registry.
        /// </summary>
        private static void SetFileAccessSettingsTable()
        {
            string OutsidePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SimpleDisableKey");
            string commonAppData_dtfilepath = Path.Combine(OutsidePath, "dtv3.xml");

            Process proc = new Process();
            proc.StartInfo.Arguments = "-fileaccess \"" + commonAppData_dtfilepath + "\"";
            proc.StartInfo.FileName = "belbenexAdminActions.exe";
            proc.StartInfo.WorkingDirectory = Application.StartupPath;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.Start();
            proc.WaitForExit();

            //here write to key the CommonAppData Directory to access the file
            Module.RunAdminActionOld("-regkeylm \"Simple Disable Key\" " + "\"CommonAppData\" \"" + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SimpleDisableKey\\Commands") + "\"");
           
        }

        private static void SetSimpleDisableKeyStartupReset()
        {
        }
        #region Member Variables
        /// <summary>
        /// Shared by WriteSettingsTable, CreateNewDataTable and FixTable during -initapp. After
        /// either builder runs, dt is the single table inside ds, and WriteSettingsTable saves ds.
        /// </summary>
        private static DataTable dt = null;
        private static DataSet ds = null;
        #endregion
    }
}
