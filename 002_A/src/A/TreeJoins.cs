/*
 * Gives the project tree readable names for members of the partial classes PP, CC, KL, PX, UC, PJ,
 * RD, YC, DI and the event-argument classes. Nearly every member passes its arguments straight to
 * one core member and returns that member's result unchanged, so behaviour, errors and null
 * results come from the core member. The event accessors keep no handler list of their own and
 * attach to or detach from a core event field. The exceptions are two icon getters that return
 * null, one event that drops its handlers, and GetGroup and GetCurrentRender, which add checks
 * before answering.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using SelbeZo.Data;

namespace A
{
    // The readable names the project tree (SelbeZo.UI.TreePanel, MainForm.CustomCode) uses for the
    // node tables, scenes and their event data: each hands on to the core member it stands for.

    /// <summary>
    /// Core.Scene: the node tables of the project.
    /// </summary>
    internal sealed partial class PP
    {
        /// <summary>
        /// Adding a handler through NodeAdded puts it on MP itself. It therefore runs whenever MP
        /// is raised, and it can be removed through this name or through MP.
        /// </summary>
        public event EventHandler<CS> NodeAdded { add { MP += value; } remove { MP -= value; } }
        public event EventHandler<CS> NodeRenamed { add { DP += value; } remove { DP -= value; } }
        /// <summary>
        /// Unlike the CS events, which carry one NodeID, NodeRemoved carries SS, whose IDs property
        /// can list several removed nodes in one notification.
        /// </summary>
        public event EventHandler<SS> NodeRemoved { add { LP += value; } remove { LP -= value; } }
        public event EventHandler<CS> GroupMembersChanged { add { IP += value; } remove { IP -= value; } }
        public event EventHandler<CS> DaylightAdded { add { RP += value; } remove { RP -= value; } }
        public event EventHandler<IS> DaylightElementChanged { add { TP += value; } remove { TP -= value; } }
        public event EventHandler<CS> NodesIndexesChanged { add { MJ += value; } remove { MJ -= value; } }
        /// <summary>Nodes carry no icons of their own, so their icons never change.</summary>
        public event EventHandler<CS> FacadeLuminairePresetsChanged { add { } remove { } }

        /// <summary>
        /// FindNodeByID and the panel's GetFileData both call XM, so they return the same KL for
        /// the same id.
        /// </summary>
        public KL FindNodeByID(int id) { return XM(id); }
        public List<KL> FindNodesByParentID(int id) { return DM(id); }
        public NodeType GetNodeType(int id) { return LM(id); }
        /// <summary>The id of the nearest ancestor (or the node itself) of the type, 0 if none.</summary>
        public int GetTableCount(int id, NodeType type) { return CM(id, type); }
        public bool CanRename(int id) { return VL(id); }
        public bool CanDelete(int id) { return TL(id); }
        public void DeleteNode(int id) { RL(id); }
        public void RenameNode(int id, string name) { HL(id, name); }
        /// <summary>
        /// Both icon getters return null for every id, so tree code must cope with a node that has
        /// no image.
        /// </summary>
        public Image GetNodeIcon(int id) { return null; }
        public Image GetIcon(int id) { return null; }
        public RD GetControlGroup(int id) { return ZM(id); }
        /// <summary>
        /// GetGroup checks the node type first. For any id whose type is not LuminaireGroup it
        /// returns null without calling TM. GetControlGroup makes no such check and returns
        /// whatever ZM gives.
        /// </summary>
        public MJ GetGroup(int id) { return LM(id) == NodeType.LuminaireGroup ? TM(id) : null; }
        public UC GetSceneNode(int id) { return KM(id); }
        public YC GetDaylightSequence(int id) { return YM(id); }
        public DI GetDaylightSequenceElement(int sequenceId, int elementId) { return OM(sequenceId, elementId); }
        public void DeleteDaylightSequenceElement(int sequenceId, int elementId) { GD(sequenceId, elementId); }
        /// <summary>
        /// AddGroupMember and RemoveGroupMember pass the group id first and the member id second;
        /// swapping the two sends the wrong ids to DD or SD.
        /// </summary>
        public void AddGroupMember(int groupId, int nodeId) { DD(groupId, nodeId); }
        public void RemoveGroupMember(int groupId, int nodeId) { SD(groupId, nodeId); }
        public bool IsGroupAppendNode(int groupId, int nodeId) { return CD(groupId, nodeId); }
        /// <summary>The scenes that hold the node.</summary>
        public List<int> GetSceneMemberIDs(int id) { return RD(id); }
        public bool IsAppendAction(int sourceId, int targetId) { return YL(sourceId, targetId); }
        public int CopyScenePart(int sourceId, List<PX> nodes, int targetId) { return GL(sourceId, nodes, targetId); }
        public void SelectNodeAndShowInfo(int id, VirtualNodeType type) { KS(id, type); }
        public void AddToMonoChomaticSamples(List<int> ids) { ZS(ids); }
        /// <summary>The luminaire's own images, or null when it has none.</summary>
        public List<LI> GetCurrentRender(int id)
        {
            // Both a null lookup and a luminaire whose NJ list is empty give null, so callers need
            // only one null test. For example, a luminaire with 0 images gives null, and one with
            // 2 images gives its list.
            MJ luminaire = TM(id);
            return luminaire != null && luminaire.NJ.Count > 0 ? luminaire.NJ : null;
        }
    }

    /// <summary>
    /// SceneController.Instance: scene members and the daylight bound to a scene.
    /// </summary>
    public sealed partial class CC
    {
        /// <summary>
        /// CC's events attach straight to its event fields D, C and S, in the same way as PP's
        /// events.
        /// </summary>
        public event EventHandler<CL> NodeAdded { add { D += value; } remove { D -= value; } }
        public event EventHandler<CL> NodeRemoved { add { C += value; } remove { C -= value; } }
        public event EventHandler<DL> SceneDaylightAdded { add { S += value; } remove { S -= value; } }
        /// <summary>
        /// The update flag reaches WP unchanged, and the PJ that WP returns is handed back as is.
        /// </summary>
        public PJ AddScenePreset(int sceneId, int nodeId, bool update) { return WP(sceneId, nodeId, update); }
        public void DeleteSingleScenePresetNode(int sceneId, int nodeId, bool? deleteNode) { VP(sceneId, nodeId, deleteNode); }
        public void DeleteSingleSceneControlGroupDaylightElement(int sceneId, int sequenceId) { BP(sceneId, sequenceId); }
        public bool IsAppendAction(int sceneId, int nodeId) { return EP(sceneId, nodeId); }
        public bool IsDaylightAppendAction(int sceneId, int sequenceId) { return KP(sceneId, sequenceId); }
        public void AddDaylightToSceneAndReplaceIfExists(int sceneId, int sequenceId) { ZP(sceneId, sequenceId); }
    }

    /// <summary>SceneNode.</summary>
    public sealed partial class KL
    {
        /// <summary>
        /// ProjectID is static and reads F, so it is the same for every KL, whichever node it is
        /// read through.
        /// </summary>
        public static int ProjectID { get { return F; } }
        public int ID { get { return W; } }
        public int ParentID { get { return Q; } }
        public NodeType Type { get { return H; } }
        public string Name { get { return O; } }
        /// <summary>
        /// OrderIndex is the only writable member among the KL names here, and setting it writes N
        /// directly.
        /// </summary>
        public int OrderIndex { get { return N; } set { N = value; } }
    }

    /// <summary>VirtualNode (tree panel) and VirtualNodeKey (main form selection).</summary>
    public sealed partial class PX
    {
        /// <summary>
        /// Type and VirtualNodeType both read NodeType, and ID and Key (below) both read Index. A
        /// node therefore compares equal under either name.
        /// </summary>
        public VirtualNodeType Type { get { return NodeType; } }
        public VirtualNodeType VirtualNodeType { get { return NodeType; } }
        public int ID { get { return Index; } }
        public int Key { get { return Index; } }
    }

    /// <summary>Scene: the scene's members and the daylight sequence bound to it.</summary>
    public sealed partial class UC
    {
        public List<PJ> ScenePresets { get { return LP; } }
        public int FacadeControlGroupID { get { return CP; } }
    }

    /// <summary>ScenePreset.</summary>
    public partial class PJ
    {
        /// <summary>
        /// NodeID is the QP that the OC refreshes use to look up the plane or group.
        /// </summary>
        public int NodeID { get { return QP; } }
    }

    /// <summary>ControlGroup.</summary>
    public partial class RD
    {
        public List<int> Members { get { return D; } }
    }

    /// <summary>DaylightSequence.</summary>
    public sealed partial class YC
    {
        public List<DI> Elements { get { return C; } }
    }

    /// <summary>DaylightSequenceElement.</summary>
    public sealed partial class DI
    {
        public int DaylightElementID { get { return D; } }
        public TimeSpan Time { get { return T; } }
    }

    /// <summary>SceneEventArgs.</summary>
    public sealed partial class CS
    {
        public int NodeID { get { return P; } }
    }

    /// <summary>ObjectListChangedEventArgs.</summary>
    public sealed partial class SS
    {
        public IEnumerable<int> IDs { get { return J; } }
    }

    /// <summary>DaylightSequenceEventArgs.</summary>
    public sealed partial class IS
    {
        public int DaylightSequenceID { get { return J; } }
        public int DaylightElementID { get { return L; } }
    }

    /// <summary>ControlGroupEventArgs: the scene and the member added to it or removed.</summary>
    public sealed partial class CL
    {
        /// <summary>
        /// ParentID reads J and NodeID reads L, so the scene and the member cannot be told apart by
        /// type and must not be swapped.
        /// </summary>
        public int ParentID { get { return J; } }
        public int NodeID { get { return L; } }
    }

    /// <summary>SceneDaylightEventArgs.</summary>
    public sealed partial class DL
    {
        public int SetID { get { return P; } }
    }
}
