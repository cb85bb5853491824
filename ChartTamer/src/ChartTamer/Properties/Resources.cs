using System.Drawing;

namespace ChartTamer.Properties
{
    /// <summary>
    /// The dialogs' button images. The original art is not part of this code base: each is a blank
    /// placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap BorderNone => new Bitmap(16, 16);
        internal static Bitmap BorderInside => new Bitmap(16, 16);
        internal static Bitmap BorderOutline => new Bitmap(16, 16);
        internal static Bitmap BorderLeft => new Bitmap(16, 16);
        internal static Bitmap BorderVertical => new Bitmap(16, 16);
        internal static Bitmap BorderRight => new Bitmap(16, 16);
        internal static Bitmap BorderBottom => new Bitmap(16, 16);
        internal static Bitmap BorderHorizontal => new Bitmap(16, 16);
        internal static Bitmap BorderTop => new Bitmap(16, 16);
        internal static Bitmap DefaultColors => new Bitmap(16, 16);
        internal static Bitmap help16 => new Bitmap(16, 16);
    }
}
