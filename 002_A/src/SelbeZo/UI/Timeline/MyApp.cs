/*
 * The timeline element reaches the project's node tables through MyApp.Project and the engine
 * through MyApp.Controller. TimelineProject looks nodes up in PP.JM, answering null or a default
 * object when nothing is found, and keeps one ChartSettings per scene so display settings outlive
 * the TMRoom wrappers it builds on each call. TimelineController hands point edits to A.CC.RP and
 * turns the engine's events into RoomModified and FrameModified, raised once per node track of the
 * scene. TMRoom, RoomTimeline, ChartSettings and RoomClock read and write the underlying project
 * objects directly, so changes made through them change the project data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
  /// <summary>
  /// MyApp.Project / MyApp.Controller: the timeline element's names for the project's node tables
  /// (A.PP) and the timeline engine (A.CC). A "room" is a dynamic scene (its timeline set A.XS), a
  /// "timeline" is the track of one node in it (A.MI), a point is one action (A.JJ).
  /// </summary>
  internal static class MyApp
  {
    /// <summary>
    /// Both objects are built when MyApp is first used; the controller subscribes to the engine's
    /// events in its constructor, and nothing here removes those handlers.
    /// </summary>
    public static readonly TimelineProject Project = new TimelineProject();
    public static readonly TimelineController Controller = new TimelineController();
  }

  internal sealed class TimelineProject
  {
    /// <summary>
    /// One entry per scene id, added on the first GetRoomByID for that scene and never removed
    /// here.
    /// </summary>
    private readonly Dictionary<int, TMRoom.ChartSettings> charts = new Dictionary<int, TMRoom.ChartSettings>();

    public event EventHandler<TimelineEventArgs> TimelineNameChanged;
    public event EventHandler<TimelineEventArgs> TimelineDimmableChanged;
    public event EventHandler<TimelineEventArgs> TimelineSelected;
    public event EventHandler ProjectSettingsChanged;

    public TMRoom GetRoomByID(int sceneId)
    {
      XS set = PP.JM.BM(sceneId);
      if (set == null)
      {
        return null;
      }
      TMRoom.ChartSettings chart;
      // For scene 5 the first call stores a ChartSettings with full day, a 1-hour time grid and an
      // intensity grid of 10; a later call builds a new TMRoom but hands it that same
      // ChartSettings, so grid or size changes persist.
      if (!this.charts.TryGetValue(sceneId, out chart))
      {
        chart = new TMRoom.ChartSettings(set);
        this.charts[sceneId] = chart;
      }
      return new TMRoom(sceneId, set, chart);
    }

    public TimelineNode GetTimelineByID(int nodeId)
    {
      KL node = PP.JM.XM(nodeId);
      // An unknown node yields a TimelineNode with an empty name rather than null, so callers can
      // read Name without a null check.
      return new TimelineNode { Name = node != null ? node.Name : string.Empty };
    }

    public TMLuminaire GetTMLuminaireByID(int nodeId)
    {
      MJ luminaire = PP.JM.TM(nodeId);
      return luminaire == null ? null : new TMLuminaire(luminaire);
    }

    public I18NLuminaire GetLuminaireByID(int nodeId)
    {
      // Null only when the node is not in the table; the luminaire type comes from a separate GM
      // lookup.
      return PP.JM.XM(nodeId) == null ? null : new I18NLuminaire { TypeEnum = PP.JM.GM(nodeId) };
    }

    public bool IsDimmable(int nodeId)
    {
      return PP.JM.LT(nodeId);
    }

    public int GetAncestorID(int nodeId, NodeType type)
    {
      return PP.JM.CM(nodeId, type);
    }

    public ProjectRoom GetProjectRoomByID(int roomId)
    {
      W room = PP.JM.AM(roomId);
      // A missing room passes null, which ProjectRoom replaces with a 0 to 24 hour clock.
      return new ProjectRoom(room != null ? room.XJ : null);
    }

    public void SetProjectModified(int sceneId)
    {
      PP.JM.MS(sceneId);
    }
  }

  internal sealed class TimelineController
  {
    public event EventHandler<RoomEventArgs> RoomModified;
    public event EventHandler<TimelineElementEventArgs> FrameModified;
    public event EventHandler<TimelineElementEventArgs> KeyFrameRequested;

    public TimelineController()
    {
      // An action changed in the engine, or a timeline was rewritten (an import, a paste): its
      // timeline is redrawn; the scene time moved: every timeline of the scene moves its frame marker.
      A.CC.RP.PP += (s, e) => this.RoomModified?.Invoke(this, new RoomEventArgs(e.L, e.D));
      // This event carries the scene in J and the node in L, unlike PP's L and D.
      A.CC.RP.JP += (s, e) => this.RoomModified?.Invoke(this, new RoomEventArgs(e.J, e.L));
      A.CC.RP.N += (s, e) => this.OnFrame(e.P, this.FrameModified);
    }

    private void OnFrame(int sceneId, EventHandler<TimelineElementEventArgs> handler)
    {
      XS set = PP.JM.BM(sceneId);
      // Nothing is raised when no one listens or the scene has no timeline set.
      if (handler != null && set != null)
      {
        // ToList copies the track list, so a handler that adds or removes tracks does not break
        // the loop.
        foreach (MI timeline in set.Q.ToList())
        {
          handler(this, new TimelineElementEventArgs(sceneId, timeline.C));
        }
      }
    }

    public int InsertPoint(int sceneId, int nodeId, TimeSpan time, float intensity)
    {
      return A.CC.RP.LM(sceneId, nodeId, time, intensity);
    }

    public int InsertPoint(int sceneId, int nodeId, TimeSpan time, float intensity, float[] color)
    {
      return A.CC.RP.LM(sceneId, nodeId, time, intensity, color);
    }

    public void DeletePoint(int sceneId, int nodeId, int pointId)
    {
      A.CC.RP.DM(sceneId, nodeId, pointId);
    }

    public void EditPoint(int sceneId, int nodeId, int pointId, TimeSpan time, float intensity, ref bool changed, float currentHours)
    {
      A.CC.RP.IM(sceneId, nodeId, pointId, time, intensity, ref changed, currentHours);
    }

    /// <summary>The engine keeps actions sorted by time; this sorts once more after a drag.</summary>
    public void ReorderPoints(int sceneId, int nodeId, int pointId)
    {
      RoomTimeline timeline = FindTimeline(sceneId, nodeId);
      if (timeline != null)
      {
        // The sort works on the track's own action list, so the new order is stored in the
        // project; equal times may swap, as List.Sort is not stable.
        timeline.Points.Sort((a, b) => a.EP.CompareTo(b.EP));
      }
    }

    public void SetPointLocked(int sceneId, int nodeId, int pointId, bool locked)
    {
      A.CC.RP.WM(sceneId, nodeId, pointId, locked);
    }

    public void RefreshChart(int sceneId)
    {
      XS set = PP.JM.BM(sceneId);
      // Raised once per track with the scene and node id, so every chart of the scene redraws.
      if (set != null && this.RoomModified != null)
      {
        foreach (MI timeline in set.Q.ToList())
        {
          this.RoomModified(this, new RoomEventArgs(sceneId, timeline.C));
        }
      }
    }

    public void SelectFrame(int sceneId, int nodeId, int pointId)
    {
      // An unknown scene or node gives an empty list and nothing happens; a matching action moves
      // the scene's play time to that action's time.
      foreach (JJ action in FindTimeline(sceneId, nodeId)?.Points ?? new List<JJ>())
      {
        if (action.QP == pointId)
        {
          A.CC.RP.ZJ(sceneId, action.EP);
        }
      }
    }

    /// <summary>The action nearest to the scene's current time (intensity 0 and no colour when none).</summary>
    public TimelineMarkedPoint NearestPointInTimeline(int sceneId, int nodeId)
    {
      TimeSpan now = A.CC.RP.KJ(sceneId);
      // White with intensity 0 is the answer when the track is missing or empty.
      TimelineMarkedPoint result = new TimelineMarkedPoint { ColorValues = new float[] { 1f, 1f, 1f } };
      RoomTimeline timeline = FindTimeline(sceneId, nodeId);
      if (timeline != null && timeline.Points.Count > 0)
      {
        // Ranked by absolute tick distance from the current time: with actions at 06:00 and 08:00
        // and now at 07:30, the distances are 90 and 30 minutes, so 08:00 wins; at a tie OrderBy
        // keeps the earlier action in the list.
        JJ nearest = timeline.Points.OrderBy(a => Math.Abs((a.EP - now).Ticks)).First();
        result.Intensity = nearest.IP;
        // The colour array is copied, so changes by the caller do not reach the action.
        result.ColorValues = (float[])nearest.CP.Clone();
      }
      return result;
    }

    public TimeSpan CurrentPlayTime(int sceneId)
    {
      return A.CC.RP.KJ(sceneId);
    }

    public void JumpToTime(int sceneId, TimeSpan time)
    {
      A.CC.RP.ZJ(sceneId, time);
    }

    private static RoomTimeline FindTimeline(int sceneId, int nodeId)
    {
      // Goes through GetRoomByID, so it also creates the scene's chart entry if missing and builds
      // fresh wrappers on each call.
      TMRoom room = MyApp.Project.GetRoomByID(sceneId);
      return room == null ? null : room.Timelines.FirstOrDefault(t => t.TimelineID == nodeId);
    }
  }

  /// <summary>A dynamic scene's timeline set (A.XS) with the chart settings of its panel.</summary>
  internal sealed class TMRoom
  {
    private readonly int sceneId;
    private readonly XS set;

    public TMRoom(int sceneId, XS set, ChartSettings chart)
    {
      this.sceneId = sceneId;
      this.set = set;
      this.Chart = chart;
    }

    public IEnumerable<RoomTimeline> Timelines
    {
      // New wrappers on each read, but they share the MI objects, so edits through them reach the
      // project.
      get { return this.set.Q.Select(t => new RoomTimeline(t)).ToList(); }
    }

    public TimeSpan CurrentFrame
    {
      // Asked of the engine on each read rather than stored.
      get { return A.CC.RP.KJ(this.sceneId); }
    }

    public ChartSettings Chart { get; private set; }

    /// <summary>Chart display settings; the working time is the timeline set's (A.AI WP..QP).</summary>
    internal sealed class ChartSettings
    {
      private readonly XS set;

      public ChartSettings(XS set)
      {
        this.set = set;
        this.FullDay = true;
        this.DisplayTimelineGrid = TimeSpan.FromHours(1);
        this.DisplayIntensityGrid = 10;
      }

      public int SettingsHeight { get; set; }
      public int SettingsWidth { get; set; }
      public bool FullDay { get; set; }
      /// <summary>
      /// From, to and the snap grid are stored in the timeline set's W, so they belong to the
      /// project; the other settings live only in this cached object.
      /// </summary>
      public TimeSpan ClockTimesFrom { get { return this.set.W.WP; } set { this.set.W.WP = value; } }
      public TimeSpan ClockTimesTo { get { return this.set.W.QP; } set { this.set.W.QP = value; } }
      public TimeSpan DisplayTimelineGrid { get; set; }
      public int DisplayIntensityGrid { get; set; }
      public TimeSpan SnapTimelineGrid { get { return this.set.W.CP; } set { this.set.W.CP = value; } }
      public int SnapIntensityGrid { get; set; }
    }
  }

  /// <summary>The track of one node (A.MI); its points are the engine's actions (A.JJ).</summary>
  internal sealed class RoomTimeline
  {
    private readonly MI timeline;

    public RoomTimeline(MI timeline)
    {
      this.timeline = timeline;
    }

    public int TimelineID
    {
      get { return this.timeline.C; }
    }

    public bool Disabled
    {
      get { return this.timeline.T; }
      set { this.timeline.T = value; }
    }

    public List<JJ> Points
    {
      // Returns the track's own list, not a copy, so adding, removing or sorting here changes the
      // project.
      get { return this.timeline.S; }
    }
  }

  internal sealed class TimelineNode
  {
    public string Name { get; set; }
  }

  internal sealed class TimelineMarkedPoint
  {
    public float Intensity { get; set; }
    public float[] ColorValues { get; set; }
  }

  internal sealed class I18NLuminaire
  {
    public LuminaireType TypeEnum { get; set; }
  }

  /// <summary>A luminaire (A.MJ) as the timeline element reads it.</summary>
  internal sealed class TMLuminaire
  {
    private readonly MJ luminaire;

    public TMLuminaire(MJ luminaire)
    {
      this.luminaire = luminaire;
    }

    public LuminaireType LuminaireType
    {
      get { return this.luminaire.WJ; }
    }

    /// <summary>The channels' ranges (A.TS: XP lowest, LP highest level).</summary>
    public List<SetItem> LuminaireSetItems
    {
      get { return this.luminaire.EJ.Select(c => new SetItem { Intensity = c.XP, IntensityMax = c.LP }).ToList(); }
    }

    internal sealed class SetItem
    {
      public float Intensity { get; set; }
      public float IntensityMax { get; set; }
    }
  }

  /// <summary>The room's clock: its timeline settings (A.FS, from/to and the timeline definition).</summary>
  internal sealed class ProjectRoom
  {
    public ProjectRoom(FS timeline)
    {
      // A room without timeline settings gets a clock from 0 to 24 hours.
      this.Clock = new RoomClock(timeline ?? new FS { T = TimeSpan.Zero, W = TimeSpan.FromHours(24) });
    }

    public RoomClock Clock { get; private set; }

    internal sealed class RoomClock
    {
      private readonly FS timeline;

      public RoomClock(FS timeline)
      {
        this.timeline = timeline;
      }

      public ClockMode Mode
      {
        // A Duration definition shows relative times; any other definition shows clock times.
        get { return this.timeline.C == TimelineDefinition.Duration ? ClockMode.Relative : ClockMode.Absolute; }
      }

      public TimeSpan TimeFrom { get { return this.timeline.T; } }
      /// <summary>
      /// When the end is not after the start, the end becomes 24 hours: T 18:00 and W 06:00 give
      /// TimeTo 24:00 and a Duration of 6 hours; T 06:00 and W 18:00 give 12 hours.
      /// </summary>
      public TimeSpan TimeTo { get { return this.timeline.W > this.timeline.T ? this.timeline.W : TimeSpan.FromHours(24); } }
      public TimeSpan Duration { get { return this.TimeTo - this.TimeFrom; } }
    }
  }

  internal enum ClockMode
  {
    Absolute,
    Relative
  }

  /// <summary>Colour of a tunable-white point: its stored fractions as 0-255 values.</summary>
  internal static class TMColorConverter
  {
    public static int[] ToRGB(float[] color)
    {
      int[] rgb = new int[3];
      for (int i = 0; i < 3; i++)
      {
        // A missing array or component counts as 1, full level.
        float value = color != null && color.Length > i ? color[i] : 1f;
        // Scaled, rounded and clamped to 0..255: 0.5 gives 127.5, which Math.Round makes 128 (to
        // even), and 1.2 gives 306, clamped to 255.
        rgb[i] = Math.Max(0, Math.Min(255, (int)Math.Round(value * 255)));
      }
      return rgb;
    }
  }
}

namespace A
{
  /// <summary>An action as the timeline element calls a point.</summary>
  public sealed partial class JJ
  {
    public TimeSpan Time { get { return EP; } }
    /// <summary>
    /// Returns the action's own array, not a copy.
    /// </summary>
    public float[] ColorValues { get { return CP; } }
    public bool Locked { get { return GP; } }
    public int PointID { get { return QP; } }
  }
}
