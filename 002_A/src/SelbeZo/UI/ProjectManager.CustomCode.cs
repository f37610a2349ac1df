using System.Collections.Generic;
using System.IO;
using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
  /// <summary>
  /// The names MainForm.CustomCode gives to the project's node tables (A.PP), scenes and groups
  /// (A.UC, A.RD, A.CC): each hands on to the core member it stands for.
  /// </summary>
  internal sealed partial class ProjectManager
  {
    /// <summary>The nearest ancestor of the type (or the node itself), 0 if none.</summary>
    public int ParentIDAt(int nodeId, NodeType type)
    {
      return PP.JM.CM(nodeId, type);
    }

    /// <summary>The node's parent, 0 if none.</summary>
    public int ParentIDAt(int nodeId)
    {
      KL node = PP.JM.XM(nodeId);
      return node == null ? 0 : node.Q;
    }

    /// <summary>A node of the core has one parent.</summary>
    public List<int> ParentIDsAt(int nodeId)
    {
      return new List<int> { ParentIDAt(nodeId) };
    }

    /// <summary>
    /// Creates a node of the type in the room's (or facade's) folder for it (A.PP.NX); linkedId is
    /// the luminaire of a new facade control group. Outside a room nothing is made (0).
    /// </summary>
    public int ChildrenIDAt(int roomId, NodeType type, int linkedId = -1)
    {
      if (PP.JM.CM(roomId, NodeType.Room) == 0)
        return 0;
      return PP.JM.NX(roomId, type, linkedId);
    }

    /// <summary>The node and its descendants of the type.</summary>
    public List<KL> ChildrenAt(int nodeId, NodeType type)
    {
      return PP.JM.SM(nodeId, type);
    }

    public List<KL> ChildrenAt(int nodeId)
    {
      return PP.JM.DM(nodeId);
    }

    public RoomData GetRoomData(int roomId)
    {
      return new RoomData(roomId);
    }

    /// <summary>A facade's settings (A.Q), null when the node is not a facade.</summary>
    public W GetFacadeData(int facadeId)
    {
      return PP.JM.LM(facadeId) == NodeType.Facade ? PP.JM.AM(facadeId) : null;
    }

    public KL GetFacadeItem(int facadeId)
    {
      return GetFacadeData(facadeId) != null ? PP.JM.XM(facadeId) : null;
    }

    /// <summary>The scene, control group or node with the id.</summary>
    public object GetProjectItem(int id)
    {
      return (object)PP.JM.KM(id) ?? (object)PP.JM.ZM(id) ?? PP.JM.XM(id);
    }

    /// <summary>Whether the node is a member of the control group or scene (or a child of the node).</summary>
    public bool HasParent(int groupId, int nodeId)
    {
      RD group = PP.JM.ZM(groupId);
      if (group != null)
        return group.D.Contains(nodeId);
      UC scene = PP.JM.KM(groupId);
      if (scene != null)
        return scene.LP.Exists(member => member.QP == nodeId);
      return ParentIDAt(nodeId) == groupId;
    }

    /// <summary>Adds the node to the control group or scene when the core allows it.</summary>
    public void SetParent(int groupId, int nodeId)
    {
      if (PP.JM.ZM(groupId) != null && PP.JM.CD(groupId, nodeId))
        PP.JM.DD(groupId, nodeId);
      else if (PP.JM.KM(groupId) != null && CC.RP.EP(groupId, nodeId))
        CC.RP.WP(groupId, nodeId);
    }

    public void ClearParent(int groupId, int nodeId)
    {
      if (PP.JM.ZM(groupId) != null)
        PP.JM.RemoveGroupMember(groupId, nodeId);
      else if (PP.JM.KM(groupId) != null)
        CC.RP.VP(groupId, nodeId, false);
    }

    /// <summary>Pastes the nodes copied from the source parent into the target (A.PP.GL).</summary>
    public int MoveNodesToRealCut(int sourceParentId, List<PX> nodes, int targetId)
    {
      return PP.JM.GL(sourceParentId, nodes, targetId);
    }

    /// <summary>
    /// Nothing is imported outside a room. A room's files are checked as the room's background
    /// images (A.PP.PD): they must share one type and size, and the first import fixes the room's
    /// image type, size and outline; a facade takes photometry and images as they are.
    /// </summary>
    public bool ValidateLibraryConnections(int roomId, string[] files)
    {
      if (PP.JM.CM(roomId, NodeType.Room) == 0)
        return false;
      return PP.JM.LM(roomId) == NodeType.Facade || PP.JM.PD(roomId, files);
    }

    /// <summary>
    /// For an Advanced room, every image needs its companion and value files, and the value files
    /// must be valid (A.PP.UL, which shows its own messages); other rooms need nothing more.
    /// </summary>
    public bool AreImportFilesPresent(int roomId, string[] files)
    {
      return PP.JM.UL(roomId, files);
    }

    /// <summary>A library entry reads the file as its photometry (A.PP.FA); a luminaire or background takes it as its image (A.PP.BL).</summary>
    public void ReplaceImportFileInProject(int nodeId, string file)
    {
      if (PP.JM.LM(nodeId) == NodeType.FacadeLuminaireLibraryEntry)
        PP.JM.FA(nodeId, file);
      else
        PP.JM.BL(nodeId, file);
    }

    /// <summary>The image of an element of a daylight sequence (A.PP.NL).</summary>
    public void ReplaceImportFileInProject(int sequenceId, int elementId, string file)
    {
      PP.JM.NL(sequenceId, elementId, file);
    }

    public void AssociateImportFileInProject(int entryId, string file)
    {
      PP.JM.FA(entryId, file);
    }

    public int AddDaylightSequencePoint(int sequenceId)
    {
      return PP.JM.ED(sequenceId);
    }

    /// <summary>A daylight element takes its time from its image's name (A.PP.YD).</summary>
    public void ChangeControlMethod(int sequenceId, int elementId)
    {
      PP.JM.YD(sequenceId, elementId);
    }

    /// <summary>The core's luminaires have no height sensor to force: there is nothing to toggle.</summary>
    public void ToggleForceHeight(int nodeId)
    {
    }

    /// <summary>The node's name (A.PP.HL).</summary>
    public void SetFacadeLuminaireID(int nodeId, string name)
    {
      PP.JM.HL(nodeId, name);
    }

    public FCBData GetFCBData(int nodeId)
    {
      DC background = PP.JM.QM(nodeId);
      return background == null ? null : new FCBData(background);
    }

    public LibraryEntryData GetLibraryEntryData(int entryId)
    {
      RI entry = PP.JM.WM(entryId);
      return entry == null ? null : new LibraryEntryData(entryId, entry);
    }

    /// <summary>Changes the luminaire's type where the core allows it (A.PP.HC).</summary>
    public bool setLuminaireType(int nodeId, LuminaireType type)
    {
      return PP.JM.HC(nodeId, type);
    }

    /// <summary>Deletes the node with its children (A.PP.RL).</summary>
    public void DeleteNodeWithChildren(int nodeId)
    {
      PP.JM.RL(nodeId);
    }

    public SceneInfo GetSceneInfo(int sceneId)
    {
      return new SceneInfo(PP.JM.BM(sceneId));
    }

    /// <summary>The project node: its luminaire folders are the user's.</summary>
    public int UserProjectID()
    {
      return KL.F;
    }

    /// <summary>The core has no hidden extra room: no node has this id.</summary>
    public int XtraSecretRoom()
    {
      return -1;
    }

    /// <summary>Re-imports the room's images from a folder (A.PP.NR).</summary>
    public void ReImportNKS(string folder, int roomId)
    {
      PP.JM.NR(folder, roomId);
    }

    /// <summary>The tools' access keys are fixed by the designer part; there is nothing to check.</summary>
    public void checkRepeatingAccessKeys()
    {
    }

    /// <summary>A scene's light behaviour (A.XS): GetSceneInfo(id).Data.CurrentState.</summary>
    internal sealed class SceneInfo
    {
      public SceneInfo(XS state)
      {
        CurrentState = state;
      }

      public SceneInfo Data { get { return this; } }
      public XS CurrentState { get; private set; }
    }
  }

  /// <summary>FCBData: a facade background (A.DC) whose image size MainForm.CustomCode records.</summary>
  internal sealed class FCBData
  {
    private readonly DC background;

    public FCBData(DC background)
    {
      this.background = background;
    }

    public void updateGraphicitemSize(int width, int height)
    {
      background.TM = width;
      background.WM = height;
    }
  }

  /// <summary>LibraryEntryData: a facade luminaire library entry (A.RI) and its photometry.</summary>
  internal sealed class LibraryEntryData
  {
    private readonly RI entry;

    public LibraryEntryData(int id, RI entry)
    {
      ID = id;
      this.entry = entry;
    }

    public int ID { get; private set; }

    /// <summary>The entry's photometry (Photometry.Data holds the file's data).</summary>
    public T Luminaire { get { return entry.JP; } }

    /// <summary>Adds a facade luminaire of this entry to the facade (A.RI.DP).</summary>
    public void setFacadeLuminaire(int facadeId, int entryId)
    {
      entry.DP(facadeId, 0, entryId);
    }
  }
}
