using System.Collections.Generic;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>
    /// The names the core and MainForm (its fields YX/ZP) call the tree panel's members by.
    /// </summary>
    public partial class TreePanel
    {
        internal int TP { get { return SelectedID; } }
        internal VirtualNodeType WP { get { return SelectedType; } }
        internal int UP { get { return ParentID; } }
        internal List<A.PX> ZP() { return GetSelection(); }
        internal void VP(VirtualNodeType type, int id) { SelectNode(type, id); }
        internal void VP(VirtualNodeType type, int id, bool forceUpdate) { SelectNode(type, id, forceUpdate); }
        internal void VP(int parentId, VirtualNodeType type, int id) { SelectNode(parentId, type, id); }
        internal void EP() { Deactivate(); }
        internal void GP(VirtualNodeType type, int id) { AddSelection(type, id); }
        internal void CM(bool enabled, NodeType nodeType) { SetEnabled(enabled, nodeType); }
        internal void LM() { Init(); }
        internal void SM() { RefreshInspector(); }

        // The names MainPanel and MainForm.Dispatch use.
        public event System.EventHandler Changed { add { SelectionChange += value; } remove { SelectionChange -= value; } }
        public int SelectedNodeId { get { return SelectedID; } }
        public int SelectedNodeID { get { return SelectedID; } }
        public VirtualNodeType SelectedVirtualNodeType { get { return SelectedType; } }
        public int ActiveNodeId { get { return ActiveNode() != null ? ActiveNode().ID : 0; } }
        public VirtualNodeType ActiveVirtualType { get { return ActiveNode() != null ? ActiveNode().Type : VirtualNodeType.None; } }
        /// <summary>Set by the view while a drag from the tree is over it, until the drag ends.</summary>
        public bool IsDragging { get; set; }
        public void AddToSelection(VirtualNodeType type, int id) { AddSelection(type, id); }
        public void RemoveFromSelection(VirtualNodeType type, int id) { RemoveSelection(type, id); }
        public void Select(VirtualNodeType type, int id, bool forceUpdate) { SelectNode(type, id, forceUpdate); }
        public void InitDataBase() { Init(); }
        public void RefreshTreeView() { Init(); }
        /// <summary>The scene MainForm.Dispatch shows.</summary>
        public int ActSelectedRoom_ID { get; set; }
        public int ActSceneFolder { get; private set; }
        public void SetActSceneFolder(int id) { ActSceneFolder = id; }
        /// <summary>The selection (type and id of each node: MainForm.Dispatch's PhotometricPlugInInfo).</summary>
        public List<A.PX> GetSelectedNodePlugInInfo() { return GetSelection(); }

        // The names MainForm.CustomCode uses for the tree (its myUltraTree): copy takes the
        // selection and its parent as the source; the target of paste, replace and import is the selected node.
        public List<A.PX> GetVirtualNodeSelection() { return GetSelection(); }
        public void DeleteSelectedItem() { DeleteSelection(); }
        public void RenameSelectedItem() { RenameSelectedTreeNode(); }
        public int SourceParentId { get { return ParentID; } }
        public VirtualNodeType SourceNodeType { get { return SelectedType; } }
        public int TargetParentId { get { return SelectedID; } }
        public VirtualNodeType TargetNodeType { get { return SelectedType; } }

        A.PX ActiveNode()
        {
            return ultraTree.ActiveNode != null ? ultraTree.ActiveNode.Tag as A.PX : null;
        }
    }
}
