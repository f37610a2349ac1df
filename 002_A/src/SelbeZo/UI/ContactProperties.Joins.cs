namespace SelbeZo.UI
{
    /// <summary>The names the options dialog calls the contact panel by.</summary>
    public partial class ContactProperties
    {
        public void PopulateValues() { UpdateOSMProperties(); }
        public void applySettings() { UpdateProjectFromForm(); }
    }
}

namespace A
{
    /// <summary>UIAreaPositioner.ScrollPanelLeft: where the scrolled panel starts.</summary>
    public sealed partial class PM
    {
        public int ScrollPanelLeft { get => Panel.Left; set => Panel.Left = value; }
    }
}
