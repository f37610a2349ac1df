using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
  /// <summary>
  /// ModelManager.GetSingleton(): the timeline panel's names for the project's node tables
  /// (A.PP). An "IView" is a dynamic scene and its timeline set (A.XS); a model UID is a node id.
  /// </summary>
  internal sealed class ModelManager
  {
    private static readonly ModelManager instance = new ModelManager();

    public static ModelManager GetSingleton()
    {
      return instance;
    }

    public event EventHandler LuminaireFilterEvent;
    public event EventHandler<FilterUpdateEventArgs> FilterUpdatedEvent;

    public AssemblyType AssemblyType
    {
      get { return AssemblyType.LxProject; }
    }

    /// <summary>A luminaire's timeline is shown as dimmable when the luminaire dims (A.PP.LT).</summary>
    public bool IsFilterApplied(int nodeId)
    {
      return PP.JM.LT(nodeId);
    }

    public IView FindIView(int sceneId)
    {
      XS set = PP.JM.BM(sceneId);
      return set == null ? null : new IView(sceneId, set);
    }

    public Node GetIView(int nodeId)
    {
      return Node.Find(nodeId);
    }

    public ProjectUI GetIViewUI(int sceneId)
    {
      XS set = PP.JM.BM(sceneId);
      return set == null ? null : new ProjectUI(set.Q.Select(t => new ProjectUI.NodePosition { ModelUID = t.C }).ToList());
    }

    public NodeType GetNodeType(int nodeId)
    {
      return PP.JM.LM(nodeId);
    }

    public LuminaireType GetLuminaireType(int nodeId)
    {
      return PP.JM.GM(nodeId);
    }

    public Luminaire FindLuminaire(int nodeId)
    {
      NodeType type = PP.JM.LM(nodeId);
      bool isLuminaire = type == NodeType.SingleLuminaire || type == NodeType.FacadeLuminaire;
      return isLuminaire && PP.JM.TM(nodeId) != null ? new Luminaire(nodeId) : null;
    }

    public LuminaireGroup FindLuminaireGroup(int nodeId)
    {
      if (PP.JM.LM(nodeId) != NodeType.LuminaireGroup)
      {
        return null;
      }
      return new LuminaireGroup { LuminaireUIDs = PP.JM.DM(nodeId).Select(k => k.ID).ToList() };
    }

    public int GetParentUID(int nodeId, NodeType type)
    {
      return PP.JM.CM(nodeId, type);
    }

    public Room FindRoom(int roomId)
    {
      W settings = PP.JM.AM(roomId);
      return settings == null ? null : new Room(roomId, settings);
    }

    internal void OnFilterUpdated(int nodeId)
    {
      this.FilterUpdatedEvent?.Invoke(this, new FilterUpdateEventArgs(nodeId));
      this.LuminaireFilterEvent?.Invoke(this, EventArgs.Empty);
    }
  }

  /// <summary>
  /// TimelineManager.GetSingleton(): the timeline panel's edits of a scene's tracks, handed to the
  /// timeline engine (A.CC). A model index is an action id.
  /// </summary>
  internal sealed class TimelineManager
  {
    private static readonly TimelineManager instance = new TimelineManager();

    public static TimelineManager GetSingleton()
    {
      return instance;
    }

    private TimelineManager()
    {
      A.CC.RP.D += (s, e) => this.TimelineAdded?.Invoke(this, new TimelineEventArgs(e.J, e.L));
      A.CC.RP.C += (s, e) => this.TimelineRemoved?.Invoke(this, new TimelineEventArgs(e.J, e.L));
    }

    public event EventHandler<TimelineEventArgs> TimelineAdded;
    public event EventHandler<TimelineEventArgs> TimelineRemoved;
    public event EventHandler<ComsStructConvertEventArgs> SceneDurationChanged;

    /// <summary>True while a batch of points is written; the last point of the batch clears it.</summary>
    public bool IsLightning { get; set; }

    /// <summary>The scene's length (the timeline set's day length A.AI.VP).</summary>
    public TimeSpan GetSceneDuration(int sceneId)
    {
      XS set = PP.JM.BM(sceneId);
      return set == null ? TimeSpan.FromHours(24) : set.W.VP;
    }

    internal void SetSceneDuration(int sceneId, TimeSpan duration)
    {
      XS set = PP.JM.BM(sceneId);
      if (set != null)
      {
        set.W.VP = duration;
        this.SceneDurationChanged?.Invoke(this, new ComsStructConvertEventArgs(sceneId));
      }
    }

    public void RemoveCurveTimeline(int sceneId, int nodeId)
    {
      A.CC.RP.CM(sceneId, nodeId);
    }

    /// <summary>Records the scene's timeline in the project (marks it changed).</summary>
    public void Serialization(int sceneId)
    {
      PP.JM.MS(sceneId);
    }

    public int AddTimelinePoint(int sceneId, int nodeId, TimeSpan time, float value)
    {
      return A.CC.RP.LM(sceneId, nodeId, time, value);
    }

    public void SetTimelinePointRGB(int sceneId, int nodeId, int actionId, int component, int value)
    {
      A.CC.RP.TM(sceneId, nodeId, actionId, component, value / 255f);
    }

    /// <summary>The W channel values are written on the points themselves (TimelinePoint.W).</summary>
    public void SetTimelinePointWConstant(int sceneId, int nodeId, int channel, float value)
    {
    }

    public void TimelinePointWChanged(int sceneId, int nodeId, int actionId)
    {
      MyApp.Controller.RefreshChart(sceneId);
    }

    public void SetTimelinePointDimming(int sceneId, int nodeId, int actionId, float value)
    {
      JJ action = IView.FindAction(sceneId, nodeId, actionId);
      if (action != null)
      {
        A.CC.RP.SM(sceneId, nodeId, actionId, action.EP, value);
      }
    }
  }

  /// <summary>A dynamic scene as the timeline panel sees it: its length and its tracks.</summary>
  internal sealed class IView
  {
    public IView(int sceneId, XS set)
    {
      this.Timeline = new SceneTimeline(set);
      this.ElementRefs = set.Q.Select(t => new ElementRef(t)).ToList();
    }

    public SceneTimeline Timeline { get; private set; }
    public IEnumerable<ElementRef> ElementRefs { get; private set; }

    internal static JJ FindAction(int sceneId, int nodeId, int actionId)
    {
      XS set = PP.JM.BM(sceneId);
      MI track = set == null ? null : set.Q.FirstOrDefault(t => t.C == nodeId);
      return track == null ? null : track.S.FirstOrDefault(a => a.QP == actionId);
    }

    internal sealed class SceneTimeline
    {
      private readonly XS set;

      public SceneTimeline(XS set)
      {
        this.set = set;
      }

      public int DurationSeconds
      {
        get { return (int)this.set.W.VP.TotalSeconds; }
        set { this.set.W.VP = TimeSpan.FromSeconds(value); }
      }
    }
  }

  /// <summary>
  /// A luminaire's track: the live actions of a scene's track (A.MI), or points read from a file
  /// or the clipboard.
  /// </summary>
  internal sealed class ElementRef
  {
    private readonly MI track;
    private readonly List<TimelinePoint> points = new List<TimelinePoint>();

    public ElementRef()
    {
    }

    public ElementRef(MI track)
    {
      this.track = track;
      this.LuminaireModelUID = track.C;
    }

    public int LuminaireModelUID { get; set; }

    public List<TimelinePoint> Points
    {
      get { return this.track == null ? this.points : this.track.S.Select(a => new TimelinePoint(a)).ToList(); }
    }
  }

  /// <summary>One point of a track: time, level (0..1), colour (0..255) and the W channel values.</summary>
  internal sealed class TimelinePoint
  {
    public TimelinePoint()
    {
      this.RGB = new int[3];
      this.W = new List<float>();
    }

    public TimelinePoint(JJ action)
    {
      this.Id = action.QP;
      this.Time = action.EP;
      this.Value = action.IP;
      float[] color = action.CP ?? new float[0];
      this.RGB = new int[3];
      for (int i = 0; i < 3 && i < color.Length; i++)
      {
        this.RGB[i] = (int)Math.Round(color[i] * 255);
      }
      this.W = action.HP ?? new List<float>();
    }

    public int Id { get; set; }
    public TimeSpan Time { get; set; }
    public float Value { get; set; }
    public int[] RGB { get; private set; }
    public List<float> W { get; private set; }

    public float Dimming
    {
      get { return this.Value; }
    }
  }

  internal sealed class ProjectUI
  {
    public ProjectUI(List<NodePosition> positions)
    {
      this.NodePositions = positions;
    }

    public List<NodePosition> NodePositions { get; private set; }

    internal sealed class NodePosition
    {
      public int ModelUID { get; set; }
    }
  }

  internal sealed class LuminaireGroup
  {
    public IEnumerable<int> LuminaireUIDs { get; set; }
  }

  internal enum AssemblyType
  {
    LxProject
  }

  internal sealed class FilterUpdateEventArgs : EventArgs
  {
    public FilterUpdateEventArgs(int filter)
    {
      this.Filter = filter;
    }

    public int Filter { get; private set; }
  }

  internal sealed class ComsStructConvertEventArgs : EventArgs
  {
    public ComsStructConvertEventArgs(int nodeModelUID)
    {
      this.NodeModelUID = nodeModelUID;
    }

    public int NodeModelUID { get; private set; }
  }

  internal static class TimelineElementFactory
  {
    public static TimelineElement Create(int sceneId, int nodeId)
    {
      return new TimelineElement(sceneId, nodeId);
    }
  }

  /// <summary>The program runs unfiltered: every panel follows the project's events.</summary>
  internal sealed class ApplicationManager
  {
    private static readonly ApplicationManager instance = new ApplicationManager();

    public static ApplicationManager GetSingleton()
    {
      return instance;
    }

    public bool IsFiltered()
    {
      return false;
    }
  }

  /// <summary>Keeps the last chart bitmap put to the output, for the report.</summary>
  internal sealed class OutputManager
  {
    private static readonly OutputManager instance = new OutputManager();

    public static OutputManager GetSingleton()
    {
      return instance;
    }

    public Bitmap ChartBitmap { get; private set; }

    public void PutChartBitmap(Bitmap bitmap)
    {
      this.ChartBitmap = (Bitmap)bitmap.Clone();
    }
  }

  /// <summary>SettingsCenter.GetSingleton().UserSettings: the program's settings (A.GC).</summary>
  internal sealed class SettingsCenter
  {
    private static readonly SettingsCenter instance = new SettingsCenter();

    public static SettingsCenter GetSingleton()
    {
      return instance;
    }

    public A.GC UserSettings
    {
      get { return HD.W.H; }
    }
  }

  /// <summary>Texts of the timeline panel, from the program's translation tables (A.JS); untranslated texts show as they are.</summary>
  internal static class Caption
  {
    public static string TITLE_LT(string text)
    {
      string translated = Localizer.GetString(text);
      return string.IsNullOrEmpty(translated) ? text : translated;
    }
  }
}
