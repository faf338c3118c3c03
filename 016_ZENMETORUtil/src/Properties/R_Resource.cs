using System.Drawing;

namespace ZENMETOR.Util
{
    /// <summary>
    /// Blank placeholders for the images of R_Resource.resx, which is missing: each is an empty
    /// bitmap.
    /// </summary>
    internal class R_Resource
    {
        private static Image Blank() => new Bitmap(16, 16);

        internal static Image arrow_blue => Blank();
        internal static Image icon_information => Blank();
        internal static Image icon_message => Blank();
        internal static Image message_bottom_center => Blank();
        internal static Image message_bottom_left => Blank();
        internal static Image message_bottom_right => Blank();
        internal static Image message_center_left => Blank();
        internal static Image message_center_right => Blank();
        internal static Image message_top_center => Blank();
        internal static Image message_top_left => Blank();
        internal static Image message_top_right => Blank();
    }
}
