namespace SelbeZo.Properties
{
	/// <summary>
	/// The images of the scene, group and image menus (MainForm.ProjectFile): blank placeholders, as their
	/// image files are not here.
	/// </summary>
	internal static partial class Resources
	{
		internal static System.Drawing.Bitmap ICONSTATICSCENE20X20 { get { return new System.Drawing.Bitmap(20, 20); } }
		internal static System.Drawing.Bitmap ICONSTATICSCENE32X32 { get { return new System.Drawing.Bitmap(32, 32); } }
		internal static System.Drawing.Bitmap ICONDYNAMICSCENE20X20 { get { return new System.Drawing.Bitmap(20, 20); } }
		internal static System.Drawing.Bitmap ICONDYNAMICSCENE32X32 { get { return new System.Drawing.Bitmap(32, 32); } }
		internal static System.Drawing.Bitmap ICONGROUP20X20 { get { return new System.Drawing.Bitmap(20, 20); } }
		internal static System.Drawing.Bitmap ICONGROUP32X32 { get { return new System.Drawing.Bitmap(32, 32); } }
		internal static System.Drawing.Bitmap ICONIMAGE20X20 { get { return new System.Drawing.Bitmap(20, 20); } }
		internal static System.Drawing.Bitmap ICONIMAGE32X32 { get { return new System.Drawing.Bitmap(32, 32); } }
	}
}
