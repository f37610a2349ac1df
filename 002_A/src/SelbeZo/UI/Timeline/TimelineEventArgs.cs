using System;

namespace SelbeZo.UI
{
  /// <summary>
  /// A timeline (the timeline of a node, TimelineID = ModelUID) in a dynamic scene (IViewUID).
  /// </summary>
  public class TimelineEventArgs : EventArgs
  {
    public TimelineEventArgs(int timelineID)
    {
      this.TimelineID = timelineID;
      this.ModelUID = timelineID;
    }

    public TimelineEventArgs(int iViewUID, int modelUID)
    {
      this.IViewUID = iViewUID;
      this.ModelUID = modelUID;
      this.TimelineID = modelUID;
    }

    public int TimelineID { get; private set; }
    public int ModelUID { get; private set; }
    public int IViewUID { get; private set; }
  }

  /// <summary>
  /// A timeline (node id) of a scene ("room" in the timeline element's words).
  /// </summary>
  public class TimelineElementEventArgs : EventArgs
  {
    public TimelineElementEventArgs(int roomID, int timelineID)
    {
      this.RoomID = roomID;
      this.TimelineID = timelineID;
    }

    public int RoomID { get; private set; }
    public int TimelineID { get; private set; }
  }

  public class RoomEventArgs : TimelineElementEventArgs
  {
    public RoomEventArgs(int roomID, int timelineID) : base(roomID, timelineID)
    {
    }
  }
}
