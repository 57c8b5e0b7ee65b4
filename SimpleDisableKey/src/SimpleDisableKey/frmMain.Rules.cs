using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AreaSelection.Forms;
using Common;

namespace SimpleDisableKey
{
    /// <summary>
    /// frmMain's state, its start, and the evaluation of the rules against key events.
    /// </summary>
    public partial class frmMain
    {
        public static frmMain Instance = null;
        /// <summary>
        /// The foreground program's file name without extension, in lower case, kept current by
        /// CurrentApplicationFilenameRetriever.
        /// </summary>
        public static string InstantProgramName = "";

        private static string settingsFilepath = null;

        /// <summary>
        /// The rules file: the path that -initapp stores in the machine's registry, or dtv3.xml in
        /// the program's data folder.
        /// </summary>
        public static string SettingsFilepath
        {
            get
            {
                if (settingsFilepath == null)
                {
                    settingsFilepath = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "SettingsFilepath");
                    if (settingsFilepath == string.Empty)
                        settingsFilepath = Path.Combine(Module.AppDataDirectory, "dtv3.xml");
                    // The folder is made here, so that the first save of the rules has a place.
                    Directory.CreateDirectory(Path.GetDirectoryName(settingsFilepath));
                }
                return settingsFilepath;
            }
            set { settingsFilepath = value; }
        }

        public const int WM_HOTKEY = 0x0312;
        public event EventHandler<KeyPressedEventArgs> KeyPressedEvent;

        public DataTable dt;
        public DataSet ds;
        public bool LoadedDataTable = false;
        public bool KeysAreDisabled = false;
        public bool DisableOnLoad = false;
        public bool StartedHidden = false;
        /// <summary>
        /// True while the program asks for its password; keys pass so that it can be typed.
        /// </summary>
        public bool ShowNotify = false;
        /// <summary>
        /// True while the rules are being applied; events pass until that is done.
        /// </summary>
        public bool DisablingKeys = false;
        public bool RegisteredHotKeyStart = false;
        public bool timSetHookEnabled = false;
        public bool LogBlockedEvents = false;
        private bool loaded = false;

        public int HotkeyKeyCode = -1;
        public bool DidSelectedKeyRanges = false;
        public List<int> SelectedIncludeKeyRanges = null;
        public List<int> SelectedExcludeKeyRanges = null;
        public string SelectedStrIncludeKeyRanges = "";
        public string SelectedStrExcludeKeyRanges = "";
        public string SelectedKeyRangesDesc = "";
        /// <summary>
        /// The mouse screen's choice while its rule is added through btnDisableWhen_Click.
        /// </summary>
        private MouseDisableSettings MouseRuleSettings = null;

        public HotKeyHook hook = new HotKeyHook();
        public KeyboardHook keyboardHook;
        public MouseHook mouseHook;
        public HookingProtector HookingProtector;
        public MouseEvaluator MouseEvaluator = new MouseEvaluator();
        public ForegroundWatcher CurrentApplicationFilenameRetriever = new ForegroundWatcher();

        // The key presses counted for the rules' presses per period: "row|key", the first press
        // of the period and the count, one index per entry.
        public List<string> lstKeyPress = new List<string>();
        public List<DateTime> lstKeyPressFirstPress = new List<DateTime>();
        public List<int> lstKeyPressCount = new List<int>();
        public List<string> lstMousePress { get { return MouseEvaluator.lstMousePress; } }
        public List<DateTime> lstMousePressFirstPress { get { return MouseEvaluator.lstMousePressFirstPress; } }
        public List<int> lstMousePressCount { get { return MouseEvaluator.lstMousePressCount; } }

        /// <summary>
        /// The allowed words of each rule that has them, by the rule's specificwordsguid, and what
        /// has been typed of a word so far.
        /// </summary>
        private Dictionary<string, string[]> SpecificWords = new Dictionary<string, string[]>();
        private Dictionary<string, string> SpecificWordsTyped = new Dictionary<string, string>();

        // The modifier keys held down, as the hook has seen them.
        private bool ctrlDown, shiftDown, altDown, altGrDown, winDown, appsDown;

        public frmMain() : this(false)
        {
        }

