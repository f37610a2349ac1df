using System.Windows.Forms;

using A;

namespace SelbeZo.UI
{
    /// <summary>
    /// The photometric tab of the inspector (missing from the tree): name and description of the
    /// luminaire and of the photometry file of its library entry.
    /// </summary>
    public class LuminaireProperties : UserControl
    {
        private readonly Label text = new Label();

        public LuminaireProperties()
        {
            text.Dock = DockStyle.Fill;
            Controls.Add(text);
        }

        /// <summary>Shows the node; entryId is the library entry's own node, -1 when none.</summary>
        public void FillPanel(int nodeId, int entryId)
        {
            KL node = PP.JM.XM(entryId != -1 ? entryId : nodeId);
            RI entry = PP.JM.WM(entryId != -1 ? entryId : nodeId);
            string info = node != null ? node.Name + "\n" + node.K : string.Empty;
            if (entry != null && entry.JP.XP != null)
            {
                info += "\n" + entry.JP.XP.Data.LuminaireName;
            }
            text.Text = info;
        }
    }
}
