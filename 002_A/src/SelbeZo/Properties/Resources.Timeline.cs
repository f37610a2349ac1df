/*
 * Returns the timeline panels' button and header images as new transparent bitmaps built on every
 * read. The three images with 32 in their names are 32 pixels square; all the others are 16.
 */
using System.Drawing;

namespace SelbeZo.Properties
{
	/// <summary>
	/// The timeline panels' images; the images are not in the tree, so they are blank.
	/// </summary>
	internal static partial class Resources
	{
		/// <summary>
		/// No bitmap is cached, so two reads give two separate objects, and each must be disposed
		/// by whoever took it.
		/// </summary>
		internal static Bitmap Copy16 { get { return new Bitmap(16, 16); } }
		internal static Bitmap Copy32 { get { return new Bitmap(32, 32); } }
		internal static Bitmap Paste16 { get { return new Bitmap(16, 16); } }
		internal static Bitmap Paste32 { get { return new Bitmap(32, 32); } }
		internal static Bitmap Output16 { get { return new Bitmap(16, 16); } }
		internal static Bitmap Output32 { get { return new Bitmap(32, 32); } }
		internal static Bitmap ExportTimeLine16 { get { return new Bitmap(16, 16); } }
		internal static Bitmap ImportTimeLine16 { get { return new Bitmap(16, 16); } }
		internal static Bitmap ImportText16 { get { return new Bitmap(16, 16); } }
		internal static Bitmap LockedTimeLine16 { get { return new Bitmap(16, 16); } }
		internal static Bitmap UnLockedTimeLine16 { get { return new Bitmap(16, 16); } }
		internal static Bitmap Took2 { get { return new Bitmap(16, 16); } }
		internal static Bitmap Took3 { get { return new Bitmap(16, 16); } }
		internal static Bitmap DimmerHeader { get { return new Bitmap(16, 16); } }
		/// <summary>
		/// CheckBox and CheckBoxChecked are both blank, so the checked and unchecked states look
		/// the same.
		/// </summary>
		internal static Bitmap CheckBox { get { return new Bitmap(16, 16); } }
		internal static Bitmap CheckBoxChecked { get { return new Bitmap(16, 16); } }
	}
}
