// The images of the About, Register and Activation dialogs: blank placeholders, as their image
// files are not here.
using System.Drawing;

namespace SelbeZo.Core
{
    /// <summary>The Activation dialog's images.</summary>
    internal static class Resources
    {
        internal static Bitmap DialogButtonNormal { get { return new Bitmap(75, 23); } }
        internal static Bitmap DialogButtonHover { get { return new Bitmap(75, 23); } }
        internal static Bitmap Loader { get { return new Bitmap(16, 16); } }
        internal static Bitmap SplashScreen864 { get { return new Bitmap(520, 470); } }
    }
}

namespace SelbeZo.UI.EncryptionManager.LicenseReissueNotification.Properties
{
    /// <summary>The About dialog's images.</summary>
    internal static class Resources
    {
        internal static Bitmap H_Back_1x16_OUT { get { return new Bitmap(1, 16); } }
        internal static Bitmap H_Out_1x16_OUT { get { return new Bitmap(1, 16); } }
        internal static Bitmap V_Boxout_Background { get { return new Bitmap(400, 300); } }
    }
}

namespace SelbeZo.Properties
{
    /// <summary>The Register dialog's images.</summary>
    internal static partial class Resources
    {
        internal static Bitmap ButtonNormal { get { return new Bitmap(75, 23); } }
        internal static Bitmap ButtonHighlight { get { return new Bitmap(75, 23); } }
        internal static Bitmap RegisterBackground { get { return new Bitmap(400, 300); } }
    }
}
