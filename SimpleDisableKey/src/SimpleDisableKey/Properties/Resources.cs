using System.Drawing;

namespace SimpleDisableKey.Properties
{
    /// <summary>
    /// The images the forms show. The program's art is not in this repository, so each image is a
    /// blank placeholder of the size the forms lay out for it.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// All members are static, so nothing needs an instance of this class.
        /// </summary>
        internal Resources()
        {
        }

        internal static Bitmap Blank(int width, int height)
        {
            // Each call allocates a new bitmap that belongs to the caller. With no pixel format
            // given it is 32-bit ARGB, and every pixel starts fully transparent, so it draws as
            // nothing over any background.
            return new Bitmap(width, height);
        }

        /// <summary>
        /// These getters build a new image on each read rather than caching one. A form that reads
        /// a property twice gets two distinct bitmaps, and comparing them by reference never finds
        /// them equal.
        /// </summary>
        internal static Bitmap exit1 { get { return Blank(16, 16); } }
        internal static Bitmap check1 { get { return Blank(16, 16); } }
        internal static Bitmap fit_to_size { get { return Blank(16, 16); } }
        internal static Bitmap delete2 { get { return Blank(16, 16); } }
        internal static Bitmap copy { get { return Blank(16, 16); } }
        internal static Bitmap key1 { get { return Blank(16, 16); } }
        /// <summary>
        /// This image alone is 24 by 24, where the other images here are 16 by 16.
        /// </summary>
        internal static Bitmap cart_icon_b_24 { get { return Blank(24, 24); } }
        /// <summary>
        /// The icon is built from a fresh 16 by 16 bitmap on every read, so two reads give two
        /// separate Icon objects, each wrapping its own handle.
        /// </summary>
        internal static Icon keyboard_key { get { return Icon.FromHandle(Blank(16, 16).GetHicon()); } }
    }

    /// <summary>
    /// The flags of the language dialog, blank placeholders like the other images.
    /// </summary>
    internal class FlagImages
    {
        /// <summary>
        /// Every flag is 16 by 11, the shape the language dialog lays out for it. A flag of another
        /// size would not line up with its neighbours in the list.
        /// </summary>
        internal static Bitmap flag_albania { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_belarus { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_bulgaria { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_china { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_croatia { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_czech_republic { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_denmark { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_estonia { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_finland { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_france { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_georgia { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_germany { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_great_britain { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_greece { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_hungary { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_iceland { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_india { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_indonesia { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_iran { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_ireland { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_israel { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_italy { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_japan { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_kenya { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_latvia { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_lithuania { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_netherlands { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_norway { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_pakistan { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_philippines { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_poland { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_portugal { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_romania { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_russia { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_saudi_arabia { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_serbia_montenegro { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_slovakia { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_slovenia { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_south_africa { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_south_korea { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_spain { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_sweden { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_taiwan { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_thailand { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_turkey { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_ukraine { get { return Resources.Blank(16, 11); } }
        internal static Bitmap flag_vietnam { get { return Resources.Blank(16, 11); } }
    }
}
