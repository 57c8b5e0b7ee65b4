/*
 * Keeps the user's key-disable rules in a DataTable (dt) inside a DataSet (ds), shows them in a
 * bound grid, and writes them to an XML settings file after each change. btnDisableWhen_Click
 * builds a rule row from the checkboxes and a dialog, removeSelectedToolStripMenuItem_Click
 * deletes rows, and UpdateConfigTable rebuilds the table with the current column set while
 * carrying old rows over. btnDisableKey_Click and DisableKeys both turn rules into system state:
 * they fill the specific-words data, turn time-period spans into dates, and apply the edge-swipe,
 * Task Manager, Ctrl+Alt+Del, taskbar and logon-screen service settings through registry writes
 * and an elevated helper. WndProc turns hotkey messages into KeyPressedEvent and brings the window
 * back on request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using Common;


namespace SimpleDisableKey
{
	public partial class frmMain : CustomForm
	{
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
            // Stores this window's handle as a decimal string under the program's registry key
            // each time a handle is created. Setting ShowInTaskbar, as btnDisableKey_Click does,
            // makes WinForms recreate the handle, and this override then writes the new value.
            RegistryHelper.SetKeyValue("Simple Disable Key", "CurrentProcHwnd", Handle.ToString());
		}

		/// <summary>
		/// Builds the empty rule table. Columns added with no type hold strings. UpdateConfigTable
		/// repeats this same column list, so a column added here must also be added there, or rows
		/// rebuilt there will lack it.
		/// </summary>
		private void CreateConfigTable() // Create Configuration Table
		{
			dt = new DataTable("table");
			dt.Columns.Add("hotkey");
			dt.Columns.Add("ctrl", typeof(bool));
			dt.Columns.Add("shift", typeof(bool));
			dt.Columns.Add("alt", typeof(bool));
            dt.Columns.Add("altgr", typeof(bool));
            dt.Columns.Add("win", typeof(bool));
            dt.Columns.Add("apps", typeof(bool));
            dt.Columns.Add("disablemode", typeof(System.Int32));
			dt.Columns.Add("dprogram");
            dt.Columns.Add("dschedulestart");
            dt.Columns.Add("dscheduleend");
            dt.Columns.Add("dscheduleday");
            dt.Columns.Add("shoulddisable", typeof(bool));
            dt.Columns.Add("keycode", typeof(System.Int32));
            dt.Columns.Add("state", typeof(System.Int32));
            dt.Columns.Add("allmodifiers", typeof(System.Boolean));
            dt.Columns.Add("mouse");
            dt.Columns.Add("haskeyranges", typeof(System.Boolean));
            // These two columns hold List<Int32> objects, and the str-prefixed columns below hold
            // the matching text for each list.
            dt.Columns.Add("includekeyranges", typeof(List<Int32>));
            dt.Columns.Add("excludekeyranges", typeof(List<Int32>));
            dt.Columns.Add("strincludekeyranges", typeof(System.String));
            dt.Columns.Add("strexcludekeyranges", typeof(System.String));
            dt.Columns.Add("timeperiod", typeof(System.Boolean));
            dt.Columns.Add("timeperiodpresses", typeof(System.Int32));
            dt.Columns.Add("timeperiodseconds", typeof(System.Int32));
            dt.Columns.Add("keyrangesdesc", typeof(System.String));
            dt.Columns.Add("timeperioddesc", typeof(System.String));
            dt.Columns.Add("specificwordstxt", typeof(System.String));
            dt.Columns.Add("specificwordsguid", typeof(System.String));
            dt.Columns.Add("fromtimeperiod", typeof(System.String));
            dt.Columns.Add("totimeperiod", typeof(System.String));
            dt.Columns.Add("fromtimeperioddate", typeof(System.String));
            dt.Columns.Add("totimeperioddate", typeof(System.String));

            // The table is wrapped in a data set because SAVEDATASET writes the whole set with
            // WriteXml.
            ds = new DataSet();
			ds.Tables.Add(dt);
		}

		private void UpdateConfigTable()
		{
			// Clone copies only the schema and the table name, not the rows, so the loop below
			// copies each cell into it by column position.
			var oldTable = dt.Clone();
			for (var i = 0; i < dt.Rows.Count; i++)
			{
				var newRow = oldTable.NewRow();
				for (var j = 0; j < oldTable.Columns.Count; j++)
				{
					newRow[j] = dt.Rows[i][j];
				}
				oldTable.Rows.Add(newRow);
			}
			// From here on dt and ds are new objects with the full current column list. Later
			// WriteXml calls see only this new table.
			dt = new DataTable("table");
			dt.Columns.Add("hotkey");
			dt.Columns.Add("ctrl", typeof (bool));
			dt.Columns.Add("shift", typeof (bool));
			dt.Columns.Add("alt", typeof (bool));
            dt.Columns.Add("altgr", typeof (bool));
			dt.Columns.Add("win", typeof (bool));
			dt.Columns.Add("apps", typeof (bool));
			dt.Columns.Add("disablemode", typeof (int));
			dt.Columns.Add("dprogram");
			dt.Columns.Add("dschedulestart");
			dt.Columns.Add("dscheduleend");
			dt.Columns.Add("dscheduleday");
			dt.Columns.Add("shoulddisable", typeof (bool));
			dt.Columns.Add("keycode", typeof (int));
			dt.Columns.Add("state", typeof (int));
            dt.Columns.Add("allmodifiers", typeof(System.Boolean));
            dt.Columns.Add("mouse");
            dt.Columns.Add("haskeyranges", typeof(System.Boolean));
            dt.Columns.Add("includekeyranges", typeof(List<Int32>));
            dt.Columns.Add("excludekeyranges", typeof(List<Int32>));
            dt.Columns.Add("strincludekeyranges", typeof(System.String));
            dt.Columns.Add("strexcludekeyranges", typeof(System.String));
            dt.Columns.Add("timeperiod", typeof(System.Boolean));
            dt.Columns.Add("timeperiodpresses", typeof(System.Int32));
            dt.Columns.Add("timeperiodseconds", typeof(System.Int32));
            dt.Columns.Add("keyrangesdesc", typeof(System.String));
            dt.Columns.Add("timeperioddesc", typeof(System.String));
            dt.Columns.Add("specificwordstxt", typeof(System.String));
            dt.Columns.Add("specificwordsguid", typeof(System.String));
            dt.Columns.Add("fromtimeperiod", typeof(System.String));
            dt.Columns.Add("totimeperiod", typeof(System.String));
            dt.Columns.Add("fromtimeperioddate", typeof(System.String));
            dt.Columns.Add("totimeperioddate", typeof(System.String));
			ds = new DataSet();
			ds.Tables.Add(dt);
			// Clone keeps the name "table", so the rows are carried over whenever the current
			// table carries that name.
			if (oldTable.TableName == "table")
			{
				for (var i = 0; i < oldTable.Rows.Count; i++)
				{
					var oldRow = oldTable.Rows[i];
					var newRow = dt.NewRow();
					// These columns must hold parseable values in every row, because they are
					// parsed with no fallback. Take a row whose ctrl cell is empty: bool.Parse("")
					// throws, leaving the method with dt already replaced and only the earlier
					// rows copied.
					newRow["hotkey"] = oldRow["hotkey"];
					newRow["ctrl"] = bool.Parse(oldRow["ctrl"].ToString());
					newRow["shift"] = bool.Parse(oldRow["shift"].ToString());
					newRow["alt"] = bool.Parse(oldRow["alt"].ToString());
					newRow["altgr"] = bool.Parse(oldRow["altgr"].ToString());
					newRow["win"] = bool.Parse(oldRow["win"].ToString());
					newRow["apps"] = bool.Parse(oldRow["apps"].ToString());
                    // From here each column is treated as optional in the old table. Reading a
                    // column the old table lacks throws, and so does parsing an empty value, and
                    // each catch then stores a default. For example, an old row whose
                    // timeperiodpresses is DBNull gives ToString() "", int.Parse throws, and the
                    // new row gets 0.
                    try
                    {
                        newRow["mouse"] = oldRow["mouse"].ToString();
                    }
                    catch (Exception ex) 
                    {
                        newRow["mouse"] = "";
                    }
                    try
                    {
                        newRow["allmodifiers"] = bool.Parse(oldRow["allmodifiers"].ToString());
                    }
                    catch (Exception ex) 
                    {
                        newRow["allmodifiers"] = false;
                    }
                    try
                    {
                        newRow["timeperiod"] = bool.Parse(oldRow["timeperiod"].ToString());
                    }
                    catch (Exception ex) 
                    {
                        newRow["timeperiod"] = false;
                    }
                    try
                    {
                        newRow["timeperiodpresses"] = int.Parse(oldRow["timeperiodpresses"].ToString());
                    }
                    catch (Exception ex) 
                    {
                        newRow["timeperiodpresses"] = 0;
                    }
                    try
                    {
                        newRow["timeperiodseconds"] = int.Parse(oldRow["timeperiodseconds"].ToString());
                    }
                    catch (Exception ex) 
                    {
                        newRow["timeperiodseconds"] = 0;
                    }
                    try
                    {
                        newRow["haskeyranges"] = bool.Parse(oldRow["haskeyranges"].ToString());
                    }
                    catch (Exception ex) 
                    {
                        newRow["haskeyranges"] = false;
                    }
                    try
                    {
                        // The list object is cast back as it is. A DBNull cell fails the cast, and
                        // the catch stores null.
                        var inclist = (List<Int32>)oldRow["includekeyranges"];
                        newRow["includekeyranges"] = inclist;
                    }
                    catch (Exception ex)
                    {
                        newRow["includekeyranges"] = null;
                    }
                    try
                    {
                        // For string columns a DBNull cell turns into "" without throwing, so
                        // these catches only run when the old table has no such column.
                        newRow["strincludekeyranges"] = oldRow["strincludekeyranges"].ToString();
                    }
                    catch (Exception ex)
                    {
                        newRow["strincludekeyranges"] = "";
                    }
                    try
                    {
                        newRow["keyrangesdesc"] = oldRow["keyrangesdesc"].ToString();
                    }
                    catch (Exception ex)
                    {
                        newRow["keyrangesdesc"] = "";
                    }
                    try
                    {
                        newRow["timeperioddesc"] = oldRow["timeperioddesc"].ToString();
                    }
                    catch (Exception ex)
                    {
                        newRow["timeperioddesc"] = "";
                    }
                    try
                    {
                        var exlist = (List<Int32>)oldRow["excludekeyranges"];
                        newRow["excludekeyranges"] = exlist;
                    }
                    catch (Exception ex)
                    {
                        newRow["excludekeyranges"] = null;
                    }
                    try
                    {
                        newRow["strexcludekeyranges"] = oldRow["strexcludekeyranges"].ToString();
                    }
                    catch (Exception ex)
                    {
                        newRow["strexcludekeyranges"] = "";
                    }
                    try
                    {
                        newRow["specificwordstxt"] = oldRow["specificwordstxt"].ToString();
                    }
                    catch (Exception ex)
                    {
                        newRow["specificwordstxt"] = "";
                    }
                    try
                    {
                        newRow["specificwordsguid"] = oldRow["specificwordsguid"].ToString();
                    }
                    catch (Exception ex)
                    {
                        newRow["specificwordsguid"] = "";
                    }
                    try
                    {
                        newRow["fromtimeperiod"] = oldRow["fromtimeperiod"].ToString();
                    }
                    catch (Exception ex)
                    {
                        newRow["fromtimeperiod"] = "";
                    }
                    try
                    {
                        newRow["totimeperiod"] = oldRow["totimeperiod"].ToString();
                    }
                    catch (Exception ex)
                    {
                        newRow["totimeperiod"] = "";
                    }
                    try
                    {
                        newRow["fromtimeperioddate"] = oldRow["fromtimeperioddate"].ToString();
                    }
                    catch (Exception ex)
                    {
                        newRow["fromtimeperioddate"] = "";
                    }
                    try
                    {
                        newRow["totimeperioddate"] = oldRow["totimeperioddate"].ToString();
                    }
                    catch (Exception ex)
                    {
                        newRow["totimeperioddate"] = "";
                    }
					// As with the modifier flags, disablemode, shoulddisable, keycode and state
					// are parsed with no fallback. A row missing any of them stops the copy.
					newRow["disablemode"] = int.Parse(oldRow["disablemode"].ToString());
					newRow["dprogram"] = oldRow["dprogram"];
					newRow["dschedulestart"] = oldRow["dschedulestart"];
					newRow["dscheduleend"] = oldRow["dscheduleend"];
					newRow["dscheduleday"] = oldRow["dscheduleday"];
					newRow["shoulddisable"] = bool.Parse(oldRow["shoulddisable"].ToString());
					newRow["keycode"] = int.Parse(oldRow["keycode"].ToString());
					newRow["state"] = int.Parse(oldRow["state"].ToString());
					// Rows are added in the old order, so row positions in the rebuilt table match
					// the old ones.
					dt.Rows.Add(newRow);
				}
			}
		}


		private void removeSelectedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// The DataRow behind each selected grid row is gathered first. Removing rows while
				// walking SelectedRows would change that collection under the loop.
				var i = this.dataGridView.SelectedRows.Count - 1;
				var removeRows = new List<DataRow>();
				for (; i >= 0; i--)
				{
					DataRowView currentRow= (DataRowView) this.dataGridView.SelectedRows[i].DataBoundItem;
					removeRows.Add(currentRow.Row);
				}
				for (int j= removeRows.Count - 1; j >= 0; j--)
				{
					// Removing from the bound table also takes the rows off the grid.
					dt.Rows.Remove(removeRows[j]);
				}
				dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
				// The file is saved at once so it matches the grid after the removal.
				SAVEDATASET();
			}
			finally
			{
				// The finally resets the cursor even when the removal or the save throws.
				Cursor = null;
			}
		}

        

        /// <summary>
        /// Returns true only when it wrote a new LowLevelHooksTimeout value. The Windows setting
        /// under Control Panel\Desktop gives, in milliseconds, how long the system waits for a
        /// low-level hook callback.
        /// </summary>
        public bool SetLowLevelHookTimeOut()
        {
            try
            {
                RegistryKey objectReg = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", true);
                if (objectReg != null) 
                {
                    // The stored value is compared as text. A DWORD of 50000 reads back as "50000"
                    // and returns false without writing, while a missing value reads as "" and
                    // leads to the write below.
                    if (Convert.ToString(objectReg.GetValue("LowLevelHooksTimeout")) == 50000.ToString()) 
                    {
                        objectReg.Close();
                        return false;
                    }
                    objectReg.SetValue("LowLevelHooksTimeout", 50000,Microsoft.Win32.RegistryValueKind.DWord);
                    objectReg.Close();
                    // The notice about the registry change is shown only when the program was not
                    // started hidden.
                    if (!StartedHidden) 
                    {
                        frmMessageCheckbox.ShowTimeOutValueRegistry();
                    }
                    return true;
                }
            } 
            catch (Exception ex)
            {
            }
            // This is reached when the Desktop key cannot be opened or any registry call throws.
            // Both count as "nothing written".
            return false;
        }

        /// <summary>
        /// Applies the saved rules' system-wide effects without the password check, the save, the
        /// process restart or the window changes that btnDisableKey_Click performs.
        /// </summary>
        public void DisableKeys()
        {
            // The key and mouse press lists, first-press lists and count lists are emptied so that
            // tracking starts from nothing after rules are applied again.
            lstKeyPress.Clear();
            lstKeyPressFirstPress.Clear();
            lstKeyPressCount.Clear();

            lstMousePress.Clear();
            lstMousePressFirstPress.Clear();
            lstMousePressCount.Clear();

            // The specific-words data and the time-period dates are prepared before any system
            // setting changes or the service restart below.
            FillSpecificWordsDictionary();

            // Set for every time periods (if some)
            SetTimePeriods();
            
            if (SimpleDisableKey.Properties.Settings.Default.DisableEdgeSwipe)
            {
                // The scan stops at the first row that has the win flag, compared as the text
                // "True", or whose keycode is 91 or 92, the Win32 virtual-key codes for the left
                // and right Windows keys. Only then is edge swipe considered.
                bool bFoundWin = false;
                bool bDisableEdgeSwipe = false;
                for (int index = 0; index < dt.Rows.Count; index++)
                {
                    if (dt.Rows[index]["win"].ToString() == bool.TrueString)
                    {
                        bFoundWin = true;
                        break;
                    }
                    if (((int)dt.Rows[index]["keycode"] == 91) || ((int)dt.Rows[index]["keycode"] == 92))
                    {                        
                        bFoundWin = true;
                        break;
                    }
                }
                if (bFoundWin)
                {
                    try 
                    {
                        // bDisableEdgeSwipe ends true when the Policies\Microsoft\Windows key or
                        // its EdgeUI subkey is missing, when AllowEdgeSwipe is nonzero, or when
                        // any read throws. A missing AllowEdgeSwipe is such a throw, because its
                        // null cannot be unboxed to Int32. Only a stored 0 leaves the flag false.
                        RegistryKey hkey = Registry.LocalMachine;
                        hkey = hkey.OpenSubKey("SOFTWARE\\Policies\\Microsoft\\Windows");
                        if (hkey == null)
                        {
                            bDisableEdgeSwipe = true;
                        }
                        else
                        {
                            // The using closes the parent key as soon as the EdgeUI child has been
                            // opened. The child is closed by the using further down.
                            using (RegistryKey windowsKey = hkey)
                                hkey = windowsKey.OpenSubKey("EdgeUI");
                            if (hkey == null)
                            {
                                bDisableEdgeSwipe = true;
                            }
                            else
                            {
                                using (hkey)
                                {
                                    Int32 value = (Int32)hkey.GetValue("AllowEdgeSwipe");
                                    if (value != 0)
                                    {
                                        bDisableEdgeSwipe = true;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        bDisableEdgeSwipe = true;
                    }

                    String sFilepath = System.Environment.GetFolderPath(Environment.SpecialFolder.System);
                    String sTtsPath = System.IO.Path.Combine(sFilepath, "slidetoshutdown.exe");
                    // If slidetoshutdown.exe exists in the system folder, the helper is run even
                    // when the policy already reads 0.
                    if (File.Exists(sTtsPath))
                    {
                        bDisableEdgeSwipe = true;
                    }

                    if (bDisableEdgeSwipe)
                    {
                        // Runs the elevated helper with the regedgeswipe argument set to True. Its
                        // result does not change anything that follows.
                        bool ret = Module.RunAdminAction("-regedgeswipe \"" + bool.TrueString + "\"");
                    }
                }
            }
            // Each of these three settings is applied on its own, and only the enabling direction
            // is handled here.
            if (SimpleDisableKey.Properties.Settings.Default.DisableTaskMgr)
            {
                RegistryHelper.DisableTaskManager(true);
            }
            if (SimpleDisableKey.Properties.Settings.Default.DisableControlAltDelete)
            {
                RegistryHelper.DisableControlAltDelete(true);
            }
            if (SimpleDisableKey.Properties.Settings.Default.HideStartMenu)
            {
                Taskbar.Hide();
            }

            // The logon-screen service is installed only when the setting is on and the last
            // recorded state is off. The recorded state is saved only after the helper reports
            // success, so a failed install is tried again on the next call. Exceptions here are
            // dropped without a message.
            if ((SimpleDisableKey.Properties.Settings.Default.DisableKeysOnWindowsLogonScreen) && 
                (!SimpleDisableKey.Properties.Settings.Default.LastDisableKeysOnWindowsLogon)) 
            {
                // Install service for Disable keys on Windows Logon Screen
                try
                {
                    String sExecutablePath = System.IO.Path.Combine(Application.StartupPath, "LogonScreenLauncher.exe");
                    String sExecutableServiceName = "Simple Disable Key Logon Screen Service";
                    bool bRet = Module.RunAdminAction("-installservicegeneric " + "\"" + sExecutablePath + "\"" + " " + "\"" + sExecutableServiceName + "\"");
                    if (bRet)
                    {
                        SimpleDisableKey.Properties.Settings.Default.LastDisableKeysOnWindowsLogon = true;
                        SimpleDisableKey.Properties.Settings.Default.Save();
                    }
                } 
                catch(Exception ex)
                {
                }
            }
            else if ((!SimpleDisableKey.Properties.Settings.Default.DisableKeysOnWindowsLogonScreen) &&
                (SimpleDisableKey.Properties.Settings.Default.LastDisableKeysOnWindowsLogon))
            {
                // Uninstall service for Disable keys on Windows Logon Screen
                try
                {
                    String sExecutablePath = System.IO.Path.Combine(Application.StartupPath, "LogonScreenLauncher.exe");
                    String sExecutableServiceName = "Simple Disable Key Logon Screen Service";
                    bool bRet = Module.RunAdminAction("-uninstallservicegeneric " + "\"" + sExecutableServiceName + "\"");
                    if (bRet)
                    {
                        SimpleDisableKey.Properties.Settings.Default.LastDisableKeysOnWindowsLogon = false;
                        SimpleDisableKey.Properties.Settings.Default.Save();
                    }
                }
                catch (Exception ex)
                {
                }
            }

            // The service is restarted only after all the settings above have been changed.
            ServiceControl.ReStartService();

            // KeysAreDisabled is set before the mouse is disabled and does not depend on what
            // DisableMouse returns.
            KeysAreDisabled = true;
            bool bRetMouse = InterceptMouse.DisableMouse();
        }

        private void SetTimePeriods()
        {
            // Only rows with disablemode 3 are changed. The stored spans become absolute times
            // counted from now. At 14:00, a fromtimeperiod of "00:10:00" and a totimeperiod of
            // "01:00:00" give a window from 14:10 to 15:00.
            for (int index = 0; index < dt.Rows.Count; index++)
            {
                if (dt.Rows[index]["disablemode"].ToString() == "3")
                {
                    String sTimeFrom = dt.Rows[index]["fromtimeperiod"].ToString();
                    String sTimeTo = dt.Rows[index]["totimeperiod"].ToString();

                    System.ComponentModel.TimeSpanConverter converter = new System.ComponentModel.TimeSpanConverter();
                    // Both strings must be in a form TimeSpanConverter accepts.
                    // btnDisableWhen_Click writes them with the same converter.
                    TimeSpan tsFrom = (TimeSpan)converter.ConvertFromString(sTimeFrom);
                    TimeSpan tsTo = (TimeSpan)converter.ConvertFromString(sTimeTo);

                    // DateTime.ToString uses the current culture, so these columns hold
                    // culture-formatted text.
                    dt.Rows[index]["fromtimeperioddate"] = DateTime.Now.Add(tsFrom).ToString();
                    dt.Rows[index]["totimeperioddate"] = DateTime.Now.Add(tsTo).ToString();
                }
            }
        }


        public void btnDisableKey_Click(object sender, EventArgs e)
		{
			try
			{
                // DisablingKeys stays true for the whole handler. The outer finally clears it,
                // including after the early returns in the password block.
                DisablingKeys = true;
                try
                {
                    ShowNotify = true;
                    // The password is requested only when AskForPassword is set and the click came
                    // from btnSaveConfig. Any other sender skips the prompt.
                    if ((frmEncryptionPassword.AskForPassword) && (sender == btnSaveConfig))
                    {
                        // This marker value means no password has been set, so the user must
                        // create one. Cancelling either dialog returns before anything is saved.
                        if (SimpleDisableKey.Properties.Settings.Default.Password == "|||NEW|||")
                        {
                            Module.ShowMessage("Please enter a New Password that will be required in order to Use the Application");
                            frmChangePassword f = new frmChangePassword(true);
                            if (f.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                        }
                        else
                        {
                            frmEncryptionPassword f = new frmEncryptionPassword();
                            if (f.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    // ShowNotify is true only while these dialogs may be open.
                    ShowNotify = false;
                }
				Enabled = false;
				Cursor = Cursors.WaitCursor;

                try
                {
                    // An empty Included Users value under the machine key is taken to mean the
                    // value has never been set. The elevated helper then writes "All Users|||" as
                    // the included list and an empty excluded list. If the helper fails, the form
                    // is restored and nothing is applied.
                    String sInclUsers = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "Included Users");
                    if (sInclUsers == String.Empty)
                    {
                        String sInclUs = "All Users|||";
                        String sExclUs = "";
                        bool b = Module.RunAdminAction("-regkeymultilm \"Simple Disable Key\" \"Included Users\" \"" + sInclUs + "\" \"Excluded Users\" \"" + sExclUs + "\"");
                        if (!b)
                        {
                            Enabled = true;
                            Cursor = null;
                            Module.ShowError(TranslateHelper.Translate("Error could not set Registry Settings !"));
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while reading or writing the user lists also stops the apply,
                    // with a generic message.
                    Enabled = true;
                    Cursor = null;
                    Module.ShowMessage("Error could not set settings !");
                    return;
                }

				// The rules and settings are saved before any restart. The stealth branch
				// relaunches the program, and the new process reads only what is on disk, so
				// nothing is applied when the rules could not be saved.
				if (!SAVEDATASET())
				{
					Enabled = true;
					Cursor = null;
					return;
				}
                // Logging settings are applied and the application settings are saved after the
                // rule file is written.
                ApplyLoggingSettings();
                SimpleDisableKey.Properties.Settings.Default.Save();

                // Fill dictionary
                FillSpecificWordsDictionary();

                // Set for every time periods (if some)
                SetTimePeriods();

                // This is the same Windows-key scan and edge-swipe policy check as in DisableKeys.
                // A change to one copy needs the same change in the other.
                if (SimpleDisableKey.Properties.Settings.Default.DisableEdgeSwipe)
                {
                    bool bFoundWin = false;
                    bool bDisableEdgeSwipe = false;
                    for (int index = 0; index < dt.Rows.Count; index++)
                    {
                        if (dt.Rows[index]["win"].ToString() == bool.TrueString)
                        {
                            bFoundWin = true;
                            break;
                        }
                        if (((int)dt.Rows[index]["keycode"] == 91) || ((int)dt.Rows[index]["keycode"] == 92) )
                        {
                            bFoundWin = true;
                            break;
                        }
                    }
                    if (bFoundWin)
                    {
                        try
                        {
                            RegistryKey hkey = Registry.LocalMachine;
                            hkey = hkey.OpenSubKey("SOFTWARE\\Policies\\Microsoft\\Windows");
                            if (hkey == null)
                            {
                                bDisableEdgeSwipe = true;
                            }
                            else
                            {
                                using (RegistryKey windowsKey = hkey)
                                    hkey = windowsKey.OpenSubKey("EdgeUI");
                                if (hkey == null)
                                {
                                    bDisableEdgeSwipe = true;
                                }
                                else
                                {
                                    using (hkey)
                                    {
                                        Int32 value = (Int32)hkey.GetValue("AllowEdgeSwipe");
                                        if (value != 0)
                                        {
                                            bDisableEdgeSwipe = true;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            bDisableEdgeSwipe = true;
                        }

                        String sFilepath = System.Environment.GetFolderPath(Environment.SpecialFolder.System);
                        String sTtsPath = System.IO.Path.Combine(sFilepath, "slidetoshutdown.exe");
                        if (File.Exists(sTtsPath))
                        {
                            bDisableEdgeSwipe = true;
                        }

                        if (bDisableEdgeSwipe)
                        {
                            bool ret = Module.RunAdminAction("-regedgeswipe \"" + bool.TrueString + "\"");
                        }
                    }
                }
                // These three settings and the service branches below mirror DisableKeys.
                if (SimpleDisableKey.Properties.Settings.Default.DisableTaskMgr)
                {
                    RegistryHelper.DisableTaskManager(true);
                }
                if (SimpleDisableKey.Properties.Settings.Default.DisableControlAltDelete)
                {
                    RegistryHelper.DisableControlAltDelete(true);
                }
                if (SimpleDisableKey.Properties.Settings.Default.HideStartMenu)
                {
                    Taskbar.Hide();
                }

                // Unlike in DisableKeys, a failure to install or uninstall the service is shown to
                // the user.
                if ((SimpleDisableKey.Properties.Settings.Default.DisableKeysOnWindowsLogonScreen) &&
                    (!SimpleDisableKey.Properties.Settings.Default.LastDisableKeysOnWindowsLogon))
                {
                    // Install service for Disable keys on Windows Logon Screen
                    try
                    {
                        String sExecutablePath = System.IO.Path.Combine(Application.StartupPath, "LogonScreenLauncher.exe");
                        String sExecutableServiceName = "Simple Disable Key Logon Screen Service";
                        bool bRet = Module.RunAdminAction("-installservicegeneric " + "\"" + sExecutablePath + "\"" + " " + "\"" + sExecutableServiceName + "\"");
                        if (bRet)
                        {
                            SimpleDisableKey.Properties.Settings.Default.LastDisableKeysOnWindowsLogon = true;
                            SimpleDisableKey.Properties.Settings.Default.Save();
                        }
                    }
                    catch (Exception ex)
                    {
                        Module.ShowError("Error could not set Service for Disable Keys on Windows Logon Screen", ex.Message);
                    }
                }
                else if ((!SimpleDisableKey.Properties.Settings.Default.DisableKeysOnWindowsLogonScreen) &&
                    (SimpleDisableKey.Properties.Settings.Default.LastDisableKeysOnWindowsLogon))
                {
                    // Uninstall service for Disable keys on Windows Logon Screen
                    try
                    {
                        String sExecutablePath = System.IO.Path.Combine(Application.StartupPath, "LogonScreenLauncher.exe");
                        String sExecutableServiceName = "Simple Disable Key Logon Screen Service";
                        bool bRet = Module.RunAdminAction("-uninstallservicegeneric " + "\"" + sExecutableServiceName + "\"");
                        if (bRet)
                        {
                            SimpleDisableKey.Properties.Settings.Default.LastDisableKeysOnWindowsLogon = false;
                            SimpleDisableKey.Properties.Settings.Default.Save();
                        }
                    }
                    catch (Exception ex)
                    {
                        Module.ShowError("Error could not set Service for Disable Keys on Windows Logon Screen", ex.Message);
                    }
                }

                // In stealth mode this process applies no rules itself. It ends the other running
                // copies, starts a new copy with the /hide argument and exits.
                if (SimpleDisableKey.Properties.Settings.Default.StealthMode)
                {
                    // Kill all similar process
                    foreach (var proc in Process.GetProcessesByName("SimpleDisableKey"))
                    {
                        // The current process is excluded by id, so only other copies are killed.
                        // Kill failures, such as a copy that has already exited, are ignored.
                        if (proc.Id != Process.GetCurrentProcess().Id) 
                        {
                            try
                            {
                                proc.Kill();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    // Starts new process
                    var p=Process.Start("\"" + Application.ExecutablePath +"\"", " /hide");
                    // Application.Exit ends the message loop after this handler returns, and the
                    // finally below still runs first.
                    Application.Exit();
                }
                else 
                {
                    // Kill all similar process
                    foreach (var proc in Process.GetProcessesByName("SimpleDisableKey"))
                    {
                        if (proc.Id != Process.GetCurrentProcess().Id)
                        {
                            try
                            {
                                proc.Kill();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    // Rules are applied only after the other copies have been ended.
                    ApplyRules();

                    // Hides the window and drops its taskbar button. Changing ShowInTaskbar
                    // recreates the handle, which OnHandleCreated then stores again.
                    if ((SimpleDisableKey.Properties.Settings.Default.DisableAndMinimize) && (!SimpleDisableKey.Properties.Settings.Default.StealthMode))
                    {
                        ShowInTaskbar = false;
                        WindowState = FormWindowState.Minimized;
                        this.Hide();
                    }

                    // The hook timer flag is set last, after the rules are in place.
                    timSetHookEnabled = true;
                }
			}
			finally
			{
                // The finally runs on every return path, so the form is always enabled again and
                // the status refreshed.
                DisablingKeys = false;
				Enabled = true;
                UpdateStatus(false);
				Cursor = null;
			}
		}


		protected override void WndProc(ref Message m)
		{
			// WM_COPYDATA is the Win32 message used to pass a block of data between windows.
			const int WM_COPYDATA = 0x004A;
			if (m.Msg == WM_HOTKEY)
			{
				// For WM_HOTKEY, the high word of lParam is the virtual key and the low word is
				// the modifier bits. For example, an lParam of 0x00410002 gives key 0x41 (Keys.A)
				// and modifier value 0x0002.
				Keys key = (Keys)(((int)m.LParam >> 16) & 0xFFFF);
				ModifierKeys modifier = (ModifierKeys)(uint)((int)m.LParam & 0xFFFF);
				// The event is raised only when something has subscribed to it.
				if ((null != KeyPressedEvent))
					KeyPressedEvent(this, new KeyPressedEventArgs(modifier, key));
			}
			else if (m.Msg == WM_COPYDATA)
			{
				MessageHelper.COPYDATASTRUCT cds = new MessageHelper.COPYDATASTRUCT();
				Type mytype = cds.GetType();
				// The struct is marshalled from lParam. Only the text "SHOW" is acted on, and any
				// other string is ignored.
				cds = (MessageHelper.COPYDATASTRUCT)m.GetLParam(mytype);
				string str = cds.lpData;
                if (str == "SHOW")
                {
                    // Show runs before and after setting Normal, so a window that was hidden and
                    // minimized ends up visible, restored and in front.
                    Show();
                    WindowState = FormWindowState.Normal;
                    Show();
                    BringToFront();
                }
            }
            else if (m.Msg == MessageHelper.WM_ACTIVATEAPP)
            {
                // Every WM_ACTIVATEAPP restores and raises the window in the same way.
                Show();
                WindowState = FormWindowState.Normal;
                Show();
                BringToFront();
            }
            else
            {
                // The three messages handled above never reach base.WndProc. All other messages
                // do.
                base.WndProc(ref m);
            }
		}

		private void btnDisableWhen_Click(object sender, EventArgs e)
		{
			try
			{
				// An empty hotkey box means a modifier-only rule. The checked boxes are counted,
				// and with none checked the method returns without opening the dialog.
				if (tbHotkey.Text == string.Empty) 
				{
					if ((System.Convert.ToUInt32(chkCtrl.Checked) + System.Convert.ToUInt32(chkVkAlt.Checked) + System.Convert.ToUInt32(chkVkShift.Checked)+System.Convert.ToUInt32(chkWin.Checked) + System.Convert.ToUInt32(chkVkApps.Checked) + System.Convert.ToUInt32(chkVkAltGR.Checked))==0) 
					{
						return;
					}
					// The rule text lists the modifiers in a fixed order: Alt, Alt Gr, Control,
					// Apps, Shift, Win. Checking Control and Shift gives "Control Shift". Such
					// rules get keycode -1.
					System.Text.StringBuilder constCtrlAltShift = new System.Text.StringBuilder();
					if (chkVkAlt.Checked) constCtrlAltShift.Append("Alt ");
                    if (chkVkAltGR.Checked) constCtrlAltShift.Append("Alt Gr ");
					if (chkCtrl.Checked) constCtrlAltShift.Append("Control ");
					if (chkVkApps.Checked) constCtrlAltShift.Append("Apps ");
                    if (chkVkShift.Checked) constCtrlAltShift.Append("Shift ");
					if (chkWin.Checked) constCtrlAltShift.Append("Win ");
					tbHotkey.Text = constCtrlAltShift.ToString().Trim();
					HotkeyKeyCode = -1;
				}
                else if (tbHotkey.Text == TranslateHelper.Translate("Key Range"))
                {
                    // A hotkey box holding the translated "Key Range" text marks the rule with
                    // keycode -3.
                    HotkeyKeyCode = -3;
                }

				// The dialog receives true when HotkeyKeyCode is -2, which is also the case that
				// takes its mouse text from MouseRuleSettings below.
				frmDisableWhen frm = new frmDisableWhen(HotkeyKeyCode == -2);

				if (frm.ShowDialog() == DialogResult.OK) 
				{
					Cursor = Cursors.WaitCursor;
					string strHotkeys = tbHotkey.Text;
					int keyCode = HotkeyKeyCode;
					bool fCtrlChkd = chkCtrl.Checked;
					bool fAltChkd = chkVkAlt.Checked;
					bool fAltGrChkd = chkVkAltGR.Checked;
					bool fShiftChkd = chkVkShift.Checked;
					bool fWinChkd = chkWin.Checked;
                    bool fAppsChkd = chkVkApps.Checked;
					bool fAllModifiersChkd = chkAllModifiers.Checked;
					var ndisableProg = 0;
					// The radio buttons map to disablemode values: always gives 0, program 1,
					// schedule 2, time period 3, and no choice 0. The checks run in that order, so
					// the first checked button wins.
					ndisableProg = frm.rdAlways.Checked ? 0 : frm.rdSchedule.Checked ? 2 : frm.rdProgram.Checked ? 1 : frm.rdTimePeriod.Checked ? 3 : 0;
					string strProgramName = frm.txtProgramName.Text.Trim();
					if (strProgramName.ToLower().EndsWith(".exe")) 
					{
						// A trailing ".exe" is removed in any letter case, so "Notepad.EXE" is
						// stored as "Notepad".
						strProgramName = strProgramName.Substring(0, strProgramName.Length - (".exe").Length);
					}
					// The program name is kept only in program, time-period and schedule modes.
					if (!(frm.rdProgram.Checked|frm.rdTimePeriod.Checked || frm.rdSchedule.Checked)) 
					{
						strProgramName = "";
					}
					// Schedule times are stored as file-time tick counts in text. The day string
					// joins the checked days, so Mon and Wed give "MonWed". All three are cleared
					// unless schedule mode is chosen.
					string strFromTime = frm.dtStart.Value.ToFileTime().ToString();
					string strEndTime = frm.dtEnd.Value.ToFileTime().ToString();
					string strDayOfWeek = ((frm.chkMon.Checked?"Mon":"")+(frm.chkTue.Checked?"Tue":"")+(frm.chkWed.Checked?"Wed":"")+(frm.chkThu.Checked?"Thu":"")+(frm.chkFri.Checked?"Fri":"")+(frm.chkSat.Checked?"Sat":"")+(frm.chkSun.Checked?"Sun":""));
					if (!frm.rdSchedule.Checked) 
					{
						strFromTime = "";
						strEndTime = "";
						strDayOfWeek = "";
					}
                    bool bReplaced = false;

                    String sFromTimeString = "";
                    String sToTimeString = "";
                    // Time-period spans are stored as converter text. SetTimePeriods later reads
                    // them back into dates.
                    if (frm.rdTimePeriod.Checked)
                    {
                        var tts = new System.ComponentModel.TimeSpanConverter();
                        sFromTimeString = tts.ConvertToString(frm.tsFrom);
                        sToTimeString = tts.ConvertToString(frm.tsTo);
                    }

					if (bReplaced == false) 
					{
						DataRow dr = dt.NewRow();
						dr["hotkey"] = strHotkeys;
						dr["keycode"] = keyCode;
						dr["ctrl"] = fCtrlChkd;
						dr["alt"] = fAltChkd;
						dr["altgr"] = fAltGrChkd;
						dr["shift"] = fShiftChkd;
						dr["win"] = fWinChkd;
						dr["apps"] = fAppsChkd;
						dr["disablemode"] = ndisableProg;
						dr["dprogram"] = strProgramName;
						dr["dschedulestart"] = strFromTime;
						dr["dscheduleend"] = strEndTime;
						dr["dscheduleday"] = strDayOfWeek;
						dr["shoulddisable"] = false;
                        dr["allmodifiers"] = fAllModifiersChkd;
                        dr["specificwordstxt"] = "";
                        dr["specificwordsguid"] = "";
                        dr["fromtimeperiod"] = sFromTimeString;
                        dr["totimeperiod"] = sToTimeString;
                        // Both date columns start at the current time. For time-period rules,
                        // SetTimePeriods replaces them when rules are applied.
                        dr["fromtimeperioddate"] = DateTime.Now.ToString();
                        dr["totimeperioddate"] = DateTime.Now.ToString();
                        // Keycode -2 takes the mouse rule from MouseRuleSettings. Otherwise the
                        // dialog's mouse settings are used, or an empty string when it has none.
                        if (keyCode == -2)
                        {
                            dr["mouse"] = MouseRuleSettings.ToString();
                        }
                        else if (frm.MouseDisableSettings == null)
                        {
                            dr["mouse"] = "";
                        }
                        else 
                        {
                            dr["mouse"] = frm.MouseDisableSettings.ToString();
                        }
                        // The key-range values come from the form's Selected properties, not from
                        // this dialog.
                        dr["haskeyranges"] = DidSelectedKeyRanges;
                        dr["includekeyranges"] = SelectedIncludeKeyRanges;
                        dr["excludekeyranges"] = SelectedExcludeKeyRanges;
                        dr["strincludekeyranges"] = SelectedStrIncludeKeyRanges;
                        dr["strexcludekeyranges"] = SelectedStrExcludeKeyRanges;
                        dr["keyrangesdesc"] = SelectedKeyRangesDesc;

                        // The press-count limit is stored only when the dialog chose a time
                        // period. Otherwise the count, the seconds and the description are zeroed
                        // or emptied.
                        if (frm.SelectedTimePeriod)
                        {
                            dr["timeperiod"] = true;
                            dr["timeperiodpresses"] = frm.TimePeriodPresses;
                            dr["timeperiodseconds"] = frm.TimePeriodSeconds;
                            dr["timeperioddesc"] = frm.TimePeriodDesc;
                        }
                        else 
                        {
                            dr["timeperiod"] = false;
                            dr["timeperiodpresses"] = 0;
                            dr["timeperiodseconds"] = 0;
                            dr["timeperioddesc"] = "";
                        }

                        // State is 0 when neither box is checked, 1 for On and 2 for Off. On wins
                        // if both are checked.
                        int iKeyStateValue = 0;
                        if (chkStateOn.Checked)
                        {
                            iKeyStateValue = 1;
                        }
                        else if(chkStateOff.Checked)
                        {
                            iKeyStateValue = 2;
                        }
                        dr["state"] = iKeyStateValue;

                        this.dt.Rows.Add(dr);
                        // Setting LoadedDataTable lets SAVEDATASET write the file, even for the
                        // first rule added to an unloaded table.
                        LoadedDataTable = true;
                        // Each new row gets one placeholder entry in both hook lists: not
                        // registered, with id -1.
                        hook.IsRegisteredDrk.Add(false);
                        hook.RegistereDrkdId.Add(-1);
					}
					SAVEDATASET();
					dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
				}
				// The dialog is disposed whether or not OK was chosen.
				frm.Dispose();
			}
			finally
			{
				Cursor = null;
			}
		}


		/// <summary>
		/// Writes the rules to the settings file. Nothing is written until the table has been
		/// loaded or a rule has been added, so an empty, unloaded table never replaces the file.
		/// A failed write is shown, and the result is false.
		/// </summary>
		private bool SAVEDATASET()
		{
			// Returning true here lets btnDisableKey_Click go on to apply the rules even though
			// nothing was written.
			if (!LoadedDataTable) return true;
			try
			{
				// With zero rows, any existing file is deleted first, and WriteXml then writes the
				// data set to the path again.
				if (dt.Rows.Count == 0)
				{
					if (File.Exists(SettingsFilepath))
					{
						System.IO.File.Delete(SettingsFilepath);
					}
				}
				// WriteXml replaces the whole file with the current contents of ds.
				ds.WriteXml(SettingsFilepath);
				return true;
			}
			catch (Exception ex)
			{
				// The error is shown here, and callers only check the false result.
				Module.ShowError(ex);
				return false;
			}
		}
	}
}
