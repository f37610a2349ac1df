using System.Collections.Generic;
using System.Xml;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>
    /// The names MainForm.ProjectFile uses for the tree (its m_treeView): the path of the selected node, the
    /// project's node, and the tree's state in a saved project.
    /// </summary>
    public partial class TreePanel
    {
        public int RootNode
        {
            get { return A.KL.F; }
        }

        /// <summary>The selected node and the nodes above it, up to the project.</summary>
        public List<A.PX> GetRootPath()
        {
            List<A.PX> path = new List<A.PX>();
            if (SelectedType != VirtualNodeType.Node)
                path.Add(new A.PX(SelectedType, SelectedID));
            for (A.KL node = A.PP.JM.XM(SelectedType == VirtualNodeType.Node ? SelectedID : ParentID); node != null; node = A.PP.JM.XM(node.Q))
                path.Add(new A.PX(VirtualNodeType.Node, node.W));
            return path;
        }

        public void SaveLocalSettings(XmlDocument doc, XmlElement element)
        {
            SaveUITree(doc, element);
        }

        public void RestoreLocalSettings(XmlDocument doc, XmlElement element)
        {
            LoadUITree(doc, element);
        }
    }
}

namespace A
{
    /// <summary>PathElement (MainForm.ProjectFile): a node on the selected node's path.</summary>
    public sealed partial class PX
    {
        public SelbeZo.Data.VirtualNodeType m_type { get { return NodeType; } }
        public int m_id { get { return Index; } }
    }
}
