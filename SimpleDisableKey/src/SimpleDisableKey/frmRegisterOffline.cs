/*
 * Runs offline registration: on load it fills the machine code box from the trial manager's
 * machine info, which the user can copy. Register checks the typed registration code against this
 * machine's hash before registering the serial number. All license logic lives in
 * TrialManager.Instance, and the form only gathers text and shows results through
 * Module.ShowMessage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleDisableKey {
    public class frmRegisterOffline : CustomForm {
        private System.ComponentModel.IContainer components = null;
        private Button btnCancel;
        private Button btnOK;
        private Label label1;
        private TextBox txtSerialNumber;
        private Label label2;
        private Label label3;
        private TextBox txtMachineCode;
        private Button btnCopyMC;
        private Button btnGenerateMachineCode;
        private RichTextBox txtMachineRegistrationCode;

        public frmRegisterOffline() {
            this.InitializeComponent();
        }

        private void btnCopyMC_Click(object sender, EventArgs e) {
            Clipboard.Clear();
            Clipboard.SetText(txtMachineCode.Text);
        }

        private void frmRegisterOffline_Load(object sender, EventArgs e) {
            string uniqueString = TrialManager.Instance.MachineInfo.GetMachineInfoUniqueString();
            txtMachineCode.Text = uniqueString;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // Trim makes whitespace-only input count as empty, and returning here keeps the form
            // open so the user can try again.
            if ((txtMachineRegistrationCode.Text.Trim() == String.Empty) || (txtSerialNumber.Text.Trim() == String.Empty)) {
                Module.ShowMessage("Please speciffy Machine Registration Code and Serial Number !");
                return;
            }
            // The registration code is turned into a key code that must equal this machine's hash;
            // only then is the serial registered, with that same key code passed along.
            if (TrialManager.Instance.SecurityManager.GetKeyCode(txtMachineRegistrationCode.Text, "YOUR_ENCRYPTION_KEY") == TrialManager.Instance.GetMachineHash()) {
                if (TrialManager.Instance.RegisterSerialNumber(txtSerialNumber.Text, "YOUR_LICENSE_KEY_DATA", TrialManager.Instance.SecurityManager.GetKeyCode(txtMachineRegistrationCode.Text, "YOUR_ENCRYPTION_KEY"))) {
                    Module.ShowMessage("Registration Successful ! Please restart the application !");
                } else {
                    Module.ShowMessage("Registration Failed !");
                }
            } else {
                Module.ShowMessage("Registration Failed !");
            }
            // Reached after every attempt that passes the empty check, whether it succeeds or
            // fails, so the process ends and a restart is needed.
            Environment.Exit(0);
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnGenerateMachineCode_Click(object sender, EventArgs e) {
            // Uses whatever is currently typed in the machine code box, so editing that box
            // changes the generated registration code.
            txtMachineRegistrationCode.Text = TrialManager.Instance.SecurityManager.Decrypt(TrialManager.Instance.GetMachineHash(txtMachineCode.Text), "YOUR_ENCRYPTION_KEY");
            this.Show();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.label1 = new Label();
            this.txtSerialNumber = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtMachineCode = new TextBox();
            this.btnCopyMC = new Button();
            this.btnGenerateMachineCode = new Button();
            this.txtMachineRegistrationCode = new RichTextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Image = Properties.Resources.exit1;
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.ImeMode = ImeMode.NoControl;
            this.btnCancel.Location = new Point(360, 238);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(135, 29);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Image = Properties.Resources.check1;
            this.btnOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = ImeMode.NoControl;
            this.btnOK.Location = new Point(217, 238);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(135, 29);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&Register";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            this.label1.ForeColor = Color.DarkBlue;
            this.label1.Location = new Point(12, 83);
            this.label1.Name = "label1";
            this.label1.Size = new Size(203, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "Machine Registration Code :";
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.Location = new Point(12, 169);
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.Size = new Size(683, 20);
            this.txtSerialNumber.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            this.label2.ForeColor = Color.DarkBlue;
            this.label2.Location = new Point(9, 150);
            this.label2.Name = "label2";
            this.label2.Size = new Size(115, 16);
            this.label2.TabIndex = 9;
            this.label2.Text = "Serial Number :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
            this.label3.ForeColor = Color.DarkBlue;
            this.label3.Location = new Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(115, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "Machine Code :";
            // 
            // txtMachineCode
            // 
            this.txtMachineCode.Location = new Point(12, 28);
            this.txtMachineCode.Name = "txtMachineCode";
            this.txtMachineCode.Size = new Size(683, 20);
            this.txtMachineCode.TabIndex = 12;
            // 
            // btnCopyMC
            // 
            this.btnCopyMC.Image = Properties.Resources.copy;
            this.btnCopyMC.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCopyMC.ImeMode = ImeMode.NoControl;
            this.btnCopyMC.Location = new Point(560, 54);
            this.btnCopyMC.Name = "btnCopyMC";
            this.btnCopyMC.Size = new Size(135, 29);
            this.btnCopyMC.TabIndex = 13;
            this.btnCopyMC.Text = "&Copy";
            this.btnCopyMC.UseVisualStyleBackColor = true;
            this.btnCopyMC.Click += new EventHandler(this.btnCopyMC_Click);
            // 
            // btnGenerateMachineCode
            // 
            this.btnGenerateMachineCode.DialogResult = DialogResult.Cancel;
            this.btnGenerateMachineCode.Image = Properties.Resources.exit1;
            this.btnGenerateMachineCode.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnGenerateMachineCode.ImeMode = ImeMode.NoControl;
            this.btnGenerateMachineCode.Location = new Point(529, 195);
            this.btnGenerateMachineCode.Name = "btnGenerateMachineCode";
            this.btnGenerateMachineCode.Size = new Size(169, 29);
            this.btnGenerateMachineCode.TabIndex = 14;
            this.btnGenerateMachineCode.Text = "Generate Machine Code";
            this.btnGenerateMachineCode.UseVisualStyleBackColor = true;
            this.btnGenerateMachineCode.Click += new EventHandler(this.btnGenerateMachineCode_Click);
            // 
            // txtMachineRegistrationCode
            // 
            this.txtMachineRegistrationCode.Location = new Point(12, 102);
            this.txtMachineRegistrationCode.Name = "txtMachineRegistrationCode";
            this.txtMachineRegistrationCode.Size = new Size(686, 45);
            this.txtMachineRegistrationCode.TabIndex = 15;
            this.txtMachineRegistrationCode.Text = "";
            // 
            // frmRegisterOffline
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(726, 279);
            this.Controls.Add(this.txtMachineRegistrationCode);
            this.Controls.Add(this.btnGenerateMachineCode);
            this.Controls.Add(this.btnCopyMC);
            this.Controls.Add(this.txtMachineCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSerialNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "frmRegisterOffline";
            this.Text = "Offline Registration";
            this.Load += new EventHandler(this.frmRegisterOffline_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
