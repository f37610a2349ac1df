/*
 * Shows one room timeline as an editable chart, with a name label, an enable checkbox and buttons
 * for chart visibility, point insertion, multi-timeline lock and settings. Project and controller
 * events (room, frame and key-frame changes, name, dimmable, selection and project settings)
 * rebuild the chart with UpdateChart or UpdateChartTime, or patch it in place with
 * UpdateChartChanged. In the other direction, the chart's ChartChanged event runs
 * UpdateChartIfChanged, which compares the chart's points with the stored timeline and turns the
 * difference into InsertPoint, DeletePoint, EditPoint or SetPointLocked calls on the controller.
 * The resetChart flag is shared between that path and the RoomModified and FrameModified handlers
 * so that events raised during a user edit don't rebuild the chart underneath it. Size, axis
 * range, working time and grids come from the room's chart settings and project clock in
 * UpdateClockTime or UpdateClockTimeOption.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Infragistics.Win.Misc;
using SelbeZo.Controls;
using SelbeZo.Program;
using SelbeZo.Properties;
using SelbeZo.Data;
using SelbeZo.Internationalization;
using SelbeZo.Utility;
using Infragistics.Win.UltraWinEditors;

namespace SelbeZo.UI
{
  public partial class TimelineElement : UserControl
  {
    #region Constants

    /// <summary>
    /// Lower bound in pixels for the width that the room's width percentage is applied to in
    /// UpdateClockTime and UpdateClockTimeOption; with no parent the basis is exactly this value,
    /// so 50 percent gives round(0.5 * 240) = 120.
    /// </summary>
    private const int MinimumWidth = 240;
    /// <summary>
    /// Control height at a room height setting of 100 percent; the setting scales it linearly, e.g.
    /// SettingsHeight 150 gives round(1.5 * 160) = 240 pixels.
    /// </summary>
    private const int DefaultChartHeight = 160;

    #endregion

    #region Constructor

    /// <summary>
    /// Creates a new TimelineElement
    /// </summary>
    public TimelineElement()
    {
      // InitializeComponent has to run first because it creates m_Chart and every child control
      // the following lines configure. This constructor leaves RoomID and TimelineID at 0, shows a
      // fixed five-point curve instead of project data, and subscribes only to
      // TimelineNameChanged; the controller and chart handlers are wired only by the other
      // constructor.
      this.InitializeComponent();

      // X values are plotted on the chart's hour axis (0 to 24 from InitializeComponent), Y values
      // on the intensity axis; both arrays must have the same length because ChartPointList pairs
      // them by index.
      float[] x = { 1F, 2.5F, 3F, 4F, 5F };
      float[] y = { 0F, 0.2F, 0.4F, 0.6F, 0F };

      // Overrides some designer values: both grid line sets on, a 08:00 to 17:00 working band
      // drawn in WorkingBackgroundColor over the grey background, and a one-hour timeline grid.
      // UpdateClockTime later replaces working time and grids with the room's settings.
      this.m_Chart.HorizontalLines = true;
      this.m_Chart.VerticalLines = true;
      this.m_Chart.ChartTitle = "";
      this.m_Chart.XAxisTitle = "";
      this.m_Chart.YAxisTitle = D.P(IL.SM);
      this.m_Chart.WorkingTime = true;
      this.m_Chart.WorkingTimeFrom = TimeSpan.FromHours(8);
      this.m_Chart.WorkingTimeTo = TimeSpan.FromHours(17);
      this.m_Chart.WorkingBackgroundColor = Color.FromArgb(255, 255, 255);
      this.m_Chart.BackgroundColor = Color.FromArgb(222, 222, 222);
      this.m_Chart.DisplayTimelineGrid = TimeSpan.FromHours(1);

      ChartPointList points = new ChartPointList(x, y);
      ChartItem chartItem = new ChartItem(this.m_Chart, points, Brushes.Blue);

      // The item's X range is copied from the chart at creation; UpdateChart and UpdateChartTime
      // copy it the same way whenever they build a new item.
      chartItem.MinX = this.m_Chart.MinX;
      chartItem.MaxX = this.m_Chart.MaxX;

      this.m_Chart.ChartList.Add(chartItem);
      MyApp.Project.TimelineNameChanged += new EventHandler<TimelineEventArgs>(this
        .Project_TimelineNameChanged);
    }

    /// <summary>
    /// Creates a new TimelineElement
    /// </summary>
    public TimelineElement(int roomID, int timelineID)
    {
      // Builds the element for one timeline of one room and connects it to the project and
      // controller; Dispose removes every subscription made here.
      this.InitializeComponent();

      // The IDs must be stored before UpdateText and UpdateChart, because both look the room and
      // timeline up by them and every event handler filters on them.
      this.m_RoomID = roomID;
      this.m_TimelineID = timelineID;

      this.m_Chart.HorizontalLines = true;
      this.m_Chart.VerticalLines = true;
      this.m_Chart.ChartTitle = "";
      this.m_Chart.XAxisTitle = "";
      this.m_Chart.YAxisTitle = D.P(IL.SM);
      this.m_Chart.WorkingTime = true;
      this.m_Chart.WorkingTimeFrom = TimeSpan.FromHours(8);
      this.m_Chart.WorkingTimeTo = TimeSpan.FromHours(17);
      this.m_Chart.WorkingBackgroundColor = Color.FromArgb(255, 255, 255);
      this.m_Chart.BackgroundColor = Color.FromArgb(222, 222, 222);
      this.m_Chart.DisplayTimelineGrid = TimeSpan.FromHours(1);

      // Fills the name label and builds the chart item from the project's stored points before any
      // handler can patch it.
      this.UpdateText();
      this.UpdateChart();

      // Controller events: RoomModified patches the existing points, FrameModified rebuilds them,
      // KeyFrameRequested selects or inserts a point at the current frame.
      MyApp.Controller.RoomModified += new EventHandler<RoomEventArgs>(
        this.RoomModified);
      MyApp.Controller.FrameModified += new EventHandler<TimelineElementEventArgs>(
        this.FrameModified);
      MyApp.Controller.KeyFrameRequested += new EventHandler<TimelineElementEventArgs>(
        this.KeyFrameRequested);
      // Chart events carry the user's edits back: ChartChanged runs the diff in
      // UpdateChartIfChanged, PointSelected moves the playhead, TimelineSettingsChanged stores the
      // grid settings in the room.
      this.m_Chart.ChartChanged += new EventHandler(this.ChartChanged);
      this.m_Chart.PointSelected += new EventHandler<SelectPointEventArgs>(this.PointSelected);
      this.m_Chart.MouseDown += new MouseEventHandler(this.TimelineElement_MouseDown);
      this.m_Chart.TimelineSettingsChanged += new EventHandler(this.TimelineSettingsChanged);

      MyApp.Project.TimelineDimmableChanged += new EventHandler<TimelineEventArgs>(this
        .UpdateTimelineDimmable);
      // The handler is called directly with this element's own ID so Chart.Dimmable is correct
      // from the start instead of waiting for the first project event.
      this.UpdateTimelineDimmable(this, new TimelineEventArgs(this.m_TimelineID));

      MyApp.Project.ProjectSettingsChanged += new EventHandler(this
        .Project_ProjectSettingsChanged);

      // Nothing earlier in this constructor sets m_SelectedTimeline, so the checkbox starts
      // unchecked here; ShowTheTimeline sets the flag and the checkbox together afterwards.
      if (this.m_SelectedTimeline)
      {
        this.m_Enable.Checked = true;
      }
      else
      {
        this.m_Enable.Checked = false;
      }

      // Restores the collapsed state stored in the room: a Disabled timeline hides the chart
      // through ChartVisible, which also writes Disabled back as true and raises VisibleChange.
      // The loop stops at the first matching timeline either way.
      TMRoom room = MyApp.Project.GetRoomByID(this.m_RoomID);

      if (room != null)
      {
        foreach (RoomTimeline timeline in room.Timelines)
        {
          if (timeline.TimelineID == this.m_TimelineID)
          {
            if (timeline.Disabled)
            {
              this.ChartVisible = false;
              break;
            }

            break;
          }
        }
      }

      MyApp.Project.TimelineNameChanged += new EventHandler<TimelineEventArgs>(this
        .Project_TimelineNameChanged);

      // The lock state is read from the chart's item list; Image_3 is shown while locked and
      // Image_2 otherwise, the same pairing RoomModified, ChartChanged and UpdateUserControl use.
      this.m_IsMultiTimelineLocked = this.m_Chart.IsLockedTimeline(this.m_Chart.ChartList);

      if (this.m_IsMultiTimelineLocked)
      {
        this.m_LockMultiTimeline.Appearance.ImageBackground = (Bitmap)Image_3.P();
      }
      else
      {
        this.m_LockMultiTimeline.Appearance.ImageBackground = (Bitmap)Image_2.P();
      }

      // Starts from the chart's own flag, which InitializeComponent sets to true, so the button
      // shows Image_9 unless the chart was changed; Image_7 is used when the flag is off.
      this.m_InsertPointProcessing = this.m_Chart.InsertPointProcessing;

      if (this.m_InsertPointProcessing)
      {
        this.m_ButtonInsertPoints.Appearance.ImageBackground = (Bitmap)Image_9.P();
      }
      else
      {
        this.m_ButtonInsertPoints.Appearance.ImageBackground = (Bitmap)Image_7.P();
      }

      // TimelineSelected lets this element clear its point selection when another timeline becomes
      // the selected one.
      MyApp.Project.TimelineSelected += new EventHandler<TimelineEventArgs>(this.Project_TimelineSelected);
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Child components are disposed only on the disposing path, but the event detaches run on both
    /// paths. The removals build new delegates, which compare equal to the ones added because
    /// target and method match. Without them the long-lived MyApp.Controller and MyApp.Project
    /// would keep this control reachable and keep calling its handlers after disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.m_Container != null)
        {
          this.m_Container.Dispose();
        }
      }
      
      // Removing a handler that was never added is a no-op, so this also runs for an element made
      // by the parameterless constructor.
      MyApp.Controller.RoomModified -= new EventHandler<RoomEventArgs>(this.RoomModified);
      MyApp.Controller.FrameModified -= new EventHandler<TimelineElementEventArgs>(this.FrameModified);
      MyApp.Controller.KeyFrameRequested -= new EventHandler<TimelineElementEventArgs>(this
        .KeyFrameRequested);

      this.m_Chart.ChartChanged -= new EventHandler(this.ChartChanged);
      this.m_Chart.PointSelected -= new EventHandler<SelectPointEventArgs>(this.PointSelected);
      this.m_Chart.MouseDown -= new MouseEventHandler(this.TimelineElement_MouseDown);
      this.m_Chart.TimelineSettingsChanged -= new EventHandler(this.TimelineSettingsChanged);
      
      MyApp.Project.ProjectSettingsChanged -= new EventHandler(this.Project_ProjectSettingsChanged);
      MyApp.Project.TimelineNameChanged -= new EventHandler<TimelineEventArgs>(this.Project_TimelineNameChanged);
      MyApp.Project.TimelineSelected -= new EventHandler<TimelineEventArgs>(this.Project_TimelineSelected);
      MyApp.Project.TimelineDimmableChanged -= new EventHandler<TimelineEventArgs>(this.UpdateTimelineDimmable);

      // The base class disposes the child controls after all handlers are gone, so no event
      // reaches a half-disposed chart.
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      Infragistics.Win.Appearance uncheckedAppearance = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance checkedAppearance = new Infragistics.Win.Appearance();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimelineElement));
      Infragistics.Win.Appearance insertPointsAppearance = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance lockMultiTimelineAppearance = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance settingsAppearance = new Infragistics.Win.Appearance();
      this.m_Enable = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.m_Name = new Infragistics.Win.Misc.UltraLabel();
      this.m_GroupBox = new System.Windows.Forms.GroupBox();
      this.m_ButtonVisibility = new Infragistics.Win.Misc.UltraButton();
      this.m_ButtonInsertPoints = new Infragistics.Win.Misc.UltraButton();
      this.m_LockMultiTimeline = new Infragistics.Win.Misc.UltraButton();
      this.m_ButtonSettings = new Infragistics.Win.Misc.UltraButton();
      this.m_Chart = new SelbeZo.Controls.Chart();
      this.SuspendLayout();

      // 
      // m_Enable
      // 
      uncheckedAppearance.Image = Image_CheckOff.P();
      uncheckedAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
      uncheckedAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
      this.m_Enable.Appearance = uncheckedAppearance;
      this.m_Enable.BackColor = System.Drawing.SystemColors.Control;
      this.m_Enable.BackColorInternal = System.Drawing.SystemColors.Control;
      checkedAppearance.Image = Image_CheckOn.P();
      this.m_Enable.CheckedAppearance = checkedAppearance;
      resources.ApplyResources(this.m_Enable, IL.CF);
      this.m_Enable.Name = IL.CF;
      this.m_Enable.Style = Infragistics.Win.EditCheckStyle.Custom;
      this.m_Enable.UseAppStyling = false;
      this.m_Enable.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.m_Enable.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      
      this.m_Enable.MouseDown += new System.Windows.Forms.MouseEventHandler(this
        .TimelineElement_MouseDown);
      
      // 
      // m_Name
      // 
      resources.ApplyResources(this.m_Name, IL.OU);
      this.m_Name.Name = IL.OU;
      
      this.m_Name.MouseDown += new System.Windows.Forms.MouseEventHandler(this
        .TimelineElement_MouseDown);
      
      // 
      // m_GroupBox
      // 
      resources.ApplyResources(this.m_GroupBox, IL.L);
      this.m_GroupBox.BackColor = System.Drawing.Color.FromArgb(150, 150, 150);
      this.m_GroupBox.ForeColor = System.Drawing.Color.FromArgb(150, 150, 150);
      this.m_GroupBox.Name = IL.L;
      this.m_GroupBox.TabStop = false;
      
      // 
      // m_ButtonVisibility
      // 
      this.m_ButtonVisibility.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
      resources.ApplyResources(this.m_ButtonVisibility, IL.Z);
      this.m_ButtonVisibility.Name = IL.Z;
      this.m_ButtonVisibility.ShowFocusRect = false;
      this.m_ButtonVisibility.ShowOutline = false;
      this.m_ButtonVisibility.UseAppStyling = false;
      this.m_ButtonVisibility.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      
      this.m_ButtonVisibility.Click += new System.EventHandler(this.ButtonChangeVisiblity_Click);
      this.m_ButtonVisibility.MouseDown += new System.Windows.Forms.MouseEventHandler(this
        .TimelineElement_MouseDown);
      
      // 
      // m_ButtonInsertPoints
      // 
      resources.ApplyResources(this.m_ButtonInsertPoints, IL.LFG);
      insertPointsAppearance.ImageBackground = (Bitmap)Image_7.P();
      insertPointsAppearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
      this.m_ButtonInsertPoints.Appearance = insertPointsAppearance;
      this.m_ButtonInsertPoints.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
      this.m_ButtonInsertPoints.Name = IL.LFG;
      this.m_ButtonInsertPoints.ShowFocusRect = false;
      this.m_ButtonInsertPoints.ShowOutline = false;
      this.m_ButtonInsertPoints.UseAppStyling = false;
      this.m_ButtonInsertPoints.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      
      this.m_ButtonInsertPoints.Click += new System.EventHandler(this.ButtonSetPoints_Click);
      this.m_ButtonInsertPoints.MouseDown += new System.Windows.Forms.MouseEventHandler(this
        .TimelineElement_MouseDown);
      
      // 
      // m_LockMultiTimeline
      // 
      resources.ApplyResources(this.m_LockMultiTimeline, IL.Y);
      lockMultiTimelineAppearance.ImageBackground = (Bitmap)Image_2.P();
      lockMultiTimelineAppearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
      this.m_LockMultiTimeline.Appearance = lockMultiTimelineAppearance;
      this.m_LockMultiTimeline.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
      this.m_LockMultiTimeline.Name = IL.Y;
      this.m_LockMultiTimeline.ShowFocusRect = false;
      this.m_LockMultiTimeline.ShowOutline = false;
      this.m_LockMultiTimeline.UseAppStyling = false;
      this.m_LockMultiTimeline.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      
      this.m_LockMultiTimeline.Click += new System.EventHandler(this.ButtonLockTimeline_Click);
      this.m_LockMultiTimeline.MouseDown += new System.Windows.Forms.MouseEventHandler(this
        .TimelineElement_MouseDown);
      
      // 
      // m_ButtonSettings
      // 
      resources.ApplyResources(this.m_ButtonSettings, IL.ModK);
      settingsAppearance.ImageBackground = (Bitmap)Image_8.P();
      settingsAppearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
      this.m_ButtonSettings.Appearance = settingsAppearance;
      this.m_ButtonSettings.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
      this.m_ButtonSettings.Name = IL.ModK;
      this.m_ButtonSettings.ShowFocusRect = false;
      this.m_ButtonSettings.ShowOutline = false;
      this.m_ButtonSettings.UseAppStyling = false;
      this.m_ButtonSettings.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      
      this.m_ButtonSettings.Click += new System.EventHandler(this.ButtonSettings_Click);
      this.m_ButtonSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this
        .TimelineElement_MouseDown);
      
      this.m_ButtonSettings.Enter += new System.EventHandler(this.ButtonSettings_Enter);
      
      // 
      // m_Chart
      // 
      this.m_Chart.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
      this.m_Chart.CanChangeIntensity = false;
      this.m_Chart.ChartTitle = "";
      this.m_Chart.ControlPressed = false;
      this.m_Chart.Dimmable = true;
      this.m_Chart.DisplayIntensityGrid = 10;
      this.m_Chart.DisplayTimelineGrid = System.TimeSpan.Parse("00:00:00");
      this.m_Chart.Editable = true;
      this.m_Chart.FloatingIntensity = false;
      this.m_Chart.HorizontalLines = true;
      this.m_Chart.InsertPointProcessing = true;
      this.m_Chart.LeftClickAddPoint = true;
      this.m_Chart.LineColor = System.Drawing.Color.Black;
      resources.ApplyResources(this.m_Chart, IL.K);
      this.m_Chart.MaxHorizontalValue = 0F;
      this.m_Chart.MaxX = 24F;
      this.m_Chart.MaxYValue = null;
      this.m_Chart.MinX = 0F;
      this.m_Chart.Name = IL.K;
      this.m_Chart.PlayableBackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
      this.m_Chart.PlayableFrameFrom = System.TimeSpan.Parse("00:00:00");
      this.m_Chart.PlayableFrameTo = System.TimeSpan.Parse("00:00:00");
      this.m_Chart.PlayTime = System.TimeSpan.Parse("00:00:00");
      this.m_Chart.ReadonlyMode = false;
      this.m_Chart.ShiftPressed = false;
      this.m_Chart.ShowPoints = true;
      this.m_Chart.SnapIntensityGrid = 0;
      this.m_Chart.SnapTimelineGrid = System.TimeSpan.Parse("00:00:00");
      this.m_Chart.TimelineLocked = false;
      this.m_Chart.VerticalLines = false;
      this.m_Chart.WorkingBackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
      this.m_Chart.WorkingTime = false;
      this.m_Chart.WorkingTimeFrom = System.TimeSpan.Parse("00:00:00");
      this.m_Chart.WorkingTimeTo = System.TimeSpan.Parse("00:00:00");
      this.m_Chart.XAxisTitle = "";
      this.m_Chart.YAxisTitle = "";
      this.m_Chart.YAxisUnit = "%";
      
      // 
      // this
      // 
      resources.ApplyResources(this, IL.CFO);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_ButtonSettings);
      this.Controls.Add(this.m_LockMultiTimeline);
      this.Controls.Add(this.m_ButtonInsertPoints);
      this.Controls.Add(this.m_ButtonVisibility);
      this.Controls.Add(this.m_Chart);
      this.Controls.Add(this.m_GroupBox);
      this.Controls.Add(this.m_Name);
      this.Controls.Add(this.m_Enable);
      this.Name = IL.Mu;
      
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TimelineElement_MouseDown);
      this.Resize += new System.EventHandler(this.OnResizeTimeline);
      
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.ComponentModel.IContainer m_Container;
    /// <summary>
    /// Checkbox drawn with custom checked and unchecked images; its Checked state follows
    /// m_SelectedTimeline through ShowTheTimeline, and its MouseDown raises SelectedChanged like
    /// every other child.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_Enable;
    private UltraLabel m_Name;
    private System.Windows.Forms.GroupBox m_GroupBox;
    /// <summary>
    /// The editable chart holds at most one ChartItem, the first entry of ChartList, because
    /// UpdateChart and UpdateChartTime clear the list before adding one; every method here reads
    /// only ChartList[0].
    /// </summary>
    private SelbeZo.Controls.Chart m_Chart;
    private UltraButton m_ButtonVisibility;
    private UltraButton m_ButtonInsertPoints;
    private UltraButton m_LockMultiTimeline;
    private UltraButton m_ButtonSettings;

    #endregion

    #region Attributes

    /// <summary>
    /// Identify the room and timeline this element shows; they are set only by the two-argument
    /// constructor and used to filter every incoming event.
    /// </summary>
    public int RoomID { get { return this.m_RoomID; } }
    public int TimelineID { get { return this.m_TimelineID; } }
    private int m_RoomID;
    private int m_TimelineID;

    /// <summary>
    /// Mirrors the insert-points button; the chart gets it only combined with the lock flag in
    /// UpdateUserControl.
    /// </summary>
    private bool m_InsertPointProcessing;
    /// <summary>
    /// Toggled by the lock button, but RoomModified and ChartChanged overwrite it from
    /// Chart.IsLockedTimeline; those two only refresh the image and leave the chart's flags as
    /// UpdateUserControl last set them.
    /// </summary>
    private bool m_IsMultiTimelineLocked;
    /// <summary>
    /// True for the whole of ChartChanged, and while it is true RoomModified and FrameModified
    /// ignore their events. UpdateChartIfChanged turns it off just around InsertPoint and
    /// DeletePoint and back on afterwards, so events raised by those two calls do reach the chart,
    /// while those raised by EditPoint, ReorderPoints, SetPointLocked or RefreshChart inside
    /// ChartChanged are skipped.
    /// </summary>
    private bool resetChart;
    /// <summary>
    /// ID the controller returned for the point KeyFrameRequested inserted, used to find and mark
    /// that point on the chart.
    /// </summary>
    private int m_InsertedPointID;

    /// <summary>
    /// Gets the chart
    /// </summary>
    /// <value>The chart</value>
    public SelbeZo.Controls.Chart Chart { get { return this.m_Chart; } }

    private string m_Text;
    private bool m_Disabled;
    private bool m_SelectedTimeline;
    private bool m_ContainerTimeline;
    /// <summary>
    /// Computed by UpdateClockTime and UpdateClockTimeOption from the room settings; setting
    /// ChartHeight or Widht only stores a value and resizes nothing.
    /// </summary>
    private int m_ChartHeight;
    private int m_Width;
    private TimeSpan m_WorkingTimeFrom;
    private TimeSpan m_WorkingTimeTo;
    private TimeSpan m_PlayableTimeFrom;
    private TimeSpan m_PlayableTimeTo;
    private bool m_ReadonlyMode;
    /// <summary>
    /// Backs ChartVisible; true means the chart and insert button are shown, false collapses the
    /// control to its 30-pixel header.
    /// </summary>
    private bool m_ShowTop = true;

    #endregion

    #region Methods

    /// <summary>
    /// Shows the new name of the timeline.
    /// </summary>
    private void Project_TimelineNameChanged(object sender, TimelineEventArgs e)
    {
      // The name is read back from the project by ID rather than taken from the event, and written
      // straight to the label; the TimelineName getter picks it up from there.
      if (e.TimelineID == this.m_TimelineID)
      {
        this.m_Name.Text = MyApp.Project.GetTimelineByID(this.m_TimelineID).Name;
      }
    }

    /// <summary>
    /// Clears the selection when another timeline has been selected.
    /// </summary>
    private void Project_TimelineSelected(object sender, TimelineEventArgs e)
    {
      // Runs for every timeline selection except this element's own. While the mouse is down and
      // moving on this chart the selection is kept, so a drag in progress is not cleared; the
      // chart is repainted in both cases.
      if (this.m_TimelineID != e.TimelineID)
      {
        if (!this.m_Chart.MouseIsDownMoved)
        {
          if (this.m_Chart.ChartList.Count > 0)
          {
            foreach (ChartPoint p in this.m_Chart.ChartList[0].Points)
            {
              if (p.Select || p.Marked)
              {
                p.Select = false;
                p.Marked = false;
              }
            }
          }
        }

        this.m_Chart.Refresh();
      }
    }

    /// <summary>
    /// Updates the text.
    /// </summary>
    private void UpdateText()
    {
      // Leaves the current label text unchanged when the project has no timeline with this ID.
      TimelineNode timelineNode = MyApp.Project.GetTimelineByID(this.m_TimelineID);

      if (timelineNode != null)
      {
        this.TimelineName = timelineNode.Name;
      }
    }

    /// <summary>
    /// Updates the points of the chart from the timeline.
    /// </summary>
    private void UpdateChartChanged()
    {
      // Patches the existing ChartItem instead of replacing it, so the same ChartPoint objects
      // keep their Select and Marked flags; KeyFrameRequested depends on this when it marks a
      // point and then calls this method. Nothing changes if the room or timeline is missing.
      TMRoom room = MyApp.Project.GetRoomByID(this.m_RoomID);

      if (room != null)
      {
        foreach (RoomTimeline timeline in room.Timelines)
        {
          if (timeline.TimelineID == this.m_TimelineID)
          {
            // Tunable-white luminaires take their point colour from TMColorConverter.ToRGB; all
            // others scale ColorValues from 0..1 to 0..255. The TM luminaire is looked up first
            // and the other luminaire only when that lookup fails or is not tunable white; both
            // are found by the timeline's ID.
            bool showRGBW = false;
            TMLuminaire tmLuminaire = MyApp.Project.GetTMLuminaireByID(timeline.TimelineID);

            if (tmLuminaire != null && tmLuminaire.LuminaireType == LuminaireType.TunableWhite)
            {
              showRGBW = true;
            }
            else
            {
              I18NLuminaire luminaire = MyApp.Project.GetLuminaireByID(timeline.TimelineID);

              if (luminaire != null)
              {
                if (luminaire.TypeEnum == LuminaireType.TunableWhite)
                {
                  showRGBW = true;
                }
              }
            }

            // A timeline with no points leaves the chart untouched, and a chart with no item gets
            // nothing added; only UpdateChart and UpdateChartTime create the item.
            if (timeline.Points.Count > 0)
            {
              if (this.m_Chart.ChartList.Count > 0)
              {
                ChartItem chartItem = this.m_Chart.ChartList[0];
                // A point the user adds on the chart has no colour yet; the colours grow to the points' count.
                Color[] grown = chartItem.Colors;
                Array.Resize(ref grown, Math.Max(grown.Length, chartItem.Points.Count));
                chartItem.Colors = grown;
                // The index i is shared by the next two loops: the first overwrites the points
                // both lists have, the second appends the rest of the timeline. With five stored
                // points and three on the chart, indexes 0 to 2 are overwritten and 3 and 4
                // appended; chart points beyond the timeline's count stay as they are.
                int i = 0;

                for (; i < timeline.Points.Count && i < chartItem.Points.Count; i++)
                {
                  TimeSpan time = timeline.Points[i].Time;

                  chartItem.Points[i].X = (float)time.TotalHours;
                  chartItem.Points[i].Y = timeline.Points[i].Intensity;

                  if (showRGBW)
                  {
                    int[] rgb = TMColorConverter.ToRGB(timeline.Points[i].Color);
                    chartItem.Colors[i] = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
                  }
                  else
                  {
                    // Math.Round rounds halves to even, so 0.5 * 255 = 127.5 becomes 128. A
                    // ColorValues entry outside 0..1 gives a component outside 0..255, which
                    // Color.FromArgb rejects with ArgumentException.
                    int red = (int)Math.Round((timeline.Points[i].ColorValues[0] * 255), 0);
                    int green = (int)Math.Round((timeline.Points[i].ColorValues[1] * 255), 0);
                    int blue = (int)Math.Round((timeline.Points[i].ColorValues[2] * 255), 0);

                    chartItem.Colors[i] = Color.FromArgb(red, green, blue);
                  }
                }

                // Runs only when the timeline has more points than the chart.
                for (; i < timeline.Points.Count; i++)
                {
                  chartItem.Points.Add(new ChartPoint((float)timeline.Points[i].Time.TotalHours,
                    timeline.Points[i].Intensity));

                  int red;
                  int green;
                  int blue;

                  if (showRGBW)
                  {
                    int[] rgb = TMColorConverter.ToRGB(timeline.Points[i].Color);
                    red = rgb[0];
                    green = rgb[1];
                    blue = rgb[2];
                  }
                  else
                  {
                    red = (int)Math.Round((timeline.Points[i].ColorValues[0] * 255), 0);
                    green = (int)Math.Round((timeline.Points[i].ColorValues[1] * 255), 0);
                    blue = (int)Math.Round((timeline.Points[i].ColorValues[2] * 255), 0);
                  }

                  // Each appended point gets a new colour array of length i + 1 holding the first
                  // i existing entries and the new colour; appending index 3 copies entries 0 to 2
                  // into a four-entry array.
                  Color[] colors = new Color[i + 1];
                  Array.Copy(chartItem.Colors, colors, Math.Min(i, chartItem.Colors.Length));
                  colors[i] = Color.FromArgb(red, green, blue);
                  chartItem.Colors = colors;
                }

                // Lock flags and IDs are copied after the append loop so appended points get them
                // too; pairing is by index, so both lists must be in the same order.
                for (int j = 0; j < timeline.Points.Count && j < chartItem.Points.Count; j++)
                {
                  chartItem.Points[j].Locked = timeline.Points[j].Locked;
                  chartItem.Points[j].Id = timeline.Points[j].PointID;
                }
              }
            }

            // CanChangeIntensity is true when the luminaire for this timeline is found and is not
            // RGBW, and false when it is RGBW or neither lookup finds one; the TM luminaire
            // decides whenever it exists.
            bool canRGB = false;

            if (MyApp.Project.GetTMLuminaireByID(this.m_TimelineID) != null)
            {
              if (MyApp.Project.GetTMLuminaireByID(this.m_TimelineID).LuminaireType != LuminaireType.RGBW)
              {
                canRGB = true;
              }
            }
            else if (MyApp.Project.GetLuminaireByID(this.m_TimelineID) != null)
            {
              if (MyApp.Project.GetLuminaireByID(this.m_TimelineID).TypeEnum != LuminaireType.RGBW)
              {
                canRGB = true;
              }
            }

            this.m_Chart.CanChangeIntensity = canRGB;
            this.m_Chart.Refresh();

            break;
          }
        }
      }
    }

    /// <summary>
    /// Updates the chart.
    /// </summary>
    private void UpdateChart()
    {
      // Replaces the chart's item with a fresh one built from the stored points, so selection and
      // marks on the old points are lost. Unlike UpdateChartTime it leaves CanChangeIntensity as
      // it is.
      TMRoom room = MyApp.Project.GetRoomByID(this.m_RoomID);

      if (room != null)
      {
        // The horizontal maximum is the latest point time over every timeline of the room, not
        // just this one; points at 06:30 in one timeline and 21:15 in another give 21.25. A room
        // without points gives 0.
        float maxTime = 0;

        foreach (RoomTimeline timeline in room.Timelines)
        {
          for (int i = 0; i < timeline.Points.Count; i++)
          {
            TimeSpan time = timeline.Points[i].Time;
            float timeInHours = (float)time.TotalHours;

            if (timeInHours > maxTime)
            {
              maxTime = timeInHours;
            }
          }
        }

        foreach (RoomTimeline timeline in room.Timelines)
        {
          if (timeline.TimelineID == this.m_TimelineID)
          {
            bool showRGBW = false;
            TMLuminaire luminaire = MyApp.Project.GetTMLuminaireByID(timeline.TimelineID);

            if (luminaire != null && luminaire.LuminaireType == LuminaireType.TunableWhite)
            {
              showRGBW = true;
            }
            else
            {
              I18NLuminaire i18NLuminaire = MyApp.Project.GetLuminaireByID(timeline.TimelineID);

              if (i18NLuminaire != null)
              {
                if (i18NLuminaire.TypeEnum == LuminaireType.TunableWhite)
                {
                  showRGBW = true;
                }
              }
            }

            // The list is cleared before the point check, so a timeline with no points ends with
            // an empty chart.
            this.m_Chart.ChartList.Clear();

            if (timeline.Points.Count > 0)
            {
              float[] x = new float[timeline.Points.Count];
              float[] y = new float[timeline.Points.Count];
              Color[] colors = new Color[timeline.Points.Count];

              for (int i = 0; i < timeline.Points.Count; i++)
              {
                TimeSpan time = timeline.Points[i].Time;

                x[i] = (float)time.TotalHours;
                y[i] = timeline.Points[i].Intensity;

                if (showRGBW)
                {
                  int[] rgb = TMColorConverter.ToRGB(timeline.Points[i].Color);
                  colors[i] = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
                }
                else 
                {
                  float red = (float)Math.Round(timeline.Points[i].ColorValues[0] * 255, 0);
                  float green = (float)Math.Round(timeline.Points[i].ColorValues[1] * 255, 0);
                  float blue = (float)Math.Round(timeline.Points[i].ColorValues[2] * 255, 0);

                  colors[i] = Color.FromArgb((int)red, (int)green, (int)blue);
                }
              }

              // Lock flags and point IDs are copied by index after the list is built; the IDs are
              // what UpdateChartIfChanged later uses to match chart points to stored points.
              ChartPointList points = new ChartPointList(x, y);

              for (int i = 0; i < timeline.Points.Count; i++)
              {
                points[i].Locked = timeline.Points[i].Locked;
                points[i].Id = timeline.Points[i].PointID;
              }

              ChartItem chartItem = new ChartItem(this.m_Chart, points, Brushes.Blue,
                colors);

              chartItem.MinX = this.m_Chart.MinX;
              chartItem.MaxX = this.m_Chart.MaxX;

              this.m_Chart.ChartList.Add(chartItem);
            }

            // Set even when the chart was left empty, so the axis matches the room's other
            // timelines.
            this.m_Chart.MaxHorizontalValue = maxTime;
            this.m_Chart.Refresh();

            break;
          }
        }
      }
    }

    /// <summary>
    /// Updates the time in the chart.
    /// </summary>
    private void UpdateChartTime()
    {
      // Same full rebuild as UpdateChart that also recomputes CanChangeIntensity. FrameModified,
      // both clock-time updates and an accepted EditPoint use it; the new item copies the chart's
      // MinX and MaxX, so callers set the axis range first.
      TMRoom room = MyApp.Project.GetRoomByID(this.m_RoomID);

      if (room != null)
      {
        float maxTime = 0;

        foreach (RoomTimeline timeline in room.Timelines)
        {
          for (int i = 0; i < timeline.Points.Count; i++)
          {
            TimeSpan time = timeline.Points[i].Time;
            float timeInHours = (float)time.TotalHours;

            if (timeInHours > maxTime)
            {
              maxTime = timeInHours;
            }
          }
        }

        foreach (RoomTimeline timeline in room.Timelines)
        {
          if (timeline.TimelineID == this.m_TimelineID)
          {
            bool showRGBW = false;
            bool canRGB = false;

            TMLuminaire tmLuminaire = MyApp.Project.GetTMLuminaireByID(timeline.TimelineID);

            if (tmLuminaire != null && tmLuminaire.LuminaireType == LuminaireType.TunableWhite)
            {
              showRGBW = true;
            }
            else 
            {
              I18NLuminaire luminaire = MyApp.Project.GetLuminaireByID(timeline.TimelineID);

              if (luminaire != null)
              {
                if (luminaire.TypeEnum == LuminaireType.TunableWhite)
                {
                  showRGBW = true;
                }
              }
            }

            if (MyApp.Project.GetTMLuminaireByID(this.m_TimelineID) != null)
            {
              if (MyApp.Project.GetTMLuminaireByID(this.m_TimelineID).LuminaireType != LuminaireType.RGBW)
              {
                canRGB = true;
              }
            }
            else if(MyApp.Project.GetLuminaireByID(this.m_TimelineID)!= null)
            {
              if (MyApp.Project.GetLuminaireByID(this.m_TimelineID).TypeEnum != LuminaireType.RGBW)
              {
                canRGB = true;
              }
            }

            this.m_Chart.ChartList.Clear();

            if (timeline.Points.Count > 0)
            {
              float[] x = new float[timeline.Points.Count];
              float[] y = new float[timeline.Points.Count];
              Color[] colors = new Color[timeline.Points.Count];

              // CanChangeIntensity is updated only when the timeline has points; for an empty
              // timeline the previous value stays.
              this.m_Chart.CanChangeIntensity = canRGB;

              for (int i = 0; i < timeline.Points.Count; i++)
              {
                TimeSpan time = timeline.Points[i].Time;

                x[i] = (float)time.TotalHours;
                y[i] = timeline.Points[i].Intensity;

                if (showRGBW)
                {
                  int[] rgb = TMColorConverter.ToRGB(timeline.Points[i].Color);
                  colors[i] = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
                }
                else 
                {
                  float red = (float)Math.Round(timeline.Points[i].ColorValues[0] * 255, 0);
                  float green = (float)Math.Round(timeline.Points[i].ColorValues[1] * 255, 0);
                  float blue = (float)Math.Round(timeline.Points[i].ColorValues[2] * 255, 0);

                  colors[i] = Color.FromArgb((int)red, (int)green, (int)blue);
                }
              }

              ChartPointList points = new ChartPointList(x, y);

              for (int i = 0; i < timeline.Points.Count; i++)
              {
                points[i].Locked = timeline.Points[i].Locked;
                points[i].Id = timeline.Points[i].PointID;
              }

              ChartItem chartItem = new ChartItem(this.m_Chart, points, Brushes.Blue,
                colors);

              chartItem.MinX = this.m_Chart.MinX;
              chartItem.MaxX = this.m_Chart.MaxX;

              this.m_Chart.ChartList.Add(chartItem);
            }

            this.m_Chart.MaxHorizontalValue = maxTime;
            this.m_Chart.Refresh();

            break;
          }
        }
      }
    }

    /// <summary>
    /// Updates the chart if its changed by the user.
    /// </summary>
    private void UpdateChartIfChanged()
    {
      // Turns a user edit on the chart into controller calls by comparing the chart's points with
      // the stored ones. More chart points means an insert, fewer means deletes, an equal count
      // means edits or lock changes. Only one kind of change is handled per call, and RefreshChart
      // at the end runs unless an accepted edit returns early.
      TMRoom room = MyApp.Project.GetRoomByID(this.m_RoomID);

      if (room != null)
      {
        // Stays null when the timeline is missing or has no points; that case is handled by the
        // insert branches at the end.
        ChartPointList points = null;

        foreach (RoomTimeline timeline in room.Timelines)
        {
          if (timeline.TimelineID == this.m_TimelineID)
          {
            if (timeline.Points.Count > 0)
            {
              float[] x = new float[timeline.Points.Count];
              float[] y = new float[timeline.Points.Count];

              for (int i = 0; i < timeline.Points.Count; i++)
              {
                TimeSpan time = timeline.Points[i].Time;

                x[i] = (float)time.TotalHours;
                y[i] = timeline.Points[i].Intensity;
              }

              points = new ChartPointList(x, y);

              for (int i = 0; i < timeline.Points.Count; i++)
              {
                points[i].Locked = timeline.Points[i].Locked;
                points[i].Id = timeline.Points[i].PointID;
              }
            }
          }
        }

        // Snapshot of the chart's current points, the state after the user's edit; empty when the
        // chart holds no item.
        ChartPointList old = new ChartPointList();

        if (this.m_Chart.ChartList.Count > 0)
        {
          old = new ChartPointList(this.m_Chart.ChartList[0].Points);
        }

        // Rounds each chart X to whole seconds. For X = 7.50042: h = 7, s = round(27001.512) =
        // 27002, minutes = (27002 - 25200) / 60 = 30, s = 1802 - 1800 = 2, so X becomes 7 + 0.5 +
        // 2/3600, about 7.500556 (07:30:02).
        foreach (ChartPoint p in old)
        {
          int h = (int)(float)p.X;
          int s = (int)Math.Round(((float)p.X * 3600), 0);
          int minutes = (int)((s - (h * 3600)) / 60);
          s = s - (h * 3600) - (minutes * 60);
          p.X = (float)(h + (minutes / 60.0f) + (s / 3600.0f));
        }

        if (points != null)
        {
          // One or more points were added on the chart. Snapshot points whose X equals a stored
          // point's X exactly are removed, one per stored point, and what remains are the
          // candidates for the new point.
          if (old.Count > points.Count)
          {
            foreach (ChartPoint pt in points)
            {
              foreach (ChartPoint p in old)
              {
                if (pt.X == p.X)
                {
                  old.Remove(p);
                  break;
                }
              }
            }

            // Run only when more than one candidate remains: each stored point removes one
            // candidate within 0.2 hours (12 minutes) of it. A new point placed that close to an
            // existing one is removed as well.
            if (old.Count > 1)
            {
              foreach (ChartPoint pt in points)
              {
                foreach (ChartPoint p in old)
                {
                  if (Math.Abs(pt.X - p.X) < 0.2f)
                  {
                    old.Remove(p);
                    break;
                  }
                }
              }
            }

            // A point is inserted only when exactly one candidate survives; with none, or several,
            // nothing is inserted here.
            if (old.Count == 1)
            {
              int h = (int)(float)old[0].X;
              int s = (int)Math.Round((float)(old[0].X * 3600), 0);
              int minutes = (int)((s - (h * 3600)) / 60);
              s = s - (h * 3600) - (minutes * 60);

              // When a TM luminaire exists, the new point's intensity is clamped to its first set
              // item's Intensity..IntensityMax and the clamped value is written to the chart point
              // with the same ID. This clamp applies to every luminaire type, while the edit
              // branch below skips RGBW.
              TMLuminaire tmLuminaire = MyApp.Project.GetTMLuminaireByID(this.m_TimelineID);

              if (tmLuminaire != null)
              {
                if (old[0].Y < tmLuminaire.LuminaireSetItems[0].Intensity)
                {
                  old[0].Y = tmLuminaire.LuminaireSetItems[0].Intensity;

                  foreach (ChartPoint p in this.m_Chart.ChartList[0].Points)
                  {
                    if (p.Id == old[0].Id)
                    {
                      p.Y = old[0].Y;
                      break;
                    }
                  }
                }

                if (old[0].Y > tmLuminaire.LuminaireSetItems[0].IntensityMax)
                {
                  old[0].Y = tmLuminaire.LuminaireSetItems[0].IntensityMax;
                  foreach (ChartPoint p in this.m_Chart.ChartList[0].Points)
                  {
                    if (p.Id == old[0].Id)
                    {
                      p.Y = old[0].Y;
                      break;
                    }
                  }
                }
              }

              // resetChart is turned off during InsertPoint so that RoomModified raised by the
              // insert can update the chart, and restored afterwards for the rest of ChartChanged.
              if (this.resetChart)
              {
                this.resetChart = false;

                MyApp.Controller.InsertPoint(this.m_RoomID, this.m_TimelineID, new TimeSpan(h,
                  minutes, s), old[0].Y);

                this.resetChart = true;
              }
              else
              {
                MyApp.Controller.InsertPoint(this.m_RoomID, this.m_TimelineID, new TimeSpan(h,
                  minutes, s), old[0].Y);
              }
            }
          }
          else if (old.Count < points.Count)
          {
            // Points were removed on the chart: each stored point whose ID is still on the chart
            // is taken out of the list, and every one left is deleted from the timeline by ID.
            foreach (ChartPoint op in old)
            {
              foreach (ChartPoint p in points)
              {
                if (op.Id == p.Id)
                {
                  points.Remove(p);
                  break;
                }
              }
            }

            foreach (ChartPoint p in points)
            {
              if (this.resetChart)
              {
                this.resetChart = false;
                MyApp.Controller.DeletePoint(this.m_RoomID, this.m_TimelineID, p.Id);
                this.resetChart = true;
              }
              else
              {
                MyApp.Controller.DeletePoint(this.m_RoomID, this.m_TimelineID, p.Id);
              }
            }
          }
          else
          {
            // Equal counts: the chart's colours are first refreshed by index from the stored
            // points, since an edit does not change the colour data.
            foreach (RoomTimeline timeline in room.Timelines)
            {
              if (timeline.TimelineID == this.m_TimelineID)
              {
                bool showRGBW = false;
                TMLuminaire tmLuminaire = MyApp.Project.GetTMLuminaireByID(timeline.TimelineID);

                if (tmLuminaire != null && tmLuminaire.LuminaireType == LuminaireType.TunableWhite)
                {
                  showRGBW = true;
                }
                else
                {
                  I18NLuminaire luminaire = MyApp.Project.GetLuminaireByID(timeline.TimelineID);

                  if (luminaire != null)
                  {
                    if (luminaire.TypeEnum == LuminaireType.TunableWhite)
                    {
                      showRGBW = true;
                    }
                  }
                }

                for (int j = 0; j < timeline.Points.Count; j++)
                {
                  if (showRGBW)
                  {
                    int[] rgb = TMColorConverter.ToRGB(timeline.Points[j].Color);
                    this.m_Chart.ChartList[0].Colors[j] = Color.FromArgb(rgb[0], rgb[1],
                      rgb[2]);
                  }
                  else 
                  {
                    int red = (int)Math.Round((timeline.Points[j].ColorValues[0] * 255), 0);
                    int green = (int)Math.Round((timeline.Points[j].ColorValues[1] * 255), 0);
                    int blue = (int)Math.Round((timeline.Points[j].ColorValues[2] * 255), 0);

                    this.m_Chart.ChartList[0].Colors[j] = Color.FromArgb(red,
                      green, blue);
                  }
                }
              }
            }

            // Stored point p is paired with the snapshot point at the same index, which relies on
            // both lists being in the same order.
            foreach (ChartPoint p in points)
            {
              // oldTime is the stored time and newTime the chart's edited time, each converted
              // from hours; newIntensity is the chart's edited Y.
              TimeSpan oldTime = TimeSpan.FromHours(p.X);
              TimeSpan newTime = TimeSpan.FromHours((float)old[points.IndexOf(p)].X);

              float newIntensity = old[points.IndexOf(p)].Y;

              // For a TM luminaire that is not RGBW, the edited intensity is clamped to the first
              // set item's Intensity..IntensityMax, and the chart point with the same ID is
              // corrected to the clamped value.
              TMLuminaire timeLuminaire = MyApp.Project.GetTMLuminaireByID(this.m_TimelineID);

              if (timeLuminaire != null)
              {
                if (timeLuminaire.LuminaireType != LuminaireType.RGBW)
                {
                  if (newIntensity < timeLuminaire.LuminaireSetItems[0].Intensity)
                  {
                    newIntensity = timeLuminaire.LuminaireSetItems[0].Intensity;

                    foreach (ChartPoint pt in this.m_Chart.ChartList[0].Points)
                    {
                      if (pt.Id == p.Id)
                      {
                        pt.Y = newIntensity;
                        break;
                      }
                    }
                  }

                  if (newIntensity > timeLuminaire.LuminaireSetItems[0].IntensityMax)
                  {
                    newIntensity = timeLuminaire.LuminaireSetItems[0].IntensityMax;

                    foreach (ChartPoint pt in this.m_Chart.ChartList[0].Points)
                    {
                      if (pt.Id == p.Id)
                      {
                        pt.Y = newIntensity;
                        break;
                      }
                    }
                  }
                }
              }

              foreach (RoomTimeline timeline in room.Timelines)
              {
                if (timeline.TimelineID == this.m_TimelineID)
                {
                  for (int j = 0; j < timeline.Points.Count; j++)
                  {
                    if (p.Id == timeline.Points[j].PointID)
                    {
                      // An edit is sent only when time or intensity changed and the lock flag on
                      // the chart matches the stored one; a changed lock flag is handled by the
                      // check below, which requires both time and intensity to be unchanged.
                      if (oldTime != newTime || timeline.Points[j].Intensity != newIntensity)
                      {
                        if (old[points.IndexOf(p)].Locked == timeline.Points[j].Locked)
                        {
                          bool editValues = false;

                          // The controller gets the chart's DraggedTime and reports through
                          // editValues whether it accepted the values; the points are reordered by
                          // time after every edit attempt.
                          MyApp.Controller.EditPoint(this.m_RoomID, this.m_TimelineID, timeline
                            .Points[j].PointID, newTime, newIntensity, ref editValues, this.m_Chart
                            .DraggedTime);

                          MyApp.Controller.ReorderPoints(this.m_RoomID, this.m_TimelineID,
                            timeline.Points[j].PointID);

                          // A rejected edit moves on to the next stored point without rebuilding
                          // the chart.
                          if (!editValues)
                          {
                            continue;
                          }

                          // An accepted edit rebuilds the chart, selects the points at hour 0 or
                          // 24 on the new item, and returns, so any further edited points are left
                          // for a later ChartChanged and RefreshChart is not called.
                          this.UpdateChartTime();

                          foreach (ChartPoint mp in this.m_Chart.ChartList[0].Points)
                          {
                            if (mp.X == 0 || mp.X == 24)
                            {
                              mp.Select = true;
                            }
                          }

                          return;
                        }
                      }
                    }

                    // Lock-only change: time and intensity are unchanged but the lock flag
                    // differs, so only the lock is stored, followed by a reorder.
                    if (p.Id == timeline.Points[j].PointID)
                    {
                      if (oldTime == newTime)
                      {
                        if (timeline.Points[j].Intensity == newIntensity)
                        {
                          if (old[points.IndexOf(p)].Locked !=
                            timeline.Points[j].Locked)
                          {
                            MyApp.Controller.SetPointLocked(this.m_RoomID,
                              this.m_TimelineID, timeline.Points[j].PointID,
                              old[points.IndexOf(p)].Locked);

                            MyApp.Controller.ReorderPoints(this.m_RoomID,
                              this.m_TimelineID, timeline.Points[j].PointID);
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          } 
        }  
        else if (this.resetChart)
        {
          // The timeline has no stored points: the first chart point, if any, is inserted with
          // resetChart off so the resulting RoomModified is handled.
          this.resetChart = false;
          
          if (old.Count > 0)
          {
            MyApp.Controller.InsertPoint(this.m_RoomID, this.m_TimelineID, TimeSpan.FromHours
              ((double)old[0].X), old[0].Y);
          }
          
          this.resetChart = true;
        }
        else
        {
          // Reached when resetChart is false, so no flag is toggled around the insert.
          MyApp.Controller.InsertPoint(this.m_RoomID, this.m_TimelineID, TimeSpan.FromHours
            (old[0].X), old[0].Y);
        }
      }
      
      // Runs after any insert, delete, lock change or rejected edit, and also when the room lookup
      // failed.
      MyApp.Controller.RefreshChart(this.m_RoomID);
    }

    /// <summary>
    /// Gets or sets the read-only mode of the chart.
    /// </summary>
    /// <value>The read-only mode.</value>
    public bool ReadonlyMode
    {
      // The getter re-reads the chart, so a change made through ChangeReadOnly, which writes the
      // chart directly, is still reported here.
      get
      {
        this.m_ReadonlyMode = this.m_Chart.ReadonlyMode;
        return this.m_ReadonlyMode;
      }
      set
      {
        this.m_ReadonlyMode = value;
        this.m_Chart.ReadonlyMode = this.m_ReadonlyMode;
      }
    }

    /// <summary>
    /// Gets or sets the displayed name of the timeline.
    /// </summary>
    public string TimelineName
    {
      // The getter re-reads the label, so text written directly by Project_TimelineNameChanged is
      // what callers get.
      get 
      {
        this.m_Text = this.m_Name.Text;
        return this.m_Text;
      }
      set
      {
        this.m_Text = value;
        this.m_Name.Text = this.m_Text;
      }
    }

    /// <summary>
    /// Displays the specified disabled.
    /// </summary>
    public bool Disabled
    {
      get
      {
        return this.m_Disabled;
      }
      // Only recolours the name label, amber when disabled and light grey otherwise; the chart and
      // the room's timeline Disabled flag are left alone, which ChartVisible handles instead.
      set
      {
        this.m_Disabled = value;

        if (this.m_Disabled)
        {
          this.m_Name.Appearance.BackColor = Color.FromArgb(255, 224, 100);
        }
        else
        {
          this.m_Name.Appearance.BackColor = Color.LightGray;
        }

        // Update repaints the label at once instead of waiting for the next paint message.
        this.m_Name.Update();
      }
    }

    /// <summary>
    /// Shows the timeline.
    /// </summary>
    public bool ShowTheTimeline
    {
      get
      {
        return this.m_SelectedTimeline;
      }
      // Setting true checks the box and raises EnabledChange each time, even when it was already
      // true; setting false only unchecks the box and raises nothing.
      set
      {
        this.m_SelectedTimeline = value;

        if (this.m_SelectedTimeline)
        {
          this.m_Enable.Checked = true;

          this.FireEnabledChange(this, new TimelineElementEventArgs(this.m_RoomID,
            this.m_TimelineID));
        }
        else
        {
          this.m_Enable.Checked = false;
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this
    /// <see cref="TimelineElement"/> is a container timeline.
    /// </summary>
    public bool ContainerTimeline
    {
      get
      {
        return this.m_ContainerTimeline;
      }
      set
      {
        this.m_ContainerTimeline = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the chart is shown.
    /// </summary>
    public bool ChartVisible
    {
      get
      {
        return this.m_ShowTop;
      }
      // Showing restores the height and axis through UpdateClockTime; hiding sets a fixed 30-pixel
      // height. The value is also stored in the room as timeline.Disabled = !value, which the
      // constructor reads on the next build.
      set
      {
        this.m_ShowTop = value;

        if (this.m_ShowTop)
        {
          this.m_Chart.Visible = true;
          this.m_ButtonInsertPoints.Visible = true;
          this.m_ButtonVisibility.Text = IL.ChartShownText;
          // UpdateClockTime raises VisibleChange itself when the room exists, so showing the chart
          // raises the event twice.
          this.UpdateClockTime();
        }
        else
        {
          this.m_Chart.Visible = false;
          this.m_ButtonInsertPoints.Visible = false;
          this.Height = 30;
          this.m_ButtonVisibility.Text = IL.ChartHiddenText;
        }

        TMRoom room = MyApp.Project.GetRoomByID(this.m_RoomID);

        if (room != null)
        {
          foreach (RoomTimeline timeline in room.Timelines)
          {
            if (timeline.TimelineID == this.m_TimelineID)
            {
              timeline.Disabled = !value;
              break;
            }
          }
        }

        // Raised for both showing and hiding so a container can relayout its timeline elements.
        this.FireVisibleChange(this, new EventArgs());
      }
    }

    /// <summary>
    /// Gets or sets the chart height.
    /// </summary>
    /// <value>The chart height.</value>
    public int ChartHeight
    {
      get
      {
        return this.m_ChartHeight;
      }
      set
      {
        this.m_ChartHeight = value;
      }
    }

    /// <summary>
    /// Gets or sets the width.
    /// </summary>
    /// <value>The width.</value>
    public int Widht
    {
      get
      {
        return this.m_Width;
      }
      set
      {
        this.m_Width = value;
      }
    }

    /// <summary>
    /// Gets or sets the working time from.
    /// </summary>
    /// <value>From.</value>
    public TimeSpan WorkingTimeFrom
    {
      // WorkingTime and PlayableTime getters re-read the chart and refresh the backing field, so
      // values changed on the chart directly are still returned.
      get
      {
        this.m_WorkingTimeFrom = this.m_Chart.WorkingTimeFrom;
        return this.m_WorkingTimeFrom;
      }
      set
      {
        this.m_WorkingTimeFrom = value;
        this.m_Chart.WorkingTimeFrom = this.m_WorkingTimeFrom;
      }
    }

    /// <summary>
    /// Gets or sets the working time to.
    /// </summary>
    /// <value>To.</value>
    public TimeSpan WorkingTimeTo
    {
      get
      {
        this.m_WorkingTimeTo = this.m_Chart.WorkingTimeTo;
        return this.m_WorkingTimeTo;
      }
      set
      {
        this.m_WorkingTimeTo = value;
        this.m_Chart.WorkingTimeTo = this.m_WorkingTimeTo;
      }
    }

    /// <summary>
    /// Gets or sets the playable time from.
    /// </summary>
    /// <value>From.</value>
    public TimeSpan PlayableTimeFrom
    {
      get
      {
        this.m_PlayableTimeFrom = this.m_Chart.PlayableFrameFrom;
        return this.m_PlayableTimeFrom;
      }
      set
      {
        this.m_PlayableTimeFrom = value;
        this.m_Chart.PlayableFrameFrom = this.m_PlayableTimeFrom;
      }
    }

    /// <summary>
    /// Gets or sets the playable time to.
    /// </summary>
    /// <value>To.</value>
    public TimeSpan PlayableTimeTo
    {
      get
      {
        this.m_PlayableTimeTo = this.m_Chart.PlayableFrameTo;
        return this.m_PlayableTimeTo;
      }
      set
      {
        this.m_PlayableTimeTo = value;
        this.m_Chart.PlayableFrameTo = this.m_PlayableTimeTo;
      }
    }
    #endregion

    #region Events Fireres

    /// <summary>
    /// Occurs when [selected changed].
    /// </summary>
    public event EventHandler<TimelineElementEventArgs> SelectedChanged;

    /// <summary>
    /// Fires the selected state.
    /// </summary>
    private void FireSelectedChanged(object sender, TimelineElementEventArgs e)
    {
      // The event is raised only when at least one handler is attached; the same check guards the
      // other three events.
      if (this.SelectedChanged != null)
      {
        this.SelectedChanged(sender, e);
      }
    }

    /// <summary>
    /// Occurs when [enabled change].
    /// </summary>
    public event EventHandler<TimelineElementEventArgs> EnabledChange;

    /// <summary>
    /// Fires the enabled change.
    /// </summary>
    private void FireEnabledChange(object sender, TimelineElementEventArgs e)
    {
      if (this.EnabledChange != null)
      {
        this.EnabledChange(sender, e);
      }
    }

    /// <summary>
    /// Occurs when [visible change].
    /// </summary>
    public event EventHandler VisibleChange;

    /// <summary>
    /// Fires the visible change.
    /// </summary>
    private void FireVisibleChange(object sender, EventArgs e)
    {
      if (this.VisibleChange != null)
      {
        this.VisibleChange(sender, e);
      }
    }

    /// <summary>
    /// Occurs when the settings button has been clicked.
    /// </summary>
    public event EventHandler<EventArgs> SettingsClicked;

    /// <summary>
    /// Fires the settings clicked event.
    /// </summary>
    private void FireSettingsClicked()
    {
      if (this.SettingsClicked != null)
      {
        this.SettingsClicked(this, new EventArgs());
      }
    }

    #endregion

    #region Other Events Methods

    /// <summary>
    /// Indicates that the timeline has been selected.
    /// </summary>
    private void TimelineElement_MouseDown(object sender, MouseEventArgs e)
    {
      // Every MouseDown on the control or a wired child, with any button, reports this element as
      // selected.
      this.FireSelectedChanged(this, new TimelineElementEventArgs(this.m_RoomID,
        this.m_TimelineID));
    }

    /// <summary>
    /// Changes the reading-only mode.
    /// </summary>
    public void ChangeReadOnly(bool vl = true)
    {
      // Writes the chart directly; the ReadonlyMode getter picks up the new value.
      this.Chart.ReadonlyMode = vl;
    }

    /// <summary>
    /// Updates whether the timeline is dimmable.
    /// </summary>
    private void UpdateTimelineDimmable(object sender, TimelineEventArgs e)
    {
      // Dimmable is recomputed by the project for this timeline ID only.
      if (e.TimelineID == this.m_TimelineID)
      {
        this.Chart.Dimmable = MyApp.Project.IsDimmable(e.TimelineID);
      }
    }

    /// <summary>
    /// Called when [room changed].
    /// </summary>
    private void RoomModified(object sender, RoomEventArgs e)
    {
      // Ignored while resetChart is set during a user edit. For this room and timeline the points
      // are patched in place; the lock icon and flag are refreshed for every room's event that
      // gets past the flag.
      if (!this.resetChart)
      {
        if (e.RoomID == this.m_RoomID)
        {
          if (e.TimelineID == this.m_TimelineID)
          {
            this.UpdateChartChanged();
            this.Update();
          }
        }

        if (this.m_Chart.IsLockedTimeline(this.m_Chart.ChartList))
        {
          this.m_IsMultiTimelineLocked = true;
          this.m_LockMultiTimeline.Appearance.ImageBackground = (Bitmap)Image_3.P();
        }
        else
        {
          this.m_IsMultiTimelineLocked = false;
          this.m_LockMultiTimeline.Appearance.ImageBackground = (Bitmap)Image_2.P();
        }
      }
    }

    /// <summary>
    /// Called when [frame changed].
    /// </summary>
    private void FrameModified(object sender, TimelineElementEventArgs e)
    {
      // A frame change rebuilds the item completely, so any selection or marks on the old points
      // are dropped.
      if (!this.resetChart)
      {
        if (e.RoomID == this.m_RoomID)
        {
          if (e.TimelineID == this.m_TimelineID)
          {
            this.UpdateChartTime();
            this.Update();
          }
        }
      }
    }

    /// <summary>
    /// Selects the point at the current frame or inserts a new one.
    /// </summary>
    private void KeyFrameRequested(object sender, TimelineElementEventArgs e)
    {
      // Selects the point at the room's current frame, or inserts one there when none exists, then
      // patches the chart so the marks stay on the same point objects.
      if (e.RoomID == this.m_RoomID)
      {
        if (e.TimelineID == this.m_TimelineID)
        {
          TMRoom room = MyApp.Project.GetRoomByID(this.m_RoomID);
          bool hasPoint = false;

          if (this.m_Chart.ChartList.Count > 0)
          {
            foreach (ChartPoint p in this.m_Chart.ChartList[0].Points)
            {
              // The first point that is already selected, or lies within one second (1/3600 hour,
              // about 0.000278) of the current frame, is taken; a frame of 10:00:00.5 matches a
              // point at 10:00:00.
              if (p.Select || (room != null && Math.Abs(p.X - room.CurrentFrame.TotalHours) <
                TimeSpan.FromSeconds(1).TotalHours))
              {
                hasPoint = true;
                p.Select = true;
                p.Marked = true;

                // A locked point is unselected and the search stops; hasPoint is already true, so
                // no new point is inserted either.
                if (p.Locked)
                {
                  p.Select = false;
                  p.Marked = false;
                  break;
                }

                // A point at hour 0 or 24 selects every point at either end and gives them all its
                // intensity, so both ends of the day carry the same value.
                if (p.X == 0 || p.X == 24)
                {
                  foreach (ChartPoint p2 in this.m_Chart.ChartList[0].Points)
                  {
                    if (p2.X == 0 || p2.X == 24)
                    {
                      p2.Marked = true;
                      p2.Select = true;
                      p2.Y = p.Y;
                    }
                  }
                }

                MyApp.Controller.SelectFrame(e.RoomID, e.TimelineID, p.Id);
                break;
              }
            }
          }

          // No point matched: a point is inserted at the current play time using the intensity and
          // colour of the nearest stored point.
          if (!hasPoint)
          {
            TimelineMarkedPoint nearestPoint = MyApp.Controller.NearestPointInTimeline(this.m_RoomID,
              this.m_TimelineID);

            this.m_InsertedPointID = MyApp.Controller.InsertPoint(this.m_RoomID, this.m_TimelineID,
              MyApp.Controller.CurrentPlayTime(this.m_RoomID), nearestPoint.Intensity,
              nearestPoint.ColorValues);

            // The returned ID is marked only if the chart already holds a point with that ID when
            // this loop runs.
            foreach (ChartPoint p in this.m_Chart.ChartList[0].Points)
            {
              if (p.Id == this.m_InsertedPointID)
              {
                p.Marked = true;
                p.Select = true;
              }
            }
          }

          this.UpdateChartChanged();
          this.Update();
        }
      }
    }

    /// <summary>
    /// Called when [chart changed].
    /// </summary>
    private void ChartChanged(object sender, EventArgs e)
    {
      // The flag stays set until the diff, repaint and lock refresh are done, which keeps
      // RoomModified and FrameModified from rebuilding the chart while its edit is being stored.
      this.resetChart = true;
      this.UpdateChartIfChanged();
      this.Update();

      if (this.m_Chart.IsLockedTimeline(this.m_Chart.ChartList))
      {
        this.m_IsMultiTimelineLocked = true;
        this.m_LockMultiTimeline.Appearance.ImageBackground = (Bitmap)Image_3.P();
      }
      else
      {
        this.m_IsMultiTimelineLocked = false;
        this.m_LockMultiTimeline.Appearance.ImageBackground = (Bitmap)Image_2.P();
      }

      this.m_Chart.Refresh();
      this.resetChart = false;
    }

    /// <summary>
    /// Called when [point selected].
    /// </summary>
    private void PointSelected(object sender, SelectPointEventArgs e)
    {
      // Moves the room's playhead to the time of the point the user selected on the chart.
      MyApp.Controller.JumpToTime(this.m_RoomID, e.Time);
    }

    /// <summary>
    /// Called when [resize timeline].
    /// </summary>
    private void OnResizeTimeline(object sender, EventArgs e)
    {
      // The chart is kept 15 pixels narrower than the control, e.g. a 400-pixel control gets a
      // 385-pixel chart.
      int width = this.Width - 15;
      this.m_Chart.Width = width;
    }

    /// <summary>
    /// Refreshes the display.
    /// </summary>
    public void RefreshDisplay(TimeSpan toTime)
    {
      // Does nothing when the play time did not change. Otherwise selected or marked points whose
      // time, rounded to whole seconds, differs from the new time are cleared, unless a drag is in
      // progress.
      if (this.m_Chart.PlayTime != toTime)
      {
        this.m_Chart.PlayTime = toTime;

        if (!this.m_Chart.MouseIsDownMoved)
        {
          if (this.m_Chart.ChartList.Count > 0)
          {
            foreach (ChartPoint p in this.m_Chart.ChartList[0].Points)
            {
              if (p.Select || p.Marked)
              {
                // Same rounding as in UpdateChartIfChanged: X = 13.25 gives h = 13, s = 47700,
                // minutes = 15, s = 0, so 13:15:00. A toTime with a fractional second never
                // matches, so every selected point is cleared.
                int h = (int)(float)p.X;
                int s = (int)Math.Round(((float)p.X * 3600), 0);
                int minutes = (int)((s - (h * 3600)) / 60);
                s = s - (h * 3600) - (minutes * 60);

                TimeSpan x = new TimeSpan(h, minutes, s);

                if (x != toTime)
                {
                  p.Select = false;
                  p.Marked = false;
                }
              }
            }
          }
        }

        this.m_Chart.Refresh();
      }
    }

    private void ButtonChangeVisiblity_Click(object sender, EventArgs e)
    {
      // Toggling goes through ChartVisible so the room's Disabled flag and VisibleChange stay in
      // step with the button.
      this.ChartVisible = !this.ChartVisible;
    }

    /// <summary>
    /// The clock settings of the project have changed.
    /// </summary>
    private void Project_ProjectSettingsChanged(object sender, EventArgs e)
    {
      // Clock and chart settings can change the axis, size and grids, so they are all recomputed.
      this.UpdateClockTime();
    }

    /// <summary>
    /// Updates the clock time.
    /// </summary>
    public void UpdateClockTime()
    {
      // Recomputes size, axis range, working and playable time and grids from the room, then
      // rebuilds the points and raises VisibleChange. Nothing happens when the room lookup fails.
      TMRoom room = MyApp.Project.GetRoomByID(this.m_RoomID);
      ProjectRoom projectRoom = MyApp.Project.GetProjectRoomByID(MyApp.Project.GetAncestorID(
        this.m_RoomID, NodeType.Room));

      if (room != null)
      {
        // A zero percentage is replaced with 100 and written back into the room's chart settings.
        if (room.Chart.SettingsHeight == 0)
        {
          room.Chart.SettingsHeight = 100;
        }

        if (room.Chart.SettingsWidth == 0)
        {
          room.Chart.SettingsWidth = 100;
        }

        // For SettingsHeight 50 the control height is round(0.5 * 160) = 80 pixels.
        this.m_ChartHeight = (int)Math.Round((float)((room.Chart.SettingsHeight / 100.0f) * DefaultChartHeight), 0);

        int width;

        if (this.Parent != null)
        {
          // The width basis is the parent's client width but never under MinimumWidth; with a
          // 1000-pixel parent and SettingsWidth 80 the control becomes round(0.8 * 1000) = 800
          // pixels.
          width = Math.Max(this.Parent.ClientSize.Width, MinimumWidth);
        }
        else
        {
          width = MinimumWidth;
        }

        this.m_Width = (int)Math.Round((float)((room.Chart.SettingsWidth / 100.0f) * width), 0);

        this.Width = this.m_Width;

        if (this.m_ShowTop)
        {
          this.Height = this.m_ChartHeight;
        }
        else
        {
          this.Height = 30;
        }

        // The chart fills the height below a 38-pixel header, e.g. 160 gives 122; at 38 or less
        // the chart keeps its previous height.
        if (this.Height > 38)
        {
          this.m_Chart.Height = (int)(this.Height - (38));
        }

        // Absolute clock: 0 to 24 for a full day, otherwise the clock's TimeFrom..TimeTo in hours;
        // any other mode runs from 0 to the clock's duration, e.g. 90 minutes gives 0 to 1.5.
        if (projectRoom.Clock.Mode == ClockMode.Absolute)
        {
          if (room.Chart.FullDay)
          {
            this.m_Chart.MinX = 0;
            this.m_Chart.MaxX = 24;
          }
          else
          {
            this.m_Chart.MinX = (float)projectRoom.Clock.TimeFrom.TotalHours;
            this.m_Chart.MaxX = (float)projectRoom.Clock.TimeTo.TotalHours;
          }
        }
        else
        {
          this.m_Chart.MinX = 0;
          this.m_Chart.MaxX = (float)projectRoom.Clock.Duration.TotalHours;
        }

        // Going through the property setters keeps the backing fields in step with the chart.
        this.WorkingTimeFrom = room.Chart.ClockTimesFrom;
        this.WorkingTimeTo = room.Chart.ClockTimesTo;
        // The playable frame is the working time, as in UpdateClockTimeOption.
        this.PlayableTimeFrom = room.Chart.ClockTimesFrom;
        this.PlayableTimeTo = room.Chart.ClockTimesTo;

        // Display and snap grids are copied from the room; TimelineSettingsChanged copies only the
        // display grids back.
        this.m_Chart.DisplayTimelineGrid = room.Chart.DisplayTimelineGrid;
        this.m_Chart.DisplayIntensityGrid = room.Chart.DisplayIntensityGrid;

        this.m_Chart.SnapTimelineGrid = room.Chart.SnapTimelineGrid;
        this.m_Chart.SnapIntensityGrid = room.Chart.SnapIntensityGrid;

        // Runs after MinX and MaxX are set, because the rebuilt item copies the chart's current
        // range.
        this.UpdateChartTime();
        this.FireVisibleChange(this, new EventArgs());
      }
    }

    /// <summary>
    /// Updates the clock time with the given minimal width.
    /// </summary>
    public void UpdateClockTimeOption(int minWidth)
    {
      // Same computation as UpdateClockTime but with the caller's width instead of the parent's
      // client width, and without raising VisibleChange.
      TMRoom room = MyApp.Project.GetRoomByID(this.m_RoomID);
      ProjectRoom projectRoom = MyApp.Project.GetProjectRoomByID(MyApp.Project.GetAncestorID(
        this.m_RoomID, NodeType.Room));

      if (room != null)
      {
        if (room.Chart.SettingsHeight == 0)
        {
          room.Chart.SettingsHeight = 100;
        }

        if (room.Chart.SettingsWidth == 0)
        {
          room.Chart.SettingsWidth = 100;
        }

        this.m_ChartHeight = (int)Math.Round((float)((room.Chart.SettingsHeight / 100.0f) * DefaultChartHeight), 0);

        int width;

        if (this.Parent != null)
        {
          // With a parent the basis is max(minWidth, 240), e.g. 180 becomes 240; without one it is
          // 240 whatever minWidth is.
          width = Math.Max(minWidth, MinimumWidth);
        }
        else
        {
          width = MinimumWidth;
        }

        this.m_Width = (int)Math.Round((float)((room.Chart.SettingsWidth / 100.0f) * width), 0);

        this.Width = this.m_Width;

        if (this.m_ShowTop)
        {
          this.Height = this.m_ChartHeight;
        }
        else
        {
          this.Height = 30;
        }

        if (this.Height > 38)
        {
          this.m_Chart.Height = (int)(this.Height - (38));
        }

        if (projectRoom.Clock.Mode == ClockMode.Absolute)
        {
          if (room.Chart.FullDay)
          {
            this.m_Chart.MinX = 0;
            this.m_Chart.MaxX = 24;
          }
          else
          {
            this.m_Chart.MinX = (float)projectRoom.Clock.TimeFrom.TotalHours;
            this.m_Chart.MaxX = (float)projectRoom.Clock.TimeTo.TotalHours;
          }
        }
        else
        {
          this.m_Chart.MinX = 0;
          this.m_Chart.MaxX = (float)projectRoom.Clock.Duration.TotalHours;
        }

        this.WorkingTimeFrom = room.Chart.ClockTimesFrom;
        this.WorkingTimeTo = room.Chart.ClockTimesTo;
        this.PlayableTimeFrom = room.Chart.ClockTimesFrom;
        this.PlayableTimeTo = room.Chart.ClockTimesTo;

        this.m_Chart.DisplayTimelineGrid = room.Chart.DisplayTimelineGrid;
        this.m_Chart.DisplayIntensityGrid = room.Chart.DisplayIntensityGrid;

        this.m_Chart.SnapTimelineGrid = room.Chart.SnapTimelineGrid;
        this.m_Chart.SnapIntensityGrid = room.Chart.SnapIntensityGrid;

        // The rebuild comes last, after the axis range it copies into the new item has been set.
        this.UpdateChartTime();
      }
    }

    /// <summary>
    /// Called when chart setting have been changed.
    /// </summary>
    private void TimelineSettingsChanged(object sender, EventArgs e)
    {
      // Stores the chart's display grids in the room and flags the project as modified; the snap
      // grids are not written back here.
      TMRoom room = MyApp.Project.GetRoomByID(this.m_RoomID);

      if (room != null)
      {
        room.Chart.DisplayTimelineGrid = this.m_Chart.DisplayTimelineGrid;
        room.Chart.DisplayIntensityGrid = this.m_Chart.DisplayIntensityGrid;
        MyApp.Project.SetProjectModified(this.m_RoomID);
      }
    }

    /// <summary>
    /// Display image of timeline on top
    /// </summary>
    /// <param name="image">image to display</param>
    /// <param name="top">new top</param>
    internal void DisplayLuminaireOnTop(Bitmap image, int top)
    {
      // Renders the name label into the given bitmap at the label's own position moved down by top
      // pixels, using Control.DrawToBitmap.
      this.m_Name.DrawToBitmap(image, new Rectangle(this.m_Name.Left, this.m_Name.Top + top, this.m_Name.Width,
        this.m_Name.Height));
    }

    private void ButtonSetPoints_Click(object sender, EventArgs e)
    {
      // The public ButtonClickSetPoints lets code outside the control toggle insertion the same
      // way the button does.
      this.ButtonClickSetPoints();
    }

    /// <summary>
    /// Handles the Click event of the ButtonSetPoints_Click control.
    /// </summary>
    public void ButtonClickSetPoints()
    {
      // Toggles insertion and reapplies both button images and the chart flags.
      this.m_InsertPointProcessing = !this.m_InsertPointProcessing;
      this.UpdateUserControl();
    }

    /// <summary>
    /// Handles the Click event of the ButtonLockTimeline_Click control.
    /// </summary>
    private void ButtonLockTimeline_Click(object sender, System.EventArgs e)
    {
      this.ButtonLockTimelineFunc();
    }

    /// <summary>
    /// Update user control when button store/insert points checked or unchecked
    /// </summary>
    private void UpdateUserControl()
    {
      // Sets both button images from the two flags and pushes them to the chart. Insert and
      // left-click-add are on only when insertion is on and the timeline is unlocked; insertion on
      // while locked gives both false, and TimelineLocked follows the lock flag.
      if (this.m_InsertPointProcessing)
      {
        this.m_ButtonInsertPoints.Appearance.ImageBackground = (Bitmap)Image_9.P();
      }
      else 
      {
        this.m_ButtonInsertPoints.Appearance.ImageBackground = (Bitmap)Image_7.P();
      }
      
      this.m_LockMultiTimeline.Appearance.ImageBackground = this.m_IsMultiTimelineLocked
        ? (Bitmap)Image_3.P()
        : (Bitmap)Image_2.P();
      
      this.m_Chart.InsertPointProcessing = (this.m_InsertPointProcessing && !m_IsMultiTimelineLocked);
      this.m_Chart.LeftClickAddPoint = (this.m_InsertPointProcessing && !m_IsMultiTimelineLocked);
      this.m_Chart.TimelineLocked = m_IsMultiTimelineLocked;
    }

    /// <summary>
    /// Handles the mouse click event of the Button Lock Timeline control.
    /// </summary>
    public void ButtonLockTimelineFunc()
    {
      // Toggles the lock flag and applies it through UpdateUserControl, which also turns off point
      // insertion on the chart while locked.
      this.m_IsMultiTimelineLocked = !this.m_IsMultiTimelineLocked;
      this.UpdateUserControl();
    }

    private void ButtonSettings_Click(object sender, EventArgs e)
    {
      // The click is only forwarded as SettingsClicked; whatever settings view opens is left to
      // the event's handler.
      this.FireSettingsClicked();
    }

    private void ButtonSettings_Enter(object sender, System.EventArgs e)
    { 
    }

    #endregion
  }
}
