/*
 * Holds the application's shared static state and helpers: name, version and web-address strings,
 * command-line flags, message and error dialogs that write to the console instead when
 * IsCommandLine is set, number and path conversions, and registry and settings-file checks. Other
 * code reads and sets these fields directly, so no instance is ever created. RunAdminAction hands
 * a command to another process by writing a request file into a folder whose path comes from the
 * registry, then polls for a matching result file. The remaining members are independent utilities
 * and Win32 imports from user32 and shell32.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.IO;
using System.Configuration;
using System.Runtime.InteropServices;
using SimpleDisableKey.Properties;
using System.Data.Common;
using SimpleDisableKey;
using System.Web;
using System.Data;

namespace SimpleDisableKey
{
    class Module
    {
        #region General


        // COMMON
        public static string ApplicationName = "Simple Disable Key";
        public static string Version = "12.15";
        public static string Ver = "6";
        /// <summary>
        /// Static field initializers run in textual order, so ApplicationName and Version must stay
        /// declared above this line; if either were moved below, it would still be null here and
        /// would drop out of the concatenated title.
        /// </summary>
        public static string ShortApplicationTitle = ApplicationName + " V" + Version;
        public static string ApplicationTitle = ShortApplicationTitle + " - vendor-site.example";
        public static string VersionURL = "http://www.update-site.example/versions/simple-disable-key.txt";
        public static string DownloadURL = "http://www.vendor-site.example/d/SimpleDisableKey/";
        public static string HelpURL = "http://www.vendor-site.example/simple-disable-key/how-to-use.php";
        public static string LangURL = "http://www.vendor-site.example/simple-disable-key/lang/";
        public static string ProductWebpageURL = "http://www.vendor-site.example/simple-disable-key/";
        public static string BuyURL = "http://www.vendor-site.example/store/buy-simple-disable-key.php";
        public static string RegistrationURL = "http://www.vendor-site.example/registration/registernewcode.simple-disable-key.php";
        public static string TipText = "Easy to use Windows application to disable any key on keyboard  !";
        /// <summary>
        /// The path ends with a separator, so callers can append a file name directly without
        /// Path.Combine.
        /// </summary>
        public static string AppDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SimpleDisableKey\\";

        // Command line arguments
        public static string[] args = null;
        // Temporary files
        public static List<string> GeneratedTemporaryFiles = new List<string>();

        /// <summary>
        /// This cuts the title at the first "V&lt;digits&gt;." match. With Version "12.15" the
        /// title has "V12.", so the bare name before it is returned.
        /// </summary>
        public static string ShortAppName
        {
            get
            {
                Regex regEx = new Regex(@"V\d+\.");
                if (regEx.IsMatch(ShortApplicationTitle))
                {
                    // The match index points at the "V", so Trim removes the space that separates
                    // the name from the version.
                    return ShortApplicationTitle.Substring(0, regEx.Match(ShortApplicationTitle).Index).Trim();
                }
                else
                    return ShortApplicationTitle;
            }
        }
        #endregion

        #region -------------------------- Logging --------------------------
        public static void WriteToLog(string str)
        {
        }
        public static void DebugWrite(string str)
        {
        }
        #endregion


        public static bool IsDebugMode
        {
            get
            {
                // True only when the executable's folder is itself named "debug", compared without
                // regard to case, as in a build output folder.
                return Path.GetFileName(Application.StartupPath).ToLower() == "debug";
            }
        }
        public static string StoreUrl = "http://www.shop-site.example/store/";
        public static string UserDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Free PDF Compress";
        public static string SelectedLanguage = "en-US";

        /// <summary>
        /// Splits both paths on the separator, counts how many leading segments match without
        /// regard to case, then writes ".." for each remaining segment of mainDirPath followed by
        /// the remaining segments of the file path. Example: "C:\a\b" and "C:\a\c\f.txt" share 2
        /// segments, so the result is "..\c\f.txt".
        /// </summary>
        public static string GetRelativePath(string mainDirPath, string absoluteFilePath)
        {
            string[] firstPathParts =
                mainDirPath.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
            string[] secondPathParts =
                absoluteFilePath.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);

            int sameCounter = 0;
            for (int i = 0; i < Math.Min(firstPathParts.Length, secondPathParts.Length); i++)
            {
                if (!firstPathParts[i].ToLower().Equals(secondPathParts[i].ToLower()))
                    break;
                sameCounter++;
            }

            // With no common first segment, such as paths on two different drives, no relative
            // form exists and the input is returned unchanged.
            if (sameCounter == 0)
            {
                return absoluteFilePath;
            }

            string newPath = String.Empty;
            for (int i = sameCounter; i < firstPathParts.Length; i++)
            {
                if (i > sameCounter)
                    newPath += Path.DirectorySeparatorChar;
                newPath += "..";
            }
            // When mainDirPath is itself a prefix of the file path, no ".." is written, so "C:\a"
            // with "C:\a\x.txt" gives ".\x.txt".
            if (newPath.Length == 0)
                newPath = ".";

            for (int i = sameCounter; i < secondPathParts.Length; i++)
            {
                newPath += Path.DirectorySeparatorChar;
                newPath += secondPathParts[i];
            }
            return newPath;
        }

        public static bool IsCommandLine = false;
        public static bool IsFromWindowsExplorer = false;

        public static void ShowMessage(string msg)
        {
            // Only the empty string is skipped; a null message is not equal to string.Empty and
            // goes on to TranslateHelper.
            if (msg == string.Empty) return;
            if (Module.IsCommandLine)
            {
                Console.WriteLine(TranslateHelper.Translate(msg));
            }
            else
            {
                MessageBox.Show(TranslateHelper.Translate(msg));
            }
        }

        public static DialogResult ShowQuestionDialog(string msg, string caption)
        {
            // Button2 makes No the default, so pressing Enter declines.
            return MessageBox.Show(TranslateHelper.Translate(msg), TranslateHelper.Translate(caption), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }
        public static void ShowError(Exception ex)
        {
            ShowError("Error", ex);
        }
        /// <summary>
        /// Unlike ShowMessage and the question dialogs, this text is not passed through
        /// TranslateHelper, and any exception thrown while showing the box is swallowed.
        /// </summary>
        public static void ShowError(string msg)
        {
            if (IsCommandLine)
            {
                Console.WriteLine("Error:" + msg);
            }
            else
            {
                try
                {
                    MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch{}
            }
        }
        /// <summary>
        /// The exception's Message is appended after a blank line; the stack trace is not shown.
        /// </summary>
        public static void ShowError(string msg, Exception ex)
        {
            ShowError(msg + "\n\n" + ex.Message);
        }
        public static void ShowError(string msg, string exstr)
        {
            ShowError(msg + "\n\n" + exstr);
        }
        public static DialogResult ShowQuestionDialogYesFocus(string msg, string caption)
        {
            // Same as ShowQuestionDialog except that Yes is the default button.
            return MessageBox.Show(TranslateHelper.Translate(msg), TranslateHelper.Translate(caption), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }
        public static DialogResult ShowQuestionDialogWithCancelYesFocus(string msg, string caption)
        {
            // Adds a Cancel button, so callers must handle DialogResult.Cancel as well as Yes and
            // No.
            return MessageBox.Show(TranslateHelper.Translate(msg), TranslateHelper.Translate(caption), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }
        


        #region app exit
        public static void CurrentDomain_ProcessExit(object sender, System.EventArgs e)
        {
        }
        #endregion


        /// <summary>
        /// Writes args into a new GUID-named .cmd file in a folder read from the registry, then
        /// waits for another process to create the same name with ".res" appended. A result file
        /// reading exactly "True" yields true; any other content yields false; either way the
        /// result file is deleted. If no result appears within the time limit the method returns
        /// false. The .cmd request file itself is left in place by this method.
        /// </summary>
        public static bool RunAdminAction(string args)
        {
            var dir = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "CommonAppData");

            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            var guid = System.Guid.NewGuid().ToString();

            var filepath = Path.Combine(dir, guid + ".cmd");

            // The request file is written only after the folder exists; the GUID name keeps
            // concurrent requests from overwriting each other.
            File.WriteAllText(filepath, args);

            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // Checks every half second for about 15 seconds; exceptions inside the loop, such as
            // the result file still being locked by its writer, are swallowed and the next pass
            // retries.
            while (sw.Elapsed.Seconds < (15))
            {
                System.Threading.Thread.Sleep(500);

                try {

                    if (File.Exists(filepath + ".res"))
                    {
                        // A further half-second pause comes before reading, giving the writer time
                        // to finish the file.
                        System.Threading.Thread.Sleep(500);

                        // The comparison is exact and case-sensitive against "True", so "true" or
                        // a trailing newline counts as failure.
                        if (File.ReadAllText(filepath + ".res") == Boolean.TrueString)
                        {
                            try
                            {
                                var fi = new System.IO.FileInfo(filepath + ".res");
                                fi.Attributes = System.IO.FileAttributes.Normal;
                                fi.Delete();
                            }
                            catch { }

                            return true;
                        }
                        else
                        {
                            try
                            {
                                var fi = new System.IO.FileInfo(filepath + ".res");
                                fi.Attributes = System.IO.FileAttributes.Normal;
                                fi.Delete();
                            }
                            catch { }
                            
                            return false;
                        }
                    }
                }
                catch { }
            }

            // Reached only when no result file appeared in time.
            return false;
        }
        /// <summary>
        /// Runs AdminActions.exe from the application folder with a hidden window and blocks until
        /// it exits, mapping exit code 0 to true and any other code, or any exception such as a
        /// missing executable, to false.
        /// </summary>
        public static bool RunAdminActionOld(string args)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = Application.StartupPath + @"\AdminActions.exe";
                p.StartInfo.Arguments = args;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();



                System.Threading.Thread.Sleep(300);
                // Application.DoEvents keeps the UI message loop pumping while waiting, so the
                // calling window stays responsive but this loop keeps the CPU busy until the
                // process ends.
                while (!p.HasExited)
                {
                    Application.DoEvents();

                }

                // The process is released once its exit code is read.
                int exitCode = p.ExitCode;
                p.Dispose();
                if (exitCode != 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch
            {
                return false;
            }
        }

        #region OS mode

        /// <summary>
        /// Caches the result of the Modex64 check: -1 before the first read, then 0 or 1.
        /// </summary>
        public static int _Modex64 = -1; // '-1 undefined   ' 0 NOT x64 ' 1 is x64
        public static bool Modex64
        {
            get
            {
                if (_Modex64 == -1)
                {
                    // An IntPtr is 8 bytes only in a 64-bit process, so this reports the bitness
                    // of the running process; the answer is stored so later reads skip the check.
                    if (Marshal.SizeOf(typeof(IntPtr)) == 8)
                    {
                        _Modex64 = 1;
                        return true;
                    }
                    else
                    {
                        _Modex64 = 0;
                        return false;
                    }
                }
                else if (_Modex64 == 1)
                {
                    return true;
                }
                else if (_Modex64 == 0)
                {
                    return false;
                }
                else
                    return false;
            }
        }
        #endregion


        #region command line related
        /// <summary>
        /// True when any command-line argument equals "-subdirs" or "/subdirs" after trimming,
        /// compared without regard to case; Module.args must already be set.
        /// </summary>
        public static bool CmdAddSubdirectories
        {
            get
            {
                for (int i = 0; i < Module.args.Length; i++)
                {
                    if (args[i].ToLower().Trim() == "-subdirs" || args[i].ToLower().Trim() == "/subdirs")
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion


        #region File methods
        /// <summary>
        /// Only constructs a FileInfo, which does not touch the disk, so the file need not exist;
        /// the name is rejected only when the constructor throws, for example on invalid path
        /// characters.
        /// </summary>
        public static bool IsLegalFilename(string name)
        {
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(name);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        public static string DecimalToString(decimal dec)
        {
            return DecimalToString(dec, 1);
        }
        /// <summary>
        /// Builds a custom format such as "#0.00" for 2 places, so 3.14159 becomes "3.14"; with 0
        /// places the format is "#0" and no decimal point is written.
        /// </summary>
        public static string DecimalToString(decimal dec, int decimal_places)
        {
            string decimals = "#0";
            if (decimal_places > 0)
                decimals += ".";
            for (int i = 0; i < decimal_places; i++)
            {
                decimals += "0";
            }
            // The en-US culture always writes "." as the decimal point, whatever the machine's
            // regional setting.
            return dec.ToString(decimals, new CultureInfo("en-US")).Replace(",", ".");
        }

        /// <summary>
        /// Accepts "." or "," as the decimal separator, preferring the last "."; a "k" anywhere
        /// multiplies by 1000. Examples: "2k" gives 2000, "3,25" gives 3.25, "1.5k" gives 1.5 ×
        /// 1000 = 1500. Null or empty input gives 0; other non-numeric text makes int.Parse throw.
        /// </summary>
        public static decimal StringToDecimal(string str)
        {
            if (String.IsNullOrEmpty(str)) return 0;

            int pos = str.LastIndexOf(".");
            if (pos < 0)
            {
                pos = str.LastIndexOf(",");
            }
            if (pos < 0)
            {
                // With no separator the whole string, less any "k", is parsed as an integer.
                bool isK = false;
                string strK = str;
                if (strK.ToLower().IndexOf("k") >= 0)
                {
                    isK = true;
                }
                int value = int.Parse(strK.ToLower().Replace("k", ""));
                if (isK)
                    return value * 1000m;
                return value;
            }

            bool isK2 = false;
            string strK2 = str.Substring(0, pos);
            // The "k" is searched for in the full string, so it may follow either the whole part
            // or the fraction, as in "1.5k".
            if (str.ToLower().IndexOf("k") >= 0)
            {
                isK2 = true;
            }
            // The whole part must parse as a plain integer, so thousands separators such as in
            // "1,234.5" make int.Parse throw.
            int wholePart = int.Parse(strK2.ToLower().Replace("k", ""));

            string fractionText = str.Substring(pos + 1, str.Length - pos - 1);

            string fractionDigits = fractionText.ToLower().Replace("k", "");
            int fractionPart = int.Parse(fractionDigits);

            // tens becomes 10 to the power of the fraction's digit count, so the fraction "25"
            // gives 25 / 100 = 0.25 and a leading zero is kept, as in "05" giving 0.05.
            decimal tens = 1;

            for (int i = 0; i < fractionDigits.Length; i++)
            {
                tens = tens * 10;
            }

            decimal fraction = fractionPart / tens;
            // The fraction takes the sign of the whole part, so "-1.5" gives -1 - 0.5.
            if (strK2.Trim().StartsWith("-"))
                fraction = -fraction;
            decimal result = wholePart + fraction;
            if (isK2)
                result = result * 1000;
            return result;
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted LIKE pattern in the bracket style of
        /// DataColumn filter expressions: wildcard and bracket characters are wrapped in brackets
        /// and single quotes are doubled. Example: "50%" becomes "50[%]", and "O'Neil" becomes
        /// "O''Neil".
        /// </summary>
        public static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                switch (c)
                {
                    case ']':
                    case '[':
                    case '%':
                    case '*':
                        sb.Append("[").Append(c).Append("]");
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        public static bool UseSettingsForAllWindowsUsers
        {
            get
            {
                // Always true; there is no setting behind this property.
                return true;
            }
        }

        /// <summary>
        /// Reads HKLM's Run key without write access and reports whether a value named after
        /// ApplicationName with its spaces removed is present; a missing key or any exception, such
        /// as a registry permission error, gives false.
        /// </summary>
        public static bool IsRunWindowsStartupLocalMachine
        {
            get
            {
                RegistryKey key = Registry.LocalMachine;
                try
                {
                    key = key.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", false);

                    if (key != null)
                    {
                        if (key.GetValue(ApplicationName.Replace(" ", "")) != null)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    // The finally block closes whichever key object key holds at that point.
                    if (key != null)
                    {
                        key.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Captures the path of the per-user configuration file, calls Upgrade and Save on the
        /// settings, then deletes the file at that path. Returns false if any step throws.
        /// </summary>
        public static bool DeleteApplicationSettingsFile()
        {
            try
            {
                String localpath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                Settings.Default.Upgrade();
                Settings.Default.Save();
                var fi = new System.IO.FileInfo(localpath);
                // Resetting the attributes to Normal first means a read-only or hidden flag does
                // not stop the delete.
                fi.Attributes = System.IO.FileAttributes.Normal;
                fi.Delete();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region Win DLL

        /// <summary>
        /// Win32 imports called from elsewhere in the program; they return raw handles, HRESULTs or
        /// flags and are passed the caller's values unchecked.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();
        
        [DllImport("user32.dll")]
        public static extern IntPtr SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern Boolean BringWindowToTop(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);


        /// <summary>
        /// SHParseDisplayName turns a path into a shell item ID list returned through ppidl;
        /// SHOpenFolderAndSelectItems takes a folder ID list plus an array of child item lists to
        /// select.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int SHParseDisplayName([MarshalAs(UnmanagedType.LPWStr)] string pszName, IntPtr pbc, out IntPtr ppidl, uint sfgaoIn, out uint psfgaoOut);

        [DllImport("shell32.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int SHOpenFolderAndSelectItems(IntPtr pidlFolder, uint cidl, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] apidl, uint dwFlags);


        #endregion
    }
}
