using System.Drawing;
using System.Windows.Forms;

namespace AreaSelection.Forms
{
    /// <summary>
    /// A language in the language dialog's list: its name and the index of its flag.
    /// </summary>
    public class LanguageItem
    {
        public string Name;
        public int ImageIndex;

        public LanguageItem(string name, int imageIndex)
        {
            Name = name;
            ImageIndex = imageIndex;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A drop-down list that draws each language with its flag from ImageList.
    /// </summary>
    public class LanguageComboBox : ComboBox
    {
        public ImageList ImageList { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                var item = Items[e.Index] as LanguageItem;
                int left = e.Bounds.Left;
                if (item != null && ImageList != null && item.ImageIndex < ImageList.Images.Count)
                {
                    ImageList.Draw(e.Graphics, left, e.Bounds.Top, item.ImageIndex);
                    left += ImageList.ImageSize.Width + 4;
                }
                TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font, new Point(left, e.Bounds.Top), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}
