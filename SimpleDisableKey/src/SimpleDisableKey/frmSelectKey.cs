using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleDisableKey
{
    /// <summary>
    /// The "Select Key" screen: every key with its key code, hexadecimal code and VK name. A key
    /// is chosen from the list, or key code ranges to include and exclude are entered.
    /// </summary>
    public class frmSelectKey : CustomForm
    {
        private ListView lvKeys = new ListView();
        private Label lblInclude = new Label();
        private TextBox txtInclude = new TextBox();
        private Label lblExclude = new Label();
        private TextBox txtExclude = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public int SelectedKeyCode = -1;
        public bool KeyRanges = false;
        public string IncludeKeys = "";
        public string ExcludeKeys = "";
        public string KeyRangesDesc = "";

        public frmSelectKey()
        {
            Text = TranslateHelper.Translate("Select Key");
            ClientSize = new Size(420, 470);
            lvKeys.Bounds = new Rectangle(12, 12, 396, 330);
            lvKeys.View = View.Details;
            lvKeys.FullRowSelect = true;
            lvKeys.MultiSelect = false;
            lblInclude.Bounds = new Rectangle(12, 352, 130, 20);
            lblInclude.Text = TranslateHelper.Translate("Include Key Codes");
            txtInclude.Bounds = new Rectangle(150, 350, 258, 20);
            lblExclude.Bounds = new Rectangle(12, 380, 130, 20);
            lblExclude.Text = TranslateHelper.Translate("Exclude Key Codes");
            txtExclude.Bounds = new Rectangle(150, 378, 258, 20);
            btnOK.Bounds = new Rectangle(150, 420, 120, 28);
            btnOK.Text = "OK";
            btnOK.Image = Properties.Resources.check1;
            btnOK.Click += btnOK_Click;
            btnCancel.Bounds = new Rectangle(288, 420, 120, 28);
            btnCancel.Text = TranslateHelper.Translate("Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lvKeys, lblInclude, txtInclude, lblExclude, txtExclude, btnOK, btnCancel });
            CancelButton = btnCancel;
        }

        public void AddColumns()
        {
            lvKeys.Columns.Add(TranslateHelper.Translate("Key"), 130);
            lvKeys.Columns.Add(TranslateHelper.Translate("Key Code"), 70);
            lvKeys.Columns.Add(TranslateHelper.Translate("Hex"), 60);
            lvKeys.Columns.Add("VK", 110);
        }

        /// <summary>
        /// Lists the keys of the Keys enumeration from 1 to 254, one row per code.
        /// </summary>
        public void AddKeys()
        {
            // Only codes 1 to 254 are listed. A code with no Keys name is skipped, and
            // Enum.GetName gives one name for a code that has several, so each code gets at most
            // one row.
            for (int code = 1; code < 255; code++)
            {
                string name = Enum.GetName(typeof(Keys), code);
                if (name == null) continue;
                var item = new ListViewItem(name);
                item.SubItems.Add(code.ToString());
                // Two hex digits: code 65 shows as "41".
                item.SubItems.Add(code.ToString("X2"));
                item.SubItems.Add("VK_" + name.ToUpperInvariant());
                // The code is kept in Tag, and GetKeyCodeFromVkCode and btnOK_Click cast it back
                // to int.
                item.Tag = code;
                lvKeys.Items.Add(item);
            }
        }

        /// <summary>
        /// The key code of a VK name as the list shows it, such as "VK_A" or "vk_f1"; -1 when no
        /// key has that name.
        /// </summary>
        public int GetKeyCodeFromVkCode(string vkCode)
        {
            foreach (ListViewItem item in lvKeys.Items)
            {
                // Sub-item 3 is the VK column added last in AddKeys. Only the argument is trimmed
                // before the case-insensitive compare.
                if (string.Equals(item.SubItems[3].Text, vkCode.Trim(), StringComparison.OrdinalIgnoreCase))
                    return (int)item.Tag;
            }
            return -1;
        }

        /// <summary>
        /// Reads key codes such as "65-70,80" into the comma list the rules store; null when the
        /// text is not of that form.
        /// </summary>
        public static string ParseKeyCodes(string text)
        {
            var codes = new List<string>();
            // Empty parts are dropped, so an empty box gives an empty list rather than null and
            // counts as valid.
            foreach (string part in text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A part with two dashes is refused. "-5" has an empty first bound that fails to
                // parse, so negative codes can't be entered.
                string[] bounds = part.Split('-');
                int from, to;
                if (bounds.Length > 2 || !int.TryParse(bounds[0].Trim(), out from)) return null;
                if (bounds.Length == 1) to = from;
                else if (!int.TryParse(bounds[1].Trim(), out to) || to < from) return null;
                // Every code of a range is written out, so "65-67,80" becomes "65,66,67,80".
                // Repeats across parts are kept.
                for (int code = from; code <= to; code++) codes.Add(code.ToString());
            }
            return string.Join(",", codes.ToArray());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The range boxes win over the list: if either box holds text, a list selection is
            // ignored. Both boxes are parsed, and one of them may be left empty.
            if (txtInclude.Text.Trim() != string.Empty || txtExclude.Text.Trim() != string.Empty)
            {
                IncludeKeys = ParseKeyCodes(txtInclude.Text);
                if (IncludeKeys == null)
                {
                    Module.ShowMessage("Please specify a valid Include Key Codes Range");
                    return;
                }
                ExcludeKeys = ParseKeyCodes(txtExclude.Text);
                if (ExcludeKeys == null)
                {
                    Module.ShowMessage("Please specify a valid Exclude Key Codes Range");
                    return;
                }
                KeyRanges = true;
                KeyRangesDesc = TranslateHelper.Translate("Include Key Codes") + " : " + txtInclude.Text.Trim() + " " + TranslateHelper.Translate("Exclude Key Codes") + " : " + txtExclude.Text.Trim();
            }
            else if (lvKeys.SelectedItems.Count == 1)
            {
                // SelectedKeyCode stays -1 when ranges are used.
                SelectedKeyCode = (int)lvKeys.SelectedItems[0].Tag;
            }
            else
            {
                // With neither ranges nor a selection, the dialog stays open.
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
