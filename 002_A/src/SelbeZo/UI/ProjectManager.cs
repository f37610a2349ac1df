using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
  /// <summary>
  /// ProjectManager.Current / .Instance: the panels' names for the project's node tables (A.PP).
  /// Partial: each panel's members are in their own part (this part: the timeline settings panel).
  /// </summary>
  internal sealed partial class ProjectManager
  {
    private static readonly ProjectManager current = new ProjectManager();

    public static ProjectManager Current
    {
      get { return current; }
    }

    public static ProjectManager Instance
    {
      get { return current; }
    }

    public int FindAncestor(int nodeId, NodeType type)
    {
      return PP.JM.CM(nodeId, type);
    }

    public NodeType GetNodeType(int nodeId)
    {
      return PP.JM.LM(nodeId);
    }

    /// <summary>A room or facade (its image settings A.W, holding its timeline).</summary>
    public Room GetGroup(int roomId)
    {
      W settings = PP.JM.AM(roomId);
      return settings == null ? null : new Room(roomId, settings);
    }

    public TimelineSettings GetTimelineSettings(int roomId)
    {
      W settings = PP.JM.AM(PP.JM.CM(roomId, NodeType.Room));
      return new TimelineSettings(settings != null ? settings.XJ : HD.W.H.ZM);
    }

    /// <summary>A node with its light behaviour (A.AI): a dynamic scene's timing, else the default.</summary>
    public TimedNode GetNode(int nodeId)
    {
      XS set = PP.JM.BM(nodeId);
      return new TimedNode { LightState = new LightState(set != null ? set.W : HD.W.H.YM) };
    }

    /// <summary>Tells the project that the node changed (A.PP.MS raises its change event).</summary>
    public void NotifyChanged(int nodeId)
    {
      PP.JM.MS(nodeId);
    }

    internal sealed class TimedNode
    {
      public LightState LightState { get; set; }
    }
  }
}
