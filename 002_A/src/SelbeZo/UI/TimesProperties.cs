/*
 * Shows the time points of one time-settings entry as a list of rows between a start row and an
 * end row, each with a label and a time picker. ShowTimes and ShowSceneTimes set the ids and the
 * display mode, and then RefreshContent either rewrites the existing rows in place or rebuilds
 * them when the point count or the mode has changed. In Times mode the pickers are editable, and
 * each value is committed on Leave only if IsValidRange accepts it; otherwise the picker is reset.
 * In the two scene modes the pickers are disabled, and each row instead gets an option button or a
 * check box whose changes go to SceneTimeCommands. ProjectData events trigger refreshes, and
 * m_updating keeps the selection handlers quiet while code writes values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
namespace SelbeZo.UI
{
  public partial class TimesProperties : UserControl, ILanguageListener
  {
    /// <summary>
    /// Controls for one time point. OptionSet is created only in StaticScene mode and CheckEditor
    /// only in DynamicScene mode, so the other one stays null.
    /// </summary>
    private sealed class TimeRow
    {
      /// <summary>
      /// Id of the TimePoint this row shows. The handlers use it to find the point. It is rewritten
      /// on an in-place refresh because rows are matched to points by position.
      /// </summary>
      public int PointId;
      public Infragistics.Win.Misc.UltraLabel Label;
      public System.Windows.Forms.Panel Panel;
      public SelbeZo.Controls.TimeSpanPicker24h Picker;
      public Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckEditor;
      public Infragistics.Win.UltraWinEditors.UltraOptionSet OptionSet;
    }
    #region Settings
    /// <summary>
    /// Decides whether the pickers are editable and which selection control, if any, each row gets.
    /// </summary>
    private enum Mode
    {
      Times,
      StaticScene,
      DynamicScene
    }
    #endregion
    #region Controls
    private System.ComponentModel.IContainer components;
    private Infragistics.Win.UltraWinScrollBar.UltraScrollBar m_scrollBarHorizontal;
    private Infragistics.Win.UltraWinScrollBar.UltraScrollBar m_scrollbarVertical;
    private Infragistics.Win.Misc.UltraLabel lblTitle;
    private System.Windows.Forms.Panel m_pnlContentHolder;
    private System.Windows.Forms.Panel m_pnlContent;
    private System.Windows.Forms.Panel m_pnlTimeEnd;
    private SelbeZo.Controls.TimeSpanPicker24h m_dtpTimeEnd;
    private System.Windows.Forms.Panel m_pnlTimesIndicator;
    private SelbeZo.Controls.TimeSpanPicker24h m_dtpTimeStart;
    private Infragistics.Win.Misc.UltraLabel lblTimeEnd;
    private Infragistics.Win.Misc.UltraLabel lblTimeStart;
    private Infragistics.Win.Misc.UltraLabel m_lblRemains;
    private Infragistics.Win.Misc.UltraLabel lblHeaderName;
    private Infragistics.Win.Misc.UltraLabel lblHeaderTime;
    private System.Windows.Forms.Panel m_pnlOverride;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkOverride;
    private Infragistics.Win.Misc.UltraLabel lblEventTime;
    private Infragistics.Win.Misc.UltraLabel lblOV;
    #endregion
    #region Properties
    /// <summary>
    /// Kept in the same order as times.Points. RefreshSelection and ProjectData_TimePointChanged
    /// index it by position, so its count must match the point count.
    /// </summary>
    List<TimeRow> m_rows = new List<TimeRow>();
    int m_timesId;
    int m_nodeId;
    /// <summary>
    /// Set while UpdateRow writes option or check values, so that OptionSet_ValueChanged and
    /// CheckEditor_CheckedChanged do not send those values back as commands.
    /// </summary>
    bool m_updating;
    Mode m_mode;
    /// <summary>
    /// Mode the current rows were built for. Together with the row count, it decides whether
    /// RefreshContent can reuse the rows.
    /// </summary>
    Mode m_lastMode;
    ScrollableContentHelper m_scrollHelper;
    #endregion
    #region Methods
    public TimesProperties()
    {
      InitializeComponent();
      // The helper scrolls the content holder with both scroll bars under the title. The control
      // never becomes narrower than 230 pixels.
      m_scrollHelper = new ScrollableContentHelper(this, m_pnlContentHolder, m_scrollBarHorizontal, 
                         m_scrollbarVertical, lblTitle);
      m_scrollHelper.MinimumWidth = 230;
    }
    #region Protected methods
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion
    #region Designer
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimesProperties));
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
      m_scrollBarHorizontal = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
      m_scrollbarVertical = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
      lblTitle = new Infragistics.Win.Misc.UltraLabel();
      m_pnlContentHolder = new System.Windows.Forms.Panel();
      m_pnlContent = new System.Windows.Forms.Panel();
      m_pnlTimeEnd = new System.Windows.Forms.Panel();
      m_dtpTimeEnd = TimeSpanPickerFactory.Create();
      m_pnlTimesIndicator = new System.Windows.Forms.Panel();
      m_dtpTimeStart = TimeSpanPickerFactory.Create();
      lblTimeEnd = new Infragistics.Win.Misc.UltraLabel();
      lblTimeStart = new Infragistics.Win.Misc.UltraLabel();
      m_lblRemains = new Infragistics.Win.Misc.UltraLabel();
      lblHeaderName = new Infragistics.Win.Misc.UltraLabel();
      lblHeaderTime = new Infragistics.Win.Misc.UltraLabel();
      m_pnlOverride = new System.Windows.Forms.Panel();
      chkOverride = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      lblEventTime = new Infragistics.Win.Misc.UltraLabel();
      lblOV = new Infragistics.Win.Misc.UltraLabel();
      m_pnlContentHolder.SuspendLayout();
      m_pnlContent.SuspendLayout();
      m_pnlTimeEnd.SuspendLayout();
      m_pnlTimesIndicator.SuspendLayout();
      m_pnlOverride.SuspendLayout();
      SuspendLayout();
      // 
      // m_scrollBarHorizontal
      // 
      resources.ApplyResources(m_scrollBarHorizontal, "m_scrollBarHorizontal");
      m_scrollBarHorizontal.Name = "m_scrollBarHorizontal";
      m_scrollBarHorizontal.NonAutoSize = new System.Drawing.Size(80, 16);
      // 
      // m_scrollbarVertical
      // 
      resources.ApplyResources(m_scrollbarVertical, "m_scrollbarVertical");
      m_scrollbarVertical.Name = "m_scrollbarVertical";
      m_scrollbarVertical.NonAutoSize = new System.Drawing.Size(80, 16);
      // 
      // lblTitle
      // 
      resources.ApplyResources(lblTitle, "lblTitle");
      lblTitle.Name = "lblTitle";
      // 
      // m_pnlContentHolder
      // 
      m_pnlContentHolder.Controls.Add(m_pnlContent);
      m_pnlContentHolder.Controls.Add(m_pnlOverride);
      resources.ApplyResources(m_pnlContentHolder, "m_pnlContentHolder");
      m_pnlContentHolder.Name = "m_pnlContentHolder";
      // 
      // m_pnlContent
      // 
      m_pnlContent.Controls.Add(m_pnlTimeEnd);
      m_pnlContent.Controls.Add(m_pnlTimesIndicator);
      m_pnlContent.Controls.Add(lblTimeEnd);
      m_pnlContent.Controls.Add(lblTimeStart);
      m_pnlContent.Controls.Add(m_lblRemains);
      m_pnlContent.Controls.Add(lblHeaderName);
      m_pnlContent.Controls.Add(lblHeaderTime);
      resources.ApplyResources(m_pnlContent, "m_pnlContent");
      m_pnlContent.Name = "m_pnlContent";
      // 
      // m_pnlTimeEnd
      // 
      resources.ApplyResources(m_pnlTimeEnd, "m_pnlTimeEnd");
      m_pnlTimeEnd.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
      m_pnlTimeEnd.Controls.Add(m_dtpTimeEnd);
      m_pnlTimeEnd.Name = "m_pnlTimeEnd";
      // 
      // m_dtpTimeEnd
      // 
      appearance1.BackColorDisabled = System.Drawing.Color.Transparent;
      appearance1.BorderColor = System.Drawing.Color.Gray;
      m_dtpTimeEnd.Appearance = appearance1;
      m_dtpTimeEnd.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
      m_dtpTimeEnd.InputMask = "hh:mm";
      resources.ApplyResources(m_dtpTimeEnd, "m_dtpTimeEnd");
      m_dtpTimeEnd.MaxTime = TimeSpan.Parse("23:59");
      m_dtpTimeEnd.MinTime = TimeSpan.Parse("00:00");
      m_dtpTimeEnd.Name = "m_dtpTimeEnd";
      m_dtpTimeEnd.PromptChar = ' ';
      m_dtpTimeEnd.Format = SelbeZo.Controls.TimeSpanPicker24h.DisplayFormat.HoursMinutes;
      m_dtpTimeEnd.Time = TimeSpan.Parse("00:00");
      m_dtpTimeEnd.UseAppStyling = false;
      m_dtpTimeEnd.UseFlatMode = DefaultableBoolean.True;
      m_dtpTimeEnd.UseOsThemes = DefaultableBoolean.False;
      // 
      // m_pnlTimesIndicator
      // 
      resources.ApplyResources(m_pnlTimesIndicator, "m_pnlTimesIndicator");
      m_pnlTimesIndicator.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
      m_pnlTimesIndicator.Controls.Add(m_dtpTimeStart);
      m_pnlTimesIndicator.Name = "m_pnlTimesIndicator";
      // 
      // m_dtpTimeStart
      // 
      appearance2.BackColorDisabled = System.Drawing.Color.Transparent;
      appearance2.BorderColor = System.Drawing.Color.Gray;
      m_dtpTimeStart.Appearance = appearance2;
      m_dtpTimeStart.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
      m_dtpTimeStart.InputMask = "hh:mm";
      resources.ApplyResources(m_dtpTimeStart, "m_dtpTimeStart");
      m_dtpTimeStart.MaxTime = TimeSpan.Parse("23:59");
      m_dtpTimeStart.MinTime = TimeSpan.Parse("00:00");
      m_dtpTimeStart.Name = "m_dtpTimeStart";
      m_dtpTimeStart.PromptChar = ' ';
      m_dtpTimeStart.Format = SelbeZo.Controls.TimeSpanPicker24h.DisplayFormat.HoursMinutes;
      m_dtpTimeStart.Time = TimeSpan.Parse("00:00");
      m_dtpTimeStart.UseAppStyling = false;
      m_dtpTimeStart.UseFlatMode = DefaultableBoolean.True;
      m_dtpTimeStart.UseOsThemes = DefaultableBoolean.False;
      // 
      // lblTimeEnd
      // 
      appearance3.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
      resources.ApplyResources(appearance3, "appearance3");
      lblTimeEnd.Appearance = appearance3;
      resources.ApplyResources(lblTimeEnd, "lblTimeEnd");
      lblTimeEnd.Name = "lblTimeEnd";
      lblTimeEnd.UseAppStyling = false;
      // 
      // lblTimeStart
      // 
      appearance4.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
      resources.ApplyResources(appearance4, "appearance4");
      lblTimeStart.Appearance = appearance4;
      resources.ApplyResources(lblTimeStart, "lblTimeStart");
      lblTimeStart.Name = "lblTimeStart";
      lblTimeStart.UseAppStyling = false;
      // 
      // m_lblRemains
      // 
      appearance5.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
      m_lblRemains.Appearance = appearance5;
      resources.ApplyResources(m_lblRemains, "m_lblRemains");
      m_lblRemains.Name = "m_lblRemains";
      m_lblRemains.UseAppStyling = false;
      // 
      // lblHeaderName
      // 
      resources.ApplyResources(lblHeaderName, "lblHeaderName");
      appearance6.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
      resources.ApplyResources(appearance6, "appearance6");
      lblHeaderName.Appearance = appearance6;
      lblHeaderName.Name = "lblHeaderName";
      lblHeaderName.UseAppStyling = false;
      // 
      // lblHeaderTime
      // 
      appearance7.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
      resources.ApplyResources(appearance7, "appearance7");
      lblHeaderTime.Appearance = appearance7;
      resources.ApplyResources(lblHeaderTime, "lblHeaderTime");
      lblHeaderTime.Name = "lblHeaderTime";
      lblHeaderTime.UseAppStyling = false;
      // 
      // m_pnlOverride
      // 
      m_pnlOverride.Controls.Add(chkOverride);
      m_pnlOverride.Controls.Add(lblEventTime);
      m_pnlOverride.Controls.Add(lblOV);
      resources.ApplyResources(m_pnlOverride, "m_pnlOverride");
      m_pnlOverride.Name = "m_pnlOverride";
      // 
      // chkOverride
      // 
      appearance8.Image = ResourceImages.GetOverrideOff();
      appearance8.ImageHAlign = HAlign.Left;
      appearance8.ImageVAlign = VAlign.Middle;
      chkOverride.Appearance = appearance8;
      appearance9.Image = ResourceImages.GetOverrideOn();
      chkOverride.CheckedAppearance = appearance9;
      resources.ApplyResources(chkOverride, "chkOverride");
      chkOverride.Name = "chkOverride";
      chkOverride.Style = EditCheckStyle.Button;
      chkOverride.UseAppStyling = false;
      chkOverride.UseFlatMode = DefaultableBoolean.True;
      chkOverride.UseOsThemes = DefaultableBoolean.False;
      chkOverride.CheckedChanged += new EventHandler(chkOverride_CheckedChanged);
      // 
      // lblEventTime
      // 
      resources.ApplyResources(lblEventTime, "lblEventTime");
      lblEventTime.Name = "lblEventTime";
      // 
      // lblOV
      // 
      resources.ApplyResources(lblOV, "lblOV");
      lblOV.Name = "lblOV";
      // 
      // TimesProperties
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(m_pnlContentHolder);
      Controls.Add(lblTitle);
      Controls.Add(m_scrollbarVertical);
      Controls.Add(m_scrollBarHorizontal);
      Name = "TimesProperties";
      m_pnlContentHolder.ResumeLayout(false);
      m_pnlContent.ResumeLayout(false);
      m_pnlContent.PerformLayout();
      m_pnlTimeEnd.ResumeLayout(false);
      m_pnlTimeEnd.PerformLayout();
      m_pnlTimesIndicator.ResumeLayout(false);
      m_pnlTimesIndicator.PerformLayout();
      m_pnlOverride.ResumeLayout(false);
      m_pnlOverride.PerformLayout();
      ResumeLayout(false);
    }
    #endregion
    #region Events
    /// <summary>
    /// The ProjectData subscriptions are skipped in design mode, so the designer never touches
    /// ProjectData.Instance.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (!UiHelper.IsDesignMode())
      {
        ProjectData.Instance.TimePointChanged += new EventHandler<TimePointChangedEventArgs>(ProjectData_TimePointChanged);
        ProjectData.Instance.TimesChanged += new EventHandler<TimesChangedEventArgs>(ProjectData_TimesChanged);
      }
    }
    #endregion
    #region Public methods
    /// <summary>
    /// A node id of 0 marks that no scene node belongs to this view.
    /// </summary>
    public void ShowTimes(int timesId)
    {
      m_nodeId = 0;
      m_timesId = timesId;
      m_mode = Mode.Times;
      RefreshContent();
    }
    /// <summary>
    /// Only a StaticScene node gets static mode. Every other node type is shown as a dynamic scene.
    /// </summary>
    public void ShowSceneTimes(int nodeId, int timesId)
    {
      m_nodeId = nodeId;
      m_timesId = timesId;
      if (ProjectData.Instance.GetNodeType(nodeId) == SelbeZo.Data.NodeType.StaticScene)
      {
        m_mode = Mode.StaticScene;
      }
      else
      {
        m_mode = Mode.DynamicScene;
      }
      RefreshContent();
    }
    /// <summary>
    /// Resets only the ids. The rows and their values stay on screen until the next refresh.
    /// </summary>
    public void Clear()
    {
      m_nodeId = 0;
      m_timesId = 0;
    }
    #endregion
    #region Private methods
    /// <summary>
    /// Brings the rows in line with the current TimeSettings. If the count and the mode are
    /// unchanged, the rows are updated in place. Otherwise they are disposed and rebuilt, and the
    /// panel height, tab order and override panel are set up again.
    /// </summary>
    private void RefreshContent()
    {
      lblTimeStart.Location = new System.Drawing.Point(0, 0);
      m_pnlTimesIndicator.Location = new System.Drawing.Point(0, 0);
      // Cleared here so that it stays empty when no point matches the selected time id in
      // UpdateRow.
      lblEventTime.Text = string.Empty;
      m_lblRemains.Visible = m_mode != Mode.Times;
      TimeSettings times = ProjectData.Instance.GetTimes(m_timesId);
      if (times != null)
      {
        // For example, 4 rows built in StaticScene mode and 4 points now shown in StaticScene mode
        // means only values and ids are rewritten, with no new controls.
        if (m_rows.Count == times.Points.Count && m_lastMode == m_mode)
        {
          SceneTimeSettings settings = ProjectData.Instance.GetSceneTimeSettings(m_nodeId);
          if (settings != null)
          {
            chkOverride.Checked = settings.Override;
          }
          for (int i = 0; i < times.Points.Count; i++)
          {
            TimeRow row = m_rows[i];
            row.PointId = times.Points[i].Id;
            UpdateRow(row, times.Points[i]);
          }
        }
        else
        {
          // Disposing each row's panel also disposes the picker and selection control inside it,
          // because WinForms disposes child controls with their parent.
          foreach (TimeRow row in m_rows)
          {
            m_pnlContent.Controls.Remove(row.Label);
            row.Label.Dispose();
            m_pnlContent.Controls.Remove(row.Panel);
            row.Panel.Dispose();
          }
          m_rows.Clear();
          for (int index = 0; index < times.Points.Count; index++)
          {
            TimeRow row = new TimeRow();
            row.PointId = times.Points[index].Id;
            row.Label = new Infragistics.Win.Misc.UltraLabel();
            row.Label.UseAppStyling = false;
            // Even rows use the darker grey (222) and odd rows the lighter one (236).
            if (index % 2 == 0)
            {
              row.Label.Appearance.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
            }
            else
            {
              row.Label.Appearance.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
            }
            row.Label.Appearance.TextVAlign = VAlign.Middle;
            // Rows are 22 pixels apart, starting below the start row at y = 22. For example, index
            // 2 is placed at y = 66.
            row.Label.Location = new System.Drawing.Point(2, 22 + index * 22);
            row.Label.Size = new System.Drawing.Size(142, 21);
            m_pnlContent.Controls.Add(row.Label);
            row.Panel = new Panel();
            if (index % 2 == 0)
            {
              row.Panel.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
            }
            else
            {
              row.Panel.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
            }
            row.Panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            row.Panel.Location = new System.Drawing.Point(146, 22 + index * 22);
            row.Panel.Size = m_pnlTimesIndicator.Size;
            // Row panels take consecutive tab indexes right after the start-time panel.
            row.Panel.TabIndex = m_pnlTimesIndicator.TabIndex + index;
            m_pnlContent.Controls.Add(row.Panel);
            row.Picker = TimeSpanPickerFactory.Create();
            row.Picker.Location = new System.Drawing.Point(3, 0);
            row.Picker.Size = new System.Drawing.Size(40, 21);
            row.Picker.ShowSpinButtons = false;
            row.Picker.PromptChar = ' ';
            row.Picker.UseOsThemes = DefaultableBoolean.False;
            row.Picker.UseFlatMode = DefaultableBoolean.True;
            row.Picker.UseAppStyling = false;
            row.Picker.Appearance.BorderColor = Color.Gray;
            row.Picker.Appearance.BackColorDisabled = Color.Transparent;
            row.Picker.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextSection;
            // Only Times mode wires commit-on-leave and select-all. The scene modes show the times
            // read-only.
            if (m_mode == Mode.Times)
            {
              row.Picker.Leave += TimePicker_Leave;
              row.Picker.Enter += new EventHandler(UiHelper.SelectAll);
              row.Picker.Click += new EventHandler(UiHelper.SelectAll);
            }
            else
            {
              row.Picker.Enabled = false;
            }
            row.Panel.Controls.Add(row.Picker);
            if (m_mode == Mode.StaticScene)
            {
              row.OptionSet = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
              row.OptionSet.Location = new System.Drawing.Point(85, 5);
              row.OptionSet.Size = new System.Drawing.Size(15, 15);
              row.OptionSet.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
              row.OptionSet.Appearance.BackColorDisabled = System.Drawing.Color.Transparent;
              // A single item whose value is true, so setting Value to true in UpdateRow shows
              // this row as selected.
              row.OptionSet.Items.Add(true, "86");
              row.OptionSet.ValueChanged += new EventHandler(OptionSet_ValueChanged);
              row.Panel.Controls.Add(row.OptionSet);
            }
            else if (m_mode == Mode.DynamicScene)
            {
              row.CheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
              row.CheckEditor.Location = new System.Drawing.Point(85, 3);
              row.CheckEditor.Size = new System.Drawing.Size(15, 15);
              row.CheckEditor.CheckedChanged += CheckEditor_CheckedChanged;
              row.Panel.Controls.Add(row.CheckEditor);
            }
            m_rows.Add(row);
            UpdateRow(row, times.Points[index]);
          }
          if (m_mode == Mode.Times)
          {
            m_dtpTimeEnd.Leave += TimePicker_Leave;
            m_dtpTimeEnd.Enter += new EventHandler(UiHelper.SelectAll);
            m_dtpTimeEnd.Click += new EventHandler(UiHelper.SelectAll);
            m_dtpTimeStart.Leave += TimePicker_Leave;
            m_dtpTimeStart.Enter += new EventHandler(UiHelper.SelectAll);
            m_dtpTimeStart.Click += new EventHandler(UiHelper.SelectAll);
          }
          else
          {
            m_dtpTimeEnd.Enabled = false;
            m_dtpTimeStart.Enabled = false;
          }
          // Puts the end-time panel after the start panel and all rows in tab order.
          m_pnlTimeEnd.TabIndex = m_pnlTimesIndicator.TabIndex + m_rows.Count + 1;
          if (m_mode != Mode.Times)
          {
            SceneTimeSettings settings = ProjectData.Instance.GetSceneTimeSettings(m_nodeId);
            if (settings != null)
            {
              chkOverride.Checked = settings.Override;
            }
            // Enables or disables the new selection controls according to the override state that
            // was just read.
            UpdateSelectionEnabled();
          }
          lblOV.Visible = m_mode == Mode.StaticScene;
          lblEventTime.Visible = m_mode == Mode.StaticScene;
          m_pnlOverride.Visible = m_mode != Mode.Times;
          // The 66 pixels cover three fixed rows of 22 pixels. For example, 5 points give 66 + 110
          // = 176.
          m_pnlContent.Height = 66 + times.Points.Count * 22;
          m_lastMode = m_mode;
        }
        // Runs on both paths, so the end row always sits just below the last row and the start and
        // end pickers show the stored values.
        UpdateStartEndRows();
      }
      m_scrollHelper.UpdateLayout(m_pnlContentHolder.Margin.Bottom);
    }
    /// <summary>
    /// Commits an edited picker to the TimeSettings only if the resulting range is consistent;
    /// otherwise it restores the stored value. The start and end pickers write times.Start or
    /// times.End directly. A row picker goes through ProjectData.SetTimePoint.
    /// </summary>
    private void TimePicker_Leave(object sender, EventArgs e)
    {
      TimeSettings times = ProjectData.Instance.GetTimes(m_timesId);
      if (times == null)
      {
        return;
      }
      if (sender == m_dtpTimeStart)
      {
        // The new start must not be after the stored end, and every row picker must lie inside the
        // new range.
        if (IsValidRange(m_dtpTimeStart.Time, times.End))
        {
          times.Start = m_dtpTimeStart.Time;
        }
        else
        {
          m_dtpTimeStart.Time = times.Start;
        }
        return;
      }
      if (sender == m_dtpTimeEnd)
      {
        if (IsValidRange(times.Start, m_dtpTimeEnd.Time))
        {
          times.End = m_dtpTimeEnd.Time;
        }
        else
        {
          m_dtpTimeEnd.Time = times.End;
        }
        return;
      }
      foreach (TimeRow row in m_rows)
      {
        if (row.Picker == sender)
        {
          // The edited row's own picker value is already in m_rows, so this checks it against the
          // stored start and end. On failure, the stored hours and minutes are restored and
          // seconds are dropped.
          if (IsValidRange(times.Start, times.End))
          {
            ProjectData.Instance.SetTimePoint(m_timesId, row.PointId, row.Picker.Time);
          }
          else
          {
            foreach (TimePoint point in times.Points)
            {
              if (point.Id == row.PointId)
              {
                ((SelbeZo.Controls.TimeSpanPicker24h)sender).Time = new TimeSpan(point.Time.Hours, point.Time.Minutes, 0);
              }
            }
          }
          break;
        }
      }
    }
    /// <summary>
    /// Bounds are inclusive. For example, with start 08:00 and end 18:00, a row at 18:00 passes but
    /// one at 07:30 fails. With no rows, only start &lt;= end is checked.
    /// </summary>
    private bool IsValidRange(TimeSpan start, TimeSpan end)
    {
      if (start > end)
      {
        return false;
      }
      foreach (TimeRow row in m_rows)
      {
        if (row.Picker.Time > end || row.Picker.Time < start)
        {
          return false;
        }
      }
      return true;
    }
    /// <summary>
    /// After the command, RefreshSelection updates every row's option value and the event-time
    /// label, so the earlier selection is shown as cleared.
    /// </summary>
    private void OptionSet_ValueChanged(object sender, EventArgs e)
    {
      if (!m_updating)
      {
        foreach (TimeRow row in m_rows)
        {
          if (row.OptionSet == sender)
          {
            SceneTimeCommands.Instance.SetSelectedTime(m_nodeId, m_timesId, row.PointId);
            RefreshSelection();
            break;
          }
        }
      }
    }
    /// <summary>
    /// Sends the new active state for that point only. The check box already shows the change, so
    /// nothing is refreshed.
    /// </summary>
    private void CheckEditor_CheckedChanged(object sender, EventArgs e)
    {
      if (!m_updating)
      {
        foreach (TimeRow row in m_rows)
        {
          if (row.CheckEditor == sender)
          {
            SceneTimeCommands.Instance.SetTimeActive(m_nodeId, m_timesId, row.PointId, row.CheckEditor.Checked);
            break;
          }
        }
      }
    }
    /// <summary>
    /// Assumes m_rows still matches times.Points one-to-one by index.
    /// </summary>
    private void RefreshSelection()
    {
      TimeSettings times = ProjectData.Instance.GetTimes(m_timesId);
      if (times != null)
      {
        UpdateStartEndRows();
        for (int i = 0; i < times.Points.Count; i++)
        {
          UpdateRow(m_rows[i], times.Points[i]);
        }
      }
    }
    /// <summary>
    /// Reads the TimeSettings without a null check, so callers must make sure m_timesId resolves.
    /// </summary>
    private void UpdateStartEndRows()
    {
      TimeSettings times = ProjectData.Instance.GetTimes(m_timesId);
      if (m_dtpTimeStart != null)
      {
        m_dtpTimeStart.Time = times.Start;
      }
      if (m_dtpTimeEnd != null)
      {
        m_dtpTimeEnd.Time = times.End;
      }
      lblTimeEnd.Location = new System.Drawing.Point(2, 22 + m_rows.Count * 22);
      m_pnlTimeEnd.Location = new System.Drawing.Point(146, 22 + m_rows.Count * 22);
      // The end row's colour follows the row count's parity. For example, 3 rows make it grey 222
      // and 2 rows make it grey 236.
      if (m_rows.Count % 2 != 0)
      {
        lblTimeEnd.Appearance.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
        m_pnlTimeEnd.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
      }
      else
      {
        lblTimeEnd.Appearance.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
        m_pnlTimeEnd.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
      }
      if (m_mode != Mode.Times)
      {
        m_dtpTimeStart.Enabled = false;
        m_dtpTimeEnd.Enabled = false;
      }
      else
      {
        m_dtpTimeStart.Enabled = true;
        m_dtpTimeEnd.Enabled = true;
      }
    }
    /// <summary>
    /// Writes one point's time into its label and picker, then syncs the mode's selection control
    /// from the scene settings or selection under the m_updating guard.
    /// </summary>
    private void UpdateRow(TimeRow row, TimePoint point)
    {
      // The label text is built from a translated format string, with the point's hours and
      // minutes as arguments.
      row.Label.Text = string.Format(TextTranslator.Get("Times.88") + "89", point.Time.Hours, point.Time.Minutes);
      row.Picker.Time = point.Time;
      if (m_mode == Mode.StaticScene)
      {
        SceneTimeSettings settings = ProjectData.Instance.GetSceneTimeSettings(m_nodeId);
        if (settings != null)
        {
          m_updating = true;
          row.OptionSet.Value = settings.SelectedTimeId == point.Id;
          m_updating = false;
          // The selected point's label text is copied to the event-time label in the override
          // panel.
          if (settings.SelectedTimeId == point.Id)
          {
            lblEventTime.Text = row.Label.Text;
          }
        }
      }
      else if (m_mode == Mode.DynamicScene)
      {
        SceneTimeSelection selection = ProjectData.Instance.GetSceneTimeSelection(m_nodeId);
        if (selection != null)
        {
          m_updating = true;
          row.CheckEditor.Checked = selection.TimeIds.Contains(point.Id);
          m_updating = false;
        }
      }
    }
    /// <summary>
    /// Any change to the shown times entry triggers a full refresh, which may rebuild the rows if
    /// the point count changed.
    /// </summary>
    private void ProjectData_TimesChanged(object sender, TimesChangedEventArgs e)
    {
      if (e.TimesId == m_timesId)
      {
        RefreshContent();
      }
    }
    /// <summary>
    /// Updates only the row whose position matches the changed point, and leaves the others
    /// untouched.
    /// </summary>
    private void ProjectData_TimePointChanged(object sender, TimePointChangedEventArgs e)
    {
      if (e.TimesId == m_timesId)
      {
        TimeSettings times = ProjectData.Instance.GetTimes(m_timesId);
        if (times != null)
        {
          for (int i = 0; i < times.Points.Count; i++)
          {
            if (times.Points[i].Id == e.PointId)
            {
              UpdateRow(m_rows[i], times.Points[i]);
              break;
            }
          }
        }
      }
    }
    /// <summary>
    /// Selection controls are usable only while override is checked. Any mode other than
    /// StaticScene uses CheckEditor, so this relies on being called for scene rows.
    /// </summary>
    private void UpdateSelectionEnabled()
    {
      foreach (TimeRow row in m_rows)
      {
        if (m_mode == Mode.StaticScene)
        {
          row.OptionSet.Enabled = chkOverride.Checked;
        }
        else
        {
          row.CheckEditor.Enabled = chkOverride.Checked;
        }
      }
    }
    /// <summary>
    /// Stores the new override state for the scene node, then enables or disables the row selection
    /// controls to match.
    /// </summary>
    private void chkOverride_CheckedChanged(object sender, EventArgs e)
    {
      SceneTimeCommands.Instance.SetOverride(m_nodeId, m_timesId, chkOverride.Checked);
      UpdateSelectionEnabled();
    }
    #endregion
    #region InterfaceLanguageUtil
    /// <summary>
    /// Reapplies the translated resource texts, then refreshes so the row labels are rebuilt with
    /// the current translation. The height is recomputed from the row count.
    /// </summary>
    public void ApplyLanguage()
    {
      SuspendLayout();
      LanguageApplier.Apply(this);
      RefreshContent();
      m_pnlContent.Height = 66 + m_rows.Count * 22;
      ResumeLayout();
    }
    #endregion
    #endregion
  }
}
