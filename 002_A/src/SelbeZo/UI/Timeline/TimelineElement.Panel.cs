using System;
using System.Drawing;

namespace SelbeZo.UI
{
  /// <summary>
  /// The timeline panel's names for the element's own members.
  /// </summary>
  public partial class TimelineElement
  {
    public int LuminaireModelUID
    {
      get { return this.m_TimelineID; }
    }

    public bool IsScene
    {
      get { return this.ContainerTimeline; }
      set { this.ContainerTimeline = value; }
    }

    public bool ShowDefaultItem { get; set; }

    public bool DefaultItem
    {
      get { return this.ShowTheTimeline; }
      set { this.ShowTheTimeline = value; }
    }

    public bool Maximized
    {
      get { return this.ChartVisible; }
      set { this.ChartVisible = value; }
    }

    public bool Selected
    {
      get { return this.BackColor == SystemColors.Highlight; }
      set { this.BackColor = value ? SystemColors.Highlight : Color.LightGray; }
    }

    public event EventHandler<TimelineEventArgs> SelectEvent
    {
      add { this.SelectedChanged += (s, e) => value(this, new TimelineEventArgs(e.RoomID, e.TimelineID)); }
      remove { }
    }

    public event EventHandler<TimelineEventArgs> MinimizeEvent
    {
      add { this.VisibleChange += (s, e) => value(this, new TimelineEventArgs(this.m_RoomID, this.m_TimelineID)); }
      remove { }
    }

    public event EventHandler LocationChangedEvent
    {
      add { this.SizeChanged += value; }
      remove { this.SizeChanged -= value; }
    }

    public event EventHandler<EventArgs> ZoomScaleChartEvent
    {
      add { this.SettingsClicked += value; }
      remove { this.SettingsClicked -= value; }
    }

    public void JumpToCloseTimeline(bool visible)
    {
      this.ChartVisible = visible;
    }

    public void CreateLxsFileMember()
    {
      this.UpdateClockTime();
    }

    public void UpdateSceneDuration(TimeSpan duration)
    {
      this.UpdateClockTime();
    }

    public void SetWidth(int width)
    {
      this.Widht = width;
      this.Width = width;
    }

    public void FlipInsertPointMode()
    {
      this.ButtonClickSetPoints();
    }

    public void FlipCurveLocked()
    {
      this.ButtonLockTimelineFunc();
    }

    /// <summary>Greys the chart's strip of an exported bitmap when the timeline is not dimmable.</summary>
    public void SafeRenderDimmingEffectToBitmap(Bitmap bitmap, int top)
    {
      if (bitmap == null || this.Chart.Dimmable)
      {
        return;
      }
      using (Graphics g = Graphics.FromImage(bitmap))
      using (Brush brush = new SolidBrush(Color.FromArgb(96, Color.Gray)))
      {
        g.FillRectangle(brush, 0, top, bitmap.Width, this.Chart.Height);
      }
    }
  }
}
