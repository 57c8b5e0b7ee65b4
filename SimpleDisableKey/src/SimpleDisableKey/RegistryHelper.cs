/*
 * Reads and writes string values of the program's key under Software and a vendor key. It can use
 * the current user hive, the local machine hive, or another user's hive by SID, and it asks the
 * admin helper to change Ctrl+Alt+Del and Task Manager settings. The getters return an empty
 * string on a missing value or any error, while the setters let exceptions reach the caller and
 * otherwise return true. The writable getters create missing vendor and program keys as a side
 * effect of reading; the low-privilege and SID readers open keys read-only and create nothing.
 */
using Microsoft.Win32;
using System.Security.Principal;

namespace SimpleDisableKey
{
    class RegistryHelper
    {
    
        #region Registry Functions
       
        /// <summary>
        /// GetValue with an empty default turns a missing value into an empty string, so callers
        /// such as ActivateIfApplicationIsRunning test for String.Empty. Because keys are opened
        /// for writing and created when absent, even a first read leaves the vendor and program
        /// keys in place.
        /// </summary>
        public static string GetKeyValue(string AppRegKey, string keystr)
        {
            try
            {
                // The Software key, the vendor key and the application key are each released in
                // the finally blocks.
                RegistryKey SoftwareKey = Registry.CurrentUser;
                SoftwareKey = SoftwareKey.OpenSubKey("Software", true);

                RegistryKey subKey = null;
                try
                {
                    subKey = SoftwareKey.OpenSubKey("belbenex Software",true);
                    if (subKey == null)
                        subKey = SoftwareKey.CreateSubKey("belbenex Software");
                    RegistryKey mykey = subKey.OpenSubKey(AppRegKey, true);
                    try
                    {

                        if (mykey == null)
                            mykey = subKey.CreateSubKey(AppRegKey);
                        if (mykey != null)
                            return mykey.GetValue(keystr, "").ToString();
                        else
                            return "";
                    }
                    finally
                    {
                        if (mykey != null)
                            mykey.Close();
                    }
                }
                finally
                {
                    if (subKey != null)
                        subKey.Close();
                    SoftwareKey.Close();
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens or creates the vendor and program keys and stores the value as a string. No
        /// exception is caught here, so registry errors reach the caller; otherwise the result is
        /// true.
        /// </summary>
        public static bool SetKeyValue(string AppRegKey, string keystr, string keyvalue)
        {
            RegistryKey SoftwareKey = Registry.CurrentUser;

            // Software is opened writable, since the vendor key may have to be created under it.
            SoftwareKey = SoftwareKey.OpenSubKey("Software", true);

            RegistryKey subKey = null;
            try
            {
                subKey = SoftwareKey.OpenSubKey("belbenex Software", true);

                if (subKey == null)
                    subKey = SoftwareKey.CreateSubKey("belbenex Software");

                RegistryKey mykey = subKey.OpenSubKey(AppRegKey, true);
                try
                {
                    // A newly created key is closed and then reopened writable on the next line,
                    // so both paths reach SetValue through the same OpenSubKey call.
                    if (mykey == null)
                    {
                        mykey = subKey.CreateSubKey(AppRegKey);
                        mykey.Close();
                    }
                    mykey = subKey.OpenSubKey(AppRegKey, true);
                    if (mykey != null)
                        mykey.SetValue(keystr, keyvalue);
                }
                finally
                {
                    if (mykey != null)
                        mykey.Close();
                }
            }
            finally
            {
                if (subKey != null)
                    subKey.Close();
                SoftwareKey.Close();
            }
            return true;
        }
        #endregion

        #region RegistryFunctions LocalMachine
        /// <summary>
        /// Same steps as GetKeyValue, but on HKEY_LOCAL_MACHINE. Opening Software there for writing
        /// needs administrative rights. Without them the open throws, and the catch returns an
        /// empty string even when the value exists.
        /// </summary>
        public static string GetKeyValueLM(string AppRegKey, string keystr)
        {
            try
            {
                RegistryKey SoftwareKey = Registry.LocalMachine;
                SoftwareKey = SoftwareKey.OpenSubKey("Software", true);
                RegistryKey subKey = null;
                try
                {
                    subKey = SoftwareKey.OpenSubKey("belbenex Software", true);

                    if (subKey == null)
                        subKey = SoftwareKey.CreateSubKey("belbenex Software");
                    RegistryKey mykey = subKey.OpenSubKey(AppRegKey,true);

                    try
                    {
                        if (mykey == null)
                            mykey = subKey.CreateSubKey(AppRegKey);
                        if (mykey != null)
                            return mykey.GetValue(keystr, "").ToString();
                        else
                            return "";
                    }
                    finally
                    {
                        if (mykey != null)
                            mykey.Close();
                    }
                }
                finally
                {
                    if (subKey != null)
                        subKey.Close();
                    SoftwareKey.Close();
                }
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Opens every key read-only and creates nothing, so a standard user can read local machine
        /// values. If the vendor key is absent, subKey is null, the next call throws and the catch
        /// returns an empty string.
        /// </summary>
        public static string GetKeyValueLMLowPriv(string AppRegKey, string keystr)
        {
            try
            {
                RegistryKey SoftwareKey = Registry.LocalMachine;

                SoftwareKey = SoftwareKey.OpenSubKey("Software");
                RegistryKey subKey = null;
                try
                {
                    subKey = SoftwareKey.OpenSubKey("belbenex Software");

                    RegistryKey mykey = subKey.OpenSubKey(AppRegKey);
                    try
                    {
                        if (mykey != null)
                            return mykey.GetValue(keystr, "").ToString();
                        else
                            return "";
                    }
                    finally
                    {
                        if (mykey != null)
                            mykey.Close();
                    }
                }
                finally
                {
                    if (subKey != null)
                        subKey.Close();
                    SoftwareKey.Close();
                }
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Local machine counterpart of SetKeyValue; without administrative rights the writable
        /// open throws to the caller.
        /// </summary>
        public static bool SetKeyValueLM(string AppRegKey, string keystr, string keyvalue)
        {
            RegistryKey SoftwareKey = Registry.LocalMachine;
            SoftwareKey = SoftwareKey.OpenSubKey("Software", true);

            RegistryKey subKey = null;
            try
            {
                subKey = SoftwareKey.OpenSubKey("belbenex Software", true);

                if (subKey == null)
                    subKey = SoftwareKey.CreateSubKey("belbenex Software");
                RegistryKey mykey = subKey.OpenSubKey(AppRegKey, true);
                try
                {
                    if (mykey == null)
                    {
                        mykey = subKey.CreateSubKey(AppRegKey);
                        mykey.Close();
                    }
                    mykey = subKey.OpenSubKey(AppRegKey, true);
                    if (mykey != null)
                        mykey.SetValue(keystr, keyvalue);
                }
                finally
                {
                    if (mykey != null)
                        mykey.Close();
                }
            }
            finally
            {
                if (subKey != null)
                    subKey.Close();
                SoftwareKey.Close();
            }
            return true;
        }
        #endregion

        #region RegistryFunctions of another user
        /// <summary>
        /// Reads a value of the program's key in the registry of the user with that SID (under
        /// HKEY_USERS), as the service does for the session's user. Empty when the value, the key or
        /// access is missing.
        /// </summary>
        public static string GetKeyValueWithSid(string sid, string AppRegKey, string keystr)
        {
            try
            {
                // The using block disposes the key. A null key, as when the path is absent or that
                // user's hive is not loaded, gives an empty string.
                using (RegistryKey mykey = Registry.Users.OpenSubKey(sid + "\\Software\\belbenex Software\\" + AppRegKey))
                {
                    return mykey == null ? "" : mykey.GetValue(keystr, "").ToString();
                }
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        #region CAD - Taskmgr Registry functions
        /// <summary>
        /// The current user's SID, read from a WindowsIdentity that is disposed right after.
        /// </summary>
        public static SecurityIdentifier SID
        {
            get
            {
                using (System.Security.Principal.WindowsIdentity wid = System.Security.Principal.WindowsIdentity.GetCurrent())
                    return wid.User;
            }
        }

        /// <summary>
        /// Passes the flag as True or False from bool.ToString and the current user's SID, each in
        /// quotes, as -regctrlaltdel "True" "&lt;sid&gt;". A false result from the helper call
        /// shows an error message.
        /// </summary>
        public static void DisableControlAltDelete(bool disable)
        {
            bool retVal = false;


            retVal = Module.RunAdminAction("-regctrlaltdel \"" + disable.ToString() + "\" \"" + RegistryHelper.SID.Value + "\"");

            if (!retVal)
                Module.ShowMessage("Error could not Enable or Disable Control - Alt - Delete Options");
        }
        
        /// <summary>
        /// Same pattern as DisableControlAltDelete, with the application name before the flag:
        /// -disabletaskmgr, then the name, True or False, and the SID.
        /// </summary>
        public static void DisableTaskManager(bool disable)
        {
            bool retVal = false;

            retVal = Module.RunAdminAction("-disabletaskmgr \"" + Module.ApplicationName + "\" \"" + disable.ToString() + "\" \"" + RegistryHelper.SID.Value + "\"");

            if (!retVal)
                Module.ShowMessage("Error could not Enable or Disable Task Manager");            
        }


        /// <summary>
        /// Disables task manager access for the current user through the admin actions,
        /// unless the current user policy already disables it.
        /// </summary>
        /// <param name="enable"></param>
        public static void EnableDisableTaskManagerOld(bool enable)
        {
            // Only a disable request does anything; when enable is true the method returns without
            // action. A missing policy key, or a DisableTaskMgr value other than "1", leads to the
            // helper call. Inside this branch, (!enable).ToString() always yields "True".
            if (!enable)
            {
                // The policy key is opened read-only and closed once its value is read.
                RegistryKey policyKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\System");
                bool mustDisable = false;

                if (policyKey == null)
                    mustDisable = true;
                else
                {
                    string disableTaskMgr = policyKey.GetValue("DisableTaskMgr", "").ToString();
                    policyKey.Close();
                    if (disableTaskMgr != "1")
                        mustDisable = true;
                }

                if (mustDisable)
                {
                    bool retVal = Module.RunAdminActionOld("-disabletaskmgr \"" + Module.ApplicationName + "\" \"" + (!enable).ToString() + "\"");

                    if (!retVal)
                        Module.ShowMessage("Error could not Enable or Disable Task Manager");
                }
            }
        }
        #endregion
    }
}
