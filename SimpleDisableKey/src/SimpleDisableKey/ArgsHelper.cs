/*
 * Turns command-line switches into one key-disabling rule and applies it, and reports how the
 * program was started. ExamineArgs stores the arguments in Module.args, or replaces them with
 * arguments read from a UTF-16 temp file through SplitArguments. It then fills a fresh row of
 * frmMain.Instance.dt with defaults, overwrites columns switch by switch using GetParameter, adds
 * the row and calls DisableKeys. The Is* properties scan whatever Module.args currently holds, so
 * they reflect the last assignment made there. IsFromCommandLine combines them and sets
 * Module.IsCommandLine as a side effect.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace SimpleDisableKey
{
    class ArgsHelper
    {

        /// <summary>
        /// Returns false only when an exception is caught, and true otherwise, including when there
        /// are no arguments. Because parsing happens before Rows.Add, one bad switch means no row
        /// is added and DisableKeys is not called.
        /// </summary>
        public static bool ExamineArgs(String[] args)
        {
            // With no arguments, Module.args keeps its previous value and no form or row is
            // created.
            if (args.Length == 0) return true;

            // Module.args is assigned before the temp-file check so that the switch loop and the
            // Is* properties see the raw arguments even when no temp file is given.
            Module.args = args;

            try
            {
                // Only the first argument is checked for a temp file. If it is present, the file
                // contents fully replace the arguments and any other command-line arguments are
                // dropped.
                if (args[0].ToLower().Trim().StartsWith("-tempfile:"))
                {
                    // GetParameter splits at the first colon, which is the one after "tempfile". A
                    // path such as C:\x.txt therefore keeps its drive colon.
                    string tempFile = GetParameter(args[0]);
                    // The file is decoded as UTF-16 (Encoding.Unicode), so a file written in
                    // another encoding yields different text to split.
                    using (StreamReader streamReader = new StreamReader(tempFile, System.Text.Encoding.Unicode))
                    {
                        String st = streamReader.ReadToEnd();
                        args = SplitArguments(st);
                        Module.args = args;
                    }
                }
                // The switches, from the command line or from the temporary file, are read here.
                {
                Module.IsCommandLine = true;
                // The row comes from the new form's own table, so it has that table's columns.
                // Every column is given a default so the row is complete even if no switch touches
                // it. A keycode of -1 stands for no key chosen.
                frmMain.Instance = new frmMain(true);
                System.Data.DataRow row = frmMain.Instance.dt.NewRow();
                row["keycode"] = -1;
                row["ctrl"] = false;
                row["alt"] = false;
                row["altgr"] = false;
                row["shift"] = false;
                row["win"] = false;
                row["apps"] = false;
                row["disablemode"] = 0;
                row["dprogram"] = "";
                row["dschedulestart"] = "";
                row["dscheduleend"] = "";
                row["dscheduleday"] = "";
                row["shoulddisable"] = false;
                row["allmodifiers"] = false;
                row["mouse"] = "";
                row["state"] = 0;
                row["haskeyranges"] = false;
                row["includekeyranges"] = null ;
                row["excludekeyranges"] = null ;
                row["strincludekeyranges"] = "";
                row["strexcludekeyranges"] = "";
				row["timeperiod"] = false;
                row["timeperiodpresses"] = 0 ;
                row["timeperiodseconds"] = 0;
                row["specificwordstxt"] = "";
                row["specificwordsguid"] = "";
                

                // Each argument is tested against the branches in order, and the first match wins.
                // Matching is case-insensitive and prefix-based, and accepts both "/" and "-". A
                // repeated switch overwrites the earlier value, and unrecognized arguments are
                // ignored.
                for (int i = 0; i < Module.args.Length; i++)
                {
                    if (Module.args[i].ToLower().StartsWith("/state:") || Module.args[i].ToLower().StartsWith("-state:"))
                    {
                        row["state"] = int.Parse(GetParameter(Module.args[i]));
                    }
                    else if (Module.args[i].ToLower().StartsWith("/timeperiodpresses:") || Module.args[i].ToLower().StartsWith("-timeperiodpresses:"))
                    {
                        // Either time-period switch turns timeperiod on. The other count keeps its
                        // default of 0 unless it is also given.
                        row["timeperiodpresses"] = int.Parse(GetParameter(Module.args[i]));
						row["timeperiod"] = true;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/timeperiodseconds:") || Module.args[i].ToLower().StartsWith("-timeperiodseconds:"))
                    {
                        row["timeperiodseconds"] = int.Parse(GetParameter(Module.args[i]));
                        row["timeperiod"] = true;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/includekeys:") || Module.args[i].ToLower().StartsWith("-includekeys:"))
                    {
                        // Each character of the list is stored as its UTF-16 code, joined with
                        // commas. For example, "ab1" becomes "97,98,49". An empty list still sets
                        // haskeyranges.
                        string s = GetParameter(Module.args[i]);
                        string str = "";
                        for (int k = 0; k < s.Length; k++)
                        {
                            int charCode = s[k];
                            if (k == s.Length - 1)
                            {
                                str += charCode.ToString();
                            }
                            else
                            {
                                str += charCode.ToString() + ",";
                            }
                        }

                        row["strincludekeyranges"] = str;
                        row["haskeyranges"] = true;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/excludekeys:") || Module.args[i].ToLower().StartsWith("-excludekeys:"))
                    {
                        // Uses the same encoding as includekeys, for example "xyz" becomes
                        // "120,121,122", and it also sets haskeyranges.
                        string s = GetParameter(Module.args[i]);
                        string str = "";
                        for (int k = 0; k < s.Length; k++)
                        {
                            int charCode = s[k];
                            if (k == s.Length - 1)
                            {
                                str += charCode.ToString();
                            }
                            else
                            {
                                str += charCode.ToString() + ",";
                            }
                        }

                        row["strexcludekeyranges"] = str;
                        row["haskeyranges"] = true;
                        
                    }
                    else if (Module.args[i].ToLower().StartsWith("/keycode:") || Module.args[i].ToLower().StartsWith("-keycode:"))
                    {
                        row["keycode"] = int.Parse(GetParameter(Module.args[i]));
                    }
                    else if (Module.args[i].ToLower().StartsWith("/mouse:") || Module.args[i].ToLower().StartsWith("-mouse:"))
                    {
                        row["mouse"] = GetParameter(Module.args[i]);
                        // A keycode of -2 marks a mouse rule. A later /keycode, /hexkeycode or
                        // /vkcode in the same arguments overwrites this, because the branches
                        // assign in argument order.
                        row["keycode"] = -2;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/hexkeycode:") || Module.args[i].ToLower().StartsWith("-hexkeycode:"))
                    {
                        // The value is parsed as plain hexadecimal, so "1B" gives 27.
                        // NumberStyles.HexNumber does not accept a "0x" prefix, so that form
                        // throws and ends in the catch block.
                        row["keycode"] = int.Parse(GetParameter(Module.args[i]), System.Globalization.NumberStyles.HexNumber);
                    }
                    else if (Module.args[i].ToLower().StartsWith("/vkcode:") || Module.args[i].ToLower().StartsWith("-vkcode:"))
                    {
                        // The key lookup only works after AddColumns and then AddKeys have filled
                        // the select-key form's data, so both are called before
                        // GetKeyCodeFromVkCode.
                        frmSelectKey fk = new frmSelectKey();
						fk.AddColumns();
                        fk.AddKeys();
                        row["keycode"] = fk.GetKeyCodeFromVkCode(GetParameter(Module.args[i]));
                    }
                    else if (Module.args[i].ToLower().StartsWith("/schstart:") || Module.args[i].ToLower().StartsWith("-schstart:"))
                    {
                        row["dschedulestart"] = GetParameter(Module.args[i]);
                        // Any schedule switch sets disablemode 2, and /program sets 1. If both
                        // kinds are given, the one that appears last decides the mode.
                        row["disablemode"] = 2;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/schend:") || Module.args[i].ToLower().StartsWith("-schend:"))
                    {
                        row["dscheduleend"] = GetParameter(Module.args[i]);
                        row["disablemode"] = 2;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/schday:") || Module.args[i].ToLower().StartsWith("-schday:"))
                    {
                        row["dscheduleday"] = GetParameter(Module.args[i]);
                        row["disablemode"] = 2;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/program:") || Module.args[i].ToLower().StartsWith("-program:"))
                    {
                        string progExe = GetParameter(Module.args[i]);
						// The extension is compared case-insensitively and removed. For example,
						// "Notepad.EXE" is stored as "Notepad".
						if( progExe.ToLower().EndsWith(".exe")) {
							progExe = progExe.Substring(0,progExe.Length-".exe".Length);
						}
                        row["dprogram"] = progExe;
                        row["disablemode"] = 1;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/ctrl") || Module.args[i].ToLower().StartsWith("-ctrl"))
                    {
                        row["ctrl"] = true;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/shift") || Module.args[i].ToLower().StartsWith("-shift"))
                    {
                        row["shift"] = true;
                    }
                    else if ((Module.args[i].ToLower().StartsWith("/alt") || Module.args[i].ToLower().StartsWith("-alt")) && !Module.args[i].ToLower().Substring(1).StartsWith("altgr"))
                    {
                        row["alt"] = true;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/altgr") || Module.args[i].ToLower().StartsWith("-altgr"))
                    {
                        row["altgr"] = true;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/win") || Module.args[i].ToLower().StartsWith("-win"))
                    {
                        row["win"] = true;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/apps") || Module.args[i].ToLower().StartsWith("-apps"))
                    {
                        row["apps"] = true;
                    }
					else if (Module.args[i].ToLower().StartsWith("/allmodifiers") || Module.args[i].ToLower().StartsWith("-allmodifiers"))
                    {
                        row["allmodifiers"] = true;
                    }
                    else if (Module.args[i].ToLower().StartsWith("/specificwords:") || Module.args[i].ToLower().StartsWith("-specificwords:"))
                    {
                        string txt = GetParameter(Module.args[i]);
                        row["specificwordstxt"] = txt;
                        // A new GUID is generated on every parse, so two runs with the same words
                        // get different identifiers.
                        row["specificwordsguid"] = System.Guid.NewGuid().ToString();
                    }
                    else if (Module.args[i].ToLower() == "/h" || Module.args[i].ToLower() == "-h" || Module.args[i].ToLower() == "-?" || Module.args[i].ToLower() == "/?")
                    {
                        // The help switches must match exactly, not by prefix. ShowCommandUsage
                        // shows the text and ends the process with exit code 0, so no row is
                        // added.
                        ShowCommandUsage();
                        System.Environment.Exit(0);
                        return true;
                    }
                }

                // This is reached only after every argument has parsed. The rule is added as one
                // row and then applied together with the rest of the table by DisableKeys.
                frmMain.Instance.dt.Rows.Add(row);


                
                frmMain.Instance.DisableKeys();
                }
                
            }
            catch (Exception E)
            {
                // Catches failures such as a non-numeric /keycode or an unreadable temp file. The
                // full exception text is passed to the error display.
                Module.ShowError("Error could not parse Arguments !", E.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the text after the first colon and strips one pair of matching quotes. For
        /// example, "/program:'my app.exe'" gives "my app.exe". A trailing colon, or a value made
        /// of just a quote pair or a single quote character, gives "". Mixed quotes such as 'x" are
        /// left as they are, because &amp;&amp; binds before ||.
        /// </summary>
        private static string GetParameter(String arg)
        {
            int i = arg.IndexOf(":");
			if( i == arg.Length-1) return "";
            string value = arg.Substring(i + 1);

            if (value.StartsWith("\"") && value.EndsWith("\"") || value.StartsWith("'") && value.EndsWith("'"))
            {
                if (value.Length > 2)
                {
                    value = value.Substring(1, value.Length - 2);
                }
                else
                {
                    value = "";
                }
            }

            return value;
        }

        /// <summary>
        /// Splits a line the way a shell would, but by rewriting characters. Each quote toggles its
        /// mode and becomes a separator, as does every space outside quotes. Empty pieces are then
        /// dropped. For example, `/ctrl "a b"` gives "/ctrl" and "a b", while `/program:"my app"`
        /// gives "/program:" and "my app" as two entries. Existing newlines in the text also act as
        /// separators.
        /// </summary>
        public static String[] SplitArguments(string commandLine)
        {
            char[] parmChars = commandLine.ToCharArray();
            bool inDoubleQuote = false;
            bool inSingleQuote = false;
            for (int index = 0; index < parmChars.Length; index++)
            {
                // A double quote inside single quotes is kept as a literal character, and the
                // reverse holds for single quotes. Because a matched quote is already replaced by
                // '\n', the later checks in the same pass do not see it.
                if (parmChars[index] == '"' && !inSingleQuote)
                {
                    inDoubleQuote = !inDoubleQuote;
                    parmChars[index] = '\n';
                }
                if (parmChars[index] == '\'' && !inDoubleQuote)
                {
                    inSingleQuote = !inSingleQuote;
                    parmChars[index] = '\n';
                }
                if (!inSingleQuote && !inDoubleQuote && parmChars[index] == ' ')
                    parmChars[index] = '\n';
            }
            return (new string(parmChars)).Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Never returns to the caller, because it exits the process with code 0 right after
        /// showing the text.
        /// </summary>
        public static void ShowCommandUsage()
        {
            string usage = GetCommandUsage();
            Module.ShowMessage(usage);
            System.Environment.Exit(0);
        }


        /// <summary>
        /// Returns fixed help text. In the verbatim literal, each doubled quote appears as a single
        /// quote in the output.
        /// </summary>
        public static string GetCommandUsage()
        {

            string usage = @"Disable keys or mouse.

SimpleDisableKey.exe [/keycode:KEY_CODE]
[/hexkeycode:HEX_KEY_CODE]
[/vkcode:VKCODE]
[/ctrl]
[/shift]
[/alt]
[/altgr]
[/win]
[/apps]
[/allmodifiers]
[/program:PROGRAM_EXE_NAME]
[/schday:SCHEDULE_DAYS]
[/schstart:SCHEDULE_START_DATE]
[/schend:SCHEDULE_END_DATE]
[/state:KEY_STATE]
[/mouse:MOUSE_DISABLE_SETTINGS]
[/includekeys:INCLUDE_KEYS_LIST]
[/excludekeys:EXCLUDE_KEYS_LIST]
[/timeperiodseconds:TIMEPERIODSECONDS]
[/timeperiodpresses:TIMEPERIODPRESSES]
[/specificwords:SPECIFIC_WORDS_VALUE]
[/hide
[/enableall
[/?]


keycode : keycode of key that will get disabled.
hexkeycode : hexademical keycode value (as it is in the ""Select Key"" screen).
vkcode : vkcode of key that will get disabled.
/ctrl : Key combination includes the Control key
/shift : Key combination includes the Shift key
/alt : Key combination includes the Alt key
/altgr : Key combination includes the AltGr key
/win : Key combination includes the Windows key
/apps : Key combination includes the apps key
/allmodifiers : Key combination includes All modifiers
program : disable for specific program.
schday : Schedule Day (three letters for each day) e.g. MonTueWedFri .
schstart : Schedule start date file time e.g. ""3/14/2010 2:30:00 AM"".
schend : Schedule end date file time e.g. ""3/14/2010 2:30:00 AM"".
state : key state for numlock key e.t.c. 1 is on 2 off.
mouse : mouse disable settings e.g. LEFTBUTTON|RIGHTBUTTON|LEFTD|RIGHTD e.t.c.
includekeys : include keys list e.g. ""abcde012""
excludekeys : exclude keys list e.g. ""abcde012""
timeperiodpresses : allow only N presses for specified time period
timeperiodseconds : the time period in seconds
specificwords :  allow only to type specific words
/hide : run the application in hidden mode
/enableall enable all keys and mouse
/? : show help
";
        
            return usage;


        }




        /// <summary>
        /// Once it finds a match, it caches true in Module.IsFromWindowsExplorer, so later calls
        /// skip the checks. It is true when the first argument contains "-tempfile:" anywhere, or
        /// names an existing file or folder. It reads Module.args.Length without a null check, so
        /// Module.args must already be assigned.
        /// </summary>
        public static bool IsFromWindowsExplorer
        {
            get
            {
                if (Module.IsFromWindowsExplorer) return true ;
                else if(Module.args.Length !=0 && ( Module.args[0].ToLower().Trim().Contains("-tempfile:") || File.Exists(Module.args[0]) || Directory.Exists(Module.args[0]))){
                    Module.IsFromWindowsExplorer = true;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns false for missing or empty arguments, for "/hide" or "-hide", and for any of the
        /// window-mode switches. Only when none of these apply does it set Module.IsCommandLine and
        /// return true.
        /// </summary>
        public static bool IsFromCommandLine
        {
            get
            {

                if (Module.args == null || Module.args.Length == 0)
                {
                    return false;
                }
                else
                {
                    for (int i = 0; i < Module.args.Length; i++)
                    {
                        // This check trims, lowercases and compares the whole argument, so
                        // "/hide:x" does not count as hiding here.
                        if (Module.args[i].Trim().ToLower() == "/hide" || Module.args[i].Trim().ToLower() == "-hide" )
                        {
                            return false;
                        }
                    }

                    // The window-mode properties only recognize the slash form, so "-minimized"
                    // does not stop the command-line path while "-hide" does.
                    if( IsFormBorderNone || IsMinimized || IsNotMain || IsNovisible || IsRedisable || IsTaskBar)
                        return false;

                    Module.IsCommandLine = true;
                    return true;

                }
            }
        }

        /// <summary>
        /// This and the following flag properties return false when Module.args is null. They match
        /// only the exact slash form after trimming and lowercasing, so "/Minimized " counts but
        /// "-minimized" does not.
        /// </summary>
        public static bool IsMinimized
        {
            get
            {

                if (Module.args == null) return false;
                for (int i = 0; i < Module.args.Length; i++)
                {
                    if (Module.args[i].ToLower().Trim() == "/minimized")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Accepts only "/hide", while IsFromCommandLine also treats "-hide" as hidden, so the two
        /// can disagree on "-hide".
        /// </summary>
        public static bool IsHidden
        {
            get
            {

                if (Module.args == null) return false;
                for (int i = 0; i < Module.args.Length; i++)
                {
                    if (Module.args[i].ToLower().Trim() == "/hide")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// This flag is one of the six that IsFromCommandLine checks. Any one of them being true
        /// makes that property return false.
        /// </summary>
        public static bool IsRedisable
        {
            get
            {

                if (Module.args == null) return false;
                for (int i = 0; i < Module.args.Length; i++)
                {
                    if (Module.args[i].ToLower().Trim() == "/redisable")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the same exact-match rule, and is also one of the switches that IsFromCommandLine
        /// checks.
        /// </summary>
        public static bool IsNovisible
        {
            get
            {

                if (Module.args == null) return false;
                for (int i = 0; i < Module.args.Length; i++)
                {
                    if (Module.args[i].ToLower().Trim() == "/novisible")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the same exact-match rule as the other flags; "/taskbar" likewise stops the
        /// command-line path.
        /// </summary>
        public static bool IsTaskBar
        {
            get
            {

                if (Module.args == null) return false;
                for (int i = 0; i < Module.args.Length; i++)
                {
                    if (Module.args[i].ToLower().Trim() == "/taskbar")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the same exact-match rule; "/formbordernone" is listed first in the check inside
        /// IsFromCommandLine.
        /// </summary>
        public static bool IsFormBorderNone
        {
            get
            {

                if (Module.args == null) return false;
                for (int i = 0; i < Module.args.Length; i++)
                {
                    if (Module.args[i].ToLower().Trim() == "/formbordernone")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the same exact-match rule; "/notmain" also makes IsFromCommandLine return false.
        /// </summary>
        public static bool IsNotMain
        {
            get
            {
                if (Module.args == null) return false;

                for (int i = 0; i < Module.args.Length; i++)
                {
                    if (Module.args[i].ToLower().Trim() == "/notmain")
                    {
                        return true;
                    }
                }
                return false;


            }
        }

       

    }
}
