using System.Configuration;

namespace SimpleDisableKey.Properties
{
    /// <summary>
    /// The user settings of the program. The defaults stand here and in app.config; Save writes
    /// the user's values to the per-user configuration file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes from different threads are
        /// serialized. All code shares this one instance through Default.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Every value is set again before saving: Mono's settings provider writes a value that
        /// was not changed as empty, which would replace its default on the next start.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                // Assigning each value to itself marks it as set, so the provider writes the
                // current value instead of an empty one. Without this line, settings the user
                // never touched lose their defaults on the next start.
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        /// <summary>
        /// The area selection in frmDisableMouse reads fLeft, fTop, fWidth and fHeight as the last
        /// selected rectangle. MakeSelectionWindowRelative rewrites fLeft and fTop in place, so
        /// these may hold screen or window-relative numbers.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("100")]
        public int fLeft { get { return (int)this["fLeft"]; } set { this["fLeft"] = value; } }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int fTop { get { return (int)this["fTop"]; } set { this["fTop"] = value; } }

        [UserScopedSetting, DefaultSettingValue("300")]
        public int fWidth { get { return (int)this["fWidth"]; } set { this["fWidth"] = value; } }

        [UserScopedSetting, DefaultSettingValue("200")]
        public int fHeight { get { return (int)this["fHeight"]; } set { this["fHeight"] = value; } }

        /// <summary>
        /// frmChangePassword stores the result of frmEncryptionPassword.Hash here, not the typed
        /// text.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("|||NEW|||")]
        public string Password { get { return (string)this["Password"]; } set { this["Password"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool StealthMode { get { return (bool)this["StealthMode"]; } set { this["StealthMode"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DisableAndMinimize { get { return (bool)this["DisableAndMinimize"]; } set { this["DisableAndMinimize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DisableEdgeSwipe { get { return (bool)this["DisableEdgeSwipe"]; } set { this["DisableEdgeSwipe"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DisableTaskMgr { get { return (bool)this["DisableTaskMgr"]; } set { this["DisableTaskMgr"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DisableControlAltDelete { get { return (bool)this["DisableControlAltDelete"]; } set { this["DisableControlAltDelete"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool HideStartMenu { get { return (bool)this["HideStartMenu"]; } set { this["HideStartMenu"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DisableKeysOnWindowsLogonScreen { get { return (bool)this["DisableKeysOnWindowsLogonScreen"]; } set { this["DisableKeysOnWindowsLogonScreen"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LastDisableKeysOnWindowsLogon { get { return (bool)this["LastDisableKeysOnWindowsLogon"]; } set { this["LastDisableKeysOnWindowsLogon"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Language { get { return (string)this["Language"]; } set { this["Language"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastVersion { get { return (string)this["LastVersion"]; } set { this["LastVersion"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LanguagesDownloaded { get { return (string)this["LanguagesDownloaded"]; } set { this["LanguagesDownloaded"] = value; } }
    }
}
