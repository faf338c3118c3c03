using System.Drawing;

namespace ZENMETOR.Util.Properties
{
    /// <summary>
    /// Blank placeholders for the images of Resources.resx, which is missing: each is an empty
    /// icon of the size its name gives.
    /// </summary>
    internal class Resources
    {
        private static Icon Blank(int size)
        {
            using (var bitmap = new Bitmap(size, size))
                return Icon.FromHandle(bitmap.GetHicon());
        }

        internal static Icon Market24 => Blank(24);
        internal static Icon Market32 => Blank(32);
        internal static Icon Modifier24 => Blank(24);
        internal static Icon Modifier32 => Blank(32);
        internal static Icon OpenPrice24 => Blank(24);
        internal static Icon OpenPrice32 => Blank(32);
        internal static Icon Sublevel24 => Blank(24);
        internal static Icon Sublevel48 => Blank(48);
        internal static Icon Weighted24 => Blank(24);
        internal static Icon Weighted32 => Blank(32);
    }
}
