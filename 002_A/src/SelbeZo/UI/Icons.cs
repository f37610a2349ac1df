using System.Drawing;

namespace SelbeZo.UI
{
    /// <summary>
    /// Icons of the tree; the images are not in the tree, so they are blank.
    /// </summary>
    internal static class Icons
    {
        public static readonly Image DaylightElement = new Bitmap(16, 16);
    }
}
