namespace SelbeZo.UI.UIDescriptions
{
    /// <summary>
    /// Localization.Instance: MainForm.CustomCode's message texts. Their texts are not in the
    /// tree, so each message shows its id's name.
    /// </summary>
    public sealed class Localization
    {
        public static readonly Localization Instance = new Localization();

        public string GetDisplayString(DisplayStringID id)
        {
            return id.ToString();
        }
    }
}