        public frmMain(bool hidden)
        {
            Instance = this;
            StartedHidden = hidden;
            InitializeComponent();
            LoadConfigTable();
            dataGridView.DataSource = dt;
            ResetHotKeyLists();
            keyboardHook = new KeyboardHook(IsKeyBlocked);
            HookingProtector = new HookingProtector(this);
            SetLowLevelHookTimeOut();
            keyboardHook.Hook();
            CurrentApplicationFilenameRetriever.Start();
            if (hidden)
            {
                ShowInTaskbar = false;
                WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Loads the rules from the settings file (or from what GetLDT loaded) and brings an older
        /// layout up to date; an empty, missing or unreadable file gives an empty table.
        /// </summary>
        public void LoadConfigTable()
        {
            try
            {
                DataSet loaded = ContextMenuHelper.LDT;
                if (loaded == null && File.Exists(SettingsFilepath))
                {
                    loaded = new DataSet();
                    loaded.ReadXml(SettingsFilepath);
                }
                if (loaded != null && loaded.Tables.Count > 0)
                {
                    dt = loaded.Tables[0];
                    UpdateConfigTable();
                }
                else
                {
                    CreateConfigTable();
                }
            }
            catch (Exception ex)
            {
                Module.WriteToLog("Could not read the settings file: " + ex.Message);
                CreateConfigTable();
            }
            LoadedDataTable = true;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            loaded = true;
            Text = Module.ApplicationTitle;
            dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            if (StartedHidden)
                BeginInvoke(new MethodInvoker(Hide));
            // The hidden starts and /redisable apply the saved rules as the window loads.
            if (DisableOnLoad || StartedHidden)
            {
                ApplyRules();
                timSetHookEnabled = true;
            }
            UpdateStatus(false);
        }

        /// <summary>
        /// Applies the rules as they are: "Save and disable" outside stealth mode, the hidden
        /// starts and /redisable. The hotkey timer is stopped and hotkeys are unregistered before
        /// the per-row registration lists are rebuilt; the timer must not walk the lists while
        /// they change.
        /// </summary>
        public void ApplyRules()
        {
            timHotkey.Enabled = false;
            RegisteredHotKeyStart = false;
            ResetHotKeyLists();
            RegisteredHotKeyStart = true;
            DisableKeys();
            timHotkey.Enabled = true;
        }

        /// <summary>
        /// IsRegisteredDrk and RegistereDrkdId are parallel to dt.Rows, with one entry per row at
        /// the same index. Every hotkey is unregistered and every entry starts as unregistered,
        /// with id -1.
        /// </summary>
        private void ResetHotKeyLists()
        {
            UnregisterMyHotKeys(null, null);
            hook.IsRegisteredDrk.Clear();
            hook.RegistereDrkdId.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                hook.IsRegisteredDrk.Add(false);
                hook.RegistereDrkdId.Add(-1);
            }
        }

        /// <summary>
        /// Runs the function on the window's thread when the event arrives on another one. Only a
        /// window that has loaded has a message loop to run it; the console mode has none.
        /// </summary>
        public bool OnUiThread(Func<bool> function)
        {
            if (loaded && InvokeRequired)
                return (bool)Invoke(function);
            return function();
        }

        public void UpdateStatus(bool notify)
        {
            string status = TranslateHelper.Translate(KeysAreDisabled ? "Keys are disabled" : "Keys are enabled");
            lblStatus.Text = status;
            if (notify && !StartedHidden)
                Module.ShowMessage(status);
        }

        public void ApplyLoggingSettings()
        {
            LogBlockedEvents = Module.IsDebugMode;
        }

        public void FillSpecificWordsDictionary()
        {
            SpecificWords.Clear();
            SpecificWordsTyped.Clear();
            foreach (DataRow row in dt.Rows)
            {
                string guid = row["specificwordsguid"].ToString();
                string words = row["specificwordstxt"].ToString();
                if (guid == string.Empty || words.Trim() == string.Empty) continue;
                SpecificWords[guid] = words.ToLower().Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                SpecificWordsTyped[guid] = "";
            }
        }

        public void OnForegroundProgramChanged(object sender, EventArgs e)
        {
            OnUiThread(() => { UpdateShouldDisable(); return true; });
        }

        /// <summary>
        /// Sets each row's shoulddisable from its mode: 0 always, 1 while its program is in the
        /// foreground, 2 inside the schedule's daily times on its days, 3 between the time
        /// period's dates. Modes 2 and 3 with a program also need that program in front.
        /// </summary>
        public void UpdateShouldDisable()
        {
            DateTime now = DateTime.Now;
            foreach (DataRow row in dt.Rows)
            {
                bool should;
                string program = row["dprogram"].ToString().ToLower();
                bool programInFront = program == string.Empty || program == InstantProgramName;
                switch (row["disablemode"].ToString())
                {
                    case "1":
                        should = program != string.Empty && program == InstantProgramName;
                        break;
                    case "2":
                        should = programInFront && IsInSchedule(row, now);
                        break;
                    case "3":
                        DateTime from, to;
                        should = programInFront && DateTime.TryParse(row["fromtimeperioddate"].ToString(), out from)
                            && DateTime.TryParse(row["totimeperioddate"].ToString(), out to) && now >= from && now <= to;
                        break;
                    default:
                        should = true;
                        break;
                }
                if (row["shoulddisable"] == DBNull.Value || (bool)row["shoulddisable"] != should)
                    row["shoulddisable"] = should;
            }
        }

        private static bool IsInSchedule(DataRow row, DateTime now)
        {
            string days = row["dscheduleday"].ToString();
            if (days != string.Empty && days.IndexOf(now.DayOfWeek.ToString().Substring(0, 3)) < 0)
                return false;
            TimeSpan start = ScheduleTime(row["dschedulestart"].ToString(), TimeSpan.Zero);
            TimeSpan end = ScheduleTime(row["dscheduleend"].ToString(), new TimeSpan(23, 59, 59));
            TimeSpan time = now.TimeOfDay;
            // A schedule whose end is before its start runs over midnight.
            return start <= end ? time >= start && time <= end : time >= start || time <= end;
        }

        /// <summary>
        /// The time of day of a stored schedule bound: a file time as the dialog writes it, or a
        /// date text as the command line takes it.
        /// </summary>
        private static TimeSpan ScheduleTime(string value, TimeSpan empty)
        {
            long fileTime;
            DateTime date;
            if (long.TryParse(value, out fileTime)) return DateTime.FromFileTime(fileTime).TimeOfDay;
            if (DateTime.TryParse(value, out date)) return date.TimeOfDay;
            return empty;
        }

        /// <summary>
        /// The keyboard hook's question: is this key event blocked by an enabled rule?
        /// </summary>
        public bool IsKeyBlocked(int vk, bool down)
        {
            TrackModifier(vk, down);
            if (!KeysAreDisabled || DisablingKeys || ShowNotify) return false;
            UpdateShouldDisable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (RowBlocksKey(i, dt.Rows[i], vk, down))
                {
                    if (LogBlockedEvents) Module.WriteToLog("Blocked key " + vk + " by rule " + i);
                    return true;
                }
            }
            return false;
        }

