using System;
using System.Drawing;
using System.Linq;
using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
  /// <summary>
  /// Player.Instance: the player bar's playback of a dynamic scene, handed to the timeline engine
  /// (A.CC): seeking sets the scene time, which recalculates the lights from the timeline.
  /// </summary>
  internal sealed class Player
  {
    public static readonly Player Instance = new Player();

    private Player()
    {
      A.CC.RP.N += (s, e) => this.NodeRefreshed?.Invoke(this, new RefreshNodeEventArgs(e.P));
      A.CC.RP.U += (s, e) => this.PauseRequested?.Invoke(this, e);
      A.CC.RP.FP += (s, e) => this.ResumeRequested?.Invoke(this, e);
    }

    public event EventHandler<RefreshNodeEventArgs> NodeRefreshed;
    public event EventHandler<EventArgs> PauseRequested;
    public event EventHandler<EventArgs> ResumeRequested;

    /// <summary>Playback starts from the scene's current time; nothing is prepared beforehand.</summary>
    public void Start()
    {
    }

    public void Seek(int sceneId, TimeSpan time)
    {
      A.CC.RP.ZJ(sceneId, time);
    }

    /// <summary>The previous point of the scene's interval grid.</summary>
    public TimeSpan PreviousFrame(int sceneId, TimeSpan time)
    {
      return A.CC.RP.XX(sceneId, time);
    }

    public TimeSpan NextFrame(int sceneId, TimeSpan time)
    {
      return A.CC.RP.LX(sceneId, time);
    }

    public TimeSpan PreviousSecond(int sceneId, TimeSpan time)
    {
      return time - TimeSpan.FromSeconds(1);
    }

    public TimeSpan NextSecond(int sceneId, TimeSpan time)
    {
      return time + TimeSpan.FromSeconds(1);
    }
  }

  internal sealed class RefreshNodeEventArgs : EventArgs
  {
    public RefreshNodeEventArgs(int objectIndex)
    {
      this.ObjectIndex = objectIndex;
    }

    public int ObjectIndex { get; private set; }
  }

  /// <summary>DataSource.Instance: the scenes the player bar plays, from the project (A.PP).</summary>
  internal sealed class DataSource
  {
    public static readonly DataSource Instance = new DataSource();

    private DataSource()
    {
      A.CC.RP.JP += (s, e) => this.Changed?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler Changed;

    /// <summary>The dynamic scene's playback, or null when the node has no timeline set.</summary>
    public MediaItem GetMedia(int sceneId)
    {
      XS set = PP.JM.BM(sceneId);
      return set == null ? null : new MediaItem(sceneId, set);
    }

    public Node GetNode(int nodeId)
    {
      return Node.Find(nodeId);
    }

    public int FindAncestor(int nodeId, NodeType type)
    {
      return PP.JM.CM(nodeId, type);
    }
  }

  /// <summary>
  /// A dynamic scene as a medium: it plays from the timing's start WP to its end QP in the
  /// playback length TP (A.AI), in steps of the interval CP when one is set.
  /// </summary>
  internal sealed class MediaItem
  {
    private readonly int sceneId;

    public MediaItem(int sceneId, XS set)
    {
      this.sceneId = sceneId;
      this.Info = new MediaInfo(set.W);
    }

    public TimeSpan Position
    {
      get { return A.CC.RP.KJ(this.sceneId); }
    }

    public MediaInfo Info { get; private set; }

    internal sealed class MediaInfo
    {
      private readonly AI timing;

      public MediaInfo(AI timing)
      {
        this.timing = timing;
      }

      public TimeSpan Start { get { return this.timing.WP; } }
      public TimeSpan End { get { return this.timing.QP; } }
      public TimeSpan PlaybackDuration { get { return this.timing.TP; } }
      public bool SnapToFrames { get { return this.timing.CP > TimeSpan.Zero; } }
      public TimeSpan FrameDuration { get { return this.timing.CP > TimeSpan.Zero ? this.timing.CP : TimeSpan.FromSeconds(1); } }
      public bool IsFullDay { get { return this.Start == TimeSpan.Zero && this.End >= TimeSpan.FromHours(24); } }
    }
  }

  internal enum TimelineMode
  {
    Daily,
    Duration
  }

  /// <summary>Preferences.Instance: the player's display preferences.</summary>
  internal sealed class Preferences
  {
    public static readonly Preferences Instance = new Preferences();

    public event EventHandler<PreferencesChangedEventArgs> Changed;

    public readonly PreferenceValues Current = new PreferenceValues();

    internal sealed class PreferenceValues
    {
      public bool ShowFrameRate { get; set; }
    }

    internal void OnChanged(PreferenceKind kind)
    {
      this.Changed?.Invoke(this, new PreferencesChangedEventArgs(kind));
    }
  }

  internal enum PreferenceKind
  {
    Display,
    Recording
  }

  internal sealed class PreferencesChangedEventArgs : EventArgs
  {
    public PreferencesChangedEventArgs(PreferenceKind kind)
    {
      this.Kind = kind;
    }

    public PreferenceKind Kind { get; private set; }
  }

  internal static class Helpers
  {
    public static bool IsDesignTime()
    {
      return DesignTime.IsVisualStudio();
    }

    public static void SelectAll(object sender, EventArgs e)
    {
      System.Windows.Forms.TextBoxBase box = sender as System.Windows.Forms.TextBoxBase;
      if (box != null)
      {
        box.SelectAll();
      }
    }
  }

  /// <summary>The player bar's button images; the images are not in the tree, so each is a plain drawn sign.</summary>
  internal static class IconResources
  {
    // A sign: bars (x) and triangles (from x to the tip's x) across the middle of 16 pixels.
    private static Bitmap Sign(float[] bars, float[] triangles, Color color)
    {
      return ElementSigns.Draw(graphics =>
      {
        using (Brush brush = new SolidBrush(color))
        {
          foreach (float x in bars)
            graphics.FillRectangle(brush, x, 3, 2, 10);
          for (int i = 0; i < triangles.Length; i += 2)
            graphics.FillPolygon(brush, new[] { new PointF(triangles[i], 3), new PointF(triangles[i + 1], 8), new PointF(triangles[i], 13) });
        }
      });
    }

    private static Bitmap Record { get { return ElementSigns.Draw(graphics => graphics.FillEllipse(Brushes.Red, 3, 3, 10, 10)); } }

    private static Bitmap Start { get { return Sign(new float[] { 3 }, new float[] { 13, 5 }, Color.Black); } }
    private static Bitmap Backward { get { return Sign(new float[0], new float[] { 8, 2, 14, 8 }, Color.Black); } }
    private static Bitmap Play { get { return Sign(new float[0], new float[] { 4, 12 }, Color.Black); } }
    private static Bitmap Stop { get { return Sign(new float[] { 4, 6, 8, 10 }, new float[0], Color.Black); } }
    private static Bitmap Pause { get { return Sign(new float[] { 4, 10 }, new float[0], Color.Black); } }
    private static Bitmap Forward { get { return Sign(new float[0], new float[] { 2, 8, 8, 14 }, Color.Black); } }
    private static Bitmap End { get { return Sign(new float[] { 11 }, new float[] { 3, 11 }, Color.Black); } }

    public static Bitmap StartNormal { get { return Start; } }
    public static Bitmap StartHot { get { return Start; } }
    public static Bitmap StartPressed { get { return Start; } }
    public static Bitmap BackwardNormal { get { return Backward; } }
    public static Bitmap BackwardHot { get { return Backward; } }
    public static Bitmap BackwardPressed { get { return Backward; } }
    public static Bitmap RecordNormal { get { return Record; } }
    public static Bitmap RecordHot { get { return Record; } }
    public static Bitmap RecordPressed { get { return Record; } }
    public static Bitmap PlayNormal { get { return Play; } }
    public static Bitmap PlayHot { get { return Play; } }
    public static Bitmap PlayPressed { get { return Play; } }
    public static Bitmap StopNormal { get { return Stop; } }
    public static Bitmap StopHot { get { return Stop; } }
    public static Bitmap StopPressed { get { return Stop; } }
    public static Bitmap PauseNormal { get { return Pause; } }
    public static Bitmap PauseHot { get { return Pause; } }
    public static Bitmap PausePressed { get { return Pause; } }
    public static Bitmap ForwardNormal { get { return Forward; } }
    public static Bitmap ForwardHot { get { return Forward; } }
    public static Bitmap ForwardPressed { get { return Forward; } }
    public static Bitmap EndNormal { get { return End; } }
    public static Bitmap EndHot { get { return End; } }
    public static Bitmap EndPressed { get { return End; } }
  }
}

namespace Selbezo.I18N
{
  /// <summary>The player bar's texts: hidden strings of the program's string table (A.StringTable).</summary>
  internal static class Lenguaje
  {
    public static string Instancia(int id)
    {
      return A.StringTable.Get(id);
    }
  }
}
