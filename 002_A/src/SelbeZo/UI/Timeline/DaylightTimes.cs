using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
  /// <summary>
  /// ProjectData.Instance: the times panel's names for the daylight sequences of the project
  /// (A.YC in A.PP: from S to T, steps C of A.DI with id D and time T) and for the
  /// sequence a scene follows (A.UC: sequence CP, override RP, selected step SP; a dynamic scene's
  /// selected steps are its timeline set's list H).
  /// </summary>
  internal sealed partial class ProjectData
  {
    public static readonly ProjectData Instance = new ProjectData();

    private ProjectData()
    {
      PP.JM.RP += (s, e) => this.TimesChanged?.Invoke(this, new TimesChangedEventArgs(e.NodeID));
    }

    public event EventHandler<TimePointChangedEventArgs> TimePointChanged;
    public event EventHandler<TimesChangedEventArgs> TimesChanged;

    public NodeType GetNodeType(int nodeId)
    {
      return PP.JM.LM(nodeId);
    }

    public TimeSettings GetTimes(int sequenceId)
    {
      YC sequence = PP.JM.YM(sequenceId);
      return sequence == null ? null : new TimeSettings(sequenceId, sequence);
    }

    public SceneTimeSettings GetSceneTimeSettings(int sceneId)
    {
      UC scene = PP.JM.KM(sceneId);
      return scene == null ? null : new SceneTimeSettings(scene);
    }

    public SceneTimeSelection GetSceneTimeSelection(int sceneId)
    {
      XS set = PP.JM.BM(sceneId);
      return set == null ? null : new SceneTimeSelection(set.H);
    }

    /// <summary>Moves a step of the sequence (A.PP.OD keeps the steps sorted by time).</summary>
    public void SetTimePoint(int sequenceId, int pointId, TimeSpan time)
    {
      PP.JM.OD(sequenceId, pointId, time);
      this.TimePointChanged?.Invoke(this, new TimePointChangedEventArgs(sequenceId, pointId));
    }

    internal void OnTimesChanged(int sequenceId)
    {
      this.TimesChanged?.Invoke(this, new TimesChangedEventArgs(sequenceId));
    }
  }

  internal sealed class TimeSettings
  {
    private readonly int id;
    private readonly YC sequence;

    public TimeSettings(int id, YC sequence)
    {
      this.id = id;
      this.sequence = sequence;
    }

    public List<TimePoint> Points
    {
      get { return this.sequence.C.Select(d => new TimePoint(d)).ToList(); }
    }

    public TimeSpan Start
    {
      get { return this.sequence.S; }
      set { this.sequence.S = value; ProjectData.Instance.OnTimesChanged(this.id); }
    }

    public TimeSpan End
    {
      get { return this.sequence.T; }
      set { this.sequence.T = value; ProjectData.Instance.OnTimesChanged(this.id); }
    }
  }

  internal sealed class TimePoint
  {
    public TimePoint(DI step)
    {
      this.Id = step.D;
      this.Time = step.T;
    }

    public int Id { get; private set; }
    public TimeSpan Time { get; private set; }
  }

  internal sealed class SceneTimeSettings
  {
    private readonly UC scene;

    public SceneTimeSettings(UC scene)
    {
      this.scene = scene;
    }

    public bool Override { get { return this.scene.RP; } }
    public int SelectedTimeId { get { return this.scene.SP; } }
  }

  internal sealed class SceneTimeSelection
  {
    public SceneTimeSelection(List<int> timeIds)
    {
      this.TimeIds = timeIds;
    }

    public List<int> TimeIds { get; private set; }
  }

  /// <summary>SceneTimeCommands.Instance: a scene's choice of daylight steps, handed to the engine (A.CC).</summary>
  internal sealed class SceneTimeCommands
  {
    public static readonly SceneTimeCommands Instance = new SceneTimeCommands();

    public void SetSelectedTime(int sceneId, int sequenceId, int pointId)
    {
      A.CC.RP.UP(sceneId, sceneId, pointId);
    }

    public void SetTimeActive(int sceneId, int sequenceId, int pointId, bool active)
    {
      A.CC.RP.FJ(sceneId, sceneId, pointId, active);
    }

    public void SetOverride(int sceneId, int sequenceId, bool active)
    {
      A.CC.RP.NP(sceneId, sceneId, active);
    }
  }

  internal sealed class TimesChangedEventArgs : EventArgs
  {
    public TimesChangedEventArgs(int timesId)
    {
      this.TimesId = timesId;
    }

    public int TimesId { get; private set; }
  }

  internal sealed class TimePointChangedEventArgs : EventArgs
  {
    public TimePointChangedEventArgs(int timesId, int pointId)
    {
      this.TimesId = timesId;
      this.PointId = pointId;
    }

    public int TimesId { get; private set; }
    public int PointId { get; private set; }
  }

  internal static class UiHelper
  {
    public static bool IsDesignMode()
    {
      return DesignTime.IsVisualStudio();
    }

    public static void SelectAll(object sender, EventArgs e)
    {
      Helpers.SelectAll(sender, e);
    }
  }

  /// <summary>Texts of the times and timeline settings panels, from the program's translation tables (A.JS).</summary>
  internal static class TextTranslator
  {
    public static string Get(string key)
    {
      return Localizer.GetString(key);
    }
  }

  internal static class LanguageApplier
  {
    public static void Apply(Control control)
    {
      LanguageManager.Apply(control);
    }
  }

  internal static class UiLocalizer
  {
    public static void Apply(Control control)
    {
      LanguageManager.Apply(control);
    }
  }

  internal static class TimeAndDaysDefinitionsFactory
  {
    public static TimeAndDaysDefinitions Create()
    {
      return new TimeAndDaysDefinitions();
    }
  }

  // The panels' check and override images; the images are not in the tree, so they are blank.
  internal static class ResourceImages
  {
    public static Image GetOverrideOff() { return new Bitmap(16, 16); }
    public static Image GetOverrideOn() { return new Bitmap(16, 16); }
  }

  internal static class CheckedImage
  {
    public static Image Get() { return new Bitmap(16, 16); }
  }

  internal static class UncheckedImage
  {
    public static Image Get() { return new Bitmap(16, 16); }
  }
}