        private bool RowBlocksKey(int index, DataRow row, int vk, bool down)
        {
            if (!(bool)row["shoulddisable"]) return false;
            int keycode = (int)row["keycode"];
            bool ctrl = (bool)row["ctrl"], alt = (bool)row["alt"], altgr = (bool)row["altgr"];
            bool shift = (bool)row["shift"], win = (bool)row["win"], apps = (bool)row["apps"];
            if (keycode == -2) return false;
            bool hasKeyRanges = keycode == -3 || (row["haskeyranges"] != DBNull.Value && (bool)row["haskeyranges"]);
            if (keycode == -1 && !hasKeyRanges)
            {
                // A modifiers-only rule blocks its modifier keys, and any key, while all of its
                // modifiers are held.
                if (!(ctrl || alt || altgr || shift || win || apps)) return false;
                if ((ctrl && !ctrlDown) || (alt && !altDown) || (altgr && !altGrDown) || (shift && !shiftDown) || (win && !winDown) || (apps && !appsDown))
                    return false;
            }
            else
            {
                if (hasKeyRanges)
                {
                    // Key ranges: the include list (all keys when empty) less the exclude list.
                    if (!InKeyRange(row["strincludekeyranges"].ToString(), vk, true) || InKeyRange(row["strexcludekeyranges"].ToString(), vk, false))
                        return false;
                }
                else if (keycode != vk)
                {
                    return false;
                }
                bool allmodifiers = row["allmodifiers"] != DBNull.Value && (bool)row["allmodifiers"];
                if (!allmodifiers && (ctrl != ctrlDown || alt != altDown || altgr != altGrDown || shift != shiftDown || win != winDown || apps != appsDown))
                    return false;
            }
            // The toggle state: 1 blocks only while the key is on, 2 only while it is off.
            int state = (int)row["state"];
            if (state != 0)
            {
                bool on = (NativeHooks.GetKeyState(keycode >= 0 ? keycode : vk) & 1) != 0;
                if ((state == 1 && !on) || (state == 2 && on)) return false;
            }
            if (row["mouse"].ToString() != string.Empty && !MouseEvaluator.IsMouseHotKey(row["mouse"].ToString(), row["dprogram"].ToString()))
                return false;
            string guid = row["specificwordsguid"].ToString();
            if (SpecificWords.ContainsKey(guid)) return !AllowedBySpecificWords(guid, vk, down);
            // Presses per period count the key downs; the key ups pass.
            if ((bool)row["timeperiod"]) return down && !IsTimePeriodKeyEnabled(row, index, vk);
            return true;
        }

