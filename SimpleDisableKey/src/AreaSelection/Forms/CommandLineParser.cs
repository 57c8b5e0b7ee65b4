/*
 * Turns command-line arguments into one key or mouse disable rule, and answers flag queries over
 * the stored arguments. Parse first stores the raw array in AppState.U. A leading -tempfile:
 * argument instead reads a UTF-16 file and re-splits its text with SplitArguments into AppState.U.
 * Otherwise the arguments fill one default row in a fresh DisableRuleStore.YI, which is added and
 * passed to BF. The static properties scan AppState.U, so they reflect whatever Parse last stored
 * there, and parse failures go to AppState.WK and yield false.
 */
using System;
using System.Data;

using System.Globalization;
using System.IO;

using System.Management;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using System.Windows.Forms;
using System.Web;

namespace AreaSelection.Forms
{
    class CommandLineParser
    {
        public CommandLineParser()
        {
        }
        /// <summary>
        /// Returns true for an empty array without assigning AppState.U, true after a successful
        /// parse, and false when any step throws, such as int.Parse on non-numeric text or a
        /// missing temp file.
        /// </summary>
        public static bool Parse(String[] args)
        {
            if (args.Length == 0) return true;

			// Stored first so the option loop and the flag properties read the same array.
			AppState.U = args;												//set arguments
			try
			{
                // Only the first argument is checked for -tempfile:, and only in the dash form;
                // the match ignores case and surrounding spaces.
                if (args[0].ToLower().Trim().StartsWith("-tempfile:"))
                {
                    string temppath = arg(args[0]);
                    using (System.IO.StreamReader re = new System.IO.StreamReader(temppath, System.Text.Encoding.Unicode))
                    { 
                        string sc_Ergebnis = re.ReadToEnd();
                        // The file's whole text replaces the argument array; no rule is built on
                        // this path, so the new arguments are seen only through AppState.U.
                        args = SplitArguments(sc_Ergebnis);
                        AppState.U = args;
                    }
                }
                else
                {

                    // Sets AppState.D and replaces DisableRuleStore.YI with a new store before the
                    // row is filled.
                    AppState.D = true;
                    DisableRuleStore.YI = new DisableRuleStore(true);
                    DataRow el = DisableRuleStore.YI.OI.NewRow();
                    // Every column gets a default so absent options still leave a complete row;
                    // keycode -1 stays unless a key or mouse option sets it, and disablemode 0
                    // stays unless a program or schedule option changes it.
                    el["keycode"] = -1; //set defaul keycode -1
                    el["ctrl"] = false;
                    el["alt"] = false;
                    el["altgr"] = false;
                    el["shift"] = false;
                    el["win"] = false;
                    el["apps"] = false;
                    el["disablemode"] = 0;

                    el["dprogram"] = "";
                    el["dschedulestart"] = "";
                    el["dscheduleend"] = "";
                    el["dscheduleday"] = "";
                    el["shoulddisable"] = false;
                    el["allmodifiers"] = false;
                    el["mouse"] = "";
                    el["state"] = 0;
                    el["haskeyranges"] = false;
                    el["includekeyranges"] = null;
                    el["excludekeyranges"] = null;
                    el["strincludekeyranges"] = "";
                    el["strexcludekeyranges"] = "";

                    el["timeperiod"] = false;
                    el["timeperiodpresses"] = 0;
                    el["timeperiodseconds"] = 0;

                    el["specificwordstxt"] = "";
                    el["specificwordsguid"] = "";


                    // Options match by lower-cased prefix in slash or dash form, and the first
                    // matching branch wins; a repeated option overwrites the earlier value, and
                    // arguments matching no branch, such as /hide, are skipped.
                    for (int a1 = 0; a1 < AppState.U.Length; a1++)
                    {
                        if (AppState.U[a1].ToLower().StartsWith("/state:") || AppState.U[a1].ToLower().StartsWith("-state:"))
                        {
                            // State goes through int.Parse, so text like "on" throws and Parse
                            // returns false.
                            el["state"] = int.Parse(arg(AppState.U[a1]));
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/timeperiodpresses:") || AppState.U[a1].ToLower().StartsWith("-timeperiodpresses:"))
                        {

                            // Either time-period option switches timeperiod on; the other count
                            // keeps its default 0 if not given.
                            el["timeperiodpresses"] = int.Parse(arg(AppState.U[a1]));
                            el["timeperiod"] = true;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/timeperiodseconds:") || AppState.U[a1].ToLower().StartsWith("-timeperiodseconds:"))
                        {

                            el["timeperiodseconds"] = int.Parse(arg(AppState.U[a1]));
                            el["timeperiod"] = true;

                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/includekeys:") || AppState.U[a1].ToLower().StartsWith("-includekeys:"))
                        {
                            string sc_s = arg(AppState.U[a1]);
                            string sc_s2 = "";
                            // Each character becomes its UTF-16 code, joined by commas: "ab1"
                            // gives "97,98,49", and an empty value gives an empty string.
                            for (int a2 = 0; a2 < sc_s.Length; a2++)
                            {
                                int a3 = sc_s[a2];
                                if (a2 == sc_s.Length - 1)
                                {
                                    sc_s2 += a3.ToString();
                                }
                                else
                                {
                                    sc_s2 += a3.ToString() + ",";
                                }
                            }
                            el["strincludekeyranges"] = sc_s2;
                            // Set for include or exclude lists alike, even when the list came out
                            // empty.
                            el["haskeyranges"] = true;

                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/excludekeys:") || AppState.U[a1].ToLower().StartsWith("-excludekeys:"))
                        {
                            string sc_s = arg(AppState.U[a1]);
                            string sc_s2 = "";
                            // Same conversion as includekeys, stored in the exclude column.
                            for (int a2 = 0; a2 < sc_s.Length; a2++)
                            {
                                int a3 = sc_s[a2];
                                if (a2 == sc_s.Length - 1)
                                {
                                    sc_s2 += a3.ToString();
                                }
                                else
                                {
                                    sc_s2 += a3.ToString() + ",";
                                }
                            }
                            el["strexcludekeyranges"] = sc_s2;
                            el["haskeyranges"] = true;

                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/keycode:") || AppState.U[a1].ToLower().StartsWith("-keycode:"))
                        {
                            // Decimal only; "/keycode:0x41" throws and Parse returns false.
                            el["keycode"] = int.Parse(arg(AppState.U[a1]));

                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/mouse:") || AppState.U[a1].ToLower().StartsWith("-mouse:"))
                        {
                            el["mouse"] = arg(AppState.U[a1]);
                            // A mouse option forces keycode to -2, but a later keycode, hexkeycode
                            // or vkcode argument still overwrites it, so argument order decides.
                            el["keycode"] = -2;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/hexkeycode:") || AppState.U[a1].ToLower().StartsWith("-hexkeycode:"))
                        {
                            // Bare hex digits: "1B" gives 27; a "0x" prefix makes int.Parse throw.
                            int sc_Ergebnis = int.Parse(arg(AppState.U[a1]), System.Globalization.NumberStyles.HexNumber);
                            el["keycode"] = sc_Ergebnis;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/vkcode:") || AppState.U[a1].ToLower().StartsWith("-vkcode:"))
                        {
                            // LJ and QJ are called on a fresh resolver, in that order, before CJ
                            // yields the keycode from the argument text.
                            VirtualKeyResolver resolver = new VirtualKeyResolver();
                            resolver.LJ();
                            resolver.QJ();
                            int i1 = resolver.CJ(arg(AppState.U[a1]));

                            el["keycode"] = i1;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/schstart:") || AppState.U[a1].ToLower().StartsWith("-schstart:"))
                        {
                            el["dschedulestart"] = arg(AppState.U[a1]);
                            // Any schedule option sets disablemode 2; a later /program: switches
                            // it to 1, and a later schedule option back to 2.
                            el["disablemode"] = 2;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/schend:") || AppState.U[a1].ToLower().StartsWith("-schend:"))
                        {
                            el["dscheduleend"] = arg(AppState.U[a1]);
                            el["disablemode"] = 2;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/schday:") || AppState.U[a1].ToLower().StartsWith("-schday:"))
                        {
                            el["dscheduleday"] = arg(AppState.U[a1]);
                            el["disablemode"] = 2;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/program:") || AppState.U[a1].ToLower().StartsWith("-program:"))
                        {
                            string dprogram = arg(AppState.U[a1]);
                            // A trailing .exe is removed regardless of case: "Notepad.EXE" is
                            // stored as "Notepad".
                            if (dprogram.ToLower().EndsWith(".exe"))
                            {
                                dprogram = dprogram.Substring(0, dprogram.Length - ".exe".Length);
                            }
                            el["dprogram"] = dprogram;
                            el["disablemode"] = 1;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/ctrl") || AppState.U[a1].ToLower().StartsWith("-ctrl"))
                        {
                            // Modifier options are prefix matches with no colon, so "/ctrlx" also
                            // counts.
                            el["ctrl"] = true;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/shift") || AppState.U[a1].ToLower().StartsWith("-shift"))
                        {
                            el["shift"] = true;
                        }
                        else if ((AppState.U[a1].ToLower().StartsWith("/alt") || AppState.U[a1].ToLower().StartsWith("-alt"))
                            && !AppState.U[a1].ToLower().StartsWith("/altgr") && !AppState.U[a1].ToLower().StartsWith("-altgr"))
                        {
                            // "/altgr" also starts with "/alt", so it is excluded here to reach
                            // the altgr branch instead.
                            el["alt"] = true;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/altgr") || AppState.U[a1].ToLower().StartsWith("-altgr"))
                        {
                            el["altgr"] = true;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/win") || AppState.U[a1].ToLower().StartsWith("-win"))
                        {
                            el["win"] = true;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/apps") || AppState.U[a1].ToLower().StartsWith("-apps"))
                        {
                            el["apps"] = true;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/allmodifiers") || AppState.U[a1].ToLower().StartsWith("-allmodifiers"))
                        {
                            el["allmodifiers"] = true;
                        }
                        else if (AppState.U[a1].ToLower().StartsWith("/specificwords:") || AppState.U[a1].ToLower().StartsWith("-specificwords:"))
                        {
                            string specificwordstxt = arg(AppState.U[a1]);

                            el["specificwordstxt"] = specificwordstxt;
                            // Each specificwords option gets a newly generated GUID, so a repeat
                            // replaces both text and GUID.
                            el["specificwordsguid"] = System.Guid.NewGuid().ToString();
                        }
                        else if (AppState.U[a1].ToLower() == "/h" || AppState.U[a1].ToLower() == "-h" ||
                            AppState.U[a1].ToLower() == "-?" || AppState.U[a1].ToLower() == "/?")
                        {
                            // Help needs an exact match, so "/help" is not recognised;
                            // ShowHelpAndExit ends the process after showing the text.
                            ShowHelpAndExit();
                            System.Environment.Exit(0);
                            return true;
                        }
                    }

                    // The row is added only after every argument has been read, then BF is called
                    // on the store.
                    DisableRuleStore.YI.OI.Rows.Add(el);
                    DisableRuleStore.YI.BF();
                }
			}
			catch (Exception e1)
			{
				// Any exception from the whole parse, including file reading and int.Parse, is
				// passed with its full text to AppState.WK.
				AppState.WK("Error could not parse Arguments !", e1.ToString());
				return false;
			}
			return true;
		}
        /// <summary>
        /// Returns the text after the first colon with one pair of matching outer quotes removed:
        /// "/program:'a b'" gives "a b", "/state:" gives "", and "/mouse:\"\"" gives "". With no
        /// colon IndexOf gives -1, so the whole value comes back.
        /// </summary>
        private static String arg(String value)
        {
            int i0 = value.IndexOf(":");
            if (i0 == value.Length - 1) return ""; //no text in arg

            string s = value.Substring(i0 + 1);
            if ((s.StartsWith("\"") && s.EndsWith("\"")) || (s.StartsWith("'") && s.EndsWith("'")))
            {
                // A lone quote character both starts and ends the text, so it too becomes empty.
                if (s.Length > 2)
                {
                    s = s.Substring(1, s.Length - 2);
                }
                else  //just the quote signs ""
                {
                    s = "";
                }
            }
            return s;
        }

        /// <summary>
        /// Marks every separator as '\n' in a copy of the characters, then splits and drops empty
        /// pieces. Quote characters toggle quoting and become separators themselves; spaces
        /// separate only outside quotes, and a single quote inside double quotes, or the reverse,
        /// is kept. Example: "\"/program:my app\" /ctrl" gives "/program:my app" and "/ctrl".
        /// </summary>
        public static String[] SplitArguments(string text)
		{
			char[] chars = text.ToCharArray();
			bool inSingleQuote = false;
			bool inDoubleQuote = false;
            for (int a0 = 0; a0 < chars.Length; a0++)
			{
				if (chars[a0] == '"' && !inSingleQuote)
				{
					inDoubleQuote = !inDoubleQuote; //switch
					chars[a0] = '\n'; //remove quotes
				}
				if (chars[a0] == '\'' && !inDoubleQuote)
				{
					inSingleQuote = !inSingleQuote;//switch
					chars[a0] = '\n'; //remove quotes
				}
				if (inSingleQuote == false && inDoubleQuote == false && chars[a0] == ' ') chars[a0] = '\n';
			}

			return new String(chars).Split(new char[]{'\n'}, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Passes the help text to AppState.BK, then exits the process with code 0.
		/// </summary>
		public static void ShowHelpAndExit()
		{
			string argsinfo = GetHelpText();
			AppState.BK(argsinfo);
			System.Environment.Exit(0);
		}
		/// <summary>
		/// Returns fixed usage text; nothing in it depends on the current arguments.
		/// </summary>
		public static string GetHelpText()
		{
			string status = "Disable keys or mouse.\n\nSimpleDisableKey.exe [/keycode:KEY_CODE]\n[/hexkeycode:HEX_KEY_CODE]\n[/vkcode:VKCODE]\n[/ctrl]\n[/shift]\n[/alt]\n[/altgr]\n[/win]\n[/apps]\n[/allmodifiers]\n[/program:PROGRAM_EXE_NAME]\n[/schday:SCHEDULE_DAYS]\n[/schstart:SCHEDULE_START_DATE]\n[/schend:SCHEDULE_END_DATE]\n[/state:KEY_STATE]\n[/mouse:MOUSE_DISABLE_SETTINGS]\n[/includekeys:INCLUDE_KEYS_LIST]\n[/excludekeys:EXCLUDE_KEYS_LIST]\n[/timeperiodseconds:TIMEPERIODSECONDS]\n[/timeperiodpresses:TIMEPERIODPRESSES]\n[/specificwords:SPECIFIC_WORDS_VALUE]\n[/hide\n[/enableall\n[/?]\n\n\nkeycode : keycode of key that will get disabled.\nhexkeycode : hexademical keycode value (as it is in the \"Select Key\" screen).\nvkcode : vkcode of key that will get disabled.\n/ctrl : Key combination includes the Control key\n/shift : Key combination includes the Shift key\n/alt : Key combination includes the Alt key\n/altgr : Key combination includes the AltGr key\n/win : Key combination includes the Windows key\n/apps : Key combination includes the apps key\n/allmodifiers : Key combination includes All modifiers\nprogram : disable for specific program.\nschday : Schedule Day (three letters for each day) e.g. MonTueWedFri .\nschstart : Schedule start date file time e.g. \"3/14/2010 2:30:00 AM\".\nschend : Schedule end date file time e.g. \"3/14/2010 2:30:00 AM\".\nstate : key state for numlock key e.t.c. 1 is on 2 off.\nmouse : mouse disable settings e.g. LEFTBUTTON|RIGHTBUTTON|LEFTD|RIGHTD e.t.c.\nincludekeys : include keys list e.g. \"abcde012\"\nexcludekeys : exclude keys list e.g. \"abcde012\"\ntimeperiodpresses : allow only N presses for specified time period\ntimeperiodseconds : the time period in seconds\nspecificwords :  allow only to type specific words\n/hide : run the application in hidden mode\n/enableall enable all keys and mouse\n/? : show help\n";

			return status;
		}
		/// <summary>
		/// Once AppState.H is true it stays true and short-circuits; otherwise it turns true when
		/// the first argument contains -tempfile: or names an existing file or directory.
		/// AppState.U must already be set before this is read.
		/// </summary>
		public static bool HasNoValidTarget
		{
			get
			{
				if (AppState.H == true)
				{
					return true;
				}
				// Uses Contains rather than the StartsWith in Parse, so -tempfile: anywhere in the
				// first argument counts.
				if (AppState.U.Length > 0 && (AppState.U[0].ToLower().Trim().Contains("-tempfile:") || File.Exists(AppState.U[0]) || Directory.Exists(AppState.U[0])))
				{
					AppState.H = true;
					return true;
                }

				return false;
			}
		}
		/// <summary>
		/// Reading this has a side effect: returning true also sets AppState.D. It gives false for
		/// no arguments, for any /hide or -hide argument, or when any of the six window flags below
		/// is set.
		/// </summary>
		public static bool IsHiddenMode
		{
			get
			{
				if (AppState.U == null || AppState.U.Length == 0 )
				{
					return false;
				}
                  
                else
                {
                    for (int a0 = 0; a0 < AppState.U.Length; a0++)
                    {
                  
                        if (AppState.U[a0].Trim().ToLower() == "/hide" || AppState.U[a0].Trim().ToLower() == "-hide") {
                            return false;
                        }
                        // Each of these properties scans the whole array itself, so this result
                        // does not depend on the current argument.
                        if (FormBorderNone || IsMinimized || NotMainRequested || NoVisibleRequested || RedisableRequested || TaskbarRequested) {
                            return false;
                        }
                    }
                    AppState.D = true;
                    return true;
                }
			}
		}

		/// <summary>
		/// Like the flag properties below, matches one exact trimmed, lower-cased argument in slash
		/// form only; null arguments give false.
		/// </summary>
		public static bool IsMinimized
		{
			get
			{
				if (AppState.U == null)
				{
					return false;
				}
				for (int a0 = 0; a0 < AppState.U.Length; a0++)
				{
					if (AppState.U[a0].ToLower().Trim() == "/minimized")
					{
						return true;
					}
                    
				}
				return false;
			}
		}
		/// <summary>
		/// Accepts only /hide, while IsHiddenMode also reacts to -hide.
		/// </summary>
		public static bool HideRequested
		{
			get
			{

                if (AppState.U == null)
                {
                    return false;
                }

				for (int a0 = 0; a0 < AppState.U.Length; a0++)
				{
					if (AppState.U[a0].ToLower().Trim() == "/hide")
					{
						return true;
					}
                    
				}
				return false;
			}
		}

          
        /// <summary>
        /// Exact "/redisable" only; the dash form is not recognised.
        /// </summary>
        public static bool RedisableRequested
        {
            get
            {
                if (AppState.U == null)
                {
                    return false;
                }
                for (int a0 = 0; a0 < AppState.U.Length; a0++)
                {
                    if (AppState.U[a0].ToLower().Trim() == "/redisable")
                    {
                        return true;
                    }

                }
                return false;
            }
        }
    
    
		/// <summary>
		/// Exact "/novisible" only.
		/// </summary>
		public static bool NoVisibleRequested
		{
			get
			{
				if (AppState.U == null)
				{
					return false;
				}
				for (int a0 = 0; a0 < AppState.U.Length; a0++)
				{
					if (AppState.U[a0].ToLower().Trim() == "/novisible")
					{
						return true;
					}
                    
				}
				return false;
			}
		}

		public static bool TaskbarRequested
		{
			get
			{
				if (AppState.U == null)
				{
					return false;
				}
				for (int a0 = 0; a0 < AppState.U.Length; a0++)
				{
					if (AppState.U[a0].ToLower().Trim() == "/taskbar")
					{
						return true;
					}
                    
				}
				return false;
			}
		}
		public static bool FormBorderNone
		{
			get
			{
				if (AppState.U == null)
				{
					return false;
				}
				for (int a0 = 0; a0 < AppState.U.Length; a0++)
				{
					if (AppState.U[a0].ToLower().Trim() == "/formbordernone")
					{
						return true;
					}
                    
				}
				return false;
			}
		}
		public static bool NotMainRequested
		{
			get
			{
				if (AppState.U == null)
				{
					return false;
				}
				for (int a0 = 0; a0 < AppState.U.Length; a0++)
				{
					if (AppState.U[a0].ToLower().Trim() == "/notmain")
					{
						return true;
					}
                    
				}
				return false;
			}
		}


	}
}
