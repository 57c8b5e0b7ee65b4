using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SimpleDisableKey
{
    /// <summary>
    /// The program's starts: the setup of -initapp, the early load of the rules for /redisable,
    /// and the normal start, which runs the main window.
    /// </summary>
    class ContextMenuHelper
    {
        /// <summary>
        /// The rules loaded by GetLDT before the main window is made; the main window takes them
        /// instead of reading the file again.
        /// </summary>
        public static DataSet LDT = null;

        /// <summary>
        /// Adds the "Simple Disable Key" entry to the desktop's context menu, which starts the
        /// program from this folder.
        /// </summary>
        public static void InitApp()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Classes\DesktopBackground\Shell\SimpleDisableKey"))
            {
                key.SetValue("", Module.ApplicationName);
                using (RegistryKey command = key.CreateSubKey("command"))
                {
                    command.SetValue("", "\"" + Application.ExecutablePath + "\"");
                }
            }
        }

        public static DataSet GetLDT()
        {
            LDT = null;
            if (File.Exists(frmMain.SettingsFilepath))
            {
                var ds = new DataSet();
                ds.ReadXml(frmMain.SettingsFilepath);
                if (ds.Tables.Count > 0) LDT = ds;
            }
            return LDT;
        }

        /// <summary>
        /// The normal start: the main window, hidden for /hide, which then applies the saved
        /// rules as it loads.
        /// </summary>
        public static void DisplayContextMenu()
        {
            new frmMain(ArgsHelper.IsHidden);
            Application.Run(frmMain.Instance);
        }
    }

    class ExceptionHandlersHelper
    {
        public static void AddUnhandledExceptionHandlers()
        {
            Application.ThreadException += (s, e) => Module.ShowError("An error occured !", e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Module.WriteToLog("An error occured ! " + e.ExceptionObject);
        }
    }
}
