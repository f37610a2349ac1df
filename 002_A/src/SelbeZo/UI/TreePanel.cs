/*
 * Shows the scene model as an Infragistics tree next to an inspector panel, and keeps the two in
 * step. Init builds the tree recursively from the project node. After that, scene and
 * SceneController events, hooked in OnLoad, add, rename, remove or rebuild parts of it. Every tree
 * node carries a VirtualNode tag of type and ID, so one scene object can appear several times:
 * once as a Node entry and again as a group, scene or daylight mirror, and FindNode and FindNodes
 * search by these tags. Selection drives the inspector and SelectionChange, while label edits,
 * deletes and drag-and-drop become scene calls, with the recalculate, previousDropNode and
 * DragCancelled fields carrying state between handlers. SaveUITree and LoadUITree persist expanded
 * and selected entries as XML.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using SelbeZo.Data;
using Infragistics.Win;
using System.Drawing;
using SelbeZo.Controls;
using Infragistics.Win.UltraWinEditors;
using System.IO;
using System.Xml;
using System.Net;
using System.Threading;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinScrollBar;
using VirtualNode = A.PX;
using SceneNode = A.KL;
using ScenePreset = A.PJ;
using FacadeLuminaireScenePreset = A.OC;
using SceneFacadeControlGroup = A.TD;
using DaylightSequence = A.YC;
using DaylightSequenceElement = A.DI;
using SceneEventArgs = A.CS;
using ObjectListChangedEventArgs = A.SS;
using ControlGroupEventArgs = A.CL;
using SceneDaylightEventArgs = A.DL;
using DaylightSequenceEventArgs = A.IS;

namespace SelbeZo.UI
{

    /// <summary>
    /// Контрол, предназначенный для работы с объектами сцены
    /// </summary>
    public partial class TreePanel : UserControl
    {

        /// <summary>
        ///
        /// </summary>
        int uiExpandedControlGroup;

        /// <summary>
        ///
        /// </summary>
        UltraTreeNode previousDropNode;

        /// <summary>
        ///
        /// </summary>
        bool recalculate = false;

        /// <summary>
        ///
        /// </summary>
        public bool DragCancelled = false;

        /// <summary>
        /// Dispose releases this container when it is not null.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Tree that shows the scene. Most handlers cast each node's Tag to VirtualNode without a
        /// check, so every node added here needs such a tag.
        /// </summary>
        ScrollableUltraTree ultraTree;

        /// <summary>
        /// Panel1 holds the inspector and Panel2 holds the tree, as set up in InitializeComponent.
        /// </summary>
        SplitContainer splitContainer;

        /// <summary>
        /// Inspector that shows and edits whatever OnUltraTreeAfterSelect passes to it. Several
        /// public methods of this panel simply forward to it.
        /// </summary>
        InspectorPanel inspectorControl;

        /// <summary>
        ///
        /// </summary>
        AdornerManager adornerManager = new AdornerManager();

        /// <summary>
        ///
        /// </summary>
        public TreePanel()
        {
            // InitializeComponent has to run first, because it creates ultraTree, which the lines
            // below subscribe to.
            InitializeComponent();
            // The adorner manager draws the drag insertion marks. Whenever it asks for a repaint,
            // the whole tree is invalidated.
            adornerManager.PaintAdorners += new EventHandler(OnAdornerPaintAdorners);
            adornerManager.CustomCalcAdorners += OnCustomCalcAdorners;
            ultraTree.MouseEnter += new EventHandler(OnUltraTreeMouseEnter);
            ultraTree.MouseLeave += new EventHandler(OnUltraTreeMouseLeave);
        }

        /// <summary>
        ///
        /// </summary>
        void OnUltraTreeMouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///
        /// </summary>
        void OnUltraTreeMouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///
        /// </summary>
        void OnUltraTreeMouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        ///
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Scene events are hooked only outside the Visual Studio designer, so the designer
            // never touches Core.Scene or SceneController.
            if (!DesignTime.IsVisualStudio())
            {
                // From here on the tree follows the model: Node entries are added, renamed and
                // removed, and group, scene and daylight children are rebuilt by the handlers
                // further down.
                Core.Scene.NodeRenamed += new EventHandler<SceneEventArgs>(OnSceneNodeRenamed);
                Core.Scene.NodeAdded += new EventHandler<SceneEventArgs>(OnSceneNodeAdded);
                Core.Scene.NodeRemoved += new EventHandler<ObjectListChangedEventArgs>(OnSceneNodeRemoved);
                Core.Scene.GroupMembersChanged += new EventHandler<SceneEventArgs>(OnSceneGroupMembersChanged);
                Core.Scene.DaylightAdded += new EventHandler<SceneEventArgs>(OnSceneDaylightAdded);
                Core.Scene.DaylightElementChanged += new EventHandler<DaylightSequenceEventArgs>(OnSceneDaylightElementChanged);
                Core.Scene.NodesIndexesChanged += new EventHandler<SceneEventArgs>(OnSceneNodesIndexesChanged);
                // SceneController events report a member added to or removed from a container,
                // with the container's ID in ParentID and the member's ID in NodeID.
                SceneController.Instance.NodeAdded += new EventHandler<ControlGroupEventArgs>(OnControlGroupNodeAdded);
                SceneController.Instance.NodeRemoved += new EventHandler<ControlGroupEventArgs>(OnControlGroupNodeRemoved);
                SceneController.Instance.SceneDaylightAdded += new EventHandler<SceneDaylightEventArgs>(OnControlGroupDaylightAdded);
                Core.Scene.FacadeLuminairePresetsChanged += new EventHandler<SceneEventArgs>(this.OnFacadeLuminairePresetsChanged);
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnCustomCalcAdorners(object sender, AdornerManager.AdornerEventArgs e)
        {
            // Only the before and after areas of a node are offered for reordering, matching the
            // two AdornerPosition cases handled in OnUltraTreeDragDrop.
            e.Area = AdornerPosition.Previous | AdornerPosition.Next;
        }

        /// <summary>
        ///
        /// </summary>
        void OnAdornerPaintAdorners(object sender, EventArgs e)
        {
            // Forces a full repaint, so the adorner's marks are drawn or erased together with the
            // tree.
            ultraTree.Invalidate();
        }

        /// <summary>
        ///
        /// </summary>
        void OnFacadeLuminairePresetsChanged(object sender, SceneEventArgs e)
        {
            // A luminaire shows once as a Node entry and possibly several times as a SceneMember
            // mirror. The Node entry takes GetNodeIcon and the mirrors take GetIcon.
            UltraTreeNode n = FindNode(VirtualNodeType.Node, e.NodeID);
            List<UltraTreeNode> nodes = FindNodes(VirtualNodeType.SceneMember, e.NodeID);

            // Mirrors are updated only when the Node entry itself is present in the tree.
            if (n != null)
            {
                n.Override.NodeAppearance.Image = Core.Scene.GetNodeIcon(e.NodeID);
                foreach (UltraTreeNode node in nodes)
                {
                    node.Override.NodeAppearance.Image = Core.Scene.GetIcon(e.NodeID);
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        public void Init()
        {
            // The tree is cleared on the next line, so no border highlight has to be removed; only
            // the stored group ID is reset to zero.
            uiExpandedControlGroup = 0;
            // This also drops the placeholder node added in InitializeComponent.
            ultraTree.Nodes.Clear();
            // The whole tree is built from the project node down by the recursive
            // ConvertNodeToTreeNode, which adds the project as the single root.
            SceneNode n = Core.Scene.FindNodeByID(SceneNode.ProjectID);
            ConvertNodeToTreeNode(null, n);
            // The root built just above is at index 0 and starts out selected, which fires
            // OnUltraTreeAfterSelect for it.
            ultraTree.Nodes[0].Selected = true;
        }

        /// <summary>
        ///
        /// </summary>
        UltraTreeNode ConvertNodeToTreeNode(UltraTreeNode parent, SceneNode n)
        {
            // These two folders are not built when GetTableCount for the Facade type returns
            // non-zero. Returning null also skips all of the folder's children, and none of the
            // callers use the returned value.
            if (n.Type == NodeType.LuminairesFolder || n.Type == NodeType.ControlGroupsFolder)
            {
                //В фасадном проекте эти папки не отображаются
                if (Core.Scene.GetTableCount(n.ID, NodeType.Facade) != 0)
                {
                    return null;
                }
            }

            // The tag marks the entry as a plain Node. Mirrors elsewhere reuse the same ID with
            // other VirtualNodeType values.
            UltraTreeNode node = new UltraTreeNode();
            node.Text = n.Name;
            node.Tag = new VirtualNode(VirtualNodeType.Node, n.ID);
            node.Override.NodeAppearance.Image = Core.Scene.GetNodeIcon(n.ID);
            // Delete is allowed on every entry. OnNodeBeforeNodesDeleted cancels the tree's own
            // removal, and DeleteTreeNode checks CanDelete for Node entries.
            node.Override.AllowDelete = DefaultableBoolean.True;
            // Label editing is switched on only where the scene allows renaming.
            // RenameSelectedTreeNode relies on this through LabelEditResolved.
            if (Core.Scene.CanRename(n.ID))
            {
                node.Override.LabelEdit = DefaultableBoolean.True;
            }
            // Placement under a parent has three cases: a computed slot inside a Room, the stored
            // OrderIndex, or the end of the list.
            int insertIndex;
            if (parent != null)
            {
                // GetTreeNodeInsertIndex returns -1 unless the parent is a Room that has a
                // later-type child.
                insertIndex = GetTreeNodeInsertIndex(parent, n);
                if (insertIndex >= 0)
                {
                    parent.Nodes.Insert(insertIndex, node);

                    // Luminaires and luminaire groups store their slot in OrderIndex, so later
                    // builds and drag reordering find it again.
                    if (n.Type == NodeType.SingleLuminaire || n.Type == NodeType.LuminaireGroup)
                    {
                        n.OrderIndex = insertIndex;
                    }
                }
                else if (n.OrderIndex >= 0)
                {
                    // A non-negative stored OrderIndex puts the entry back at its saved slot.
                    parent.Nodes.Insert(n.OrderIndex, node);
                }
                else
                {
                    // The entry is appended at the end. A luminaire that reaches this branch has
                    // OrderIndex below zero and receives its new position as OrderIndex.
                    int index = parent.Nodes.Add(node);

                    if (n.Type == NodeType.LuminaireGroup || n.Type == NodeType.SingleLuminaire)
                    {
                        n.OrderIndex = parent.Nodes.IndexOf(node);
                    }
                }
            }
            else
            {
                // Only a parentless node, the project passed in by Init, is added at tree level.
                int index2 = ultraTree.Nodes.Add(node);
            }

            // Container types get their member mirrors before the child scene objects below are
            // converted and added.
            switch (n.Type)
            {
                case NodeType.ControlGroup:
                    AddGroupMembers(node, n.ID);
                    break;
                case NodeType.StaticScene:
                case NodeType.DynamicScene:
                    AddSceneMembers(node, n.ID);
                    break;
                case NodeType.DaylightSequence:
                    AddDaylightSequence(node, n.ID);
                    break;
            }

            // Each child object is converted recursively under the entry just created.
            List<SceneNode> childNodes = Core.Scene.FindNodesByParentID(n.ID);

            if (n.Type == NodeType.LuminairesFolder)
            {
                // Children of a luminaires folder are sorted with PositionComparison, so saved
                // OrderIndex values come back in order. With zero or one child there is nothing to
                // sort.
                if (childNodes.Count > 1)
                {
                    childNodes.Sort(PositionComparison);
                }
            }

            foreach (SceneNode cNode in childNodes)
            {
                UltraTreeNode uNode = ConvertNodeToTreeNode(node, cNode);
            }

            if (node.HasNodes && n.Type == NodeType.Project ||
                n.Type == NodeType.Room ||
                n.Type == NodeType.Facade)
            {
                node.Expanded = true;
            }

            return node;
        }

        /// <summary>
        ///
        /// </summary>
        int GetTreeNodeInsertIndex(UltraTreeNode parentTreeNode, SceneNode freeNode)
        {
            // Keeps a Room's children grouped by NodeType: the new entry goes before the first
            // Node child whose NodeType value is greater than its own. For example, with children
            // whose type values are 2, 2 and 5 and a new entry of type 3, the loop returns 2,
            // which places it before the 5. Mirror entries are skipped in the test, but i counts
            // every child, so the result is an index into the full child list. A result of -1
            // means no rule applies, and the caller falls back to OrderIndex or appending.
            VirtualNode node = (VirtualNode)parentTreeNode.Tag;

            if (node.Type == VirtualNodeType.Node)
            {
                NodeType nodeType = Core.Scene.GetNodeType(node.ID);
                if (nodeType == NodeType.Room)
                {
                    for (int i = 0; i < parentTreeNode.Nodes.Count; i++)
                    {
                        VirtualNode vn = (VirtualNode)parentTreeNode.Nodes[i].Tag;
                        if (vn.Type == VirtualNodeType.Node)
                        {
                            NodeType childNodeType = Core.Scene.GetNodeType(vn.ID);
                            if (childNodeType > freeNode.Type)
                            {
                                return i;
                            }
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        ///
        /// </summary>
        void AddGroupMembers(UltraTreeNode parent, int groupID)
        {
            // Mirrors each member of a control group as a GroupMember child. IDs the scene no
            // longer resolves are skipped, and an ID without a control group adds nothing.
            A.RD cg = Core.Scene.GetControlGroup(groupID);
            if (cg != null)
            {
                foreach (int id in cg.Members)
                {
                    SceneNode n = Core.Scene.FindNodeByID(id);
                    if (n != null)
                    {
                        AddMember(parent, n, VirtualNodeType.GroupMember);
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void AddFacadeControlGroupMembers(UltraTreeNode parent, int groupID)
        {
            // Works like AddGroupMembers, but for facade control groups, whose members are tagged
            // SceneMember. The as-cast means any other kind of group adds nothing.
            SceneFacadeControlGroup cg = Core.Scene.GetControlGroup(groupID) as SceneFacadeControlGroup;
            if (cg != null)
            {
                foreach (int id in cg.Members)
                {
                    SceneNode n = Core.Scene.FindNodeByID(id);
                    if (n != null)
                    {
                        AddMember(parent, n, VirtualNodeType.SceneMember);
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void AddSceneMembers(UltraTreeNode parent, int sceneID)
        {
            // Fills a scene entry in two steps. First the facade control group is added, if
            // FacadeControlGroupID is non-zero. Then one SceneMember is appended for each preset
            // whose node still exists. An unknown scene ID adds nothing.
            A.UC scene = Core.Scene.GetSceneNode(sceneID);
            if (scene != null)
            {
                if (scene.FacadeControlGroupID != 0)
                {
                    SceneNode cg = Core.Scene.FindNodeByID(scene.FacadeControlGroupID);
                    if (cg != null)
                    {
                        AddFacadeControlGroup(parent, cg);
                    }
                }

                foreach (ScenePreset preset in scene.ScenePresets)
                {
                    SceneNode n = Core.Scene.FindNodeByID(preset.NodeID);
                    if (n != null)
                    {
                        UltraTreeNode sub = AddMember(parent, n, VirtualNodeType.SceneMember);
                        // For a FacadeLuminaireScenePreset, the members of the facade control
                        // group whose ID is the preset's NodeID, if there is one, are nested under
                        // the preset's entry.
                        FacadeLuminaireScenePreset facadePreset = preset as FacadeLuminaireScenePreset;
                        if (facadePreset != null)
                        {
                            AddFacadeControlGroupMembers(sub, preset.NodeID);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void AddFacadeControlGroup(UltraTreeNode parent, SceneNode cg)
        {
            // Tagged SceneDaylight, the type that OnControlGroupDaylightAdded clears before
            // re-adding this entry and that DeleteTreeNode sends to
            // DeleteSingleSceneControlGroupDaylightElement.
            UltraTreeNode cgNode = new UltraTreeNode();
            cgNode.Text = cg.Name;
            cgNode.Tag = new VirtualNode(VirtualNodeType.SceneDaylight, cg.ID);
            cgNode.Override.AllowDelete = DefaultableBoolean.True;
            cgNode.Override.NodeAppearance.Image = Core.Scene.GetIcon(cg.ID);
            // Index 0 keeps the facade control group above the scene's presets, even when it is
            // re-added after them.
            parent.Nodes.Insert(0, cgNode);
        }

        /// <summary>
        ///
        /// </summary>
        UltraTreeNode AddMember(UltraTreeNode parent, SceneNode n, VirtualNodeType nodeType)
        {
            // Creates a mirror of an existing scene object under any container, with the
            // VirtualNodeType chosen by the caller. The new entry is returned so presets can nest
            // group members under it.
            UltraTreeNode sub = new UltraTreeNode();

            // Only facade control groups may be renamed through a mirror. OnNodeAfterLabelEdit
            // makes the same test before it renames anything.
            SceneFacadeControlGroup gr = Core.Scene.GetControlGroup(n.ID) as SceneFacadeControlGroup;
            if (gr != null)
            {
                sub.Override.LabelEdit = DefaultableBoolean.True;
            }

            sub.Text = n.Name;
            sub.Tag = new VirtualNode(nodeType, n.ID);
            sub.Override.AllowDelete = DefaultableBoolean.True;
            sub.Override.NodeAppearance.Image = Core.Scene.GetIcon(n.ID);
            // Mirrors are always appended at the end, unlike the ordered placement of Node
            // entries.
            parent.Nodes.Add(sub);

            return sub;
        }

        /// <summary>
        ///
        /// </summary>
        void AddDaylightSequence(UltraTreeNode parent, int setID)
        {
            // Adds one child per element, in the order of the sequence's Elements. An unknown
            // sequence ID adds nothing.
            DaylightSequence seq = Core.Scene.GetDaylightSequence(setID);
            if (seq != null)
            {
                foreach (DaylightSequenceElement element in seq.Elements)
                {
                    AddDaylightSequenceElement(parent, element);
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void AddDaylightSequenceElement(UltraTreeNode parent, DaylightSequenceElement element)
        {
            UltraTreeNode daylightElemnetNode = new UltraTreeNode();
            // The label is the localized pattern followed by a fixed suffix, formatted with the
            // element's hours and minutes. OnSceneDaylightElementChanged builds the same text when
            // the time changes.
            daylightElemnetNode.Text = string.Format(Localizer.GetString(StringTable.DAYLIGHT_FILE_PATTERN) + StringTable.DAYLIGHT_TIME_SUFFIX, element.Time.Hours, element.Time.Minutes);
            // The tag holds the element's own ID, not the sequence's. DeleteTreeNode takes the
            // sequence ID from the parent entry.
            daylightElemnetNode.Tag = new VirtualNode(VirtualNodeType.DaylightElement, element.DaylightElementID);
            daylightElemnetNode.Override.AllowDelete = DefaultableBoolean.True;
            daylightElemnetNode.Override.NodeAppearance.Image = Icons.DaylightElement;
            daylightElemnetNode.AllowCellEdit = AllowCellEdit.Full;
            parent.Nodes.Add(daylightElemnetNode);
        }

        /// <summary>
        ///
        /// </summary>
        public int SelectedID
        {
            get
            {
                // Defined only for a single selection. With zero or several selected entries it
                // returns 0.
                if (ultraTree.SelectedNodes.Count == 1)
                {
                    return ((VirtualNode)ultraTree.SelectedNodes[0].Tag).ID;
                }
                return 0;
            }
        }

        /// <summary>
        ///
        /// </summary>
        public VirtualNodeType SelectedType
        {
            get
            {
                // Returns None unless exactly one entry is selected. OnUltraTreeAfterSelect uses
                // this as its guard before updating the inspector.
                if (ultraTree.SelectedNodes.Count == 1)
                {
                    return ((VirtualNode)ultraTree.SelectedNodes[0].Tag).Type;
                }
                return VirtualNodeType.None;
            }
        }

        /// <summary>
        ///
        /// </summary>
        public int ParentID
        {
            get
            {
                // Unlike SelectedID, this uses the first selected entry even when several are
                // selected. It returns 0 when nothing is selected or that entry is a root.
                if (ultraTree.SelectedNodes.Count >= 1)
                {
                    UltraTreeNode node = ultraTree.SelectedNodes[0];
                    if (node.Parent != null)
                    {
                        return ((VirtualNode)node.Parent.Tag).ID;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        ///
        /// </summary>
        public VirtualNodeType ParentType
        {
            get
            {
                // Same rule as ParentID: the type of the first selected entry's parent, or None
                // when nothing is selected or the entry is a root.
                if (ultraTree.SelectedNodes.Count >= 1)
                {
                    UltraTreeNode node = ultraTree.SelectedNodes[0];
                    if (node.Parent != null)
                    {
                        return ((VirtualNode)node.Parent.Tag).Type;
                    }
                }
                return VirtualNodeType.None;
            }
        }

        /// <summary>
        ///
        /// </summary>
        public void SelectNode(int id, VirtualNodeType type, int parentID)
        {
            // Finds the Node entry with id, then searches only its subtree for an entry of the
            // given type whose ID equals the third argument. This way a mirror of the same object
            // under another container is never picked. If either search fails, nothing changes.
            UltraTreeNode nodeParent = FindNode(VirtualNodeType.Node, id);
            if (nodeParent != null)
            {
                UltraTreeNode node = FindNode(nodeParent.Nodes, type, parentID);
                if (node != null)
                {
                    if (ultraTree.ActiveNode != node)
                    {
                        ultraTree.ActiveNode = node;
                        // Clearing first leaves the found entry as the only selected one.
                        ultraTree.SelectedNodes.Clear();
                        node.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        public void SelectNode(VirtualNodeType type, int id)
        {
            // Works like the three-argument form without forcing, so an entry that is already
            // active keeps the current selection.
            SelectNode(type, id, false);
        }

        /// <summary>
        ///
        /// </summary>
        public void SelectNode(VirtualNodeType type, int id, bool forceUpdate)
        {
            // Searches the whole tree, so when an object appears more than once with this type,
            // the first match in depth-first order wins.
            UltraTreeNode treeNode = FindNode(type, id);
            if (treeNode != null)
            {
                // forceUpdate reapplies the selection even when the entry is already active, for
                // example when it is active but other entries are selected too.
                if (forceUpdate || ultraTree.ActiveNode != treeNode)
                {
                    ultraTree.ActiveNode = treeNode;
                    ultraTree.SelectedNodes.Clear();
                    treeNode.Selected = true;
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        public void Deactivate()
        {
            // Only the selection is cleared; ActiveNode is not touched here.
            ultraTree.SelectedNodes.Clear();
        }

        /// <summary>
        ///
        /// </summary>
        public void AddSelection(VirtualNodeType type, int id)
        {
            // Extends the current selection without clearing it. An object not in the tree, or an
            // entry that is already selected, leaves it unchanged.
            UltraTreeNode treeNode = FindNode(type, id);
            if (treeNode != null)
            {
                if (!treeNode.Selected)
                {
                    treeNode.Selected = true;
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        public void RemoveSelection(VirtualNodeType type, int id)
        {
            // Deselects one entry found by FindNode and leaves the rest of the selection as it is.
            UltraTreeNode treeNode = FindNode(type, id);
            if (treeNode != null)
            {
                if (treeNode.Selected)
                {
                    treeNode.Selected = false;
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        public List<VirtualNode> GetSelection()
        {
            // Returns the VirtualNode tags of all selected entries in SelectedNodes order.
            // OnUltraTreeDragSelection packs this list into XTreeData.
            List<VirtualNode> nodes = new List<VirtualNode>();

            foreach (UltraTreeNode n in ultraTree.SelectedNodes)
            {
                nodes.Add((VirtualNode)n.Tag);
            }

            return nodes;
        }

        /// <summary>
        ///
        /// </summary>
        public event EventHandler SelectionChange;

        /// <summary>
        ///
        /// </summary>
        void OnSelectionChanged(object sender, EventArgs e)
        {
            // Raised from OnUltraTreeAfterSelect for a single selection, while the undo manager is
            // locked.
            if (SelectionChange != null)
            {
                SelectionChange(sender, e);
            }
        }

        public void SwitchFacadeLuminairePowerStatus()
        {
            // Forwards to the inspector, which holds the object currently shown.
            this.inspectorControl.SwitchFacadeLuminairePowerStatus();
        }

        /// <summary>
        ///
        /// </summary>
        void OnUltraTreeAfterSelect(object sender, SelectEventArgs e)
        {
            // A multi-selection is first scanned for facade backgrounds and facade control groups.
            // The first such entry in selection order is the one kept.
            if (ultraTree.SelectedNodes.Count > 1)
            {
                //Если среди выделенных объектов есть фон или управляющая группа,
                //выделение заменяется этим объектом

                UltraTreeNode backgrConflictedNode = null;

                foreach (UltraTreeNode n in ultraTree.SelectedNodes)
                {
                    if (Core.Scene.GetNodeType(((VirtualNode)n.Tag).ID) == NodeType.FacadeBackground)
                    {
                        backgrConflictedNode = n;
                        break;
                    }
                    else if (Core.Scene.GetNodeType(((VirtualNode)n.Tag).ID) == NodeType.FacadeControlGroup)
                    {
                        backgrConflictedNode = n;
                        break;
                    }
                }

                if (backgrConflictedNode != null)
                {
                    this.ultraTree.SelectedNodes.AddRange(new UltraTreeNode[] { backgrConflictedNode }, true);
                }
            }

            // This is a separate if rather than an else, so the count is read again after the
            // replacement above.
            if (ultraTree.SelectedNodes.Count == 1)
            {
                //Если выделен один объект
                if (SelectedType != VirtualNodeType.None)
                {
                    // The inspector gets the selected entry together with its parent's ID, so a
                    // mirror is shown in the context of its container.
                    inspectorControl.SelectNode(SelectedType, SelectedID, ParentID);

                    // The lock state before this call is saved, so the finally block releases only
                    // a lock taken here and leaves a caller's lock in place.
                    bool oldStatus = MainForm.SharedInstance.UndoRedoManager.IsLocked;
                    try
                    {
                        MainForm.SharedInstance.UndoRedoManager.Lock();
                        // SelectNodeAndShowInfo is called with the same arguments both before and
                        // after the SelectionChange listeners run.
                        Core.Scene.SelectNodeAndShowInfo(SelectedID, SelectedType);
                        OnSelectionChanged(this, EventArgs.Empty);
                        Core.Scene.SelectNodeAndShowInfo(SelectedID, SelectedType);
                    }
                    finally
                    {
                        if (!oldStatus)
                        {
                            MainForm.SharedInstance.UndoRedoManager.UnLock();
                        }
                        // OnInterfaceChanged(true) runs whether or not the lock is released.
                        MainForm.SharedInstance.UndoRedoManager.OnInterfaceChanged(true);
                    }
                }
            }

            else if (ultraTree.SelectedNodes.Count > 1)
            {
                //Если выделенных объектов несколько

                bool resetObject = true;

                //Если первый из объектов - фасадный прибор в сцене, отображать инфо с возможностью массового изменения
                VirtualNode firstVirtualNode = ultraTree.SelectedNodes[0].Tag as VirtualNode;
                // Only the first selected entry decides whether the inspector keeps a bulk-edit
                // view, and only a facade luminaire mirrored as a SceneMember qualifies.
                if (firstVirtualNode != null)
                {
                    if (firstVirtualNode.Type == VirtualNodeType.SceneMember)
                    {
                        if (Core.Scene.GetNodeType(firstVirtualNode.ID) == NodeType.FacadeLuminaire)
                        {
                            inspectorControl.SelectNode(VirtualNodeType.SceneMember, firstVirtualNode.ID, ParentID);
                            resetObject = false;
                        }
                    }
                }

                if (resetObject)
                {
                    // Any other mix of selected entries empties the inspector.
                    inspectorControl.SelectNode(VirtualNodeType.None, 0, 0);
                }

                List<int> nodeList = new List<int>();

                foreach (UltraTreeNode n in ultraTree.SelectedNodes)
                {
                    nodeList.Add(((VirtualNode)n.Tag).ID);
                }

                // All selected IDs, in selection order, go to AddToMonoChomaticSamples when the
                // first entry is a Node, a facade luminaire SceneMember or a DaylightElement. Any
                // other first type passes nothing.
                switch (((VirtualNode)ultraTree.SelectedNodes[0].Tag).Type)
                {
                    case VirtualNodeType.Node:
                        {
                            Core.Scene.AddToMonoChomaticSamples(nodeList);
                            break;
                        }
                    case VirtualNodeType.SceneMember:
                        {
                            if (Core.Scene.GetNodeType(((VirtualNode)ultraTree.SelectedNodes[0].Tag).ID) ==
                                NodeType.FacadeLuminaire)
                            {
                                Core.Scene.AddToMonoChomaticSamples(nodeList);
                            }
                            break;
                        }
                    case VirtualNodeType.DaylightElement:
                        {
                            Core.Scene.AddToMonoChomaticSamples(nodeList);
                            break;
                        }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        public int ExpandedControlGroup
        {
            get
            {
                // Zero means no group is highlighted.
                return uiExpandedControlGroup;
            }
            set
            {
                // Assigning the current value does nothing, so the highlight is not redrawn.
                if (uiExpandedControlGroup != value)
                {
                    //Закрываем группу
                    if (uiExpandedControlGroup != 0)
                    {
                        // The previous group's orange border is turned transparent before the new
                        // ID is stored.
                        UltraTreeNode n = FindNode(VirtualNodeType.Node, uiExpandedControlGroup);
                        if (n != null)
                        {
                            n.Override.NodeAppearance.BorderColor = Color.Transparent;
                        }
                    }

                    //Открываем группу
                    uiExpandedControlGroup = value;

                    if (uiExpandedControlGroup != 0)
                    {
                        // The new group, looked up as a Node entry, gets an orange border. If it
                        // is not in the tree, the ID is still stored and only the highlight is
                        // missing.
                        UltraTreeNode n = FindNode(VirtualNodeType.Node, uiExpandedControlGroup);
                        if (n != null)
                        {

                            n.Override.NodeAppearance.BorderColor = Color.FromArgb(255, 153, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnUltraTreeMouseDown(object sender, MouseEventArgs e)
        {
            // A right-click first makes sure the clicked entry is active and selected. It then
            // picks a context menu name from StringTable, based on the selection count, the
            // entry's VirtualNodeType and its NodeType.
            if (e.Button == MouseButtons.Right)
            {
                UltraTreeNode n = ultraTree.GetNodeFromPoint(e.X, e.Y);
                if (n != null)
                {
                    ultraTree.ActiveNode = n;
                    // Right-clicking inside an existing multi-selection keeps it, so the menu
                    // applies to all selected entries. Right-clicking outside it replaces the
                    // selection with the clicked entry.
                    if (!ultraTree.SelectedNodes.Contains(n))
                    {
                        ultraTree.SelectedNodes.Clear();
                        n.Selected = true;
                    }

                    string toolName = null;

                    if (ultraTree.SelectedNodes.Count == 1)
                    {
                        // With one selected entry, n is that entry, since it was just added to the
                        // selection.
                        VirtualNode virtualNode = (VirtualNode)n.Tag;
                        NodeType nodeType = Core.Scene.GetNodeType(virtualNode.ID);

                        switch (virtualNode.Type)
                        {
                            case VirtualNodeType.Node:
                                {
                                    if (nodeType == NodeType.SingleLuminaire || nodeType == NodeType.LuminaireGroup)
                                    {
                                        // A luminaire that already has a current render gets its
                                        // own menu. The break leaves the switch, so the generic
                                        // name below is not taken.
                                        if (Core.Scene.GetCurrentRender(virtualNode.ID) != null)
                                        {
                                            toolName = StringTable.TOOLS__SELECTED_SINGLE_LUMINAIRE_RENDERED;
                                            break;
                                        }
                                    }
                                    // Other Node types take their menu name from MainForm, keyed
                                    // by NodeType.
                                    toolName = MainForm.SharedInstance.GetSingleSceneNodeContextMenuName(nodeType);
                                    break;
                                }
                            case VirtualNodeType.GroupMember:
                            case VirtualNodeType.SceneMember:
                            case VirtualNodeType.SceneDaylight:
                                {
                                    if (nodeType == NodeType.FacadeLuminaire)
                                    {
                                        // A facade luminaire under a SceneMember parent, meaning a
                                        // preset's entry, gets the preset menu. Under any other
                                        // parent it gets the plain facade luminaire menu, and the
                                        // window lists are refreshed.
                                        VirtualNode vNode = n.Parent.Tag as VirtualNode;
                                        if (vNode != null)
                                        {
                                            if (vNode.Type == VirtualNodeType.SceneMember)
                                            {
                                                toolName = StringTable.TOOLS__SELECTED_FACADE_LUMINAIRE_PRESET;
                                                break;
                                            }
                                        }
                                        toolName = StringTable.TOOLS__SELECTED_FACADE_LUMINAIRE;
                                        MainForm.SharedInstance.UpdateWindowLists();
                                    }
                                    else if (nodeType == NodeType.FacadeControlGroup)
                                    {
                                        toolName = StringTable.TOOLS__SELECTED_FACADE_CONTROL_GROUP;
                                    }
                                    else
                                    {
                                        toolName = StringTable.TOOLS__SELECTED_GROUP_MEMBER_NO_LUMINAIRE;
                                    }
                                    break;
                                }
                            case VirtualNodeType.DaylightElement:
                                {
                                    toolName = StringTable.TOOLS__SELECTED_SCENE_DAYLIGHT;
                                    break;
                                }
                        }
                    }

                    else if (ultraTree.SelectedNodes.Count > 1)
                    {
                        // With several entries selected, the clicked entry alone chooses the group
                        // menu; the other selected entries are not checked.
                        VirtualNode vNode = (VirtualNode)n.Tag;
                        NodeType nodeType = Core.Scene.GetNodeType(vNode.ID);

                        switch (vNode.Type)
                        {
                            case VirtualNodeType.Node:
                                toolName = MainForm.SharedInstance.GetMultipleSceneNodeContextMenuName(nodeType);
                                break;
                            case VirtualNodeType.DaylightElement:
                                toolName = StringTable.TOOLS__SELECTED_DAYLIGHTS;
                                break;
                            case VirtualNodeType.GroupMember:
                            case VirtualNodeType.SceneMember:
                            case VirtualNodeType.SceneDaylight:
                                if (nodeType == NodeType.FacadeLuminaire)
                                {
                                    // Same parent test as in the single case: a SceneMember parent
                                    // means preset entries.
                                    VirtualNode firstNode = n.Parent.Tag as VirtualNode;

                                    if (firstNode != null)
                                    {
                                        if (firstNode.Type == VirtualNodeType.SceneMember)
                                        {
                                            toolName = StringTable.TOOLS__SELECTED_FACADE_LUMINAIRE_PRESET_GROUP;
                                            break;
                                        }
                                    }

                                    toolName = StringTable.TOOLS__SELECTED_FACADE_LUMINAIRE_GROUP;
                                    MainForm.SharedInstance.UpdateWindowLists();
                                }
                                else
                                {
                                    toolName = StringTable.TOOLS__SELECTED_GROUP_MEMBER_NO_LUMINAIRE_GROUP;
                                }
                                break;
                        }
                    }

                    if (toolName != null)
                    {
                        bool isMenuVisible = false;

                        try
                        {
                            // A lookup or cast failure for this tool ends in the catch, which
                            // leaves the menu hidden.
                            PopupMenuTool popupMenuTool = (PopupMenuTool)(MainForm.SharedInstance.ToolbarsManager.Tools[toolName]);
                            foreach (ToolBase t in popupMenuTool.Tools)
                            {
                                // The popup is shown only if at least one of its tools is visible,
                                // so a menu with every item hidden is never opened.
                                if (t.VisibleResolved)
                                {
                                    isMenuVisible = true;
                                    break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            isMenuVisible = false;
                        }

                        if (isMenuVisible)
                        {
                            MainForm.SharedInstance.ToolbarsManager.ShowPopup(toolName);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        public void RenameSelectedTreeNode()
        {
            // BeginEdit is called only when LabelEditResolved is true for the active entry.
            // ActiveNode must not be null here.
            if (ultraTree.ActiveNode.LabelEditResolved)
            {
                ultraTree.ActiveNode.BeginEdit();
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnNodeValidateLabel(object sender, ValidateLabelEditEventArgs e)
        {
            // An empty name, or one longer than 100 characters, reverts to the old text. For
            // example, a 101-character name is discarded and a 100-character one is kept.
            if (string.IsNullOrEmpty(e.LabelEditText) || e.LabelEditText.Length > 100)
            {
                e.LabelEditText = e.OriginalText;
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnNodeAfterLabelEdit(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            // A Node entry's new text is passed to RenameNode. OnSceneNodeRenamed updates the
            // mirrors when the scene reports a rename.
            VirtualNode vNode = (VirtualNode)e.TreeNode.Tag;

            if (vNode.Type == VirtualNodeType.Node)
            {
                Core.Scene.RenameNode(vNode.ID, e.TreeNode.Text);
            }
            else if (vNode.Type == VirtualNodeType.SceneMember)
            {
                // A SceneMember is renamed only when it is a facade control group, the same kind
                // AddMember made editable.
                SceneFacadeControlGroup group = Core.Scene.GetControlGroup(vNode.ID) as SceneFacadeControlGroup;
                if (group != null)
                {
                    Core.Scene.RenameNode(vNode.ID, e.TreeNode.Text);
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        public void DeleteSelection()
        {
            // The selection is copied into a list first, because deleting can change SelectedNodes
            // through the scene event handlers while it is being walked.
            List<UltraTreeNode> nodeIDList = new List<UltraTreeNode>();

            foreach (UltraTreeNode n in ultraTree.SelectedNodes)
            {
                nodeIDList.Add(n);
            }

            for (int i = 0; i < nodeIDList.Count; i++)
            {
                // recalculate is true for every entry except the last, so
                // OnSceneGroupMembersChanged and OnSceneDaylightAdded skip their rebuilds until
                // the final delete. With three entries it goes true, true, false, and it stays
                // false afterwards.
                recalculate = (i < nodeIDList.Count - 1);
                DeleteTreeNode(nodeIDList[i]);
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnNodeBeforeNodesDeleted(object sender, BeforeNodesDeletedEventArgs e)
        {
            // Delete requests from the tree itself take the same path as DeleteSelection: one
            // DeleteTreeNode call per entry, with the same recalculate pattern.
            for (int i = 0; i < e.Nodes.Length; i++)
            {
                recalculate = (i < e.Nodes.Length - 1);
                DeleteTreeNode(e.Nodes[i]);
            }

            // The tree's own removal is cancelled, leaving the entries to be removed or rebuilt by
            // the scene event handlers.
            e.Cancel = true;
        }

        /// <summary>
        ///
        /// </summary>
        void DeleteTreeNode(UltraTreeNode node)
        {
            // What deleting means depends on the entry's kind. A Node deletes the object, a member
            // entry removes the object from its container, and daylight entries are removed from
            // their scene or sequence. For every kind except Node, the container ID comes from the
            // parent entry's tag.
            VirtualNode vNode = (VirtualNode)node.Tag;

            if (vNode.Type == VirtualNodeType.Node)
            {
                // Objects the scene refuses to delete are kept without any message.
                if (Core.Scene.CanDelete(vNode.ID))
                {
                    Core.Scene.DeleteNode(vNode.ID);
                }
            }
            else if (vNode.Type == VirtualNodeType.GroupMember)
            {
                VirtualNode pNode = ((VirtualNode)node.Parent.Tag);
                Core.Scene.RemoveGroupMember(pNode.ID, vNode.ID);
            }
            else if (vNode.Type == VirtualNodeType.SceneMember)
            {
                try
                {
                    // The scene member removal runs under an undo lock. The finally block releases
                    // it unconditionally and then refreshes the interface.
                    MainForm.SharedInstance.UndoRedoManager.Lock();

                    NodeType childType = Core.Scene.GetNodeType(vNode.ID);
                    VirtualNode ndn = ((VirtualNode)node.Parent.Tag);
                    NodeType sceneOrGroupType = Core.Scene.GetNodeType(ndn.ID);

                    switch (sceneOrGroupType)
                    {
                        case NodeType.StaticScene:
                        case NodeType.DynamicScene:
                            {
                                if (childType == NodeType.FacadeControlGroup)   //Элемент сцены - управляющая группа
                                {
                                    // Before a facade control group leaves a scene, each of its
                                    // members is removed from the group, and a preset is added for
                                    // it with keyID, the first ID GetSceneMemberIDs returns for
                                    // the group. Only then is the group's own preset deleted.
                                    SceneFacadeControlGroup fcg = Core.Scene.GetControlGroup(vNode.ID) as SceneFacadeControlGroup;
                                    if (fcg != null)
                                    {
                                        int keyID = Core.Scene.GetSceneMemberIDs(vNode.ID)[0];

                                        // ToArray iterates over a separate array, because
                                        // RemoveGroupMember changes Members inside the loop.
                                        foreach (int id in fcg.Members.ToArray())
                                        {
                                            Core.Scene.RemoveGroupMember(vNode.ID, id);
                                            ScenePreset p = SceneController.Instance.AddScenePreset(keyID, id, false);
                                        }
                                    }

                                    SceneController.Instance.DeleteSingleScenePresetNode(ndn.ID, vNode.ID, null);
                                }
                                else
                                {
                                    SceneController.Instance.DeleteSingleScenePresetNode(ndn.ID, vNode.ID, null);
                                }
                                break;
                            }
                        // Inside a facade control group, a member entry is only unlinked from that
                        // group.
                        case NodeType.FacadeControlGroup:
                            {
                                Core.Scene.RemoveGroupMember(ndn.ID, vNode.ID);
                                break;
                            }
                        case NodeType.DynamicScenesFolder:
                            break;
                    }
                }
                finally
                {
                    MainForm.SharedInstance.UndoRedoManager.UnLock();
                    MainForm.SharedInstance.UndoRedoManager.OnInterfaceChanged(true);
                }
            }
            else if (vNode.Type == VirtualNodeType.SceneDaylight)
            {
                // The parent of a SceneDaylight entry is the scene, so the scene ID and the facade
                // control group ID are passed on together.
                VirtualNode pNode = (VirtualNode)node.Parent.Tag;
                SceneController.Instance.DeleteSingleSceneControlGroupDaylightElement(pNode.ID, vNode.ID);
            }
            else if (vNode.Type == VirtualNodeType.DaylightElement)
            {
                VirtualNode pNode = (VirtualNode)node.Parent.Tag;
                // The parent of a DaylightElement entry is its daylight sequence.
                Core.Scene.DeleteDaylightSequenceElement(pNode.ID, vNode.ID);
            }
        }

        /// <summary>
        ///
        /// </summary>
        public void SaveUITree(XmlDocument doc, XmlElement element)
        {
            //Сохраняем раскрытые элементы
            List<VirtualNode> ltreeexpand = new List<VirtualNode>();
            // Collects expanded entries starting at the root, which must exist.
            SaveMergets(ultraTree.Nodes[0], ltreeexpand);
            if (ltreeexpand.Count > 0)
            {
                // The expanded entries are written as one list element, and only when at least one
                // entry is expanded.
                XmlElement vNodeList = SerializeVirtualNodeList(doc, StringTable.TAG__UI_TREE_MERGET_CUT, ltreeexpand);
                element.AppendChild(vNodeList);
            }

            //Сохраняем родителя выделенного элемента
            XmlElement lumParentElement = doc.CreateElement(StringTable.TAG__UI_FACADE_LUMINAIRE_PARENT);
            // The parent of the first selected entry is always written, as type None and ID 0 when
            // nothing is selected. LoadUITree uses it to pick the right copy of a mirrored object.
            lumParentElement.SetAttribute(StringTable.ATTRIBUTE__TYPE, ParentType.ToString());
            lumParentElement.SetAttribute(StringTable.ATTRIBUTE__ID, ParentID.ToString());
            element.AppendChild(lumParentElement);

            //Сохраняем выделенные элементы
            List<VirtualNode> lflag = new List<VirtualNode>();
            // All selected entries are saved in selection order.
            foreach (UltraTreeNode n in ultraTree.SelectedNodes)
            {
                lflag.Add((VirtualNode)n.Tag);
            }

            if (lflag.Count > 0)
            {
                XmlElement vNodeFlag = SerializeVirtualNodeList(doc, StringTable.TAG__UI_TREE_FLAG, lflag);
                element.AppendChild(vNodeFlag);
            }
        }

        /// <summary>
        ///
        /// </summary>
        XmlElement SerializeVirtualNodeList(XmlDocument doc, string listTag, List<VirtualNode> virtualNodeList)
        {
            // Each VirtualNode becomes one child element: the type attribute holds the enum name
            // and the ID attribute holds the integer, for example Node and 42.
            // DeserializeVirtualNode reads the same two attributes back.
            XmlElement tabElement = doc.CreateElement(listTag);

            foreach (VirtualNode vn in virtualNodeList)
            {
                XmlElement nodeElement = doc.CreateElement(StringTable.TAG__UI_VIRTUAL_NODE);
                nodeElement.SetAttribute(StringTable.ATTRIBUTE__TYPE, vn.Type.ToString());
                nodeElement.SetAttribute(StringTable.ATTRIBUTE__ID, vn.ID.ToString());
                tabElement.AppendChild(nodeElement);
            }

            return tabElement;
        }

        /// <summary>
        ///
        /// </summary>
        void SaveMergets(UltraTreeNode node, List<VirtualNode> list)
        {
            // Only expanded entries are recorded and descended into, so an expanded entry below a
            // collapsed parent is not saved.
            if (node.Expanded)
            {
                list.Add((VirtualNode)node.Tag);
                foreach (UltraTreeNode n in node.Nodes)
                {
                    SaveMergets(n, list);
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        public void LoadUITree(XmlDocument doc, XmlElement element)
        {
            // Expansion is restored first. Entries whose objects are no longer in the tree are
            // ignored.
            foreach (XmlNode nodeExpand in element.SelectNodes(StringTable.XPATH__UI_TREE_MERGET_CUT_NODES))
            {
                VirtualNode vn = DeserializeVirtualNode((XmlElement)nodeExpand);
                UltraTreeNode n = FindNode(vn.Type, vn.ID);
                if (n != null)
                {
                    n.Expanded = true;
                }
            }

            UltraTreeNode parentNode = null;
            // The saved parent limits where selected entries are looked up, because the same
            // object can appear under several containers.
            XmlNode lumParentElementNode = element.SelectSingleNode(StringTable.TAG__UI_FACADE_LUMINAIRE_PARENT);
            if (lumParentElementNode != null)
            {
                VirtualNode lpNode = DeserializeVirtualNode((XmlElement)lumParentElementNode);
                parentNode = FindNode(lpNode.Type, lpNode.ID);
                NodeType lpType = Core.Scene.GetNodeType(lpNode.ID);

                // When the saved parent is a scene, that scene is also highlighted through
                // ExpandedControlGroup.
                switch (lpType)
                {
                    case NodeType.StaticScene:
                    case NodeType.DynamicScene:
                        {
                            ExpandedControlGroup = lpNode.ID;
                            break;
                        }
                }
            }

            // The current selection is dropped, so only the saved entries end up selected.
            ultraTree.SelectedNodes.Clear();

            foreach (XmlNode n in element.SelectNodes(StringTable.XPATH__UI_TREE_FLAG_NODES))
            {
                VirtualNode vNode = DeserializeVirtualNode((XmlElement)n);
                UltraTreeNode treeNode = null;

                // If the parent was found, only its subtree is searched; otherwise the whole tree
                // is.
                if (parentNode != null)
                {
                    treeNode = FindNode(parentNode.Nodes, vNode.Type, vNode.ID);
                }
                else
                {
                    treeNode = FindNode(vNode.Type, vNode.ID);
                }

                if (treeNode != null)
                {
                    treeNode.Selected = true;
                    ultraTree.ActiveNode = treeNode;
                    // SelectNode with forceUpdate then clears the selection and selects the first
                    // entry with this type and ID in the whole tree.
                    SelectNode(vNode.Type, vNode.ID, true);
                }
            }

            // The first selected entry ends up active.
            if (ultraTree.SelectedNodes.Count > 0)
            {
                ultraTree.ActiveNode = ultraTree.SelectedNodes[0];
            }
        }

        /// <summary>
        ///
        /// </summary>
        VirtualNode DeserializeVirtualNode(XmlElement element)
        {
            // Enum.Parse and int.Parse throw on text that is not a valid name or number, so a
            // malformed element aborts the load; there is no fallback value.
            VirtualNodeType type = (VirtualNodeType)Enum.Parse(typeof(VirtualNodeType), element.GetAttribute(StringTable.ATTRIBUTE__TYPE));
            int index = int.Parse(element.GetAttribute(StringTable.ATTRIBUTE__ID));
            return new VirtualNode(type, index);
        }

        /// <summary>
        /// Раскрытие вложенности
        /// </summary>
        public void SetOpenNode(int tree)
        {
            // Expands the Node entry whose ID is tree, if it exists. Its ancestors are not
            // expanded by this call.
            UltraTreeNode n = FindNode(VirtualNodeType.Node, tree);
            if (n != null)
            {
                n.Expanded = true;
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnUltraTreeDragSelection(object sender, EventArgs e)
        {
            // The drag payload records the parent of the first selected entry and all selected
            // tags. The drop handlers read ParentID to tell where the dragged items came from.
            XTreeData sd = new XTreeData();
            sd.ParentID = ParentID;
            sd.Nodes = GetSelection();
            // DragCancelled is reset at the start of each drag. While it is true, a drop from a
            // luminaire-type folder onto a scene adds no presets.
            this.DragCancelled = false;
            // DoDragDrop returns only after the drop or cancel, so the line after it runs when the
            // drag has ended.
            this.DoDragDrop(sd, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
            IsDragging = false;
        }

        /// <summary>
        ///
        /// </summary>
        void OnUltraTreeDragOver(object sender, DragEventArgs e)
        {
            // Every DragOver starts with no effect and no adorner. The checks below may then raise
            // the effect to Copy, Link or Move.
            e.Effect = DragDropEffects.None;

            adornerManager.Reset();

            // Drag coordinates arrive in screen space and must be converted to tree coordinates
            // before hit-testing.
            Point targetPoint = ultraTree.PointToClient(new Point(e.X, e.Y));
            UltraTreeNode newDropNode = ultraTree.GetNodeFromPoint(targetPoint);

            // When the cursor reaches a different entry, only the grey highlight moves and the
            // effect stays None. The checks run on the next DragOver over the same entry.
            if (newDropNode != previousDropNode)
            {
                //Изменился узел над которым курсор
                if (previousDropNode != null)
                {
                    previousDropNode.Override.NodeAppearance.ResetBackColor();
                }

                previousDropNode = newDropNode;

                if (previousDropNode != null)
                {
                    previousDropNode.Override.NodeAppearance.BackColor = Color.LightGray;
                }
            }
            else if (newDropNode != null)
            {
                VirtualNode vNode = (VirtualNode)newDropNode.Tag;

                //Определяем, на что мы перетаскиаем
                if (vNode.Type == VirtualNodeType.Node)
                {
                    int nodeID = vNode.ID;
                    NodeType nodeType = Core.Scene.GetNodeType(nodeID);

                    // A facade luminaires folder accepts outside data, a luminaire link or files,
                    // before the tree's own payload is considered.
                    if (nodeType == NodeType.FacadeLuminairesFolder)
                    {
                        bool luminaireDrag = false;

                        // A text payload starting with StringTable.URL_DRAG_DROP is a luminaire
                        // link, which OnUltraTreeDragDrop downloads and imports.
                        if (e.Data.GetDataPresent(DataFormats.Text))
                        {
                            string url = (string)e.Data.GetData(DataFormats.Text);
                            if (url.StartsWith(StringTable.URL_DRAG_DROP))
                            {
                                e.Effect = DragDropEffects.Copy;
                                luminaireDrag = true;
                                return;
                            }
                        }

                        if (!luminaireDrag)
                        {
                            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                            {
                                Core.Scene.GetTableCount(nodeID, NodeType.Room);
                                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                                // Copy is offered if any dropped file's extension equals
                                // StringTable.FED_EXTENSION. The == comparison is exact and
                                // case-sensitive.
                                foreach (string ki in fileNames)
                                {
                                    if (Path.GetExtension(ki) == StringTable.FED_EXTENSION)
                                    {
                                        e.Effect = DragDropEffects.Copy;
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    // GetData returns null when the payload holds no XTreeData, for example for
                    // files or text, and then everything below is skipped.
                    XTreeData xTreeDragData = (XTreeData)e.Data.GetData(typeof(XTreeData));

                    if (xTreeDragData != null)
                    {
                        // When IsAppendAction allows it for the source parent and the target, the
                        // drop copies the dragged part. Otherwise the source parent's type
                        // decides.
                        if (Core.Scene.IsAppendAction(xTreeDragData.ParentID, nodeID))
                        {
                            e.Effect = DragDropEffects.Copy;
                        }
                        else
                        {
                            NodeType dragType = Core.Scene.GetNodeType(xTreeDragData.ParentID);

                            switch (dragType)
                            {
                                case NodeType.LuminairesFolder:
                                case NodeType.FacadeBackgroundsFolder:
                                case NodeType.FacadeLuminairesFolder:
                                    {
                                        // Luminaires, backgrounds and facade luminaires may link
                                        // into a control group if at least one dragged item can
                                        // join it.
                                        if (nodeType == NodeType.ControlGroup)
                                        {
                                            foreach (VirtualNode n in xTreeDragData.Nodes)
                                            {
                                                if (Core.Scene.IsGroupAppendNode(nodeID, n.ID))
                                                {
                                                    e.Effect = DragDropEffects.Link;
                                                    break;
                                                }
                                            }
                                        }
                                        else if (nodeType == NodeType.StaticScene ||
                                                 nodeType == NodeType.DynamicScene)
                                        {
                                            // The same at-least-one rule applies to scenes,
                                            // checked with SceneController's IsAppendAction.
                                            foreach (VirtualNode n in xTreeDragData.Nodes)
                                            {
                                                if (SceneController.Instance.IsAppendAction(nodeID, n.ID))
                                                {
                                                    e.Effect = DragDropEffects.Link;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Luminaires from the luminaires folder dropped on a
                                            // luminaire or a luminaire group mean reordering. Move
                                            // is set, the adorner records before or after, and the
                                            // early return leaves the entry white instead of grey.
                                            if (dragType != NodeType.FacadeBackgroundsFolder &&
                                                dragType != NodeType.FacadeLuminairesFolder &&
                                                (nodeType == NodeType.LuminaireGroup ||
                                                 nodeType == NodeType.SingleLuminaire))
                                            {
                                                e.Effect = DragDropEffects.Move;
                                                adornerManager.UpdateMovingFlag(newDropNode, targetPoint);

                                                if (previousDropNode != null)
                                                {
                                                    previousDropNode.Override.NodeAppearance.BackColor = Color.White;
                                                }
                                                return;
                                            }
                                        }
                                        break;
                                    }
                                case NodeType.ControlGroupsFolder:
                                    {
                                        // Control groups link into a scene when at least one of
                                        // them can be added.
                                        if (nodeType == NodeType.StaticScene ||
                                            nodeType == NodeType.DynamicScene)
                                        {
                                            foreach (VirtualNode n in xTreeDragData.Nodes)
                                            {
                                                if (SceneController.Instance.IsAppendAction(nodeID, n.ID))
                                                {
                                                    e.Effect = DragDropEffects.Link;
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case NodeType.DaylightFolder:
                                    {
                                        // Daylight sequences link into a scene only through
                                        // IsDaylightAppendAction.
                                        if (nodeType == NodeType.StaticScene ||
                                            nodeType == NodeType.DynamicScene)
                                        {
                                            foreach (VirtualNode n in xTreeDragData.Nodes)
                                            {
                                                if (SceneController.Instance.IsDaylightAppendAction(nodeID, n.ID))
                                                {
                                                    e.Effect = DragDropEffects.Link;
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case NodeType.FacadeControlGroup:
                                    {
                                        // Members dragged out of a facade control group are copied
                                        // into a scene only if that scene's ID is among
                                        // GetSceneMemberIDs of the source group, and at least one
                                        // member passes IsAppendAction.
                                        if (nodeType == NodeType.StaticScene || nodeType == NodeType.DynamicScene)
                                        {
                                            if (Core.Scene.GetSceneMemberIDs(xTreeDragData.ParentID).Contains(nodeID))
                                            {
                                                foreach (VirtualNode n in xTreeDragData.Nodes)
                                                {
                                                    if (SceneController.Instance.IsAppendAction(nodeID, n.ID))
                                                    {
                                                        e.Effect = DragDropEffects.Copy;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }
                else if (vNode.Type == VirtualNodeType.SceneMember)
                {
                    NodeType nodeType = Core.Scene.GetNodeType(vNode.ID);
                    // A facade control group mirrored in a scene accepts items in two ways,
                    // checked below: from a scene, or from another facade control group.
                    if (nodeType == NodeType.FacadeControlGroup)
                    {
                        XTreeData xTreeDragData = (XTreeData)e.Data.GetData(typeof(XTreeData));

                        if (xTreeDragData != null)
                        {
                            NodeType dragType = Core.Scene.GetNodeType(xTreeDragData.ParentID);

                            if (dragType == NodeType.StaticScene ||
                                dragType == NodeType.DynamicScene)
                            {
                                // From a scene, the target group must list the source scene among
                                // its scene member IDs. In addition, no dragged item may be a
                                // group or a facade control group, or be refused by
                                // IsGroupAppendNode.
                                if (Core.Scene.GetSceneMemberIDs(vNode.ID).Contains(xTreeDragData.ParentID))
                                {
                                    bool allow = true;

                                    foreach (VirtualNode xTreeNode in xTreeDragData.Nodes)
                                    {
                                        //если это группа или управляющая группа, или элемент нельзя добавить в группу
                                        if (Core.Scene.GetGroup(xTreeNode.ID) != null ||
                                            Core.Scene.GetControlGroup(xTreeNode.ID) is SceneFacadeControlGroup ||
                                            !Core.Scene.IsGroupAppendNode(vNode.ID, xTreeNode.ID))
                                        {
                                            allow = false;
                                            break;
                                        }
                                    }

                                    if (allow)
                                    {
                                        e.Effect = DragDropEffects.Copy;
                                        return;
                                    }
                                }
                            }
                            else if (dragType == NodeType.FacadeControlGroup)
                            {
                                // From another facade control group, both groups must have the
                                // same first scene member ID. Dropping a group's members on that
                                // same group gives no effect.
                                if (Core.Scene.GetSceneMemberIDs(xTreeDragData.ParentID)[0] ==
                                    Core.Scene.GetSceneMemberIDs(vNode.ID)[0])
                                {
                                    if (xTreeDragData.ParentID != vNode.ID)
                                    {
                                        e.Effect = DragDropEffects.Copy;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnUltraTreeDragLeave(object sender, EventArgs e)
        {
            // Leaving the tree removes the adorner and the grey highlight, and forgets the hovered
            // entry so the next DragOver starts fresh.
            adornerManager.Reset();
            if (previousDropNode != null)
            {
                previousDropNode.Override.NodeAppearance.ResetBackColor();
                previousDropNode = null;
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnUltraTreeDragDrop(object sender, DragEventArgs e)
        {
            // The hover highlight is cleared first, whatever the drop then does.
            if (previousDropNode != null)
            {
                previousDropNode.Override.NodeAppearance.ResetBackColor();
                previousDropNode = null;
            }

            if (e.Effect == DragDropEffects.Move)
            {
                // The selection is cloned before Reposition moves the entries, so the loop walks a
                // fixed list.
                SelectedNodesCollection sel = (SelectedNodesCollection)ultraTree.SelectedNodes.Clone();

                UltraTreeNode reorderNode = adornerManager.Node;
                switch (adornerManager.Position)
                {
                    case AdornerPosition.Previous:
                        {
                            // Previous places each entry directly before the adorner's entry, so A
                            // and B dropped before X end up as A, B, X.
                            for (int i = 0; i < sel.Count; i++)
                            {
                                sel[i].Reposition(reorderNode, NodePosition.Previous);
                            }
                            break;
                        }
                    case AdornerPosition.Next:
                        {
                            // Next chains the moves, so each entry goes after the one moved before
                            // it. A and B dropped after X end up as X, A, B, in selection order.
                            for (int i = 0; i < sel.Count; i++)
                            {
                                sel[i].Reposition(reorderNode, NodePosition.Next);
                                reorderNode = sel[i];
                            }
                            break;
                        }
                }

                // Every sibling gets OrderIndex equal to its new position; the list X, A, B gives
                // 0, 1 and 2. ConvertNodeToTreeNode then rebuilds the same order.
                foreach(UltraTreeNode n in reorderNode.Parent.Nodes)
                {
                    VirtualNode vn = (VirtualNode)n.Tag;
                    SceneNode node = Core.Scene.FindNodeByID(vn.ID);
                    node.OrderIndex = reorderNode.Parent.Nodes.IndexOf(n);
                }
            }

            // The adorner is cleared before the drop target itself is handled.
            adornerManager.Reset();

            Point targetPoint = ultraTree.PointToClient(new Point(e.X, e.Y));
            UltraTreeNode targetNode = ultraTree.GetNodeFromPoint(targetPoint);

            if (targetNode != null)
            {
                VirtualNode vNode = (VirtualNode)targetNode.Tag;

                if (vNode.Type == VirtualNodeType.Node)
                {
                    int targetID = vNode.ID;
                    NodeType targetType = Core.Scene.GetNodeType(targetID);

                    // A facade luminaires folder takes a luminaire link or dropped files. Both are
                    // imported with ImportGard, into the ID that GetTableCount returns for the
                    // target with the Room type.
                    if (targetType == NodeType.FacadeLuminairesFolder)
                    {
                        bool luminaireDrag = false;

                        if (e.Data.GetDataPresent(DataFormats.Text))
                        {
                            string url = (string)e.Data.GetData(DataFormats.Text);
                            if (url.StartsWith(StringTable.URL_DRAG_DROP))
                            {
                                luminaireDrag = true;

                                try
                                {
                                    string fileName = Path.Combine(AppPaths.CachePath, Path.GetTempFileName() + StringTable.FED_EXTENSION);

                                    using (WebClient webClient = new WebClient())
                                    {
                                        // The event marks the end of the download, whether it
                                        // completes or fails to start.
                                        ManualResetEvent downloadCompleted = new ManualResetEvent(false);

                                        webClient.DownloadFileCompleted +=
                                           delegate(object s, System.ComponentModel.AsyncCompletedEventArgs args) { downloadCompleted.Set(); };

                                        // The download is started on a separate thread, while the
                                        // UI thread shows a wait cursor and blocks on WaitOne
                                        // until the event is set.
                                        Thread operationThread = new Thread(delegate()
                                        {
                                            try
                                            {
                                                webClient.DownloadFileAsync(new Uri(url), fileName);
                                            }
                                            catch (Exception)
                                            {
                                                // A failure to start still sets the event, so
                                                // WaitOne is not left waiting for a completion that
                                                // never comes.
                                                downloadCompleted.Set();
                                            }
                                        });
                                        operationThread.Start();

                                        // Wait until the operation is completed.
                                        MainForm.SharedInstance.Cursor = Cursors.WaitCursor;
                                        MainForm.SharedInstance.Activate();
                                        downloadCompleted.WaitOne();
                                        MainForm.SharedInstance.Cursor = Cursors.Default;
                                    }

                                    // A missing file after the wait counts as a failed download
                                    // and is reported by the catch below.
                                    if (!File.Exists(fileName))
                                    {
                                        throw new FileNotFoundException();
                                    }

                                    int roomID = Core.Scene.GetTableCount(targetID, NodeType.Room);
                                    int luminaireID = MainForm.SharedInstance.ImportGard(roomID, fileName);
                                    // The temporary file is deleted after a successful import. On
                                    // any exception before this line, the catch shows a message
                                    // naming the URL instead.
                                    File.Delete(fileName);
                                }
                                catch (Exception)
                                {
                                    DialogResult result = MessageBox.Show(string.Format(StringTable.CAPTION__NOT_ACCESS_TO_GARD_FILE, url),
                                                                          StringTable.CAPTION__VIVID,
                                                                          MessageBoxButtons.OK,
                                                                          MessageBoxIcon.Error);
                                }
                            }
                        }

                        // Without a link, every dropped file path is passed to ImportGard for the
                        // same target.
                        if (!luminaireDrag)
                        {
                            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                            {
                                int roomID = Core.Scene.GetTableCount(targetID, NodeType.Room);
                                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                                foreach (string ki in fileNames)
                                {
                                    int luminaireID = MainForm.SharedInstance.ImportGard(roomID, ki);
                                }
                            }
                        }
                    }

                    XTreeData xTreeDragData = (XTreeData)e.Data.GetData(typeof(XTreeData));

                    if (xTreeDragData != null)
                    {
                        // The same IsAppendAction test as in DragOver decides whether
                        // CopyScenePart copies the dragged part into the target.
                        if (Core.Scene.IsAppendAction(xTreeDragData.ParentID, targetID))
                        {
                            int newRoomId = Core.Scene.CopyScenePart(xTreeDragData.ParentID, xTreeDragData.Nodes, targetID);
                        }
                        else
                        {
                            NodeType dragType = Core.Scene.GetNodeType(xTreeDragData.ParentID);

                            switch (dragType)
                            {
                                case NodeType.LuminairesFolder:
                                case NodeType.FacadeBackgroundsFolder:
                                case NodeType.FacadeLuminairesFolder:
                                    {
                                        // Each dragged item that IsGroupAppendNode accepts is
                                        // added to the control group; the others are skipped.
                                        if (targetType == NodeType.ControlGroup)
                                        {
                                            foreach (VirtualNode xTreeNode in xTreeDragData.Nodes)
                                            {
                                                if (Core.Scene.IsGroupAppendNode(targetID, xTreeNode.ID))
                                                {
                                                    Core.Scene.AddGroupMember(targetID, xTreeNode.ID);
                                                }
                                            }
                                        }
                                        else if ((targetType == NodeType.StaticScene ||
                                                 targetType == NodeType.DynamicScene) && !DragCancelled)
                                        {
                                            // This branch runs only while DragCancelled is false.
                                            // Each dragged item that IsAppendAction accepts gets a
                                            // new scene preset.
                                            foreach (VirtualNode xTreeNode in xTreeDragData.Nodes)
                                            {
                                                if (SceneController.Instance.IsAppendAction(targetID, xTreeNode.ID))
                                                {
                                                    ScenePreset preset = SceneController.Instance.AddScenePreset(targetID, xTreeNode.ID, true);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case NodeType.ControlGroupsFolder:
                                    {
                                        // Each accepted control group becomes a preset of the
                                        // target scene.
                                        if (targetType == NodeType.StaticScene ||
                                            targetType == NodeType.DynamicScene)
                                        {
                                            foreach (VirtualNode xTreeNode in xTreeDragData.Nodes)
                                            {
                                                if (SceneController.Instance.IsAppendAction(targetID, xTreeNode.ID))
                                                {
                                                    ScenePreset preset = SceneController.Instance.AddScenePreset(targetID, xTreeNode.ID, true);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case NodeType.DaylightFolder:
                                    {
                                        // Each daylight sequence accepted by
                                        // IsDaylightAppendAction is handed to
                                        // AddDaylightToSceneAndReplaceIfExists.
                                        if (targetType == NodeType.StaticScene ||
                                            targetType == NodeType.DynamicScene)
                                        {
                                            foreach (VirtualNode xTreeNode in xTreeDragData.Nodes)
                                            {
                                                if (SceneController.Instance.IsDaylightAppendAction(targetID, xTreeNode.ID))
                                                {
                                                    SceneController.Instance.AddDaylightToSceneAndReplaceIfExists(targetID, xTreeNode.ID);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case NodeType.FacadeControlGroup:
                                    {
                                        if (targetType == NodeType.StaticScene || targetType == NodeType.DynamicScene)
                                        {
                                            // Members that IsAppendAction accepts leave the facade
                                            // control group and become presets of the target
                                            // scene, all inside one undo lock.
                                            if (Core.Scene.GetSceneMemberIDs(xTreeDragData.ParentID).Contains(targetID))
                                            {
                                                try
                                                {
                                                    MainForm.SharedInstance.UndoRedoManager.Lock();
                                                    foreach (VirtualNode xTreeNode in xTreeDragData.Nodes)
                                                    {
                                                        if (SceneController.Instance.IsAppendAction(targetID, xTreeNode.ID))
                                                        {
                                                            Core.Scene.RemoveGroupMember(xTreeDragData.ParentID, xTreeNode.ID);
                                                            ScenePreset p =
                                                                SceneController.Instance.AddScenePreset(targetID, xTreeNode.ID, true);
                                                        }
                                                    }
                                                }
                                                finally
                                                {
                                                    MainForm.SharedInstance.UndoRedoManager.UnLock();
                                                    MainForm.SharedInstance.UndoRedoManager.OnInterfaceChanged(true);
                                                }
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }

                else if (vNode.Type == VirtualNodeType.SceneMember)
                {
                    NodeType targetType = Core.Scene.GetNodeType(vNode.ID);

                    if (targetType == NodeType.FacadeControlGroup)
                    {
                        XTreeData xTreeDragData = (XTreeData)e.Data.GetData(typeof(XTreeData));

                        if (xTreeDragData != null)
                        {
                            // oldID is where the items came from, and newID is the facade control
                            // group they were dropped on.
                            int oldID = xTreeDragData.ParentID;
                            int newID = vNode.ID;

                            NodeType dragType = Core.Scene.GetNodeType(xTreeDragData.ParentID);

                            if (dragType == NodeType.StaticScene ||
                                dragType == NodeType.DynamicScene)
                            {
                                if (Core.Scene.GetSceneMemberIDs(vNode.ID).Contains(xTreeDragData.ParentID))
                                {
                                    bool allow = true;

                                    foreach (VirtualNode xTreeNode in xTreeDragData.Nodes)
                                    {
                                        //если это группа или управляющая группа, или элемент нельзя добавить в группу
                                        if (Core.Scene.GetGroup(xTreeNode.ID) != null ||
                                            Core.Scene.GetControlGroup(xTreeNode.ID) is SceneFacadeControlGroup ||
                                            !Core.Scene.IsGroupAppendNode(newID, xTreeNode.ID))
                                        {
                                            allow = false;
                                            break;
                                        }
                                    }

                                    // One unacceptable item cancels the whole drop, and nothing is
                                    // moved.
                                    if (!allow)
                                    {
                                        return;
                                    }

                                    try
                                    {
                                        MainForm.SharedInstance.UndoRedoManager.Lock();
                                        // Each item's preset is deleted from the source scene, and
                                        // the item joins the target group.
                                        foreach (VirtualNode xTreeNode in xTreeDragData.Nodes)
                                        {
                                            SceneController.Instance.DeleteSingleScenePresetNode(oldID, xTreeNode.ID, false);
                                            Core.Scene.AddGroupMember(newID, xTreeNode.ID);
                                        }
                                    }
                                    finally
                                    {
                                        MainForm.SharedInstance.UndoRedoManager.UnLock();
                                        MainForm.SharedInstance.UndoRedoManager.OnInterfaceChanged(true);
                                    }
                                    return;
                                }
                            }

                            if (dragType == NodeType.FacadeControlGroup)
                            {
                                // Between two facade control groups with the same first scene
                                // member, items the target accepts are removed from the old group
                                // and added to the new one. Refused items stay where they were.
                                if (Core.Scene.GetSceneMemberIDs(xTreeDragData.ParentID)[0] ==
                                    Core.Scene.GetSceneMemberIDs(vNode.ID)[0])
                                {
                                    if (xTreeDragData.ParentID != vNode.ID)
                                    {
                                        try
                                        {
                                            MainForm.SharedInstance.UndoRedoManager.Lock();

                                            foreach (VirtualNode xTreeNode in xTreeDragData.Nodes)
                                            {
                                                if (Core.Scene.IsGroupAppendNode(newID, xTreeNode.ID))
                                                {
                                                    Core.Scene.RemoveGroupMember(oldID, xTreeNode.ID);
                                                    Core.Scene.AddGroupMember(newID, xTreeNode.ID);
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            MainForm.SharedInstance.UndoRedoManager.UnLock();
                                            MainForm.SharedInstance.UndoRedoManager.OnInterfaceChanged(true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnSceneNodeAdded(object sender, SceneEventArgs e)
        {
            // A new scene object is placed under its parent's Node entry with the same rules as
            // the initial build. If the parent has no entry, the object is not shown.
            SceneNode n = Core.Scene.FindNodeByID(e.NodeID);
            if (n != null)
            {
                UltraTreeNode p = FindNode(VirtualNodeType.Node, n.ParentID);
                if (p != null)
                {
                    ConvertNodeToTreeNode(p, n);
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnSceneNodeRenamed(object sender, SceneEventArgs e)
        {
            // The new name is copied to the Node entry and to every GroupMember, SceneMember and
            // SceneDaylight mirror of the object.
            SceneNode n = Core.Scene.FindNodeByID(e.NodeID);
            if (n != null)
            {
                UltraTreeNode u = FindNode(VirtualNodeType.Node, e.NodeID);
                if (u != null)
                {
                    u.Text = n.Name;
                }

                List<UltraTreeNode> templates = FindNodes(VirtualNodeType.GroupMember, e.NodeID);
                foreach (UltraTreeNode t in templates)
                {
                    t.Text = n.Name;
                }

                templates = FindNodes(VirtualNodeType.SceneMember, e.NodeID);
                foreach (UltraTreeNode t in templates)
                {
                    t.Text = n.Name;
                }

                templates = FindNodes(VirtualNodeType.SceneDaylight, e.NodeID);
                foreach (UltraTreeNode t in templates)
                {
                    t.Text = n.Name;
                }
            }
        }

        void OnSceneNodesIndexesChanged(object sender, SceneEventArgs e)
        {
            // For a static scene whose Node entry is in the tree, that entry is selected again.
            UltraTreeNode priorNode = FindNode(VirtualNodeType.Node, e.NodeID);

            if (Core.Scene.GetNodeType(e.NodeID) == NodeType.StaticScene)
            {
                if (priorNode != null)
                {
                    SelectNode(VirtualNodeType.Node, e.NodeID);
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnSceneNodeRemoved(object sender, ObjectListChangedEventArgs e)
        {
            foreach (int id in e.IDs)
            {
                UltraTreeNode treeNode = FindNode(VirtualNodeType.Node, id);
                if (treeNode != null)
                {
                    // If the removed entry is active, activity moves to the next sibling, else to
                    // the previous one, else to the parent. For example, removing the last of
                    // three siblings, at index 2, activates index 1.
                    if (treeNode.IsActive)
                    {
                        if (treeNode.Parent.Nodes.Count > 1)
                        {
                            if (treeNode.Index + 1 < treeNode.Parent.Nodes.Count)
                            {
                                ultraTree.ActiveNode = treeNode.Parent.Nodes[treeNode.Index + 1];
                            }
                            else
                            {
                                ultraTree.ActiveNode = treeNode.Parent.Nodes[treeNode.Index - 1];
                            }
                        }
                        else
                        {
                            ultraTree.ActiveNode = treeNode.Parent;
                        }
                        ultraTree.SelectedNodes.Clear();
                        ultraTree.ActiveNode.Selected = true;
                    }
                    // The entry and its subtree leave the tree after its replacement has been
                    // selected.
                    treeNode.Remove();
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnControlGroupNodeAdded(object sender, ControlGroupEventArgs e)
        {
            // A member added to a container shows up as a SceneMember mirror appended at the end
            // of the container's Node entry.
            SceneNode n = Core.Scene.FindNodeByID(e.NodeID);
            if (n != null)
            {
                UltraTreeNode nd = FindNode(VirtualNodeType.Node, e.ParentID);
                if (nd != null)
                {
                    AddMember(nd, n, VirtualNodeType.SceneMember);
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnControlGroupNodeRemoved(object sender, ControlGroupEventArgs e)
        {
            UltraTreeNode treeNode = FindNode(VirtualNodeType.Node, e.ParentID);
            if (treeNode != null)
            {
                // Only the container's own subtree is searched, so mirrors of the same object in
                // other containers stay.
                UltraTreeNode removeTemplateNode = FindNode(treeNode.Nodes, VirtualNodeType.SceneMember, e.NodeID);
                if (removeTemplateNode != null)
                {
                    // A selected mirror hands the selection to its container before it is removed.
                    if (removeTemplateNode.Selected)
                    {
                        SelectNode(VirtualNodeType.Node, e.ParentID);
                    }
                    removeTemplateNode.Remove();
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnControlGroupDaylightAdded(object sender, SceneDaylightEventArgs e)
        {
            // The scene's SceneDaylight entry is removed and rebuilt from FacadeControlGroupID. A
            // value of zero leaves the scene without one.
            UltraTreeNode t = FindNode(VirtualNodeType.Node, e.SetID);
            if (t != null)
            {
                RemoveTreeNodesByType(t, VirtualNodeType.SceneDaylight);

                A.UC scene = Core.Scene.GetSceneNode(e.SetID);
                if (scene != null)
                {
                    if (scene.FacadeControlGroupID != 0)
                    {
                        SceneNode n = Core.Scene.FindNodeByID(scene.FacadeControlGroupID);

                        if (n != null)
                        {
                            AddFacadeControlGroup(t, n);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnSceneGroupMembersChanged(object sender, SceneEventArgs e)
        {
            // During a multi-delete, recalculate makes this handler skip its rebuild for all but
            // the last deletion.
            if (recalculate)
            {
                return;
            }

            UltraTreeNode node = FindNode(VirtualNodeType.Node, e.NodeID);

            if (node != null)
            {
                // Member mirrors are rebuilt from scratch: the old GroupMember children are
                // removed and the current members appended. Children of other types stay.
                RemoveTreeNodesByType(node, VirtualNodeType.GroupMember);
                AddGroupMembers(node, e.NodeID);
            }

            // For a facade control group, the nested members are rebuilt under the SceneMember
            // mirror that FindNode returns first.
            SceneFacadeControlGroup group = Core.Scene.GetControlGroup(e.NodeID) as SceneFacadeControlGroup;

            if (group != null)
            {
                UltraTreeNode n = FindNode(VirtualNodeType.SceneMember, e.NodeID);

                if (n != null)
                {
                    RemoveTreeNodesByType(n, VirtualNodeType.SceneMember);
                    AddFacadeControlGroupMembers(n, e.NodeID);
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnSceneDaylightAdded(object sender, SceneEventArgs e)
        {
            if (recalculate)
            {
                return;
            }

            UltraTreeNode node = FindNode(VirtualNodeType.Node, e.NodeID);

            if (node != null)
            {
                // If the selected entry sits directly under this sequence, its ID is kept so it
                // can be made active again after the rebuild.
                int nodeID = 0;

                if (ParentID == e.NodeID)
                {
                    nodeID = SelectedID;
                }

                // Daylight element entries are removed and re-added from the current sequence.
                RemoveTreeNodesByType(node, VirtualNodeType.DaylightElement);
                AddDaylightSequence(node, e.NodeID);

                if (nodeID != 0)
                {
                    UltraTreeNode n = FindNode(VirtualNodeType.DaylightElement, nodeID);
                    if (n != null)
                    {
                        // The remembered element gets activity back if it still exists; otherwise
                        // the sequence entry does.
                        ultraTree.ActiveNode = n;
                    }
                    else
                    {
                        ultraTree.ActiveNode = node;
                    }
                }
                else if (ultraTree.ActiveNode == node)
                {
                    // Setting ActiveNode to null first makes the reassignment a real change, even
                    // though the entry was already active.
                    ultraTree.ActiveNode = null;
                    ultraTree.ActiveNode = node;
                }

                // The active entry ends up as the only selected one.
                ultraTree.SelectedNodes.Clear();
                ultraTree.ActiveNode.Selected = true;
            }
        }

        /// <summary>
        ///
        /// </summary>
        void OnSceneDaylightElementChanged(object sender, DaylightSequenceEventArgs e)
        {
            UltraTreeNode node = FindNode(VirtualNodeType.DaylightElement, e.DaylightElementID);
            if (node != null)
            {
                // The element is fetched by sequence ID and element ID, and its label is rebuilt
                // in the same format that AddDaylightSequenceElement uses.
                DaylightSequenceElement element = Core.Scene.GetDaylightSequenceElement(e.DaylightSequenceID, e.DaylightElementID);
                node.Text = string.Format(Localizer.GetString(StringTable.DAYLIGHT_FILE_PATTERN) + StringTable.DAYLIGHT_TIME_SUFFIX, element.Time.Hours, element.Time.Minutes);
            }
        }

        /// <summary>
        ///
        /// </summary>
        UltraTreeNode FindNode(VirtualNodeType type, int id)
        {
            // Searches the whole tree depth-first and returns the first entry with this type and
            // ID, or null.
            return FindNode(ultraTree.Nodes, type, id);
        }

        /// <summary>
        ///
        /// </summary>
        UltraTreeNode FindNode(TreeNodesCollection nodes, VirtualNodeType type, int id)
        {
            // The search is pre-order: each entry is tested before its children, and siblings are
            // tested in order.
            foreach (UltraTreeNode n in nodes)
            {
                VirtualNode vNode = (VirtualNode)n.Tag;

                if (vNode == null)
                {
                    return null;
                }

                if (vNode.Type == type && vNode.ID == id)
                {
                    return n;
                }

                if (n.HasNodes)
                {
                    UltraTreeNode folder = FindNode(n.Nodes, type, id);
                    if (folder != null)
                    {
                        return folder;
                    }
                }
            }

            return null;
        }

        /// <summary>
        ///
        /// </summary>
        List<UltraTreeNode> FindNodes(VirtualNodeType type, int id)
        {
            // Collects every entry with this type and ID across the whole tree, so all copies of a
            // mirrored object can be updated.
            return FindNodes(ultraTree.Nodes, type, id);
        }

        /// <summary>
        ///
        /// </summary>
        List<UltraTreeNode> FindNodes(TreeNodesCollection nodes, VirtualNodeType type, int id)
        {
            List<UltraTreeNode> templates = new List<UltraTreeNode>();

            foreach (UltraTreeNode n in nodes)
            {
                // Untagged nodes and their subtrees are skipped.
                if (n.Tag != null)
                {
                    VirtualNode vNode = (VirtualNode)n.Tag;
                    if (vNode.Type == type && vNode.ID == id)
                    {
                        templates.Add(n);
                    }

                    if (n.HasNodes)
                    {
                        templates.AddRange(FindNodes(n.Nodes, type, id));
                    }
                }
            }

            return templates;
        }

        /// <summary>
        ///
        /// </summary>
        void RemoveTreeNodesByType(UltraTreeNode parentNode, VirtualNodeType type)
        {
            // Only direct children are checked. Matches are collected first and removed
            // afterwards, because removing while enumerating parentNode.Nodes would change the
            // collection mid-loop.
            List<UltraTreeNode> indexed = new List<UltraTreeNode>();

            foreach (UltraTreeNode n in parentNode.Nodes)
            {
                VirtualNode vNode = (VirtualNode)n.Tag;
                if (vNode.Type == type)
                {
                    indexed.Add(n);
                }
            }

            foreach (UltraTreeNode n in indexed)
            {
                n.Remove();
            }
        }

        /// <summary>
        /// Обновление инспектора. Необходимо при востановлении
        /// состояния документа, когда выделенных теряет выделение
        /// </summary>
        public void UpdateInspector(List<int> ids)
        {
            // The IDs are passed on to the inspector unchanged.
            inspectorControl.UpdateData(ids);
        }

        /// <summary>
        /// Обновление инспектора. Вызывается при статусе очистки документа
        /// </summary>
        internal void ResetInspector()
        {
            inspectorControl.ResetData();
        }

        /// <summary>
        ///
        /// </summary>
        void OnTreePanelLoad(object sender, EventArgs e)
        {
            // Installing the adorner manager as DrawFilter lets it draw the drag insertion marks
            // on the tree.
            ultraTree.DrawFilter = adornerManager;
        }

        /// <summary>
        ///
        /// </summary>
        public void SetEnabled(bool enabled, NodeType nodeType)
        {
            // Enables or disables the inspector and the tree together. The NodeType goes to the
            // inspector only.
            inspectorControl.SetEnabled(enabled, nodeType);
            ultraTree.Enabled = enabled;
        }

        /// <summary>
        ///
        /// </summary>
        public void RefreshInspector()
        {
            inspectorControl.RefreshData();
        }

        /// <summary>
        ///
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard disposal: managed components are released only when disposing is true, and
            // then the base class runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreePanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            UltraTreeNode ultraTreeNode1 = new UltraTreeNode();
            Override treeOverride = new Override();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            ScrollBarLook scrollBarLook1 = new ScrollBarLook();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.splitContainer = new SplitContainer();
            this.inspectorControl = new InspectorPanel();
            this.ultraTree = new ScrollableUltraTree();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree)).BeginInit();
            this.SuspendLayout();
            //
            // splitContainer
            //
            this.splitContainer.BackColor = Color.LightGray;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.inspectorControl);
            this.splitContainer.Panel2.Controls.Add(this.ultraTree);
            //
            // inspectorControl
            //
            this.inspectorControl.BackColor = Color.FromArgb(150, 150, 150);
            resources.ApplyResources(this.inspectorControl, "inspectorControl");
            this.inspectorControl.Name = "inspectorControl";
            //
            // ultraTree
            //
            this.ultraTree.AllowDrop = true;
            appearance1.BorderColor = Color.Gray;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraTree.Appearance = appearance1;
            this.ultraTree.BorderStyle = UIElementBorderStyle.Solid;
            resources.ApplyResources(this.ultraTree, "ultraTree");
            this.ultraTree.HideSelection = false;
            this.ultraTree.ImageTransparentColor = Color.Transparent;
            this.ultraTree.Name = "ultraTree";
            this.ultraTree.NodeConnectorColor = SystemColors.ControlDark;
            resources.ApplyResources(ultraTreeNode1, "ultraTreeNode1");
            ultraTreeNode1.ForceApplyResources = "";
            this.ultraTree.Nodes.AddRange(new UltraTreeNode[] { ultraTreeNode1 });
            treeOverride.BorderStyleNode = UIElementBorderStyle.Solid;
            appearance2.BorderColor = Color.Transparent;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            treeOverride.NodeAppearance = appearance2;
            appearance3.BackColor = Color.FromArgb(255, 224, 100);
            appearance3.ForeColor = Color.Black;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            treeOverride.SelectedNodeAppearance = appearance3;
            treeOverride.SelectionType = SelectType.Extended;
            this.ultraTree.Override = treeOverride;
            appearance4.BorderAlpha = Alpha.Transparent;
            appearance4.ImageBackground = (Image)resources.GetObject("appearance4.ImageBackground");
            appearance4.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(3, 3, 3, 3);
            appearance4.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            scrollBarLook1.ButtonAppearance = appearance4;
            appearance5.BorderAlpha = Alpha.Transparent;
            appearance5.Image = resources.GetObject("appearance5.Image");
            appearance5.ImageBackground = (Image)resources.GetObject("appearance5.ImageBackground");
            appearance5.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(3, 3, 3, 3);
            appearance5.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
            appearance5.ImageHAlign = HAlign.Center;
            appearance5.ImageVAlign = VAlign.Middle;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            scrollBarLook1.ThumbAppearanceHorizontal = appearance5;
            appearance6.BorderAlpha = Alpha.Transparent;
            appearance6.Image = resources.GetObject("appearance6.Image");
            appearance6.ImageBackground = (Image)resources.GetObject("appearance6.ImageBackground");
            appearance6.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(3, 3, 3, 3);
            appearance6.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
            appearance6.ImageHAlign = HAlign.Center;
            appearance6.ImageVAlign = VAlign.Middle;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            scrollBarLook1.ThumbAppearanceVertical = appearance6;
            appearance7.BackColor = Color.FromArgb(216, 216, 216);
            appearance7.BackColor2 = Color.LightGray;
            appearance7.BorderAlpha = Alpha.Transparent;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            scrollBarLook1.TrackAppearance = appearance7;
            appearance8.BackGradientStyle = GradientStyle.Vertical;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            scrollBarLook1.TrackAppearanceHorizontal = appearance8;
            appearance9.BackGradientStyle = GradientStyle.Horizontal;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            scrollBarLook1.TrackAppearanceVertical = appearance9;
            this.ultraTree.ScrollBarLook = scrollBarLook1;
            this.ultraTree.ScrollBounds = ScrollBounds.ScrollToLastItem;
            this.ultraTree.ShowRootLines = false;
            this.ultraTree.UseAppStyling = false;
            this.ultraTree.UseFlatMode = DefaultableBoolean.True;
            this.ultraTree.UseOsThemes = DefaultableBoolean.False;
            this.ultraTree.AfterLabelEdit += new AfterNodeChangedEventHandler(this.OnNodeAfterLabelEdit);
            this.ultraTree.AfterSelect += new AfterNodeSelectEventHandler(this.OnUltraTreeAfterSelect);
            this.ultraTree.BeforeDelete += new BeforeNodeDeleteChangedEventHandler(this.OnNodeBeforeNodesDeleted);
            this.ultraTree.SelectionDragStart += new EventHandler(this.OnUltraTreeDragSelection);
            this.ultraTree.ValidateLabelEdit += new ValidateLabelEditEventHandler(this.OnNodeValidateLabel);
            this.ultraTree.DragDrop += new DragEventHandler(this.OnUltraTreeDragDrop);
            this.ultraTree.DragOver += new DragEventHandler(this.OnUltraTreeDragOver);
            this.ultraTree.DragLeave += new EventHandler(this.OnUltraTreeDragLeave);
            this.ultraTree.MouseDown += new MouseEventHandler(this.OnUltraTreeMouseDown);
            //
            // TreePanel
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "TreePanel";
            this.Load += new EventHandler(this.OnTreePanelLoad);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        ///
        /// </summary>
        static int PositionComparison(SceneNode x, SceneNode y)
        {
            // Orders by OrderIndex, then by ID when OrderIndex is equal, so the sorted order does
            // not depend on the input order. For example, OrderIndex 2 against 5 puts the first
            // one first, and OrderIndex 3 against 3 with IDs 10 and 7 puts ID 7 first.
            int result = Comparer<int>.Default.Compare(x.OrderIndex, y.OrderIndex);
            if (result == 0)
            {
                return Comparer<int>.Default.Compare(x.ID, y.ID); 
            }
            
            return result;
        }
    }
}
