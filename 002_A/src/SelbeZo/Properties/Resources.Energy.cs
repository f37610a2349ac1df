namespace SelbeZo.Properties
{
	/// <summary>
	/// The images of the energy, evaluation and output panels: blank placeholders, as their image files are not here.
	/// </summary>
	internal static partial class Resources
	{
		internal static System.Drawing.Bitmap dropdown_unselected { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap PaneS_Check { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap checkBox_none { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap checkBox_indeterminate { get { return new System.Drawing.Bitmap(16, 16); } }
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
	}
}

namespace SelbeZo.Properties
{
	/// <summary>The evaluation panel's tool images: blank placeholders.</summary>
	internal static class Resource
	{
		internal static System.Drawing.Bitmap V5Menu_CopyText16 { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap V5Menu_CopyText32 { get { return new System.Drawing.Bitmap(32, 32); } }
		internal static System.Drawing.Bitmap V5Menu_SaveImage16 { get { return new System.Drawing.Bitmap(16, 16); } }
		internal static System.Drawing.Bitmap V5Menu_SaveImage32 { get { return new System.Drawing.Bitmap(32, 32); } }
	}
}
