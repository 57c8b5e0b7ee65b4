/*
 * Picks the program's interface language at startup and makes sure the matching satellite resource
 * assembly is on disk. InitializeLanguage reads the stored language, last version and
 * downloaded-language list from settings, then from the registry. If no language was ever chosen
 * it shows this dialog, unless the first argument is /hide. For any language other than en-US it
 * calls EnsureLanguageResources, which runs a helper executable to fetch the resource DLL, and
 * finally sets the thread's UI culture. The dialog's OnLoad reads three parallel static lists by
 * index, so PopulateLists must fill them before the dialog is shown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;
using SimpleDisableKey.Properties;
using System.Resources;


namespace AreaSelection.Forms
{
    /// <summary>
    /// Modal form whose OK handler writes the chosen culture code into the static SelectedLanguage,
    /// which InitializeLanguage reads after ShowDialog returns.
    /// </summary>
    public class LanguageDialog : FormBase
    {
        #region Fields

        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Owner-drawn combo whose item positions match indices into LanguageCodes, LanguageNames
        /// and Flags, because OnLoad adds them in list order.
        /// </summary>
        private LanguageComboBox cmbLanguage;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region Constructor

        public LanguageDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();        
        }

        #endregion


        #region private implementation Methods

        /// <summary>
        /// The three lists are parallel: entry i of each describes one language, e.g. index 1 is
        /// de-DE, Deutsch and the German flag. A new language must go into all three at the same
        /// position. Because they are static, each call to PopulateLists appends another full set.
        /// </summary>
        public static List<String> LanguageCodes = new List<String>();
        public static List<String> LanguageNames = new List<String>();
        public static List<Image> Flags = new List<Image>();
        /// <summary>
        /// Set by btnOK_Click, or forced to en-US by InitializeLanguage when the dialog is not
        /// confirmed; empty until then.
        /// </summary>
        public static String SelectedLanguage = "";
        public static string DownloadBaseUrl = "https://www.softwarevendor.example/simple-disable-key/lang/";
        /// <summary>
        /// The new modifier hides the inherited Form.ProductName; this static value names the
        /// product registry subkey and is passed to the helper process.
        /// </summary>
        public static new string ProductName = "Simple Disable Key";



        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Items were added in list order and OnLoad selects index 0, so SelectedIndex maps
            // straight into LanguageCodes and is never -1 here.
            SelectedLanguage = LanguageCodes[cmbLanguage.SelectedIndex];

            // Assigning DialogResult closes the modal form and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Returns true when the resource DLL for the culture folder exists and is recorded as
        /// fetched for the running version, or when the helper process exits with code 0. Returns
        /// false on any other exit code or on an exception. Example: for de-DE, with a stored
        /// version equal to Module.Version, a list containing "de-DE|" and the file present, no
        /// process is started.
        /// </summary>
        public static bool EnsureLanguageResources(string filePartInfolder, string actualVersion, string languagesDownloaded, bool newLanguageOrCheckForNewVersion)
        {
            try
            {
                // Yields StartupPath\<culture>\<exe name>.resources.dll, the folder layout in
                // which .NET looks up satellite assemblies for that culture.
                string fileLocally = Path.Combine(Application.StartupPath, filePartInfolder + "\\" + Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".resources.dll");
              
            
                // This changes the static base itself, so the trailing slash stays for later
                // calls.
                if (!DownloadBaseUrl.EndsWith("/"))
                    DownloadBaseUrl += "/";

                // The remote path mirrors the local one: base, then the culture folder, then the
                // same file name.
                string fileLocationOnline = DownloadBaseUrl + filePartInfolder + "/" + Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".resources.dll";

                bool found = false;
                // A downloaded-list entry counts only when the stored version matches the running
                // one. After a version change, found stays false and the file is fetched again
                // even if it exists.
                if (actualVersion == SimpleDisableKey.Module.Version)
                {
                    // The list holds culture codes, each followed by '|', e.g. "de-DE|fr-FR|",
                    // which is the format InitializeLanguage appends.
                    if (languagesDownloaded.IndexOf(filePartInfolder + "|") >= 0)
                        found = true;
                }

                if (!File.Exists(fileLocally) || !found)
                {
                    // download
                    Process process = new Process();
                    // The helper executable sits beside the program and does the download; each
                    // argument is quoted so that paths with spaces stay single arguments.
                    process.StartInfo.FileName = Application.StartupPath + "\\4dotsAdminActions.exe";

                    // Argument order: remote URL, local path, product name, culture folder,
                    // running version, then the flag as "True" or "False".
                    process.StartInfo.Arguments = "\"" + fileLocationOnline + "\" \"" + fileLocally + "\" \"" + ProductName + "\" \"" + filePartInfolder + "\" \"" + SimpleDisableKey.Module.Version + "\" \"" + newLanguageOrCheckForNewVersion.ToString() + "\"";
                    process.Start();
                    System.Threading.Thread.Sleep(300);
                    // DoEvents pumps the message queue so the calling UI keeps processing messages
                    // until the helper exits.
                    while (!process.HasExited)
                    {
                        Application.DoEvents();
                    }
                    // The process is released once its exit code is read.
                    int exitCode = process.ExitCode;
                    process.Dispose();
                    // Exit code 0 counts as success; any other value shows a message and returns
                    // false, so the caller falls back to English.
                    if (exitCode != 0)//if error
                    {
                        SimpleDisableKey.Module.ShowMessage("Error Could not change Language !");
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                // Any exception, such as the helper failing to start, is swallowed and reported as
                // false.
                return false;
            }
        }


        /// <summary>
        /// Fills the three parallel lists in matching order; each gets 47 entries. It must run once
        /// before the dialog loads.
        /// </summary>
        public static void PopulateLists()
        {

            LanguageCodes.Add("en-US");
            LanguageCodes.Add("de-DE");
            LanguageCodes.Add("fr-FR");
            LanguageCodes.Add("es-ES");
            LanguageCodes.Add("pt-PT");
            LanguageCodes.Add("it-IT");
            LanguageCodes.Add("zh-CHS");
            LanguageCodes.Add("zh-CHT");
            LanguageCodes.Add("nl-NL");
            LanguageCodes.Add("fi-FI");
            LanguageCodes.Add("da-DK");
            LanguageCodes.Add("ja-JP");
            LanguageCodes.Add("nn-NO");
            LanguageCodes.Add("ru-RU");
            LanguageCodes.Add("sv-SE");
            LanguageCodes.Add("el-GR");
            LanguageCodes.Add("ar-SA");
            LanguageCodes.Add("cs-CZ");
            LanguageCodes.Add("he-IL");
            LanguageCodes.Add("hu-HU");
            LanguageCodes.Add("is-IS");
            LanguageCodes.Add("ko-KR");
            LanguageCodes.Add("pl-PL");
            LanguageCodes.Add("ro-RO");
            LanguageCodes.Add("hr-HR");
            LanguageCodes.Add("sk-SK");
            LanguageCodes.Add("th-TH");
            LanguageCodes.Add("tr-TR");
            LanguageCodes.Add("id-ID");
            LanguageCodes.Add("uk-UA");
            LanguageCodes.Add("be-BY");
            LanguageCodes.Add("sl-SI");
            LanguageCodes.Add("et-EE");
            LanguageCodes.Add("lv-LV");
            LanguageCodes.Add("lt-LT");
            LanguageCodes.Add("fa-IR");
            LanguageCodes.Add("vi-VN");
            LanguageCodes.Add("ka-GE");
            LanguageCodes.Add("hi-IN");
            LanguageCodes.Add("sr-Cyrl-RS");
            LanguageCodes.Add("ga-IE");
            LanguageCodes.Add("bg-BG");
            LanguageCodes.Add("sq-AL");
            LanguageCodes.Add("sw-KE");
            LanguageCodes.Add("af-ZA");
            LanguageCodes.Add("fil-PH");
            LanguageCodes.Add("ur-PK");
            
            LanguageNames.Add("English");
            LanguageNames.Add("Deutsch");
            LanguageNames.Add("Français");
            LanguageNames.Add("Español");
            LanguageNames.Add("Português");
            LanguageNames.Add("Italiano");
            LanguageNames.Add("中文");
            LanguageNames.Add("中國傳統");
            LanguageNames.Add("Nederlands");
            LanguageNames.Add("Suomi");
            LanguageNames.Add("Dansk");
            LanguageNames.Add("日本の");
            LanguageNames.Add("Norske");
            LanguageNames.Add("Pусский");
            LanguageNames.Add("Svenskt");
            LanguageNames.Add("Ελληνικά");
            LanguageNames.Add("العربية");
            LanguageNames.Add("český");
            LanguageNames.Add("עברית");
            LanguageNames.Add("Magyar");
            LanguageNames.Add("Íslenska");
            LanguageNames.Add("한국인");
            LanguageNames.Add("Polski");
            LanguageNames.Add("Român");
            LanguageNames.Add("Hrvatski");
            LanguageNames.Add("Slovenských");
            LanguageNames.Add("คนไทย");
            LanguageNames.Add("Türk");
            LanguageNames.Add("Indonesia");
            LanguageNames.Add("Yкраїнець");
            LanguageNames.Add("беларускай");
            LanguageNames.Add("Slovenski");
            LanguageNames.Add("Eestlane");
            LanguageNames.Add("Latvietis");
            LanguageNames.Add("Lietuvis");
            LanguageNames.Add("فارسی");
            LanguageNames.Add("Việt");
            LanguageNames.Add("საქართველოს");
            LanguageNames.Add("हिंदी");
            LanguageNames.Add("Cрпски");
            LanguageNames.Add("Irish");
            LanguageNames.Add("български");
            LanguageNames.Add("Albanian");
            LanguageNames.Add("Swahili");
            LanguageNames.Add("Afrikaans");
            LanguageNames.Add("Filipino");
            LanguageNames.Add("اردو");

            Flags.Add(FlagImages.flag_great_britain); 
            Flags.Add(FlagImages.flag_germany);
            Flags.Add(FlagImages.flag_france);
            Flags.Add(FlagImages.flag_spain);
            Flags.Add(FlagImages.flag_portugal);
            Flags.Add(FlagImages.flag_italy);
            Flags.Add(FlagImages.flag_china);
            Flags.Add(FlagImages.flag_taiwan);
            Flags.Add(FlagImages.flag_netherlands);
            Flags.Add(FlagImages.flag_finland);
            Flags.Add(FlagImages.flag_denmark);
            Flags.Add(FlagImages.flag_japan);
            Flags.Add(FlagImages.flag_norway);
            Flags.Add(FlagImages.flag_russia);
            Flags.Add(FlagImages.flag_sweden);
            Flags.Add(FlagImages.flag_greece);
            Flags.Add(FlagImages.flag_saudi_arabia);
            Flags.Add(FlagImages.flag_czech_republic);
            Flags.Add(FlagImages.flag_israel);
            Flags.Add(FlagImages.flag_hungary);
            Flags.Add(FlagImages.flag_iceland);
            Flags.Add(FlagImages.flag_south_korea);
            Flags.Add(FlagImages.flag_poland);
            Flags.Add(FlagImages.flag_romania);
            Flags.Add(FlagImages.flag_croatia);
            Flags.Add(FlagImages.flag_slovakia);
            Flags.Add(FlagImages.flag_thailand);
            Flags.Add(FlagImages.flag_turkey);
            Flags.Add(FlagImages.flag_indonesia);
            Flags.Add(FlagImages.flag_ukraine);
            Flags.Add(FlagImages.flag_belarus);
            Flags.Add(FlagImages.flag_slovenia);
            Flags.Add(FlagImages.flag_estonia);
            Flags.Add(FlagImages.flag_latvia);
            Flags.Add(FlagImages.flag_lithuania);
            Flags.Add(FlagImages.flag_iran);
            Flags.Add(FlagImages.flag_vietnam);
            Flags.Add(FlagImages.flag_georgia);
            Flags.Add(FlagImages.flag_india);
            Flags.Add(FlagImages.flag_serbia_montenegro);
            Flags.Add(FlagImages.flag_ireland);
            Flags.Add(FlagImages.flag_bulgaria);
            Flags.Add(FlagImages.flag_albania);
            Flags.Add(FlagImages.flag_kenya);
            Flags.Add(FlagImages.flag_south_africa);
            Flags.Add(FlagImages.flag_philippines);
            Flags.Add(FlagImages.flag_pakistan);
      
        }

        private void OnLoad(object sender, System.EventArgs e)
        {


            // The images and the items are added in one loop, so item i is paired with image i
            // through the index passed to LanguageItem. The loop bound is Flags.Count, so
            // LanguageNames must be at least as long.
            this.cmbLanguage.ImageList = new ImageList();
            for (int i = 0; i < Flags.Count; i++)
            {
                this.cmbLanguage.ImageList.Images.Add(Flags[i]);
                this.cmbLanguage.Items.Add(new LanguageItem(LanguageNames[i], i));
            }
            // Preselecting index 0 shows English and guarantees a valid index when OK is pressed.
            this.cmbLanguage.SelectedIndex = 0;
            
        }

        #region KeyLanguageSDK
        /// <summary>
        /// Decides the UI culture at startup. It reads settings, replaces the version and
        /// downloaded list with registry values when readable, and clears the list after a version
        /// change. It asks for a language if none is stored, ensures resources for non-English
        /// choices, then sets CurrentUICulture.
        /// </summary>
        public static void InitializeLanguage()
        {
            // Local copy of the stored language; the dialog or a failed download may change it
            // below.
            string LANGUAGE = SimpleDisableKey.Properties.Settings.Default.Language;


            bool firstTimeRun = false;

            // Settings give the starting values; the registry block replaces them when it
            // succeeds.
            string lastversion1 = SimpleDisableKey.Properties.Settings.Default.LastVersion;
            string languagesDownloaded1 = SimpleDisableKey.Properties.Settings.Default.LanguagesDownloaded;
            bool newLanguage1 = false;

            // read last version and downloaded languages from registry
            RegistryKey rkLocalMachine1 = null;
            RegistryKey rkCompany = null;
            try
            {
                rkLocalMachine1 = Registry.LocalMachine;
                rkCompany = Registry.LocalMachine;
                // Keys are opened read-only and created when missing. Any failure, such as denied
                // access, lands in the catch and keeps the settings values.
                rkLocalMachine1 = rkLocalMachine1.OpenSubKey(@"Software\4dots Software", false);
                if (rkLocalMachine1 == null)
                    rkLocalMachine1 = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\4dots Software");

                rkCompany = rkLocalMachine1.OpenSubKey(ProductName, false);
                if (rkCompany == null)
                    rkCompany = rkLocalMachine1.CreateSubKey(ProductName);
                // The vendor key is closed before its handle is replaced by the product key's.
                rkLocalMachine1.Close();
                rkLocalMachine1 = rkCompany;

                // Missing values default to an empty string, so a LastVersion never written always
                // differs from Module.Version.
                lastversion1 = rkLocalMachine1.GetValue("LastVersion", "").ToString();
                languagesDownloaded1 = rkLocalMachine1.GetValue("LanguagesDownloaded", "").ToString();	
            }
            catch
            {
                firstTimeRun = true;
            }
            finally
            {
                if (rkLocalMachine1 != null) rkLocalMachine1.Close();
                if (rkCompany != null) rkCompany.Close();
            }


            // When the stored version differs from Module.Version and the language setting is not
            // en-US, the downloaded list is emptied and newLanguage1 becomes true.
            // EnsureLanguageResources then refetches the resources.
            if (lastversion1 != SimpleDisableKey.Module.Version && SimpleDisableKey.Properties.Settings.Default.Language != "en-US")
            {// clear old values for new version 
                languagesDownloaded1 = "";
                newLanguage1 = true;
                lastversion1 = SimpleDisableKey.Module.Version;
                firstTimeRun = true;
            }

            // if language has never selected by the user - show dialog 
            if (SimpleDisableKey.Properties.Settings.Default.Language == String.Empty)
            {
                // A first argument of /hide, in any letter case, skips the dialog and selects
                // English.
                if (SimpleDisableKey.Module.args != null && SimpleDisableKey.Module.args.Length != 0 && SimpleDisableKey.Module.args[0].ToLower() == "/hide")
                    LANGUAGE = SimpleDisableKey.Properties.Settings.Default.Language = "en-US";
                else
                {
                    LanguageDialog lan = new LanguageDialog();
                    // ShowDialog blocks until OK is pressed or the form is closed; the choice is
                    // read from the static field afterwards.
                    DialogResult result = lan.ShowDialog();
                    // Closing the dialog without OK keeps its first entry, English.
                    if (result != DialogResult.OK)
                        LanguageDialog.SelectedLanguage = "en-US";

                    SimpleDisableKey.Properties.Settings.Default.Language = LanguageDialog.SelectedLanguage;
                    LANGUAGE = LanguageDialog.SelectedLanguage;

                    firstTimeRun = true;
                    // Saving here stops the dialog from appearing again on the next start.
                    SimpleDisableKey.Properties.Settings.Default.Save();
                }         
            }

            // Module.SelectedLanguage is assigned before the resource check, and the en-US
            // fallback below does not update it.
            SimpleDisableKey.Module.SelectedLanguage = LANGUAGE;

            // English needs no satellite assembly, so only other languages are checked.
            if (LANGUAGE != "en-US")
            {
                if (!EnsureLanguageResources(LANGUAGE, lastversion1, languagesDownloaded1, newLanguage1))
                {
                    // On failure, both the local value and the setting fall back to English.
                    LANGUAGE = "en-US";	
                    SimpleDisableKey.Properties.Settings.Default.Language = "en-US";
                }
                else
                {
                    // On success, the running version and an entry "<code>|" are recorded so the
                    // next start finds them. Each success appends a further entry, even if the
                    // code is already listed.
                    SimpleDisableKey.Properties.Settings.Default.LastVersion = SimpleDisableKey.Module.Version;
                    SimpleDisableKey.Properties.Settings.Default.LanguagesDownloaded += LANGUAGE + "|";
                }
            }

            if (LANGUAGE == "en-US")
            {
                // The invariant culture makes the resource manager use the neutral resources in
                // the main assembly.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            }
            else
            {
                try
                {
                    // new CultureInfo throws for a name the system does not recognise; the error
                    // is then shown and the UI culture stays unchanged.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(LANGUAGE);
                }
                catch (Exception ex)
                {
                    SimpleDisableKey.Module.ShowError(ex);
                }
            }                    
        }
        #endregion




        #endregion

        #region protected/public methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="bDisposing"></param>
        protected override void Dispose(bool bDisposing)
        {
            // Designer components are disposed only on explicit disposal, not from a finalizer;
            // the base class then releases the rest.
            if ((bDisposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(bDisposing);        
        }


        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbLanguage = new LanguageComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(139, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Language / Sprache  / Langue / Lengua";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.ImageList = null;
            this.cmbLanguage.Location = new System.Drawing.Point(132, 46);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(225, 21);
            this.cmbLanguage.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Image = ImageResources.check1;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(175, 91);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(135, 29);
            this.btnOK.TabIndex = 41;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmLanguage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(503, 141);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbLanguage);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLanguage";
            this.ShowInTaskbar = true;
            this.Text = "Language / Sprache  / Langue / Lengua";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
