using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace SimpleDisableKey
{
    /// <summary>
    /// Asks for the program's password before the rules are saved and applied. The password is
    /// kept in the settings as its SHA-256 hash.
    /// </summary>
    public class frmEncryptionPassword : CustomForm
    {
        /// <summary>
        /// Whether "Save and disable" asks for the password.
        /// </summary>
        public static bool AskForPassword = true;

        private Label lblPassword = new Label();
        private TextBox txtPassword = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public frmEncryptionPassword()
        {
            Text = TranslateHelper.Translate("Password");
            ClientSize = new Size(340, 100);
            lblPassword.Bounds = new Rectangle(12, 15, 90, 20);
            lblPassword.Text = TranslateHelper.Translate("Password") + " :";
            txtPassword.Bounds = new Rectangle(108, 12, 220, 20);
            txtPassword.Name = "txtPassword";
            txtPassword.UseSystemPasswordChar = true;
            btnOK.Bounds = new Rectangle(72, 56, 120, 28);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel.Bounds = new Rectangle(208, 56, 120, 28);
            btnCancel.Text = TranslateHelper.Translate("Cancel");
            // Cancel and Escape close the dialog without checking the password.
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblPassword, txtPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public static string Hash(string password)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
        }

        public static bool IsPassword(string password)
        {
            // The setting must hold the value Hash produces: Base64 of the SHA-256 of the UTF-8
            // text, so 32 bytes give 44 characters. The comparison is exact and case-sensitive.
            return Hash(password) == Properties.Settings.Default.Password;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On a wrong password DialogResult stays unset, so the dialog stays open for another
            // try. Only OK after a match closes it.
            if (!IsPassword(txtPassword.Text))
            {
                Module.ShowError(TranslateHelper.Translate("Wrong Password !"));
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
