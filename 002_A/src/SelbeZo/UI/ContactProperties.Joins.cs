namespace SelbeZo.UI
{
    /// <summary>The names the options dialog calls the contact panel by.</summary>
    public partial class ContactProperties
    {
        public void PopulateValues() { UpdateOSMProperties(); }
        public void applySettings() { UpdateProjectFromForm(); }
    }
}
