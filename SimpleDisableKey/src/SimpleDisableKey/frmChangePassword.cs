using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SimpleDisableKey
{
    /// <summary>
    /// Sets the program's password: the old one is asked for unless a new password is being made.
    /// </summary>
    public class frmChangePassword : CustomForm
    {
        private readonly bool newPassword;
        private Label lblOld = new Label();
        private TextBox txtOld = new TextBox();
        private Label lblNew = new Label();
        private TextBox txtNew = new TextBox();
        private Label lblConfirm = new Label();
        private TextBox txtConfirm = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public frmChangePassword(bool isNewPassword)
        {
            newPassword = isNewPassword;
            Text = TranslateHelper.Translate(newPassword ? "Please enter New Password" : "Change Password");
            ClientSize = new Size(380, 160);
            Label[] labels = { lblOld, lblNew, lblConfirm };
            TextBox[] boxes = { txtOld, txtNew, txtConfirm };
            string[] texts = { "Old Password", "New Password", "Confirm New Password" };
            for (int i = 0; i < 3; i++)
            {
                labels[i].Bounds = new Rectangle(12, 15 + i * 30, 150, 20);
                labels[i].Text = TranslateHelper.Translate(texts[i]) + " :";
                boxes[i].Bounds = new Rectangle(168, 12 + i * 30, 200, 20);
                boxes[i].UseSystemPasswordChar = true;
            }
            txtOld.Name = "txtOld";
            txtNew.Name = "txtNew";
            txtConfirm.Name = "txtConfirm";
            // In new-password mode the old password row is hidden, and btnOK_Click skips its
            // check.
            lblOld.Visible = txtOld.Visible = !newPassword;
            btnOK.Bounds = new Rectangle(112, 116, 120, 28);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel.Bounds = new Rectangle(248, 116, 120, 28);
            btnCancel.Text = TranslateHelper.Translate("Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblOld, txtOld, lblNew, txtNew, lblConfirm, txtConfirm, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// A strong password has at least 8 characters with letters in both cases, digits and
        /// other characters.
        /// </summary>
        public static bool IsStrong(string password)
        {
            // Example: "Abcdef1!" passes, while "abcdef1!" fails for lack of an upper case letter.
            // A space counts as a non-alphanumeric character.
            return password.Length >= 8 && password.Any(char.IsUpper) && password.Any(char.IsLower)
                && password.Any(char.IsDigit) && password.Any(c => !char.IsLetterOrDigit(c));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The old password is checked first, then the match, then the strength, so a wrong old
            // password is reported before anything else.
            if (!newPassword && !frmEncryptionPassword.IsPassword(txtOld.Text))
            {
                Module.ShowError(TranslateHelper.Translate("You have entered a wrong Old Password !"));
                return;
            }
            if (txtNew.Text != txtConfirm.Text)
            {
                Module.ShowError(TranslateHelper.Translate("The New Password and the Confirm New Password Values are different !"));
                return;
            }
            if (!IsStrong(txtNew.Text))
            {
                if (Module.ShowQuestionDialog("Warning ! Please enter a stronger Password ! Including alpha numeric characters, non alpha numeric characters, upper and lower case letters and it should have a length of at least 8 characters ! Continue with weak Password ?", "Password") != DialogResult.Yes)
                    return;
            }
            // Only the hash is stored, and Save writes it to disk at once.
            Properties.Settings.Default.Password = frmEncryptionPassword.Hash(txtNew.Text);
            Properties.Settings.Default.Save();
            Module.ShowMessage(newPassword ? "Password was set successfully !" : "Password changed successfully !");
            // Setting DialogResult closes the modal dialog. The early returns above leave it open
            // for another try.
            DialogResult = DialogResult.OK;
        }
    }
}
