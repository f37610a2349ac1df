using System;
using System.Collections.Generic;

namespace SelbeZo.UI
{
    /// <summary>The tree's member that MainForm.CustomCode's export of the selection calls.</summary>
    public partial class TreePanel
    {
        /// <summary>
        /// Exports the nodes as 3D material. The core has no 3D model (UICache3D reports no node
        /// as exportable), so this is never reached.
        /// </summary>
        public void Export2LiNMaterial(List<int> nodeIds)
        {
            throw new NotSupportedException("No 3D model to export.");
        }
    }
}
