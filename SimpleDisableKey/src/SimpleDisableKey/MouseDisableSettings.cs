using System;
using System.Collections.Generic;

namespace SimpleDisableKey
{
    /// <summary>
    /// The mouse part of a rule, stored in the "mouse" column as words joined by "|", for example
    /// "LEFTBUTTON|RIGHTD|XMIN1:10|XMAX1:200". A flag is written only when it is set, and a bound
    /// only when it is not -1, which means "no bound".
    /// </summary>
    public class MouseDisableSettings
    {
        public bool LeftButton;
        public bool RightButton;
        public bool MiddleButton;
        public bool X1Button;
        public bool X2Button;
        public bool LeftD;
        public bool RightD;
        public bool MiddleD;
        public bool X1D;
        public bool X2D;
        public bool Wheel;
        public bool WheelTilt;
        public bool Move;
        public bool EnableTaskbar;
        /// <summary>
        /// Kept as 40 when the TASKBAR word has no ":" value. It is written out only while
        /// EnableTaskbar is set, so a height changed with the flag off is not stored.
        /// </summary>
        public int TaskbarHeight = 40;
        public bool ScreenCoordinates;
        public bool ForKeyDisabling;

        /// <summary>
        /// All eight bounds start at -1, "no bound". A bound of -1 is never written and a missing
        /// word leaves -1, so -1 is the only value that cannot be stored as a real limit.
        /// </summary>
        public int Xmin1 = -1;
        public int Xmax1 = -1;
        public int Ymin2 = -1;
        public int Ymax2 = -1;
        public int Xmin3 = -1;
        public int Xmax3 = -1;
        public int Ymin4 = -1;
        public int Ymax4 = -1;

        public override string ToString()
        {
            var words = new List<string>();
            if (LeftButton) words.Add("LEFTBUTTON");
            if (RightButton) words.Add("RIGHTBUTTON");
            if (MiddleButton) words.Add("MIDDLEBUTTON");
            if (X1Button) words.Add("X1BUTTON");
            if (X2Button) words.Add("X2BUTTON");
            if (LeftD) words.Add("LEFTD");
            if (RightD) words.Add("RIGHTD");
            if (MiddleD) words.Add("MIDDLED");
            if (X1D) words.Add("X1D");
            if (X2D) words.Add("X2D");
            if (Wheel) words.Add("WHEEL");
            if (WheelTilt) words.Add("WHEELTILT");
            if (Move) words.Add("MOVE");
            // The height is always written with the flag, even at the default, so Parse reads back
            // the same height.
            if (EnableTaskbar) words.Add("TASKBAR:" + TaskbarHeight);
            if (ScreenCoordinates) words.Add("SCREENCOORDINATES");
            if (ForKeyDisabling) words.Add("FORKEYDISABLING");
            AddBound(words, "XMIN1", Xmin1);
            AddBound(words, "XMAX1", Xmax1);
            AddBound(words, "YMIN2", Ymin2);
            AddBound(words, "YMAX2", Ymax2);
            AddBound(words, "XMIN3", Xmin3);
            AddBound(words, "XMAX3", Xmax3);
            AddBound(words, "YMIN4", Ymin4);
            AddBound(words, "YMAX4", Ymax4);
            return string.Join("|", words.ToArray());
        }

        private static void AddBound(List<string> words, string name, int value)
        {
            // Leaving -1 out lets ToString followed by Parse give back -1, because Parse only
            // changes a bound when its word is present.
            if (value != -1) words.Add(name + ":" + value);
        }

        /// <summary>
        /// Reads the text that ToString writes; words are matched in any letter case, and an empty
        /// text gives settings with nothing set.
        /// </summary>
        public static MouseDisableSettings Parse(string text)
        {
            var settings = new MouseDisableSettings();
            // A null text is read as empty. RemoveEmptyEntries drops the empty pieces that "||" or
            // a leading or trailing "|" would give.
            foreach (string part in (text ?? "").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the whole word is trimmed and upper-cased, so "xmin1:10" and " XMIN1:10 "
                // both read as XMIN1 with 10.
                string[] word = part.Trim().ToUpperInvariant().Split(':');
                // A value that is not an integer throws FormatException out of Parse, and parts
                // after a second ":" are ignored. A bound word with no value gets 0, so "XMIN1"
                // alone sets Xmin1 to 0, not -1.
                int value = word.Length > 1 ? int.Parse(word[1]) : 0;
                // There is no default case, so unknown words are ignored. When a word repeats, the
                // last value wins.
                switch (word[0])
                {
                    case "LEFTBUTTON": settings.LeftButton = true; break;
                    case "RIGHTBUTTON": settings.RightButton = true; break;
                    case "MIDDLEBUTTON": settings.MiddleButton = true; break;
                    case "X1BUTTON": settings.X1Button = true; break;
                    case "X2BUTTON": settings.X2Button = true; break;
                    case "LEFTD": settings.LeftD = true; break;
                    case "RIGHTD": settings.RightD = true; break;
                    case "MIDDLED": settings.MiddleD = true; break;
                    case "X1D": settings.X1D = true; break;
                    case "X2D": settings.X2D = true; break;
                    case "WHEEL": settings.Wheel = true; break;
                    case "WHEELTILT": settings.WheelTilt = true; break;
                    case "MOVE": settings.Move = true; break;
                    case "TASKBAR": settings.EnableTaskbar = true; if (word.Length > 1) settings.TaskbarHeight = value; break;
                    case "SCREENCOORDINATES": settings.ScreenCoordinates = true; break;
                    case "FORKEYDISABLING": settings.ForKeyDisabling = true; break;
                    case "XMIN1": settings.Xmin1 = value; break;
                    case "XMAX1": settings.Xmax1 = value; break;
                    case "YMIN2": settings.Ymin2 = value; break;
                    case "YMAX2": settings.Ymax2 = value; break;
                    case "XMIN3": settings.Xmin3 = value; break;
                    case "XMAX3": settings.Xmax3 = value; break;
                    case "YMIN4": settings.Ymin4 = value; break;
                    case "YMAX4": settings.Ymax4 = value; break;
                }
            }
            return settings;
        }
    }
}
