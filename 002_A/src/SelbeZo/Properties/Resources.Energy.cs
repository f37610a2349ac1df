namespace SelbeZo.Properties
{
	/// <summary>
	/// The images of the energy and evaluation panels: blank placeholders, as their image files are not here.
	/// </summary>
	internal static partial class Resources
	{
		internal static System.Drawing.Bitmap dropdown_unselected { get { return new System.Drawing.Bitmap(16, 16); } }
	}
}
