using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
  /// <summary>
  /// A room's timeline (A.FS): its definition C, the day from T to W, the duration Q (Duration
  /// timelines) and the start day S. The output times of a timeline have no counterpart in the core
  /// and are kept beside it.
  /// </summary>
  public sealed partial class TimelineSettings
  {
    private sealed class OutputTimes
    {
      public readonly List<TimeEntry> Times = new List<TimeEntry>();
      public bool AutoDistribute = true;
    }

    private static readonly ConditionalWeakTable<FS, OutputTimes> outputTimes = new ConditionalWeakTable<FS, OutputTimes>();
    private readonly FS timeline;

    public TimelineSettings(FS timeline)
    {
      this.timeline = timeline;
    }

    public TimelineDefinition Definition
    {
      get { return this.timeline.C; }
    }

    public TimelineDefinition Mode
    {
      get { return this.timeline.C; }
      set { this.timeline.C = value; }
    }

    public TimeSpan Duration
    {
      get { return this.timeline.Q; }
      set { this.timeline.Q = value; }
    }

    public TimeSpan StartOfDayOffset
    {
      get { return this.timeline.T; }
      set { this.timeline.T = value; }
    }

    public TimeSpan EndOfDayOffset
    {
      get { return this.timeline.W; }
      set { this.timeline.W = value; }
    }

    public CM StartWeekDay
    {
      get { return this.timeline.S; }
      set { this.timeline.S = value; }
    }

    // The general properties page's names for the same values.
    public CM StartDay { get { return this.StartWeekDay; } set { this.StartWeekDay = value; } }
    public TimeSpan StartTime { get { return this.StartOfDayOffset; } set { this.StartOfDayOffset = value; } }
    public TimeSpan EndTime { get { return this.EndOfDayOffset; } set { this.EndOfDayOffset = value; } }

    /// <summary>The span the timeline covers: the duration from zero, or the day from start to end.</summary>
    public TimeRange Range
    {
      get
      {
        return this.timeline.C == TimelineDefinition.Duration
          ? new TimeRange(TimeSpan.Zero, this.timeline.Q)
          : new TimeRange(this.timeline.T, this.timeline.W);
      }
    }

    public List<TimeEntry> Times
    {
      get { return outputTimes.GetOrCreateValue(this.timeline).Times; }
    }

    public bool AutoDistribute
    {
      get { return outputTimes.GetOrCreateValue(this.timeline).AutoDistribute; }
      set { outputTimes.GetOrCreateValue(this.timeline).AutoDistribute = value; }
    }

    public struct TimeRange
    {
      public TimeRange(TimeSpan start, TimeSpan end) : this()
      {
        this.Start = start;
        this.End = end;
      }

      public TimeSpan Start { get; private set; }
      public TimeSpan End { get; private set; }
    }

    /// <summary>One time of the output (a rendered moment of the timeline): a value, as OutputPanel fills it from default.</summary>
    public struct TimeEntry
    {
      public TimeSpan Time { get; set; }
      public bool Enabled { get; set; }
    }
  }

  /// <summary>
  /// The light behaviour of a room (A.AI, the timing LX saves): interval, cycle, time-out, snap and
  /// extension spans, the two switches and the four levels.
  /// </summary>
  public sealed class LightState
  {
    private readonly AI timing;

    public LightState(AI timing)
    {
      this.timing = timing;
    }

    public TimeSpan IntervalStart { get { return this.timing.WP; } set { this.timing.WP = value; } }
    public TimeSpan IntervalEnd { get { return this.timing.QP; } set { this.timing.QP = value; } }
    public TimeSpan CycleDuration { get { return this.timing.CP; } set { this.timing.CP = value; } }
    public TimeSpan TimeOut { get { return this.timing.TP; } set { this.timing.TP = value; } }
    public TimeSpan InterpolationThreshold { get { return this.timing.DP; } set { this.timing.DP = value; } }
    public TimeSpan SnapDuration { get { return this.timing.JP; } set { this.timing.JP = value; } }
    public TimeSpan SnapPeriod { get { return this.timing.MP; } set { this.timing.MP = value; } }
    public TimeSpan ExtendedInterval { get { return this.timing.EP; } set { this.timing.EP = value; } }
    public TimeSpan ExtendedOffset { get { return this.timing.GP; } set { this.timing.GP = value; } }
    public bool FollowLightTransition { get { return this.timing.XP; } set { this.timing.XP = value; } }
    public bool OscillateGain { get { return this.timing.LP; } set { this.timing.LP = value; } }
    public int TransitionSpeed { get { return this.timing.SP; } set { this.timing.SP = value; } }
    public int MinLevel { get { return this.timing.IP; } set { this.timing.IP = value; } }
    public int BlindsSpeed { get { return this.timing.AP; } set { this.timing.AP = value; } }
    public int MaxLevel { get { return this.timing.RP; } set { this.timing.RP = value; } }
  }

  /// <summary>GlobalSettings.Instance.Defaults: the settings' default timelines and timings (A.HD.W.H, A.GC).</summary>
  internal sealed class GlobalSettings
  {
    public static readonly GlobalSettings Instance = new GlobalSettings();

    public readonly DefaultSettings Defaults = new DefaultSettings();

    internal sealed class DefaultSettings
    {
      public TimelineSettings RoomTimeline { get { return new TimelineSettings(HD.W.H.ZM); } }
      public TimelineSettings FacadeTimeline { get { return new TimelineSettings(HD.W.H.KM); } }
      public LightState RoomLightState { get { return new LightState(HD.W.H.YM); } }
      public LightState FacadeLightState { get { return new LightState(HD.W.H.OM); } }
    }
  }

  /// <summary>Handlers shared by the settings panels' editors.</summary>
  internal static class Functions
  {
    /// <summary>Selects an editor's whole text when it is entered or clicked.</summary>
    public static void WallsController_PanelChanged(object sender, EventArgs e)
    {
      System.Windows.Forms.TextBoxBase box = sender as System.Windows.Forms.TextBoxBase;
      if (box != null)
      {
        box.SelectAll();
      }
    }
  }
}
