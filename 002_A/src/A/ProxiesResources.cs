// Stand-ins for the obfuscator's resource getters, which are missing from the tree: each
// ResourceManager proxy hands on to the ResourceManager of the designer class it stands for, and
// each image proxy gives a blank placeholder bitmap, since the images are not in the repository.
namespace A
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Each of the eleven classes from here to OZ returns, through P, the ResourceManager property
    /// of one resource class. Callers look texts and objects up by key on it; with no culture
    /// passed, ResourceManager uses the current UI culture and falls back to the neutral resources.
    /// </summary>
    internal static class YZ { internal static ResourceManager P() { return global::VIVALDI.Resources.ResourceManager; } }
    internal static class HK { internal static ResourceManager P() { return GI.ResourceManager; } }
    internal static class UE { internal static ResourceManager P() { return global::Vivaldi.EditorStrings.ResourceManager; } }
    internal static class FG { internal static ResourceManager P() { return global::Vivaldi.EnergyStrings.ResourceManager; } }
    internal static class HV { internal static ResourceManager P() { return CountryResources.ResourceManager; } }
    internal static class HQ { internal static ResourceManager P() { return SJ.ResourceManager; } }
    internal static class AK { internal static ResourceManager P() { return FrequentMessages.ResourceManager; } }
    internal static class EV { internal static ResourceManager P() { return PlayerResources.ResourceManager; } }
    internal static class VV { internal static ResourceManager P() { return TimelineResources.ResourceManager; } }
    internal static class BE { internal static ResourceManager P() { return JD.ResourceManager; } }
    internal static class OZ { internal static ResourceManager P() { return global::CalculationModule.Resources.ResourceManager; } }

    /// <summary>
    /// The embedded bitmaps that the image proxies stood for are absent: each call gives a new
    /// blank bitmap, so a caller may dispose it.
    /// </summary>
    internal static class BlankImage
    {
        /// <summary>
        /// Nothing here keeps a reference to the bitmap, so ownership passes to the caller at once.
        /// An undisposed bitmap keeps its GDI+ handle until the garbage collector finalizes it.
        /// </summary>
        internal static Bitmap Create()
        {
            // The Bitmap(width, height) constructor gives 32 bpp ARGB with every pixel zero, which
            // is fully transparent black. The size is fixed at 16 by 16 whatever proxy asked, so
            // code that sizes a button or menu item from the image gets 16 pixels each time.
            return new Bitmap(16, 16);
        }
    }

    /// <summary>
    /// Each of the forty-one image proxies from here to MG calls BlankImage.Create anew, so two
    /// calls give two distinct bitmaps. Reference comparison or an identity-keyed cache will not
    /// see them as one image, and drawing on one leaves the others untouched.
    /// </summary>
    internal static class DQ { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class LQ { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class XT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class LT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class UR { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class JT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class VT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class NQ { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class ZA { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class OA { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class AT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class IT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class ST { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class CT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class DT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class MT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class PT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class FT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class NR { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class BR { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class KR { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class ZR { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class OR { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class YR { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class GR { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class ER { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class ET { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class HT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class QT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class WT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class TT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class RT { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class FH { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class UQ { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class BQ { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class KQ { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class BA { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class KA { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class ZH { internal static Bitmap P() { return BlankImage.Create(); } }
    internal static class OH { internal static Bitmap P() { return BlankImage.Create(); } }
    /// <summary>
    /// As with every proxy above, the image MG returns is transparent, so a control that draws it
    /// shows only its own background where the picture would be.
    /// </summary>
    internal static class MG { internal static Bitmap P() { return BlankImage.Create(); } }
}
