using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleDisableKey
{
    /// <summary>
    /// A notice with a "Do not show this again" box; the choice is kept in the registry under the
    /// notice's name.
    /// </summary>
    public class frmMessageCheckbox : CustomForm
    {
        private Label lblMessage = new Label();
        private CheckBox chkDoNotShow = new CheckBox();
        private Button btnOK = new Button();

        public frmMessageCheckbox(string message)
        {
            Text = Module.ApplicationName;
            ClientSize = new Size(440, 150);
            lblMessage.Bounds = new Rectangle(12, 12, 416, 80);
            lblMessage.Text = TranslateHelper.Translate(message);
            chkDoNotShow.Bounds = new Rectangle(12, 112, 250, 24);
            chkDoNotShow.Text = TranslateHelper.Translate("Do not show this again");
            btnOK.Bounds = new Rectangle(308, 110, 120, 28);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { lblMessage, chkDoNotShow, btnOK });
            AcceptButton = btnOK;
        }

        /// <summary>
        /// Shows the message unless the user asked not to see it again; true when it was shown.
        /// </summary>
        public static bool ShowMessage(string name, string message)
        {
            if (RegistryHelper.GetKeyValue("Simple Disable Key", "DoNotShow" + name) == bool.TrueString)
                return false;
            using (var f = new frmMessageCheckbox(message))
            {
                f.ShowDialog();
                if (f.chkDoNotShow.Checked)
                    RegistryHelper.SetKeyValue("Simple Disable Key", "DoNotShow" + name, bool.TrueString);
            }
            return true;
        }

        /// <summary>
        /// The notice that the low-level hook timeout was raised in the registry.
        /// </summary>
        public static bool ShowTimeOutValueRegistry()
        {
            return ShowMessage("TimeOutValueRegistry", "The first time that the application is run for each user, a change to the Windows Registry is being made to ensure that disabling works. If at first, disabling does not work for you try to restart the computer to refresh Registry settings.");
        }
    }
}
