/*
 * Supplies the property panels' fixed English texts and their images; every property builds its
 * value on each read and keeps no state. Each image is a new transparent 16-by-16 bitmap, except
 * the two Large ones at 32 by 32.
 */
namespace SelbeZo.Properties
{
	/// <summary>
	/// The texts and images of the property panels. The images are blank placeholders, as their
	/// image files are not here; the texts are the resource names' own words.
	/// </summary>
	internal static partial class Resources
	{
		/// <summary>
		/// Channel and number end with a space, so text appended to them stays apart; for example,
		/// "Channel " followed by 3 reads "Channel 3".
		/// </summary>
		internal static string Channel { get { return "Channel "; } }
		internal static string number { get { return "No. "; } }
		internal static string TinyCluster { get { return "Tiny cluster"; } }
		internal static string RGBWComponent { get { return "RGBW component"; } }
		internal static string Fader { get { return "Fader"; } }
		/// <summary>
		/// The returned text uses the British spelling of colour.
		/// </summary>
		internal static string LightColor { get { return "Light colour"; } }

		/// <summary>
		/// Each read returns a new Bitmap that the property does not hold, so the reader decides
		/// when to dispose it.
		/// </summary>
		internal static System.Drawing.Bitmap ComboButton { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap ClipboardLarge { get { return new System.Drawing.Bitmap(32, 32); } }
		internal static System.Drawing.Bitmap ClipboardSmall { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap SaveImageLarge { get { return new System.Drawing.Bitmap(32, 32); } }
		internal static System.Drawing.Bitmap SaveImageSmall { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap ButtonBackground { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap ButtonBackgroundHot { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap CheckBoxUnchecked { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap DropDownButton { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap dimCheck { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap greenCheck { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap greenSquare_16x16 { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap temperatureCheck { get { return new System.Drawing.Bitmap(16, 16); } }
	}
}
