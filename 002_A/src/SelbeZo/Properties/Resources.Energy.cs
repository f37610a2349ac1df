/*
 * Each property builds a new bitmap on every read, so nothing is cached or shared between callers.
 * Most are transparent 16-by-16 bitmaps. The three check-box states are drawn at 13 by 13 through
 * CheckBoxImage. The second class here returns the same kind of blank bitmap at 16 or 32 pixels.
 */
namespace SelbeZo.Properties
{
	/// <summary>
	/// The images of the energy, evaluation and output panels: blank placeholders, as their image files are not here
	/// (the output panel's check boxes are drawn).
	/// </summary>
	internal static partial class Resources
	{
		/// <summary>
		/// Each read creates a fresh Bitmap that the property does not keep, so disposing it is
		/// left to the reader.
		/// </summary>
		internal static System.Drawing.Bitmap dropdown_unselected { get { return new System.Drawing.Bitmap(16, 16); } }
		/// <summary>
		/// The three check states differ only in their arguments: Checked without mixed gives a
		/// ticked box, Normal gives an empty one, and Checked with mixed gives the indeterminate
		/// mark.
		/// </summary>
		internal static System.Drawing.Bitmap PaneS_Check { get { return CheckBoxImage(System.Windows.Forms.ButtonState.Checked, false); } }
		internal static System.Drawing.Bitmap checkBox_none { get { return CheckBoxImage(System.Windows.Forms.ButtonState.Normal, false); } }
		internal static System.Drawing.Bitmap checkBox_indeterminate { get { return CheckBoxImage(System.Windows.Forms.ButtonState.Checked, true); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeTick { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeOutput { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeStatusLight { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeSensor { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeRoom { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeMagicLamp { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeLuminaire { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeFolderStaticScenes { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeFolderLuminaires { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeFolderDynamicScenes { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap blueGradTreeNodeFolderControlGroups { get { return new System.Drawing.Bitmap(16, 16); } }

		// The output panel's check states, drawn as the system draws a check box.
		private static System.Drawing.Bitmap CheckBoxImage(System.Windows.Forms.ButtonState state, bool mixed)
		{
			// Thirteen pixels square matches the size passed to both ControlPaint calls, so the
			// drawn box fills the whole bitmap from its top-left corner.
			var image = new System.Drawing.Bitmap(13, 13);
			// The Graphics is disposed when the block ends, before the bitmap is returned; the
			// bitmap itself stays open for the caller.
			using (var g = System.Drawing.Graphics.FromImage(image))
			{
				// Flat is ORed into every state, so checkBox_indeterminate draws as Checked | Flat
				// through DrawMixedCheckBox and checkBox_none as Normal | Flat through
				// DrawCheckBox.
				if (mixed) System.Windows.Forms.ControlPaint.DrawMixedCheckBox(g, 0, 0, 13, 13, state | System.Windows.Forms.ButtonState.Flat);
				else System.Windows.Forms.ControlPaint.DrawCheckBox(g, 0, 0, 13, 13, state | System.Windows.Forms.ButtonState.Flat);
			}
			return image;
		}
	}
}

namespace SelbeZo.Properties
{
	/// <summary>The evaluation panel's tool images: blank placeholders.</summary>
	internal static class Resource
	{
		/// <summary>
		/// Each getter returns a new blank bitmap whose size matches its name, 16 or 32 pixels
		/// square.
		/// </summary>
		internal static System.Drawing.Bitmap V5Menu_CopyText16 { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap V5Menu_CopyText32 { get { return new System.Drawing.Bitmap(32, 32); } }
		internal static System.Drawing.Bitmap V5Menu_SaveImage16 { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap V5Menu_SaveImage32 { get { return new System.Drawing.Bitmap(32, 32); } }
	}
}
