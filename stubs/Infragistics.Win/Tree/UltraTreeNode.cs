// Stand-in for the Infragistics control library: tree nodes, node collections, override settings, tree events and tree UI elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinTree
{
    public enum AllowCellEdit { Default, Disabled, ReadOnly, Full }
    public enum NodePosition { First, Last, Next, Previous }
    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState }
    public enum ScrollBounds { ScrollToFill, ScrollToLastItem }
    public enum SelectType { Default, None, Single, Extended }
    public enum ShowExpansionIndicator { Default, Always, Never }
    public enum SortType { Default, None, Ascending, Descending }

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
    public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
    public delegate void ValidateLabelEditEventHandler(object sender, ValidateLabelEditEventArgs e);
    public delegate void BeforeNodeDeleteChangedEventHandler(object sender, BeforeNodesDeletedEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    public class CancelableNodeEventArgs : CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    public class BeforeCheckEventArgs : CancelableNodeEventArgs
    {
        public BeforeCheckEventArgs(UltraTreeNode node, CheckState newValue) : base(node) { NewValue = newValue; }
        public CheckState NewValue { get; set; }
    }

    /// <summary>
    /// This stub's SelectEventArgs carries no data, unlike Infragistics, whose SelectEventArgs
    /// gives the new selection through NewSelections.
    /// </summary>
    public class SelectEventArgs : EventArgs { }

    public class ValidateLabelEditEventArgs : CancelEventArgs
    {
        public ValidateLabelEditEventArgs(UltraTreeNode node, string text) { Node = node; OriginalText = node.Text; LabelEditText = text; }
        public UltraTreeNode Node { get; private set; }
        public string OriginalText { get; private set; }
        public string LabelEditText { get; set; }
        public bool StayInEditMode { get; set; }
    }

    public class BeforeNodesDeletedEventArgs : CancelEventArgs
    {
        public BeforeNodesDeletedEventArgs(UltraTreeNode[] nodes) { Nodes = nodes; }
        public UltraTreeNode[] Nodes { get; private set; }
    }

    // Settings for the tree, a node collection or a node; the nearest one that sets a value wins.
    public class Override : SubObjectBase
    {
        Appearance nodeAppearance, labelEditAppearance;
        internal Action Notify;

        public NodeStyle NodeStyle { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean LabelEdit { get; set; }
        public UIElementBorderStyle BorderStyleNode { get; set; }
        public UltraControlContainerEditor EditorComponent { get; set; }
        public int NodeSpacingAfter { get; set; } = -1;
        public int NodeSpacingBefore { get; set; } = -1;
        public SelectType SelectionType { get; set; }
        public ShowExpansionIndicator ShowExpansionIndicator { get; set; }
        public SortType Sort { get; set; }
        public IComparer SortComparer { get; set; }
        public Appearance SelectedNodeAppearance { get; set; }
        public Appearance LabelEditAppearance { get { return labelEditAppearance ?? (labelEditAppearance = new Appearance()); } set { labelEditAppearance = value; } }

        public Appearance NodeAppearance
        {
            get { if (nodeAppearance == null) NodeAppearance = new Appearance(); return nodeAppearance; }
            set { nodeAppearance = value; if (value != null) value.Changed += (s, e) => Notify?.Invoke(); Notify?.Invoke(); }
        }

        internal Appearance NodeAppearanceOrNull { get { return nodeAppearance; } }
    }

    public class TreeNodeImagesCollection
    {
        readonly List<object> list = new List<object>();
        readonly UltraTreeNode node;
        internal TreeNodeImagesCollection(UltraTreeNode node) { this.node = node; }
        internal Image First { get { return list.Count > 0 ? list[0] as Image : null; } }
        public int Add(object image) { list.Add(image); node.Refresh(); return list.Count - 1; }
    }

    public class UltraTreeNode : SubObjectBase
    {
        string text;
        bool expanded;
        CheckState checkedState;
        Override ovr;
        internal bool IsSelected;
        internal TreeNodesCollection ParentCollection;

        public UltraTreeNode() { Nodes = new TreeNodesCollection(this, null); LeftImages = new TreeNodeImagesCollection(this); }
        public UltraTreeNode(string key, string text) : this() { Key = key; this.text = text; }

        public string Key { get; set; }
        public string Text { get { return text; } set { text = value; Refresh(); } }
        public TreeNodesCollection Nodes { get; private set; }
        public TreeNodeImagesCollection LeftImages { get; private set; }
        public AllowCellEdit AllowCellEdit { get; set; }
        public Override Override
        {
            get { if (ovr == null) Override = new Override(); return ovr; }
            set { ovr = value; if (value != null) value.Notify = Refresh; Refresh(); }
        }

        public UltraTreeNode Parent { get { return ParentCollection == null ? null : ParentCollection.OwnerNode; } }
        public TreeNodesCollection ParentNodesCollection { get { return ParentCollection; } }
        public bool HasNodes { get { return Nodes.Count > 0; } }
        public int Index { get { return ParentCollection == null ? -1 : ParentCollection.IndexOf(this); } }
        public bool IsRootLevelNode { get { return Parent == null; } }
        public bool IsActive { get { return Tree != null && Tree.ActiveNode == this; } }
        public bool IsEditing { get { return Tree != null && Tree.EditNode == this; } }
        public Rectangle Bounds { get { return Tree == null ? Rectangle.Empty : Tree.BoundsOf(this); } }
        public NodeStyle NodeStyleResolved { get { return Resolve(o => o.NodeStyle, NodeStyle.Default, NodeStyle.Standard); } }
        public bool LabelEditResolved { get { return Resolve(o => o.LabelEdit, DefaultableBoolean.Default, DefaultableBoolean.False) == DefaultableBoolean.True; } }

        internal UltraTree Tree { get { return ParentCollection == null ? null : ParentCollection.Tree; } }

        public bool Selected
        {
            get { return IsSelected; }
            set { if (Tree != null) Tree.SelectedNodes.Set(this, value); else IsSelected = value; }
        }

        // Programmatic changes raise BeforeCheck/AfterCheck as clicks do.
        public CheckState CheckedState
        {
            get { return checkedState; }
            set
            {
                if (value == checkedState) return;
                UltraTree tree = Tree;
                if (tree != null)
                {
                    var e = new BeforeCheckEventArgs(this, value);
                    tree.OnBeforeCheck(e);
                    if (e.Cancel || e.NewValue == checkedState) return;
                    value = e.NewValue;
                }
                checkedState = value;
                Refresh();
                tree?.OnAfterCheck(new NodeEventArgs(this));
            }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (value == expanded) return;
                UltraTree tree = Tree;
                if (!value && tree != null)
                {
                    var e = new CancelableNodeEventArgs(this);
                    tree.OnBeforeCollapse(e);
                    if (e.Cancel) return;
                }
                expanded = value;
                Refresh();
                if (tree != null) { if (value) tree.OnAfterExpand(new NodeEventArgs(this)); else tree.OnAfterCollapse(new NodeEventArgs(this)); }
            }
        }

        public void Remove() { ParentCollection?.Remove(this); }
        public void BeginEdit() { Tree?.BeginEdit(this); }
        public void EndEdit(bool cancelEdit) { if (IsEditing) Tree.EndEdit(cancelEdit); }

        public void Reposition(UltraTreeNode node, NodePosition position)
        {
            TreeNodesCollection target = node.ParentCollection;
            if (target == null || node == this) return;
            ParentCollection?.Detach(this);
            int i = position == NodePosition.First ? 0 : position == NodePosition.Last ? target.Count
                : target.IndexOf(node) + (position == NodePosition.Next ? 1 : 0);
            target.Attach(i, this);
        }

        internal Image Image
        {
            get
            {
                if (LeftImages.First != null) return LeftImages.First;
                foreach (Override o in Overrides()) if (o.NodeAppearanceOrNull != null && o.NodeAppearanceOrNull.Image is Image) return (Image)o.NodeAppearanceOrNull.Image;
                return null;
            }
        }

        internal IEnumerable<Override> Overrides()
        {
            if (ovr != null) yield return ovr;
            if (ParentCollection != null && ParentCollection.OverrideOrNull != null) yield return ParentCollection.OverrideOrNull;
            if (Tree != null) yield return Tree.Override;
        }

        internal T Resolve<T>(Func<Override, T> get, T unset, T dflt)
        {
            foreach (Override o in Overrides())
            {
                T v = get(o);
                if (!EqualityComparer<T>.Default.Equals(v, unset)) return v;
            }
            return dflt;
        }

        internal Color ResolveColor(Func<Appearance, Color> get)
        {
            foreach (Override o in Overrides())
                if (o.NodeAppearanceOrNull != null && !get(o.NodeAppearanceOrNull).IsEmpty) return get(o.NodeAppearanceOrNull);
            return Color.Empty;
        }

        internal void Refresh() { Tree?.NodesChanged(); }
    }

    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        readonly List<UltraTreeNode> list = new List<UltraTreeNode>();
        readonly UltraTree tree;
        Override ovr;
        internal readonly UltraTreeNode OwnerNode;

        internal TreeNodesCollection(UltraTreeNode owner, UltraTree tree) { OwnerNode = owner; this.tree = tree; }

        internal UltraTree Tree { get { return tree ?? (OwnerNode == null ? null : OwnerNode.Tree); } }
        internal Override OverrideOrNull { get { return ovr; } }
        public Override Override { get { return ovr ?? (ovr = new Override { Notify = () => Tree?.NodesChanged() }); } }

        public int Count { get { return list.Count; } }
        public UltraTreeNode this[int index] { get { return list[index]; } }
        public UltraTreeNode this[string key] { get { return list.Find(n => n.Key == key); } }
        public bool Exists(string key) { return list.Exists(n => n.Key == key); }
        public int IndexOf(UltraTreeNode node) { return list.IndexOf(node); }

        // Returns the node's position, which follows the sort order when one is set.
        public int Add(UltraTreeNode node)
        {
            int i = list.Count;
            IComparer<UltraTreeNode> cmp = Comparer();
            if (cmp != null) while (i > 0 && cmp.Compare(node, list[i - 1]) < 0) i--;
            Insert(i, node);
            return list.IndexOf(node);
        }

        public void AddRange(UltraTreeNode[] nodes) { foreach (UltraTreeNode n in nodes) Add(n); }

        public void Insert(int index, UltraTreeNode node)
        {
            node.ParentCollection?.Remove(node);
            if (!string.IsNullOrEmpty(node.Key) && Exists(node.Key)) throw new ArgumentException("A node with the key '" + node.Key + "' already exists.");
            Attach(Math.Max(0, Math.Min(index, list.Count)), node);
        }

        public void Clear()
        {
            foreach (UltraTreeNode n in list) { Tree?.Forget(n); n.ParentCollection = null; }
            list.Clear();
            Tree?.NodesChanged();
        }

        internal void Remove(UltraTreeNode node) { Tree?.Forget(node); Detach(node); }
        internal void Detach(UltraTreeNode node) { UltraTree t = Tree; list.Remove(node); node.ParentCollection = null; t?.NodesChanged(); }
        internal void Attach(int index, UltraTreeNode node) { list.Insert(index, node); node.ParentCollection = this; Tree?.NodesChanged(); }

        internal void Sort()
        {
            IComparer<UltraTreeNode> cmp = Comparer();
            if (cmp == null) return;
            var sorted = new List<UltraTreeNode>(list);
            for (int i = 1; i < sorted.Count; i++)
                for (int j = i; j > 0 && cmp.Compare(sorted[j], sorted[j - 1]) < 0; j--) { var t = sorted[j]; sorted[j] = sorted[j - 1]; sorted[j - 1] = t; }
            list.Clear();
            list.AddRange(sorted);
            Tree?.NodesChanged();
        }

        // Compares node texts with the sort comparer (current culture by default).
        IComparer<UltraTreeNode> Comparer()
        {
            SortType sort = ovr != null && ovr.Sort != SortType.Default ? ovr.Sort : Tree != null ? Tree.Override.Sort : SortType.Default;
            if (sort != SortType.Ascending && sort != SortType.Descending) return null;
            IComparer c = (ovr != null ? ovr.SortComparer : null) ?? (Tree != null ? Tree.Override.SortComparer : null) ?? StringComparer.CurrentCulture;
            int sign = sort == SortType.Descending ? -1 : 1;
            return Comparer<UltraTreeNode>.Create((a, b) => sign * c.Compare(a.Text ?? "", b.Text ?? ""));
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        readonly List<UltraTreeNode> list = new List<UltraTreeNode>();
        readonly UltraTree tree;
        internal SelectedNodesCollection(UltraTree tree) { this.tree = tree; }

        public int Count { get { return list.Count; } }
        public UltraTreeNode this[int index] { get { return list[index]; } }
        public bool Contains(UltraTreeNode node) { return list.Contains(node); }

        public void Clear() { if (list.Count > 0) { Drop(); Changed(); } }

        public void AddRange(UltraTreeNode[] nodes, bool clearExisting)
        {
            if (clearExisting) Drop();
            foreach (UltraTreeNode n in nodes) if (!list.Contains(n)) { list.Add(n); n.IsSelected = true; }
            Changed();
        }

        public object Clone()
        {
            var c = new SelectedNodesCollection(null);
            c.list.AddRange(list);
            return c;
        }

        internal void Set(UltraTreeNode node, bool selected)
        {
            if (selected == list.Contains(node)) return;
            if (selected) list.Add(node); else list.Remove(node);
            node.IsSelected = selected;
            Changed();
        }

        // Drops nodes that left the tree, without an event.
        internal void Forget(UltraTreeNode node) { if (list.Remove(node)) node.IsSelected = false; }

        void Drop() { foreach (UltraTreeNode n in list) n.IsSelected = false; list.Clear(); }
        void Changed() { tree?.OnSelectionChanged(); }

        public IEnumerator<UltraTreeNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    // The element tree the tree control builds for painting: one TreeNodeUIElement per shown node.
    public class UltraTreeUIElement : UIElement { internal UltraTreeUIElement(UltraTree tree) : base(null, tree) { } }
    public class TreeNodeUIElement : UIElement { internal TreeNodeUIElement(UIElement parent, UltraTreeNode node) : base(parent, node) { } }
    public class NodeSelectableAreaUIElement : UIElement { internal NodeSelectableAreaUIElement(UIElement parent, UltraTreeNode node) : base(parent, node) { } }
    public class NodeTextUIElement : UIElement { internal NodeTextUIElement(UIElement parent, UltraTreeNode node) : base(parent, node) { } }
    public class NodeCheckBoxUIElement : UIElement { internal NodeCheckBoxUIElement(UIElement parent, UltraTreeNode node) : base(parent, node) { } }
    class ExpansionIndicatorUIElement : UIElement { internal ExpansionIndicatorUIElement(UIElement parent, UltraTreeNode node) : base(parent, node) { } }
    class NodeImageUIElement : UIElement { internal NodeImageUIElement(UIElement parent, UltraTreeNode node) : base(parent, node) { } }
}
