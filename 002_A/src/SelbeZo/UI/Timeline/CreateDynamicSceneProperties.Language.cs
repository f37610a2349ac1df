namespace SelbeZo.UI
{
	/// <summary>
	/// The core's localiser (A.JS) calls PJP on the panels it localises.
	/// </summary>
	public partial class CreateDynamicSceneProperties
	{
		public void PJP()
		{
			UpdateLanguage();
		}
	}
}
