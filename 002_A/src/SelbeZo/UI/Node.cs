using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
  /// <summary>
  /// A node of the project tree (A.KL in A.PP) as the panels read it.
  /// </summary>
  internal sealed partial class Node
  {
    private readonly KL node;

    private Node(KL node)
    {
      this.node = node;
    }

    /// <summary>The node with this id, or null when there is none.</summary>
    public static Node Find(int id)
    {
      KL node = PP.JM.XM(id);
      return node == null ? null : new Node(node);
    }

    public int ID { get { return this.node.ID; } }
    public NodeType Type { get { return this.node.Type; } }
    public string Name { get { return this.node.Name; } }

    /// <summary>The room's timeline (A.FS of its image settings): daily from T to W, or a duration Q.</summary>
    public NodeTimeline Timeline
    {
      get
      {
        W room = PP.JM.AM(this.node.ID);
        return new NodeTimeline(room != null ? room.XJ : new FS { W = System.TimeSpan.FromHours(24) });
      }
    }

    internal sealed class NodeTimeline
    {
      private readonly FS timeline;

      public NodeTimeline(FS timeline)
      {
        this.timeline = timeline;
      }

      public TimelineMode Mode { get { return this.timeline.C == TimelineDefinition.Duration ? TimelineMode.Duration : TimelineMode.Daily; } }
      public System.TimeSpan Start { get { return this.timeline.T; } }
      public System.TimeSpan End { get { return this.timeline.W; } }
      public System.TimeSpan Duration { get { return this.timeline.Q; } }
    }
    public int NumNodeRef { get { return this.node.ID; } }
    public NodeType NodeType { get { return this.node.Type; } }
  }
}