        /// <summary>
        /// Whether the key is in a list of codes as /includekeys writes it: character codes, so a
        /// letter is listed by its lower or upper case character.
        /// </summary>
        private static bool InKeyRange(string codes, int vk, bool emptyMatches)
        {
            if (codes.Trim() == string.Empty) return emptyMatches;
            foreach (string code in codes.Split(','))
            {
                int c;
                if (int.TryParse(code.Trim(), out c) && (c == vk || (vk >= 65 && vk <= 90 && c == vk + 32)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A rule with specific words lets a letter through only while what is typed is the start
        /// of one of its words; a key that is not a letter or digit ends the word and passes.
        /// </summary>
        private bool AllowedBySpecificWords(string guid, int vk, bool down)
        {
            if (!down) return true;
            bool letter = (vk >= 65 && vk <= 90) || (vk >= 48 && vk <= 57);
            if (!letter)
            {
                SpecificWordsTyped[guid] = "";
                return true;
            }
            string typed = SpecificWordsTyped[guid] + (char)(vk >= 65 ? vk + 32 : vk);
            foreach (string word in SpecificWords[guid])
            {
                if (word.StartsWith(typed))
                {
                    SpecificWordsTyped[guid] = typed;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Presses per period for keys, as MouseEvaluator.IsTimePeriodMouseEnabled does for the
        /// mouse: true while the press is still within the allowed count of its period.
        /// </summary>
        private bool IsTimePeriodKeyEnabled(DataRow row, int index, int vk)
        {
            if (!(bool)row["timeperiod"]) return false;
            int presses = (int)row["timeperiodpresses"];
            int seconds = (int)row["timeperiodseconds"];
            string key = index + "|" + vk;
            int i = lstKeyPress.IndexOf(key);
            if (i < 0)
            {
                lstKeyPress.Add(key);
                lstKeyPressFirstPress.Add(DateTime.Now);
                lstKeyPressCount.Add(1);
                return presses > 0;
            }
            if (lstKeyPressFirstPress[i] + new TimeSpan(0, 0, seconds) >= DateTime.Now)
            {
                if (lstKeyPressCount[i] < presses)
                {
                    lstKeyPressCount[i]++;
                    return true;
                }
                return false;
            }
            lstKeyPressFirstPress[i] = DateTime.Now;
            lstKeyPressCount[i] = 1;
            return presses > 0;
        }

        private void TrackModifier(int vk, bool down)
        {
            switch (vk)
            {
                case 17: case 162: case 163: ctrlDown = down; break;
                case 16: case 160: case 161: shiftDown = down; break;
                case 18: case 164: altDown = down; break;
                case 165: altGrDown = down; break;
                case 91: case 92: winDown = down; break;
                case 93: appsDown = down; break;
            }
        }

        public void UnregisterMyHotKeys(object sender, EventArgs e)
        {
            for (int i = 0; i < hook.IsRegisteredDrk.Count; i++)
                hook.Unregister(Handle, i);
        }

        /// <summary>
        /// Keeps shoulddisable current and registers, as a hotkey, each plain key rule while it
        /// applies, so that Windows hands the combination to this window.
        /// </summary>
        private void timHotkey_Tick(object sender, EventArgs e)
        {
            UpdateShouldDisable();
            if (!RegisteredHotKeyStart) return;
            if (hook.IsRegisteredDrk.Count != dt.Rows.Count)
                ResetHotKeyLists();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                bool plain = (int)row["keycode"] >= 0 && !(bool)row["timeperiod"] && (int)row["state"] == 0 && row["mouse"].ToString() == string.Empty
                    && row["specificwordstxt"].ToString() == string.Empty && !(bool)row["altgr"] && !(bool)row["apps"] && !(row["allmodifiers"] != DBNull.Value && (bool)row["allmodifiers"]);
                bool wanted = KeysAreDisabled && plain && (bool)row["shoulddisable"];
                if (wanted && !hook.IsRegisteredDrk[i])
                {
                    ModifierKeys modifiers = (ModifierKeys)((bool)row["alt"] ? 1 : 0) | (ModifierKeys)((bool)row["ctrl"] ? 2 : 0) | (ModifierKeys)((bool)row["shift"] ? 4 : 0) | (ModifierKeys)((bool)row["win"] ? 8 : 0);
                    hook.Register(Handle, i, modifiers, (int)row["keycode"]);
                }
                else if (!wanted && hook.IsRegisteredDrk[i])
                {
                    hook.Unregister(Handle, i);
                }
            }
        }

        private void frmMain_KeyPressedEvent(object sender, KeyPressedEventArgs e)
        {
            if (LogBlockedEvents) Module.WriteToLog("Hotkey " + e.Modifier + " " + e.Key);
        }

        /// <summary>
        /// Records this copy in the registry, where a second start finds it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Process current = Process.GetCurrentProcess();
            RegistryHelper.SetKeyValue("Simple Disable Key", "CurrentProc", current.Id.ToString());
            RegistryHelper.SetKeyValue("Simple Disable Key", "CurrentProcStartTime", current.StartTime.ToString());
            timer1.Enabled = false;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            UpdateStatus(false);
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
            if (timSetHookEnabled) HookingProtector.Protect();
        }

        private void tbHotkey_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu) return;
            tbHotkey.Text = e.KeyCode.ToString();
            HotkeyKeyCode = (int)e.KeyCode;
            DidSelectedKeyRanges = false;
        }

        private void btnClearKey_Click(object sender, EventArgs e)
        {
            tbHotkey.Text = "";
            HotkeyKeyCode = -1;
            DidSelectedKeyRanges = false;
        }

        private void btnDisableMouse_Click(object sender, EventArgs e)
        {
            var f = new frmDisableMouse();
            if (f.ShowDialog() != DialogResult.OK) return;
            string hotkeyText = tbHotkey.Text;
            int keyCode = HotkeyKeyCode;
            try
            {
                tbHotkey.Text = TranslateHelper.Translate("Mouse");
                HotkeyKeyCode = -2;
                MouseRuleSettings = f.MouseDisableSettings;
                btnDisableWhen_Click(sender, e);
            }
            finally
            {
                tbHotkey.Text = hotkeyText;
                HotkeyKeyCode = keyCode;
                MouseRuleSettings = null;
            }
        }

        private void btnUsers_Click(object sender, EventArgs e)
        {
            new frmDisableUsers().ShowDialog();
        }

        private void btnSelectKey_Click(object sender, EventArgs e)
        {
            var f = new frmSelectKey();
            f.AddColumns();
            f.AddKeys();
            if (f.ShowDialog() != DialogResult.OK) return;
            if (f.KeyRanges)
            {
                tbHotkey.Text = TranslateHelper.Translate("Key Range");
                HotkeyKeyCode = -3;
                DidSelectedKeyRanges = true;
                SelectedStrIncludeKeyRanges = f.IncludeKeys;
                SelectedStrExcludeKeyRanges = f.ExcludeKeys;
                SelectedKeyRangesDesc = f.KeyRangesDesc;
            }
            else
            {
                tbHotkey.Text = ((Keys)f.SelectedKeyCode).ToString();
                HotkeyKeyCode = f.SelectedKeyCode;
                DidSelectedKeyRanges = false;
            }
        }

        private void btnRegisterOffline_Click(object sender, EventArgs e)
        {
            new frmRegisterOffline().ShowDialog();
        }
    }
}
