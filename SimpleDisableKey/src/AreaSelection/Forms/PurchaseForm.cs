/*
 * Shows a borderless purchase prompt whose content depends on a license state and on two 14-digit
 * timestamps passed in by the caller. For state K, the three-argument constructor parses the
 * timestamps with ParseTimestamp and ends the process if the clock is earlier than either one.
 * Otherwise it either switches the form to the expired layout or writes a day-count message for
 * the current UI culture. In the expired layout the close button is hidden, the exit button takes
 * its place and the countdown stops. The Load handler then adds a price to the buy button, runs a
 * consent dialog when the exit button is visible, and checks ExitFlags.L.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Management; // WMI
using Microsoft.Win32;

namespace AreaSelection.Forms
{
    #region GLOBAL
    public class PurchaseForm : FormBase
    {
        #region Global or const variables

        #endregion
        /// <summary>
        /// Static and set by both parameterised constructors, so it holds the state of whichever
        /// form was constructed last, not of a particular instance.
        /// </summary>
        public static LicenseState CurrentState;
        private System.Windows.Forms.Button buyButton;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label waitLabel;
        private System.Windows.Forms.Timer countdownTimer;
        private System.Windows.Forms.Label appNameLabel;
        private System.Windows.Forms.Button registerButton;
        private System.Windows.Forms.Button exitButton;
        /// <summary>
        /// Read after the RegisterForm dialog closes; when true, the hidden purchase form is shown
        /// again.
        /// </summary>
        public static bool ReturnToForm = false;

        /// <summary>
        /// Defaults stand until the trial branch of the three-argument constructor overwrites both
        /// from the elapsed time.
        /// </summary>
        public int TrialDay = 1;
        public int DaysRemaining = 30;
        /// <summary>
        /// Decremented once per one-second tick, so starting from 5 the close button becomes usable
        /// about five seconds after the form starts pumping messages.
        /// </summary>
        public int SecondsLeft = 5;

        /// <summary>
        /// Raw timestamps kept as given; ParseTimestamp reads them as year, month, day, hour,
        /// minute and second digits.
        /// </summary>
        public static String FirstUseStamp = "";
        public static String SecondUseStamp = "";
        /// <summary>
        /// Assigned in the parameterless constructor, which every other constructor chains to, so
        /// it refers to the most recently constructed form.
        /// </summary>
        public static PurchaseForm Instance = null;
        #region Designer generated code
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is enabled here, but ticks only arrive through the message loop, so a
        /// constructor that disables it afterwards prevents every tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurchaseForm));
            this.countdownTimer = new System.Windows.Forms.Timer(this.components);
            this.exitButton = new System.Windows.Forms.Button();
            this.registerButton = new System.Windows.Forms.Button();
            this.appNameLabel = new System.Windows.Forms.Label();
            this.waitLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.messageLabel = new System.Windows.Forms.Label();
            this.buyButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // countdownTimer
            // 
            this.countdownTimer.Enabled = true;
            this.countdownTimer.Interval = 1000;
            this.countdownTimer.Tick += new System.EventHandler(this.countdownTimer_Tick);
            // 
            // exitButton
            // 
            this.exitButton.Image = global::AreaSelection.Forms.ImageResources.exit1;
            resources.ApplyResources(this.exitButton, "btnExit");
            this.exitButton.Name = "btnExit";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // registerButton
            // 
            this.registerButton.Image = global::AreaSelection.Forms.ImageResources.key1;
            resources.ApplyResources(this.registerButton, "btnRegister");
            this.registerButton.Name = "btnRegister";
            this.registerButton.UseVisualStyleBackColor = true;
            this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
            // 
            // appNameLabel
            // 
            resources.ApplyResources(this.appNameLabel, "lblAppName");
            this.appNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.appNameLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.appNameLabel.Name = "lblAppName";
            // 
            // waitLabel
            // 
            resources.ApplyResources(this.waitLabel, "lblWait");
            this.waitLabel.BackColor = System.Drawing.Color.Transparent;
            this.waitLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.waitLabel.Name = "lblWait";
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "btnClose");
            this.closeButton.Image = global::AreaSelection.Forms.ImageResources.arrow_right_blue;
            this.closeButton.Name = "btnClose";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // messageLabel
            // 
            this.messageLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.messageLabel, "lblMsg");
            this.messageLabel.Name = "lblMsg";
            // 
            // buyButton
            // 
            this.buyButton.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.buyButton, "btnBuy");
            this.buyButton.ForeColor = System.Drawing.Color.DarkBlue;
            this.buyButton.Image = global::AreaSelection.Forms.ImageResources.cart_icon_b_24;
            this.buyButton.Name = "btnBuy";
            this.buyButton.UseVisualStyleBackColor = false;
            this.buyButton.Click += new System.EventHandler(this.buyButton_Click);
            // 
            // frmPurchase
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.registerButton);
            this.Controls.Add(this.appNameLabel);
            this.Controls.Add(this.waitLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.buyButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPurchase";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.PurchaseForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region OWN CODE
        public PurchaseForm()
        {
            InitializeComponent();

            // Runs before the chained constructors' bodies, so Instance is set even if a later
            // step exits the process.
            Instance = this;
        }
        /// <summary>
        /// Only changes the message for state L; the close button and countdown stay active, so
        /// this form can still auto-close.
        /// </summary>
        public PurchaseForm(LicenseState state)
            : this()
        {
            if (state == LicenseState.L)
            {
                messageLabel.Text = Localizer.Q("Your trial period of the application has expired ! Please Click on the Buy Button to Buy the Application !");

            }
            CurrentState = state;
        }
        public PurchaseForm(LicenseState state, string firstStamp, string secondStamp)
            : this()
        {
            CurrentState = state;
            FirstUseStamp = firstStamp;
            SecondUseStamp = secondStamp;

            // Expired layout: the exit button is moved onto the close button's position so it
            // fills the same slot.
            if (state == LicenseState.L)
            {
                messageLabel.Text = Localizer.Q("Your trial period of the application has expired ! Please Click on the Buy Button to Buy the Application !");
                closeButton.Enabled = false;
                closeButton.Visible = false;
                waitLabel.Visible = false;
                countdownTimer.Enabled = false;
                exitButton.Visible = true;
                exitButton.Left = closeButton.Left;
                exitButton.Top = closeButton.Top;
            }
            else if (state == LicenseState.K)
            {

                // Defaults to the current time, so if parsing fails and the process keeps running,
                // elapsed time is zero and the message reports day 1.
                DateTime firstUse = DateTime.Now;
                try
                {
                    firstUse = ParseTimestamp(firstStamp);
                }
                catch
                {
                    // On a parse failure, opens the HKCU subkey named by the value Localizer.Q
                    // returns; if that subkey exists the process ends at once.
                    Microsoft.Win32.RegistryKey firstKey = Microsoft.Win32.Registry.CurrentUser;
                    firstKey = firstKey.OpenSubKey(Localizer.Q("Νέα Εικόνα"));
                    if (firstKey != null)
                    {
                        Environment.Exit(0);
                    }
                }
                DateTime secondUse = DateTime.Now;
                try
                {
                    secondUse = ParseTimestamp(secondStamp);
                }
                catch
                {
                    // Same fallback as for the first stamp, applied to the second stamp's parse
                    // failure.
                    Microsoft.Win32.RegistryKey secondKey = Microsoft.Win32.Registry.CurrentUser;
                    secondKey = secondKey.OpenSubKey(Localizer.Q("Νέα Εικόνα"));
                    if (secondKey != null)
                    {
                        Environment.Exit(0);
                    }
                }

                DateTime now = DateTime.Now;
                // A current time earlier than the first stamp ends the process; the later
                // statements in this block are never reached.
                if (now.CompareTo(firstUse) < 0)
                {
                    Environment.Exit(0);
                    Dispose();
                    ExitFlags.L = true;
                }
                else
                {
                    // Re-read so the second comparison uses a fresh clock value.
                    now = DateTime.Now;
                    if (now.CompareTo(secondUse) < 0)
                    {
                        Environment.Exit(0);
                        Dispose();
                        ExitFlags.L = true;
                    }
                    else
                    {
                        // Trial end is first use plus a day count parsed from the value
                        // Localizer.Q returns; a non-numeric value makes int.Parse throw a
                        // FormatException here.
                        now = firstUse.AddDays(int.Parse(Localizer.Q("Αλλαγή στοιχείων εικόνας")));
                        // Trial end already in the past gives the same expired layout as state L.
                        if (now.CompareTo(DateTime.Now) < 0)
                        {
                            messageLabel.Text = Localizer.Q("Your trial period of the application has expired ! Please Click on the Buy Button to Buy the Application !");
                            closeButton.Enabled = false;
                            closeButton.Visible = false;
                            waitLabel.Visible = false;
                            countdownTimer.Enabled = false;
                            exitButton.Visible = true;
                            exitButton.Left = closeButton.Left;
                            exitButton.Top = closeButton.Top;
                        }
                        else
                        {
                            now = DateTime.Now;
                            // TimeSpan.Days counts whole days only; with first use 10 days and 6
                            // hours ago and a limit of N days, TrialDay is 11 and DaysRemaining is
                            // N minus 10.
                            TimeSpan elapsed = now.Subtract(firstUse);
                            int daysLeft = int.Parse(Localizer.Q("Αλλαγή στοιχείων εικόνας")) - elapsed.Days;

                            TrialDay = elapsed.Days + 1;
                            DaysRemaining = daysLeft;

                            // English text is the fallback; the culture checks below replace it
                            // only on an exact name match.
                            messageLabel.Text = "You are on day " + TrialDay + " of your trial.\n\nYou can use the application for other " + DaysRemaining + " days.\n\nPlease Buy the application for unlimited use, to get rid of this screen, technical support via email and to support us !";

                            // Compared as a full culture name, so for example es-MX or de-AT keeps
                            // the English text.
                            if (Thread.CurrentThread.CurrentUICulture.ToString() == "es-ES")
                            {
                                messageLabel.Text = "Se encuentra en el día " + TrialDay + " de su prueba.\n\n Puede usar la aplicación durante otros " + DaysRemaining + " días.\n\nPor favor compre la aplicación para obtener un uso ilimitado, para librarse de esta pantalla, para obtener soporte técnico por correo electrónico y para apoyarnos.";
                            }
                            else if (Thread.CurrentThread.CurrentUICulture.ToString() == "de-DE")
                            {
                                messageLabel.Text = "Sie sind am Tag " + TrialDay + " Ihrer Testphase. \n\nSie können die Anwendung für weitere " + DaysRemaining + " Tage verwenden." +
                                    "Bitte kaufen Sie die Anwendung um sie unbegrenzt zu nutzen und um diesen Bildschirm loszuwerden. Sie erhalten technische Unterstützung per E-Mail und unterstützen uns!";
                            }
                            else if (Thread.CurrentThread.CurrentUICulture.ToString() == "pt-PT")
                            {
                                messageLabel.Text = "Está no dia " + (TrialDay.ToString()) + " do seu teste.\n\nVocê pode comprar a aplicação para outros dias " + (DaysRemaining.ToString()) + " .Por favor Compre a aplicação para um uso ilimitado, para se livrar deste ecrã, para ter apoio técnico via email e para nos ajudar !";
                            }
                            else if (Thread.CurrentThread.CurrentUICulture.ToString() == "fr-FR")
                            {
                                messageLabel.Text = "Vous êtes le jour " + TrialDay + " de votre essai. \n\nVous pouvez utiliser la demande pour d'autres jours " + DaysRemaining + ".Achetez l'application pour une utilisation illimitée, pour vous débarrasser de cet écran, un support technique par courrier électronique et pour nous soutenir!";
                            }
                            else if (Thread.CurrentThread.CurrentUICulture.ToString() == "it-IT")
                            {
                                messageLabel.Text = "Sei al giorno " + TrialDay + " della tua prova.\n\nPuoi usare l’applicazione per altri " + DaysRemaining + " giorni.Acquista l’applicazione per utilizzo illimitato, sbarazzarti di questa schermata, supporto tecnico via e-mail e per sostenerci!";
                            }
                            else if (Thread.CurrentThread.CurrentUICulture.ToString() == "ja-JP")
                            {
                                messageLabel.Text = "あなたはあなたの試行の" + TrialDay + "日です。 \n\nこのアプリケーションは他の" + DaysRemaining + "日間使用できます。この画面を取り除くために、無制限に使用するためのアプリケーションを購入してください。また、電子メールによる技術サポートと私たちをサポートしてください！";
                            }
                            else if (Thread.CurrentThread.CurrentUICulture.ToString() == "zh-CHS")
                            {
                                messageLabel.Text = "现在是您试用的第" + TrialDay + "天。\n\n您还可以使用该应用程序" + DaysRemaining + "天。请购买无限使用的应用程序，摆脱此屏幕，请通过电子邮件联系技术支持，并支持我们！";
                            }
                            else if (Thread.CurrentThread.CurrentUICulture.ToString() == "ru-RU")
                            {
                                messageLabel.Text = "Вы находитесь на дне " + TrialDay + " своего испытания. \n\nВы можете использовать приложение для других  " + DaysRemaining + " дней." +
                                "Пожалуйста, купите приложение для неограниченного использования, чтобы избавиться от этого экрана, свяжитесь с технической поддержки по электронной почте и поддержите нас!";
                            }
                        }
                    }
                }
            }
        }

        private void PurchaseForm_Load(object sender, System.EventArgs e)
        {
            appNameLabel.Text = AdminCommands.L;
            // Centres the label horizontally from its current width, after the text has been set.
            appNameLabel.Left = ((Width / 2) - (appNameLabel.Width / 2));

            // The price is appended only when the setting is non-empty; otherwise the button keeps
            // its resource text.
            if (SimpleDisableKey.Properties.Settings.Default.Price != string.Empty)
            {
                buyButton.Text = buyButton.Text + " " + SimpleDisableKey.Properties.Settings.Default.Price;
            }

            // The constructors make the exit button visible only in the expired layouts, so the
            // consent dialog runs only in those cases.
            if (exitButton.Visible)
            {
                ConsentDialog consentDialog = new ConsentDialog(Host.YI.QC, true);
                DialogResult consentResult = consentDialog.ShowDialog(this);
                // Pumps window messages until ConsentChoice has a value, since the modal dialog
                // may return before a choice is recorded.
                while (Host.YI.QC.ConsentChoice == null)
                {
                    Application.DoEvents();
                }
                // A true choice closes the form and skips the ExitFlags.L check below.
                if (Host.YI.QC.ConsentChoice == true)
                {
                    //just close so purchase can be done
                    this.Close();
                    return;
                }
            }
            // When ExitFlags.L is true, the process exits before the form is ever shown.
            if (ExitFlags.L == true)
            {
                Environment.Exit(0);
                base.DialogResult = DialogResult.Cancel;
                Dispose();
            }
        }
        /// <summary>
        /// Hides this form while RegisterForm runs modally, and shows it again only when
        /// ReturnToForm is true.
        /// </summary>
        private void OpenRegisterForm(object sender, EventArgs e)
        {
            Visible = false;
            RegisterForm registerForm = new RegisterForm();
            DialogResult result = registerForm.ShowDialog();
            if (ReturnToForm)
                Show();
        }
        private void countdownTimer_Tick(object sender, EventArgs e)
        {
            SecondsLeft--;
            // At zero the close button is enabled and the timer stopped; outside the expired
            // layout the form then closes itself with OK.
            if (SecondsLeft == 0)
            {
                closeButton.Enabled = true;
                countdownTimer.Enabled = false;
                if (!exitButton.Visible)
                    closeButton_Click(null, null);
            }
            // Guards against a negative count appearing if a tick arrives after the counter passes
            // zero.
            if (SecondsLeft >= 0)
            {
                // The generic text is set first and then replaced by a culture-specific one on an
                // exact culture-name match.
                waitLabel.Text = Localizer.Q("Please wait") + " (" + SecondsLeft + ")";

                if (Thread.CurrentThread.CurrentUICulture.ToString() == "es-ES")
                {
                    waitLabel.Text = Localizer.Q("Por favor espere") + " (" + SecondsLeft + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "de-DE")
                {
                    waitLabel.Text = Localizer.Q("Bitte warten") + " (" + SecondsLeft + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "pt-PT")
                {
                    waitLabel.Text = Localizer.Q("Por favor aguarde") + " (" + SecondsLeft + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "fr-FR")
                {
                    waitLabel.Text = Localizer.Q("Veuillez patienter") + " (" + SecondsLeft + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "it-IT")
                {
                    waitLabel.Text = Localizer.Q("Attendere prego") + " (" + SecondsLeft + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "ja-JP")
                {
                    waitLabel.Text = Localizer.Q("しばらくお待ちください") + " (" + SecondsLeft + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "zh-CHS")
                {
                    waitLabel.Text = Localizer.Q("请稍后") + " (" + SecondsLeft + ")";
                }
                else if (Thread.CurrentThread.CurrentUICulture.ToString() == "ru-RU")
                {
                    waitLabel.Text = Localizer.Q("Пожалуйста подождите") + " (" + SecondsLeft + ")";
                }
            }
        }
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Sets DialogResult to OK so a caller using ShowDialog can tell the close button was
            // used, including the automatic close from the timer.
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
            this.Hide();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws a one-pixel grey frame inset by 2 pixels, since the form has no border of its
            // own.
            e.Graphics.DrawRectangle(Pens.Gray, new Rectangle(2, 2, Width - 4, Height - 4));
        }
        private void buyButton_Click(object sender, EventArgs e)
        {
            // Passes AdminCommands.B to Process.Start; the returned Process is not used.
            Process purchaseProcess = Process.Start(AdminCommands.B);
        }
        /// <summary>
        /// Reads the first 14 characters as four year digits then two each for month, day, hour,
        /// minute and second, and ignores anything after them. A shorter string throws
        /// ArgumentOutOfRangeException, a non-digit throws FormatException, and an impossible date
        /// throws from the DateTime constructor. The constructor catches all of these.
        /// </summary>
        public static DateTime ParseTimestamp(string value)
        {
            int yearpart = int.Parse(value.Substring(0, 4));
            int monthpart = int.Parse(value.Substring(4, 2));
            int daypart = int.Parse(value.Substring(6, 2));
            int houspart = int.Parse(value.Substring(8, 2));
            int minpart = int.Parse(value.Substring(10, 2));
            int secpart = int.Parse(value.Substring(12, 2));

            DateTime timestamp = new DateTime(yearpart, monthpart, daypart, houspart, minpart, secpart);
            return timestamp;
        }
        /// <summary>
        /// Same sequence as OpenRegisterForm: hide, run RegisterForm modally, then reshow only if
        /// ReturnToForm is true.
        /// </summary>
        private void registerButton_Click(object sender, EventArgs e)
        {
            Visible = false;
            RegisterForm registerForm = new RegisterForm();
            DialogResult result = registerForm.ShowDialog();
            if (ReturnToForm)
                Show();
        }
        private void exitButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Joins the machine-level ServiceRunID value and the current Windows account name
                // with "|||" and writes the result to the user-level ExitID setting.
                string service_run_id = RegistryHelper.ReadMachineSettingNoCreate("Simple Disable Key", "ServiceRunID");
                string user_exit = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                bool res_exit = RegistryHelper.WriteUserSetting("Simple Disable Key", "ExitID", service_run_id + "|||" + user_exit);
            }
            catch
            {
                // Any registry or identity failure is passed to AdminCommands.BK with a message
                // and does not stop the exit.
                AdminCommands.BK("Error could not get / write to Registry !");
            }
            // The process ends whether or not the registry write succeeded.
            Environment.Exit(0);
        }
        #endregion
    }
    #endregion
}
