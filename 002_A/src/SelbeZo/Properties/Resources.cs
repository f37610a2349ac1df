namespace SelbeZo.Properties
{
	/// <summary>
	/// The texts the SelbeZo classes read from their resources.
	/// </summary>
	internal static partial class Resources
	{
		/// <summary>Separates the fields of a key frame written as text.</summary>
		internal static string Separator
		{
			get { return ";"; }
		}

		// The track bar's thumb images: blank placeholders, as their image files are not here.
		internal static System.Drawing.Bitmap ContrastRGBDownPressed
		{
			get { return new System.Drawing.Bitmap(11, 19); }
		}

		internal static System.Drawing.Bitmap ContrastRGBDownDisabled
		{
			get { return new System.Drawing.Bitmap(11, 19); }
		}

		internal static System.Drawing.Bitmap ContrastRGBDownNormal
		{
			get { return new System.Drawing.Bitmap(11, 19); }
		}
	}
}
