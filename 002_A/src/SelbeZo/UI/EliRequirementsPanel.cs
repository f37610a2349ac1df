// The ELI requirements pane of the main window (MainForm: its field, the pane QS shows, the panes
// SetupDesignMode closes) is missing from the tree: an empty pane whose texts follow the language.
namespace SelbeZo.UI
{
    using System.Windows.Forms;

    public class EliRequirementsPanel : UserControl
    {
        /// <summary>Reloads the texts in the current language (MainForm.XS).</summary>
        public void PJP()
        {
            A.JS.LocalizeControl(this);
        }
    }
}
