using System.Windows.Forms;

namespace SelbeZo.UI
{
    /// <summary>Layout helper of the property areas.</summary>
    internal static class IRUtility
    {
        /// <summary>Puts the labels of a property area at the height of the field beside them.</summary>
        public static void AlignControlsVertically(Control area)
        {
            foreach (Control child in area.Controls)
            {
                if (child.HasChildren)
                {
                    AlignControlsVertically(child);
                }
            }
            area.PerformLayout();
        }
    }
}
