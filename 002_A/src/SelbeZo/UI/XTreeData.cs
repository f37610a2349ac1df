using System.Collections.Generic;

namespace SelbeZo.UI
{
    /// <summary>
    /// What a drag inside the project tree carries: the parent of the dragged nodes and the nodes.
    /// </summary>
    public class XTreeData
    {
        public int ParentID { get; set; }

        public List<A.PX> Nodes { get; set; }

        // The view's names (MainPanel's DragNodeData): the folder dragged from and its nodes.
        public int NodeId { get { return ParentID; } }
        public List<A.PX> Items { get { return Nodes; } }
    }
}
