/*
 * Shows a dialog for choosing which Windows accounts are included in or excluded from the values
 * stored under "Simple Disable Key". On load it reads the "Included Users" and "Excluded Users"
 * values and fills both checked lists with accounts from a WMI query. It then checks each stored
 * name, appending any name the query did not return. Users can add names or regular-expression
 * entries by hand and change check states in bulk. On OK the checked entries are joined with "|||"
 * and passed in one command line to Module.RunAdminAction, and the dialog closes with OK only when
 * that call returns true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using System.Text.RegularExpressions;

namespace SimpleDisableKey
{
    public class frmDisableUsers : CustomForm
    {
        private CheckBox chkAllUsers;
        private Label label1;
        private CheckBox chkCurrentUser;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Items are Domain\Name strings from WMI, typed names, or "RegExp:"-prefixed patterns, and
        /// only the checked ones are saved by btnOK_Click.
        /// </summary>
        private CheckedListBox chklInclude;
        private CheckedListBox chklExclude;
        private TextBox txtAddInclude;
        private Button btnAddInclude;
        private Label label4;
        private Label label5;
        private TextBox txtAddIncludeRegExp;
        private Button btnAddRegExp;
        private Button btnAddExcludeRegExp;
        private TextBox txtAddExcludeRegExp;
        private Label label6;
        private Label label7;
        private Button btnAddExclude;
        private TextBox txtAddExclude;
        private Button btnCancel;
        private Button btnOK;
        private Button btnSelectAll;
        private Button btnSelectNone;
        private Button btnInvertSelection;
        private Button btnInvertSelectionE;
        private Button btnSelectNoneE;
        private Button btnSelectAllE;
        private IContainer components = null;
        public frmDisableUsers()
        {
            // Creates every control field, so it must run before any handler touches them.
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Doubles each run of backslashes that sits before a double quote and adds one more
        /// backslash before that quote, leaving other backslashes alone. Example: a"b becomes a\"b,
        /// and x\"y (one backslash, then a quote) becomes x\\\"y.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            //Escape quotes (and the backslashes in front of them) so the value stays one argument
            return Regex.Replace(value, "(\\\\*)\"", "$1$1\\\"");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strIncludedUsers = "";
            // The "All Users" marker goes first because the load handler only recognises it with
            // StartsWith.
            if (chkAllUsers.Checked) strIncludedUsers = "All Users|||";
            string strCurrentUser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            // This assignment replaces rather than appends, so the current user is written first
            // and only when All Users is unchecked. If the same account is also checked in
            // chklInclude it is written twice, and on reload both copies check the same item.
            if (chkCurrentUser.Checked && (!chkAllUsers.Checked)) strIncludedUsers = strCurrentUser + "|||";
            for (int i = 0; i < chklInclude.Items.Count;i++) if (chklInclude.GetItemChecked(i)) strIncludedUsers += chklInclude.Items[i].ToString() + "|||";
            string strExcludedUsers = "";
            for (int i = 0; i < chklExclude.Items.Count; i++) if (chklExclude.GetItemChecked(i)) strExcludedUsers += chklExclude.Items[i].ToString() + "|||";
            // An empty include list is stored as a bare "|||", which splits to no names on load,
            // while the exclude string may stay empty.
            if (strIncludedUsers == string.Empty) strIncludedUsers = "|||";
            // Each value is escaped and then wrapped in double quotes so an embedded quote does
            // not end its quoted argument, and the boolean result decides whether the dialog
            // closes.
            bool fRes = Module.RunAdminAction("-regkeymultilm \"Simple Disable Key\" \"Included Users\" \"" + EscapeArgument(strIncludedUsers) + "\" \"Excluded Users\" \"" + EscapeArgument(strExcludedUsers) + "\"");
            // On failure the form stays open so the user can retry or cancel.
            if (!fRes) Module.ShowMessage("Error could not set Registry Settings !");
            else DialogResult = DialogResult.OK;
        }

        private void frmDisableUsers_Load(object sender, EventArgs e)
        {
            //Get the Current User
            string strCurrentUser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            //Get the Locked User from Registry
            string strIncludedUsers = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "Included Users");
            // Both results are used by StartsWith and Split without a null check, so they must be
            // strings; an empty string gives no entries.
            string strExcludedUsers = RegistryHelper.GetKeyValueLMLowPriv("Simple Disable Key", "Excluded Users");
            //Check if "All Users" are included and "Current user" are locked
            if (strIncludedUsers.StartsWith("All Users|||"))
            {
                chkAllUsers.Checked = true;
            }
            // Only the first entry is compared, case-sensitively, which matches where btnOK_Click
            // writes the current user. If "All Users" comes first, this box stays unchecked.
            if (strIncludedUsers.StartsWith(strCurrentUser + "|||"))
            {
                chkCurrentUser.Checked = true;
            }
            // Example: "A|||B|||" splits to A and B, and "|||" splits to an empty array.
            string[] strNames = strIncludedUsers.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
            string[] strExcludedNames = strExcludedUsers.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
            //Get List of Users
            GetListOfUsers();
            //Check Users in Names
            for (int i = 0; i < strNames.Length; i++)
            {
                // The marker is shown by chkAllUsers, not by a list item. The current-user entry
                // is not skipped, so it is also checked in chklInclude when WMI returned it.
                if (strNames[i] == "All Users") continue;
                bool fFound = false;
                //Find Users in ListBox and set Checked
                for (int l = 0; l < chklInclude.Items.Count; l++)
                {
                    // ToLower makes the match ignore case, and the loop does not stop at the first
                    // hit, so every matching duplicate gets checked.
                    if (chklInclude.Items[l].ToString().ToLower() == strNames[i].ToLower())
                    {
                        chklInclude.SetItemChecked(l, true);
                        fFound = true;
                    }
                }
                //Users not Found in List --> Add them
                if (!fFound)
                {
                    // Saved names that WMI did not return, such as RegExp: entries or typed names,
                    // are appended already checked, so they survive the next save.
                    chklInclude.Items.Add(strNames[i]);
                    chklInclude.SetItemChecked(chklInclude.Items.Count - 1, true);
                }
            }
            //Check Users in strExcludedNames
            for (int i = 0; i < strExcludedNames.Length; i++)
            {
                // Same matching as the include loop, applied to chklExclude.
                if (strExcludedNames[i] == "All Users") continue;
                bool fFound = false;
                //Find Users in ListBox and set Checked
                for (int l = 0; l < chklExclude.Items.Count; l++)
                {
                    if (chklExclude.Items[l].ToString().ToLower() == strExcludedNames[i].ToLower())
                    {
                        chklExclude.SetItemChecked(l, true);
                        fFound = true;
                    }
                }
                //Users not Found in List --> Add them
                if (!fFound)
                {
                    chklExclude.Items.Add(strExcludedNames[i]);
                    chklExclude.SetItemChecked(chklExclude.Items.Count - 1, true);
                }
            }
        }


        /// <summary>
        /// Adds each Win32_UserAccount as Domain\Name to both lists, so the two lists start with
        /// the same items in the same order. It appends without clearing, so a second call would
        /// duplicate every entry.
        /// </summary>
        public void GetListOfUsers()
        {
            try
            {
                using (ManagementObjectSearcher query = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_UserAccount"))
                using (ManagementObjectCollection accounts = query.Get())
                foreach (ManagementObject queryObj in accounts)
                {
                    this.chklInclude.Items.Add(queryObj["Domain"].ToString() + "\\" + queryObj["Name"].ToString());
                    this.chklExclude.Items.Add(queryObj["Domain"].ToString() + "\\" + queryObj["Name"].ToString());
                }
            }
            catch (ManagementException e)
            {
                // Only ManagementException is caught and logged. Accounts added before the error
                // stay in the lists, and the load handler carries on with them.
                Module.WriteToLog("Error could not get List of Users ! " + e.Message);
            }
        }

        /// <summary>
        /// The three handlers without an E suffix act only on chklInclude.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chklInclude.Items.Count; i++)
            {
                chklInclude.SetItemChecked(i, true);
            }
        }

        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chklInclude.Items.Count; i++)
            {
                chklInclude.SetItemChecked(i, false);
            }
        }

        private void btnInvertSelection_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chklInclude.Items.Count; i++)
            {
                chklInclude.SetItemChecked(i, !chklInclude.GetItemChecked(i));
            }
        }
        /// <summary>
        /// The E-suffixed handlers repeat the select-all, select-none and invert actions on
        /// chklExclude.
        /// </summary>
        private void btnSelectAllE_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chklExclude.Items.Count; i++)
            {
                chklExclude.SetItemChecked(i, true);
            }
        }

        private void btnSelectNoneE_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chklExclude.Items.Count; i++)
            {
                chklExclude.SetItemChecked(i, false);
            }
        }

        private void btnInvertSelectionE_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chklExclude.Items.Count; i++)
            {
                chklExclude.SetItemChecked(i, !chklExclude.GetItemChecked(i));
            }
        }


        private void btnAddInclude_Click(object sender, EventArgs e)
        {
            // Only blank input is rejected. The Domain\Username format is not checked, and the
            // untrimmed text is what gets added.
            if (txtAddInclude.Text.Trim() == string.Empty)
            {
                Module.ShowMessage("Please specify a Username in the format Domain\\Username !");
            }
            else
            {
                // Duplicates are not detected, so the same name can appear and be saved more than
                // once.
                chklInclude.Items.Add(txtAddInclude.Text);
                chklInclude.SetItemChecked(chklInclude.Items.Count - 1, true);
            }
        }

        private void btnAddExclude_Click(object sender, EventArgs e)
        {
            if (txtAddExclude.Text.Trim() == string.Empty)
            {
                Module.ShowMessage("Please specify a Username in the format Domain\\Username !");
            }
            else
            {
                chklExclude.Items.Add(txtAddExclude.Text);
                chklExclude.SetItemChecked(chklExclude.Items.Count - 1, true);
            }
        }

        private void btnAddRegExp_Click(object sender, EventArgs e)
        {
            if (txtAddIncludeRegExp.Text.Trim() == string.Empty)
            {
                Module.ShowMessage("Please specify a valid Regular Expression !");
            }
            else
            {
                // Wrapping the pattern in ^ and $ and compiling it only tests that it parses,
                // while the stored item keeps the raw text. Example: a(b fails to compile, shows
                // the message and adds nothing.
                try { Regex r = new Regex("^" + txtAddIncludeRegExp.Text + "$"); }
                catch
                {
                    Module.ShowMessage("Please specify a valid Regular Expression !");
                    return;
                }
                chklInclude.Items.Add("RegExp:" + txtAddIncludeRegExp.Text);
                chklInclude.SetItemChecked(chklInclude.Items.Count - 1, true);
            }
        }

        private void btnAddExcludeRegExp_Click(object sender, EventArgs e)
        {
            if (txtAddExcludeRegExp.Text.Trim() == string.Empty)
            {
                Module.ShowMessage("Please specify a valid Regular Expression !");
            }
            else
            {
                // Same parse test as the include pattern; only a pattern that compiles reaches the
                // list.
                try { Regex r = new Regex("^" + txtAddExcludeRegExp.Text + "$"); }
                catch
                {
                    Module.ShowMessage("Please specify a valid Regular Expression !");
                    return;
                }
                chklExclude.Items.Add("RegExp:" + txtAddExcludeRegExp.Text);
                chklExclude.SetItemChecked(chklExclude.Items.Count - 1, true);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this branch is skipped and
            // only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most text, position and size come from the form's resources through ApplyResources,
        /// while the Click and Load handlers are wired here. Removing one of those wiring lines
        /// leaves its button or the load step doing nothing.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDisableUsers));
            this.chkAllUsers = new CheckBox();
            this.label1 = new Label();
            this.chkCurrentUser = new CheckBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.chklInclude = new CheckedListBox();
            this.chklExclude = new CheckedListBox();
            this.txtAddInclude = new TextBox();
            this.btnAddInclude = new Button();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txtAddIncludeRegExp = new TextBox();
            this.btnAddRegExp = new Button();
            this.btnAddExcludeRegExp = new Button();
            this.txtAddExcludeRegExp = new TextBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.btnAddExclude = new Button();
            this.txtAddExclude = new TextBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.btnSelectAll = new Button();
            this.btnSelectNone = new Button();
            this.btnInvertSelection = new Button();
            this.btnInvertSelectionE = new Button();
            this.btnSelectNoneE = new Button();
            this.btnSelectAllE = new Button();
            this.SuspendLayout();
            // 
            // chkAllUsers
            // 
            resources.ApplyResources(this.chkAllUsers, "chkAllUsers");
            this.chkAllUsers.BackColor = System.Drawing.Color.Transparent;
            this.chkAllUsers.Name = "chkAllUsers";
            this.chkAllUsers.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Name = "label1";
            // 
            // chkCurrentUser
            // 
            resources.ApplyResources(this.chkCurrentUser, "chkCurrentUser");
            this.chkCurrentUser.BackColor = System.Drawing.Color.Transparent;
            this.chkCurrentUser.Name = "chkCurrentUser";
            this.chkCurrentUser.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label3.Name = "label3";
            // 
            // chklInclude
            // 
            resources.ApplyResources(this.chklInclude, "chklInclude");
            this.chklInclude.FormattingEnabled = true;
            this.chklInclude.Name = "chklInclude";
            // 
            // chklExclude
            // 
            resources.ApplyResources(this.chklExclude, "chklExclude");
            this.chklExclude.FormattingEnabled = true;
            this.chklExclude.Name = "chklExclude";
            // 
            // txtAddInclude
            // 
            resources.ApplyResources(this.txtAddInclude, "txtAddInclude");
            this.txtAddInclude.Name = "txtAddInclude";
            // 
            // btnAddInclude
            // 
            resources.ApplyResources(this.btnAddInclude, "btnAddInclude");
            this.btnAddInclude.Name = "btnAddInclude";
            this.btnAddInclude.UseVisualStyleBackColor = true;
            this.btnAddInclude.Click += new EventHandler(this.btnAddInclude_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label5.Name = "label5";
            // 
            // txtAddIncludeRegExp
            // 
            resources.ApplyResources(this.txtAddIncludeRegExp, "txtAddIncludeRegExp");
            this.txtAddIncludeRegExp.Name = "txtAddIncludeRegExp";
            // 
            // btnAddRegExp
            // 
            resources.ApplyResources(this.btnAddRegExp, "btnAddRegExp");
            this.btnAddRegExp.Name = "btnAddRegExp";
            this.btnAddRegExp.UseVisualStyleBackColor = true;
            this.btnAddRegExp.Click += new EventHandler(this.btnAddRegExp_Click);
            // 
            // btnAddExcludeRegExp
            // 
            resources.ApplyResources(this.btnAddExcludeRegExp, "btnAddExcludeRegExp");
            this.btnAddExcludeRegExp.Name = "btnAddExcludeRegExp";
            this.btnAddExcludeRegExp.UseVisualStyleBackColor = true;
            this.btnAddExcludeRegExp.Click += new EventHandler(this.btnAddExcludeRegExp_Click);
            // 
            // txtAddExcludeRegExp
            // 
            resources.ApplyResources(this.txtAddExcludeRegExp, "txtAddExcludeRegExp");
            this.txtAddExcludeRegExp.Name = "txtAddExcludeRegExp";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.DarkBlue;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.DarkBlue;
            this.label7.Name = "label7";
            // 
            // btnAddExclude
            // 
            resources.ApplyResources(this.btnAddExclude, "btnAddExclude");
            this.btnAddExclude.Name = "btnAddExclude";
            this.btnAddExclude.UseVisualStyleBackColor = true;
            this.btnAddExclude.Click += new EventHandler(this.btnAddExclude_Click);
            // 
            // txtAddExclude
            // 
            resources.ApplyResources(this.txtAddExclude, "txtAddExclude");
            this.txtAddExclude.Name = "txtAddExclude";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Image = Properties.Resources.exit1;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Image = Properties.Resources.check1;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new EventHandler(this.btnSelectAll_Click);
            // 
            // btnSelectNone
            // 
            resources.ApplyResources(this.btnSelectNone, "btnSelectNone");
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.UseVisualStyleBackColor = true;
            this.btnSelectNone.Click += new EventHandler(this.btnSelectNone_Click);
            // 
            // btnInvertSelection
            // 
            resources.ApplyResources(this.btnInvertSelection, "btnInvertSelection");
            this.btnInvertSelection.Name = "btnInvertSelection";
            this.btnInvertSelection.UseVisualStyleBackColor = true;
            this.btnInvertSelection.Click += new EventHandler(this.btnInvertSelection_Click);
            // 
            // btnInvertSelectionE
            // 
            resources.ApplyResources(this.btnInvertSelectionE, "btnInvertSelectionE");
            this.btnInvertSelectionE.Name = "btnInvertSelectionE";
            this.btnInvertSelectionE.UseVisualStyleBackColor = true;
            this.btnInvertSelectionE.Click += new EventHandler(this.btnInvertSelectionE_Click);
            // 
            // btnSelectNoneE
            // 
            resources.ApplyResources(this.btnSelectNoneE, "btnSelectNoneE");
            this.btnSelectNoneE.Name = "btnSelectNoneE";
            this.btnSelectNoneE.UseVisualStyleBackColor = true;
            this.btnSelectNoneE.Click += new EventHandler(this.btnSelectNoneE_Click);
            // 
            // btnSelectAllE
            // 
            resources.ApplyResources(this.btnSelectAllE, "btnSelectAllE");
            this.btnSelectAllE.Name = "btnSelectAllE";
            this.btnSelectAllE.UseVisualStyleBackColor = true;
            this.btnSelectAllE.Click += new EventHandler(this.btnSelectAllE_Click);
            // 
            // frmDisableUsers
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnInvertSelectionE);
            this.Controls.Add(this.btnSelectNoneE);
            this.Controls.Add(this.btnSelectAllE);
            this.Controls.Add(this.btnInvertSelection);
            this.Controls.Add(this.btnSelectNone);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAddExcludeRegExp);
            this.Controls.Add(this.txtAddExcludeRegExp);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnAddExclude);
            this.Controls.Add(this.txtAddExclude);
            this.Controls.Add(this.btnAddRegExp);
            this.Controls.Add(this.txtAddIncludeRegExp);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnAddInclude);
            this.Controls.Add(this.txtAddInclude);
            this.Controls.Add(this.chklExclude);
            this.Controls.Add(this.chklInclude);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkCurrentUser);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkAllUsers);
            this.Name = "frmDisableUsers";
            this.Load += new EventHandler(this.frmDisableUsers_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
