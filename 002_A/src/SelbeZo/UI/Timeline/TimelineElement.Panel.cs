using System;
using System.Drawing;
using System.Windows.Forms;
using SelbeZo.Utility;

namespace SelbeZo.UI
{
  /// <summary>
  /// The timeline panel's names for the element's own members.
  /// </summary>
  public partial class TimelineElement
  {
    /// <summary>
    /// The layout its designer resources held, on each layout pass: the header row (check, name, the
    /// four buttons at the right, tall enough for the show/hide sign), the chart under it
    /// (OnResizeTimeline and UpdateClockTime set its size) and a grey rule at the foot.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      this.m_Enable.SetBounds(2, 6, 18, 18);
      this.m_Name.SetBounds(22, 6, 200, 18);
      Control[] buttons = { this.m_ButtonVisibility, this.m_ButtonInsertPoints, this.m_LockMultiTimeline, this.m_ButtonSettings };
      for (int i = 0; i < buttons.Length; i++)
        buttons[i].SetBounds(this.Width - 24 * (buttons.Length - i) - 15, 3, 22, 24);
      this.m_ButtonVisibility.Text = this.m_ShowTop ? IL.ChartShownText : IL.ChartHiddenText;
      this.m_Chart.Location = new Point(0, 30);
      this.m_GroupBox.SetBounds(0, this.Height - 4, this.Width, 2);
    }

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
