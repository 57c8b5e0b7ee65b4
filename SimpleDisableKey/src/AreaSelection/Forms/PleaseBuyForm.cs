/*
 * Shows a fixed-size dialog asking the user to buy the application, with a Buy button that opens
 * SimpleDisableKey.Module.BuyURL and an OK button that closes the dialog with an OK result.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace AreaSelection.Forms {

   public class PleaseBuyForm : FormBase
   {
      private Button buyButton;
      private Label messageLabel;
      private Button okButton;
      /// <summary>
      /// Read only in the Load handler, so it must be set before the form is shown for the trial
      /// message to appear.
      /// </summary>
      public bool TrialMode = false;

      private IContainer components = null;
      public PleaseBuyForm()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Chains to the parameterless constructor so the controls exist before TrialMode is
      /// assigned.
      /// </summary>
      public PleaseBuyForm(bool trialMode):this()
      {
         TrialMode = trialMode;
      }

      private void buyButton_Click(object sender, EventArgs e)
      {
         Process process = Process.Start(SimpleDisableKey.Module.BuyURL);
      }

      private void PleaseBuyForm_Load(object sender, EventArgs e)
      {
         // Translations
         if (TrialMode)
         {
            this.messageLabel.Text = SimpleDisableKey.TranslateHelper.Translate("The Trial version allows you to only lock 1 key.\n\nPlease buy the application to lock unlimited number of keys and unlimited functionality.\n");
         }
         else 
         {
            this.messageLabel.Text = SimpleDisableKey.TranslateHelper.Translate("Please buy the application to enable this feature and unlimited functionality.\n");
         }
      }

      private void okButton_Click(object sender, EventArgs e)
      {
         // When the form is shown with ShowDialog, setting DialogResult closes it and returns OK
         // to the caller.
         this.DialogResult = DialogResult.OK;
      }





      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(PleaseBuyForm));
         this.buyButton = new Button();
         this.messageLabel = new Label();
         this.okButton = new Button();
         this.SuspendLayout();
         this.buyButton.BackColor = System.Drawing.Color.Gold;
         resources.ApplyResources(this.buyButton, "btnBuy");
         this.buyButton.ForeColor = System.Drawing.Color.DarkBlue;
         this.buyButton.Image = global::AreaSelection.Forms.ImageResources.cart_icon_b_24;
         this.buyButton.Name = "btnBuy";
         this.buyButton.UseVisualStyleBackColor = false;
         this.buyButton.Click += new EventHandler(buyButton_Click);
         // 
         // label1
         // 
         this.messageLabel.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.messageLabel, "label1");
         this.messageLabel.ForeColor = System.Drawing.Color.DarkBlue;
         this.messageLabel.Name = "label1";
         // 
         // btnOK
         // 
         this.okButton.Image = global::AreaSelection.Forms.ImageResources.check1;
         resources.ApplyResources(this.okButton, "btnOK");
         this.okButton.Name = "btnOK";
         this.okButton.UseVisualStyleBackColor = true;
         this.okButton.Click += new EventHandler(okButton_Click);
         // 
         // frmPleaseBuy
         // 
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.okButton);
         this.Controls.Add(this.messageLabel);
         this.Controls.Add(this.buyButton);
         this.FormBorderStyle = FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmPleaseBuy";
         this.Load += new EventHandler(PleaseBuyForm_Load);
         this.ResumeLayout(false);

      }

   }   
}
