// Stand-in for the splash resources, which are missing from the tree: the splash bitmaps are blank
// placeholders of the splash forms' sizes, and the version shown is the program's own.
namespace Vivaldi.Studio
{
    using System.Drawing;

    internal static class Resources
    {
        internal static Bitmap Splash
        {
            get { return Blank(874, 500); }
        }

        internal static Bitmap SelbeZo_Splash
        {
            get { return Blank(600, 300); }
        }

        private static Bitmap Blank(int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
            }
            return bitmap;
        }
    }
}

namespace SelbeZo.UI
{
    internal static class ProductInfo
    {
        internal static string Version
        {
            get { return A.FX.P; }
        }
    }
}
