/*
 * Returns the view and video panel button images as new transparent bitmaps on each read. The
 * Large ones are 32 pixels square, the Small and select ones 16, and the browse and active button
 * borders 24.
 */
namespace SelbeZo.Properties
{
	/// <summary>
	/// The view's and the video panel's button images: blank placeholders, as their image files
	/// are not here.
	/// </summary>
	internal static partial class Resources
	{
		internal static System.Drawing.Bitmap ExportLarge { get { return new System.Drawing.Bitmap(32, 32); } }
		internal static System.Drawing.Bitmap ExportSmall { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap CopyLarge { get { return new System.Drawing.Bitmap(32, 32); } }
		internal static System.Drawing.Bitmap CopySmall { get { return new System.Drawing.Bitmap(16, 16); } }
		/// <summary>
		/// These two are 24 by 24, a size no other image in the resource files uses.
		/// </summary>
		internal static System.Drawing.Bitmap VIVALDI_MANAGER_BROWSE_BUTTON_BORDER_PNG { get { return new System.Drawing.Bitmap(24, 24); } }
		internal static System.Drawing.Bitmap VIVALDI_MANAGER_SELECTBUTTON_ACTIVE_PNG { get { return new System.Drawing.Bitmap(24, 24); } }
		internal static System.Drawing.Bitmap VIVALDI_UNSELECT_PNG { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap VIVALDI_SELECT_PNG { get { return new System.Drawing.Bitmap(16, 16); } }
	}
}
