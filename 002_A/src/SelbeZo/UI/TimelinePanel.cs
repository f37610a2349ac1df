/*
 * Shows one dynamic scene as a vertical stack of per-luminaire timeline charts and gives them a
 * right-click menu for copying, exporting, importing, locking and editing. ShowAllCharts rebuilds
 * the stack from the scene's stored node positions whenever the scene changes. TimelineManager and
 * ModelManager events then add or remove single charts, push new scene durations and refresh
 * dimming state. Layout is recomputed from each element's height, and OnResize widens every chart
 * to the panel. Many menu actions, including paste and both import paths, act on the element whose
 * LuminaireModelUID equals m_LuminaireModelUID, so a selection must come first. Imported or pasted
 * points are written back to the model through PutBackLightingData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;

using SelbeZo.Data;
using SelbeZo.Controls;

namespace SelbeZo.UI
{
    /// <summary>
    /// A WinForms user control: a panel of TimelineElement children, two Infragistics scroll bars
    /// and a label driven by FilteredScrollManager, plus a toolbars manager that supplies the
    /// context menus.
    /// </summary>
    public class TimelinePanel : UserControl
    {
        /// <summary>
        /// Designer container; disposed in Dispose together with the toolbars manager that was
        /// created with it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Holds every menu tool, looked up by string key both in the click dispatcher and in the
        /// right-click handlers that show, hide and enable tools.
        /// </summary>
        private UltraToolbarsManager uToolbarsManager_Main;
        /// <summary>
        /// Holds only TimelineElement children; most loops here cast each child without a type
        /// check, so adding any other control type would make those casts throw.
        /// </summary>
        private Panel panel_Timeline;
        private UltraLabel ultraLabel;
        private UltraScrollBar uScrollBar_Horizontal;
        private UltraScrollBar uScrollBar_Vertical;

        /// <summary>
        /// UID of the scene being shown; every model lookup, event filter and clipboard or file
        /// operation is keyed on it, and 0 means nothing is shown.
        /// </summary>
        private int LxProjUID;
        /// <summary>
        /// Stored by Initialize; nothing else in this class reads it.
        /// </summary>
        private int IViewUID;
        /// <summary>
        /// UID of the selected luminaire or group, or 0 for none; GetSelectedTimelineElement and
        /// both import paths resolve their target from it.
        /// </summary>
        private int m_LuminaireModelUID;
        /// <summary>
        /// Drives the custom scroll bars and label; its Minimum is the narrowest width OnResize
        /// will give a chart.
        /// </summary>
        private FilteredScrollManager filteredScrollManager;

        public TimelinePanel()
        {
            InitializeComponent();

            // In filtered mode no model events are subscribed, so the panel does not follow scene,
            // timeline or filter changes; SelectXView and Paint also return early in that mode.
            if (!ApplicationManager.GetSingleton().IsFiltered())
            {
                TimelineManager.GetSingleton().TimelineAdded += new EventHandler<TimelineEventArgs>(TimelinePanel_TimelineAdded);
                TimelineManager.GetSingleton().TimelineRemoved += new EventHandler<TimelineEventArgs>(TimelinePanel_TimelineRemoved);
                TimelineManager.GetSingleton().SceneDurationChanged += new EventHandler<ComsStructConvertEventArgs>(TimelinePanel_SceneDurationChanged);
                ModelManager.GetSingleton().LuminaireFilterEvent += new EventHandler(TimelinePanel_LuminaireFilterEvent);
                ModelManager.GetSingleton().FilterUpdatedEvent += new EventHandler<FilterUpdateEventArgs>(TimelinePanel_FilterUpdatedEvent);
            }

            // Created after InitializeComponent because it needs the panel, both scroll bars and
            // the label already built.
            filteredScrollManager = new FilteredScrollManager(this, panel_Timeline, uScrollBar_Horizontal, uScrollBar_Vertical, ultraLabel);

            // OnResize never makes a chart narrower than 250 pixels; below that width the scroll
            // manager handles the overflow.
            filteredScrollManager.Minimum = 250;
        }

        /// <summary>
        /// Only the designer components are released here; the child timeline elements go with the
        /// control tree.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated: builds two popup menus, PopupMenuTool_TimelineMainMenu for the panel
        /// background and PopupTool_TimeLine for the zoom event, shares tool instances through
        /// their keys and hooks ToolClick, MouseDown, ControlAdded and Paint.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool1 = new ButtonTool("ButtonTool_CopyPanel");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool2 = new ButtonTool("ButtonTool_CopyCharts");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool3 = new ButtonTool("ButtonTool_OutputPanel");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool4 = new ButtonTool("ButtonTool_OutputCharts");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool5 = new ButtonTool("ButtonTool_Copy");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool6 = new ButtonTool("ButtonTool_Paste");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool7 = new ButtonTool("ButtonTool_CopyTimeline");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool8 = new ButtonTool("ButtonTool_PasteTimeline");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool9 = new ButtonTool("ButtonTool_LockingTimeline");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool10 = new ButtonTool("ButtonTool_LockingPoint");
            ButtonTool buttonTool11 = new ButtonTool("ButtonTool_InsertPointMode");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool12 = new ButtonTool("ButtonTool_DeletePoint");
            PopupMenuTool popupMenuTool1 = new PopupMenuTool("PopupMenuTool_TimelineMainMenu");
            ButtonTool buttonTool13 = new ButtonTool("ButtonTool_CopyPanel");
            ButtonTool buttonTool14 = new ButtonTool("ButtonTool_CopyCharts");
            ButtonTool buttonTool15 = new ButtonTool("ButtonTool_OutputPanel");
            ButtonTool buttonTool16 = new ButtonTool("ButtonTool_OutputCharts");
            ButtonTool buttonTool17 = new ButtonTool("ButtonTool_Copy");
            ButtonTool buttonTool18 = new ButtonTool("ButtonTool_Paste");
            ButtonTool buttonTool19 = new ButtonTool("ButtonTool_CopyTimeline");
            ButtonTool buttonTool20 = new ButtonTool("ButtonTool_PasteTimeline");
            ButtonTool buttonTool21 = new ButtonTool("ButtonTool_ImportText");
            ButtonTool buttonTool22 = new ButtonTool("ButtonTool_LockingTimeline");
            ButtonTool buttonTool23 = new ButtonTool("ButtonTool_LockingPoint");
            ButtonTool buttonTool24 = new ButtonTool("ButtonTool_InsertPointMode");
            ButtonTool buttonTool25 = new ButtonTool("ButtonTool_DeletePoint");
            PopupMenuTool popupMenuTool2 = new PopupMenuTool("PopupTool_TimeLine");
            ButtonTool buttonTool26 = new ButtonTool("ButtonTool_Copy");
            ButtonTool buttonTool27 = new ButtonTool("ButtonTool_Paste");
            ButtonTool buttonTool28 = new ButtonTool("ButtonTool_LockingTimeline");
            ButtonTool buttonTool29 = new ButtonTool("ButtonTool_CopyTimeline");
            ButtonTool buttonTool30 = new ButtonTool("ButtonTool_PasteTimeline");
            ButtonTool buttonTool31 = new ButtonTool("ButtonTool_ImportText");
            ButtonTool buttonTool32 = new ButtonTool("ButtonTool_ImportText");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimelinePanel));
            this.panel_Timeline = new Panel();
            this.ultraLabel = new UltraLabel();
            this.uScrollBar_Vertical = new UltraScrollBar();
            this.uScrollBar_Horizontal = new UltraScrollBar();
            this.uToolbarsManager_Main = new UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uToolbarsManager_Main)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Timeline
            // 
            this.uToolbarsManager_Main.SetContextMenuUltra(this.panel_Timeline, "PopupMenuTool_TimelineMainMenu");
            resources.ApplyResources(this.panel_Timeline, "panel_Timeline");
            this.panel_Timeline.Name = "panel_Timeline";
            this.panel_Timeline.ControlAdded += new ControlEventHandler(this.TimelineElement_ControlAdded);
            this.panel_Timeline.MouseDown += new MouseEventHandler(this.TimelineElement_MouseDown);
            // 
            // ultraLabel
            // 
            resources.ApplyResources(this.ultraLabel, "ultraLabel");
            this.ultraLabel.Name = "ultraLabel";
            // 
            // uScrollBar_Vertical
            // 
            resources.ApplyResources(this.uScrollBar_Vertical, "uScrollBar_Vertical");
            this.uScrollBar_Vertical.Name = "uScrollBar_Vertical";
            this.uScrollBar_Vertical.NonAutoSize = new Size(80, 16);
            this.uScrollBar_Vertical.ScrollBarInfo.Enabled = true;
            this.uScrollBar_Vertical.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.uScrollBar_Vertical.ScrollBarInfo.SetFocusOnClick = true;
            // 
            // uScrollBar_Horizontal
            // 
            resources.ApplyResources(this.uScrollBar_Horizontal, "uScrollBar_Horizontal");
            this.uScrollBar_Horizontal.Name = "uScrollBar_Horizontal";
            this.uScrollBar_Horizontal.NonAutoSize = new Size(80, 16);
            // 
            // uToolbarsManager_Main
            // 
            this.uToolbarsManager_Main.AlwaysShowMenusExpanded = DefaultableBoolean.False;
            this.uToolbarsManager_Main.DesignerFlags = 1;
            this.uToolbarsManager_Main.DockWithinContainer = this;
            appearance1.BackColor = Color.White;
            appearance1.BackColor2 = Color.FromArgb(255, 224, 100);
            appearance1.BackGradientStyle = GradientStyle.Vertical;
            appearance1.BorderColor = Color.FromArgb(88, 89, 91);
            appearance1.ForeColor = Color.Black;
            this.uToolbarsManager_Main.MenuSettings.HotTrackAppearance = appearance1;
            appearance2.BackColor = Color.FromArgb(228, 228, 228);
            appearance2.BackColor2 = Color.FromArgb(187, 187, 187);
            appearance2.BackGradientStyle = GradientStyle.Horizontal;
            this.uToolbarsManager_Main.MenuSettings.IconAreaAppearance = appearance2;
            this.uToolbarsManager_Main.ShowFullMenusDelay = 500;
            this.uToolbarsManager_Main.Style = ToolbarStyle.Office2003;
            appearance3.Image = SelbeZo.Properties.Resources.Copy32;
            buttonTool1.SharedProps.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = SelbeZo.Properties.Resources.Copy16;
            buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool1.SharedProps.Caption = resources.GetString("buttonTool1.SharedProps.Caption");
            appearance5.Image = SelbeZo.Properties.Resources.Copy32;
            buttonTool2.SharedProps.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = SelbeZo.Properties.Resources.Copy16;
            buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool2.SharedProps.Caption = resources.GetString("buttonTool2.SharedProps.Caption");
            appearance7.Image = SelbeZo.Properties.Resources.Output32;
            buttonTool3.SharedProps.AppearancesLarge.Appearance = appearance7;
            appearance8.Image = SelbeZo.Properties.Resources.Output16;
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance8;
            buttonTool3.SharedProps.Caption = resources.GetString("buttonTool3.SharedProps.Caption");
            appearance9.Image = SelbeZo.Properties.Resources.Output32;
            buttonTool4.SharedProps.AppearancesLarge.Appearance = appearance9;
            appearance10.Image = SelbeZo.Properties.Resources.Output16;
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance10;
            buttonTool4.SharedProps.Caption = resources.GetString("buttonTool4.SharedProps.Caption");
            appearance11.Image = SelbeZo.Properties.Resources.Copy32;
            buttonTool5.SharedProps.AppearancesLarge.Appearance = appearance11;
            appearance12.Image = SelbeZo.Properties.Resources.Copy16;
            buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance12;
            buttonTool5.SharedProps.Caption = resources.GetString("buttonTool5.SharedProps.Caption");
            appearance13.Image = SelbeZo.Properties.Resources.Paste32;
            buttonTool6.SharedProps.AppearancesLarge.Appearance = appearance13;
            appearance14.Image = SelbeZo.Properties.Resources.Paste16;
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance14;
            buttonTool6.SharedProps.Caption = resources.GetString("buttonTool6.SharedProps.Caption");
            appearance15.Image = SelbeZo.Properties.Resources.ExportTimeLine16;
            buttonTool7.SharedProps.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = SelbeZo.Properties.Resources.ExportTimeLine16;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance16;
            buttonTool7.SharedProps.Caption = resources.GetString("buttonTool7.SharedProps.Caption");
            appearance17.Image = SelbeZo.Properties.Resources.ImportTimeLine16;
            buttonTool8.SharedProps.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = SelbeZo.Properties.Resources.ImportTimeLine16;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance18;
            buttonTool8.SharedProps.Caption = resources.GetString("buttonTool8.SharedProps.Caption");
            appearance19.Image = SelbeZo.Properties.Resources.UnLockedTimeLine16;
            buttonTool9.SharedProps.AppearancesLarge.Appearance = appearance19;
            appearance20.Image = SelbeZo.Properties.Resources.UnLockedTimeLine16;
            buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance20;
            buttonTool9.SharedProps.Caption = resources.GetString("buttonTool9.SharedProps.Caption");
            buttonTool10.SharedProps.Caption = resources.GetString("buttonTool10.SharedProps.Caption");
            appearance21.Image = SelbeZo.Properties.Resources.Took2;
            buttonTool11.SharedProps.AppearancesLarge.Appearance = appearance21;
            appearance22.Image = SelbeZo.Properties.Resources.Took2;
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance22;
            buttonTool11.SharedProps.Caption = resources.GetString("buttonTool11.SharedProps.Caption");
            buttonTool12.SharedProps.Caption = resources.GetString("buttonTool12.SharedProps.Caption");
            popupMenuTool1.SharedProps.Caption = resources.GetString("popupMenuTool1.SharedProps.Caption");
            popupMenuTool1.Tools.AddRange(new ToolBase[] {
                buttonTool13,
                buttonTool14,
                buttonTool15,
                buttonTool16,
                buttonTool17,
                buttonTool18,
                buttonTool19,
                buttonTool20,
                buttonTool21,
                buttonTool22,
                buttonTool23,
                buttonTool24,
                buttonTool25});
            popupMenuTool2.SharedProps.Caption = resources.GetString("popupMenuTool2.SharedProps.Caption");
            popupMenuTool2.Tools.AddRange(new ToolBase[] {
                buttonTool26,
                buttonTool27,
                buttonTool28,
                buttonTool29,
                buttonTool30,
                buttonTool31});
            appearance23.Image = SelbeZo.Properties.Resources.ImportText16;
            buttonTool32.SharedProps.AppearancesLarge.Appearance = appearance23;
            appearance24.Image = SelbeZo.Properties.Resources.ImportText16;
            buttonTool32.SharedProps.AppearancesSmall.Appearance = appearance24;
            resources.ApplyResources(buttonTool32.SharedProps, "buttonTool32.SharedProps");
            this.uToolbarsManager_Main.Tools.AddRange(new ToolBase[] {
                buttonTool1,
                buttonTool2,
                buttonTool3,
                buttonTool4,
                buttonTool5,
                buttonTool6,
                buttonTool7,
                buttonTool8,
                buttonTool9,
                buttonTool10,
                buttonTool11,
                buttonTool12,
                popupMenuTool1,
                popupMenuTool2,
                buttonTool32});
            this.uToolbarsManager_Main.ToolClick += new ToolClickEventHandler(this.TimelineToolsMenu_ToolClick);
            // 
            // TimelinePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            this.uToolbarsManager_Main.SetContextMenuUltra(this, "PopupMenuTool_TimelineMainMenu");
            this.Controls.Add(this.uScrollBar_Horizontal);
            this.Controls.Add(this.uScrollBar_Vertical);
            this.Controls.Add(this.ultraLabel);
            this.Controls.Add(this.panel_Timeline);
            this.Name = "TimelinePanel";
            this.Paint += new PaintEventHandler(this.TimelinePanel_Paint);
            this.ControlAdded += new ControlEventHandler(this.TimelineElement_ControlAdded);
            this.MouseDown += new MouseEventHandler(this.TimelineElement_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.uToolbarsManager_Main)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Service

        /// <summary>
        /// Only charts whose luminaire UID equals the updated filter change; their Dimmable flag
        /// follows whether that filter is currently applied, and the chart repaints at once.
        /// </summary>
        private void TimelinePanel_FilterUpdatedEvent(object sender, FilterUpdateEventArgs e)
        {
            foreach (Control c in panel_Timeline.Controls)
            {
                TimelineElement element = c as TimelineElement;
                // Skips any non-timeline child, so this loop alone does not depend on
                // panel_Timeline holding only TimelineElement controls.
                if (element == null)
                {
                    continue;
                }
                if (element.LuminaireModelUID == e.Filter)
                {
                    element.Chart.Dimmable = ModelManager.GetSingleton().IsFilterApplied(e.Filter);
                    element.Chart.Refresh();
                }
            }
        }

        /// <summary>
        /// Sets the scene to show and rebuilds every chart for it; unlike SelectXView it neither
        /// sets the scroll range nor recomputes widths.
        /// </summary>
        public void Initialize(int LxProjectUID, int IView)
        {
            LxProjUID = LxProjectUID;
            IViewUID = IView;

            ShowAllCharts();
        }

        /// <summary>
        /// Only LxProjUID is cleared; the charts already in panel_Timeline stay until the next
        /// ShowAllCharts, while Paint and other lookups now find no view.
        /// </summary>
        public void Close()
        {
            LxProjUID = 0;
        }

        /// <summary>
        /// Switches the shown scene: rebuilds the charts, sets the horizontal scroll range from the
        /// scene duration, then forces a resize so the new charts get their width.
        /// </summary>
        public void SelectXView(int iview)
        {
            if (ApplicationManager.GetSingleton().IsFiltered() == true)
                return;

            // The argument replaces LxProjUID, the UID that ShowAllCharts and the lookups below
            // read, so it must be set first.
            LxProjUID = iview;

            ShowAllCharts();

            IView view = ModelManager.GetSingleton().FindIView(LxProjUID);
            if (view != null)
            {
                // A zero duration is replaced by 100 seconds and written back into the model, so
                // the scroll range is never empty; a missing view also falls back to 100.
                if (view.Timeline.DurationSeconds == 0)
                    view.Timeline.DurationSeconds = 100;
                filteredScrollManager.MaxValue = view.Timeline.DurationSeconds;
            }
            else
            {
                this.filteredScrollManager.MaxValue = 100;
            }

            // Calling OnResize directly, rather than waiting for a real resize, widens the freshly
            // built charts to the current width.
            OnResize(new EventArgs());
        }

        /// <summary>
        /// Passes the flag to every timeline element; iterating from the end keeps the indices
        /// valid if a call removes its element from the collection.
        /// </summary>
        public void CloseVisibleCharts(bool Visible=true)
        {
            for (int i = panel_Timeline.Controls.Count - 1; i >= 0; i--)
            {
                TimelineElement tElement = panel_Timeline.Controls[i] as TimelineElement;
                if (tElement != null)
                    tElement.JumpToCloseTimeline(Visible);
            }
        }

        /// <summary>
        /// Tears down and rebuilds the whole chart stack for LxProjUID. Hiding the control and
        /// suspending layout stop each add from repainting and relaying out the panel on its own.
        /// </summary>
        void ShowAllCharts()
        {
            this.Visible = false;
            this.SuspendLayout();

            // Delete all timeline elements.
            for (int i = panel_Timeline.Controls.Count - 1; i >= 0; --i)
            {
                // Removed and disposed one by one so each element's resources are released; the
                // Clear that follows then empties an already empty collection.
                TimelineElement timelineElement = (TimelineElement)panel_Timeline.Controls[i];
                panel_Timeline.Controls.Remove(timelineElement);
                timelineElement.Dispose();
            }
            panel_Timeline.Controls.Clear();
 
            Node nodeNew = ModelManager.GetSingleton().GetIView(LxProjUID);
            // Static horizontal maximum shared by all charts, reset to 0 before the new charts are
            // built.
            SelbeZo.Controls.Chart.horizontalMax = 0;
            if (nodeNew != null)
            {
                // Charts are built only for a dynamic scene, and only when the selected document
                // item is a scene member or belongs to this scene; otherwise the panel stays empty
                // and Paint may show the hint text.
                if (nodeNew.Type == NodeType.DynamicScene)
                {
                    if (MainForm.MainDocument.SelectedItemUID.NodeType == VirtualNodeType.SceneMember ||
                        MainForm.MainDocument.SelectedItemUID.IViewUID == LxProjUID)
                    {
                        ProjectUI ui = ModelManager.GetSingleton().GetIViewUI(LxProjUID);
                        if (ui != null)
                        {
                            for (int i = 0; i < ui.NodePositions.Count; i++)
                            {
                                int lModelIndex = ui.NodePositions[i].ModelUID;
                                NodeType nt = ModelManager.GetSingleton().GetNodeType(lModelIndex);
                                // Facade backgrounds get no timeline; every other node position in
                                // the scene's layout gets one chart, in layout order.
                                if (nt != NodeType.FacadeBackground)
                                {
                                    TimelineElement timelineElement = TimelineElementFactory.Create(LxProjUID, lModelIndex);
                                    timelineElement.IsScene = true;

                                    if (ModelManager.GetSingleton().AssemblyType == AssemblyType.LxProject)
                                        timelineElement.ShowDefaultItem = true;

                                    timelineElement.BackColor = Color.LightGray;
                                    timelineElement.SelectEvent += new EventHandler<TimelineEventArgs>(TimelineElement_SelectEvent);
                                    timelineElement.MinimizeEvent += new EventHandler<TimelineEventArgs>(TimelineElement_MinimizeEvent);
                                    timelineElement.LocationChangedEvent += new EventHandler(TimelineElement_LocationChangedEvent);
                                    timelineElement.ZoomScaleChartEvent += new EventHandler<EventArgs>(timelineElement_ZoomScaleChartEvent);

                                    // Adding the element fires ControlAdded, which wires its and
                                    // its chart's MouseDown to the context-menu handler.
                                    panel_Timeline.Controls.Add(timelineElement);

                                    timelineElement.CreateLxsFileMember();

                                    // Sums the heights of all children, the new one included, then
                                    // subtracts the new element's height so it sits just below the
                                    // rest. With existing heights 120 and 80 and a new one of 100,
                                    // the sum is 300 and its Y is 200.
                                    int currentHeight = 0;
                                    foreach (Control control in panel_Timeline.Controls)
                                        if (control.Height > 0)
                                            currentHeight += control.Height;

                                    timelineElement.Location = new Point(0, currentHeight - timelineElement.Height);
                                }
                            }
                        }
                    }
                }
            }

            this.ResumeLayout();
            this.Visible = true;
        }

        /// <summary>
        /// Raised by a chart's zoom or scale gesture: sets up the timeline-level tools for the
        /// selected element and pops up PopupTool_TimeLine. Point-level tools are hidden because
        /// this menu does not come from a hit on a point.
        /// </summary>
        void timelineElement_ZoomScaleChartEvent(object sender, EventArgs e)
        {
            TimelineElement timelineElement = GetSelectedTimelineElement();

            Chart chart = null;
            if (timelineElement != null)
                chart = timelineElement.Chart;

            uToolbarsManager_Main.Tools["ButtonTool_Copy"].SharedProps.Visible = true;
            uToolbarsManager_Main.Tools["ButtonTool_Paste"].SharedProps.Visible = true;

            // Paste is enabled only while the clipboard holds data in this app's private
            // "SelbeZo.CopyTimeline" format.
            if (Clipboard.GetData("SelbeZo.CopyTimeline") != null)
                ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Paste"]).SharedProps.Enabled = true;
            else
                ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Paste"]).SharedProps.Enabled = false;

            ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_CopyTimeline"]).SharedProps.Visible = true;
            ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_PasteTimeline"]).SharedProps.Visible = true;
            ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_ImportText"]).SharedProps.Visible = true;
            ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Visible = true;
            // With no selected element, chart stays null and the lock tool shows the "Lock
            // Timeline" caption and icon.
            if (chart != null && chart.IsLockedTimeline(chart.ChartList))
            {
                ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Caption = Caption.TITLE_LT("Unlock Timeline");
                ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesSmall.Appearance.Image = SelbeZo.Properties.Resources.LockedTimeLine16;
                ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesLarge.Appearance.Image = SelbeZo.Properties.Resources.LockedTimeLine16;
            }
            else
            {
                ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Caption = Caption.TITLE_LT("Lock Timeline");
                ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesSmall.Appearance.Image = SelbeZo.Properties.Resources.UnLockedTimeLine16;
                ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesLarge.Appearance.Image = SelbeZo.Properties.Resources.UnLockedTimeLine16;
            }
            ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingPoint"]).SharedProps.Visible = false;
            ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_InsertPointMode"]).SharedProps.Visible = false;
            ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_DeletePoint"]).SharedProps.Visible = false;

            this.uToolbarsManager_Main.ShowPopup("PopupTool_TimeLine");
        }

        /// <summary>
        /// Adds one chart when a timeline is added to the scene being shown; events for other
        /// scenes or for non-dynamic scenes are ignored.
        /// </summary>
        void TimelinePanel_TimelineAdded(object sender, TimelineEventArgs e)
        {
            Node nodeOld = ModelManager.GetSingleton().GetIView(LxProjUID);

            if (nodeOld != null && nodeOld.Type == NodeType.DynamicScene)
            {
                if (e.IViewUID == LxProjUID)
                {
                    // Same setup as in ShowAllCharts, except that ShowDefaultItem is left unset
                    // for elements added this way.
                    TimelineElement timelineElement = TimelineElementFactory.Create(LxProjUID, e.ModelUID);
                    timelineElement.IsScene = true;
                    timelineElement.BackColor = Color.LightGray;
                    timelineElement.SelectEvent += new EventHandler<TimelineEventArgs>(TimelineElement_SelectEvent);
                    timelineElement.MinimizeEvent += new EventHandler<TimelineEventArgs>(TimelineElement_MinimizeEvent);
                    timelineElement.LocationChangedEvent += new EventHandler(TimelineElement_LocationChangedEvent);
                    this.SuspendLayout();
                    timelineElement.ZoomScaleChartEvent += new EventHandler<EventArgs>(timelineElement_ZoomScaleChartEvent);

                    panel_Timeline.Controls.Add(timelineElement);

                    timelineElement.CreateLxsFileMember();

                    // Stacks the new element below the others, as in ShowAllCharts: its Y is the
                    // sum of all earlier children's heights.
                    int currentHeight = 0;
                    foreach (Control control in panel_Timeline.Controls)
                        if (control.Height > 0)
                            currentHeight += control.Height;

                    timelineElement.Location = new Point(0, currentHeight - timelineElement.Height);
                    // Moves the new element to the front of the z-order, which is also index 0 of
                    // the Controls collection.
                    panel_Timeline.Controls.SetChildIndex(timelineElement, 0);

                    this.ResumeLayout();

                    timelineElement.CreateLxsFileMember();
                }
            }
        }

        /// <summary>
        /// Evaluate all the positions of the timeline items
        /// </summary>
        void TimelineElement_LocationChangedEvent(object sender, EventArgs e)
        {
            // Starting at minus the scroll offsets keeps the stack aligned with the current scroll
            // position, so element Y values are in visible coordinates.
            int currentHeight = -this.VerticalScroll.Value;

            IView iView = ModelManager.GetSingleton().FindIView(LxProjUID);
            if (iView != null)
            {
                // Order comes from the scene's ElementRefs, not from the Controls collection. Each
                // reference places the first chart with its luminaire UID directly below the
                // previous one; charts with no reference are not moved.
                foreach (ElementRef elementRef in iView.ElementRefs)
                {
                    foreach (Control control in panel_Timeline.Controls)
                    {
                        TimelineElement timelineElement = (TimelineElement)control;
                        if (timelineElement.LuminaireModelUID == elementRef.LuminaireModelUID)
                        {
                            timelineElement.Location = new Point(-this.HorizontalScroll.Value, currentHeight);
                            currentHeight += timelineElement.Height;
                            break;
                        }
                    }
                }
                // Relayout ends with a resize pass so widths and scroll bars match the new stack
                // height.
                OnResize(new EventArgs());
            }
        }

        /// <summary>
        /// Removes the chart for the removed luminaire from the shown scene, then restacks the rest
        /// through the location handler so no gap is left.
        /// </summary>
        void TimelinePanel_TimelineRemoved(object sender, TimelineEventArgs e)
        {
            if (e.IViewUID == LxProjUID)
            {
                foreach (Control control in panel_Timeline.Controls)
                {
                    TimelineElement timelineElement = (TimelineElement)control;
                    if (timelineElement.LuminaireModelUID == e.ModelUID)
                    {
                        panel_Timeline.Controls.Remove(control);
                        // Break right after removing ends the enumeration before the modified
                        // collection is read again.
                        break;
                    }
                }
                TimelineElement_LocationChangedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Pushes a new scene duration to the charts, but only when it is for the scene being shown
        /// and every chart is a scene chart; an empty panel passes the check and does nothing.
        /// </summary>
        void TimelinePanel_SceneDurationChanged(object sender, ComsStructConvertEventArgs e)
        {
            if (e.NodeModelUID == LxProjUID)
            {
                bool ItemAllScene = true;

                foreach (Control control in panel_Timeline.Controls)
                {
                    TimelineElement tElement = (TimelineElement)control;
                    if (!tElement.IsScene)
                    {
                        ItemAllScene = false;
                        break;
                    }
                }

                if (ItemAllScene)
                {
                    // The duration is fetched once from TimelineManager and the same value is
                    // handed to every element.
                    TimeSpan sceneDuration = TimelineManager.GetSingleton().GetSceneDuration(LxProjUID);
                    foreach (Control control in panel_Timeline.Controls)
                    {
                        TimelineElement tElement = (TimelineElement)control;
                        tElement.UpdateSceneDuration(sceneDuration);
                    }
                }
            }
        }

        /// <summary>
        /// Set the selected luminaire model UID
        /// </summary>
        /// <param name="lumModelUID">Set the selected luminaire model UID</param>
        public void LuminaireUIDSeclectChange(int lumModelUID)
        {
            if (lumModelUID == m_LuminaireModelUID)
                return;

            if (m_LuminaireModelUID != 0)
            {
                foreach (Control control in panel_Timeline.Controls)
                {
                    TimelineElement timeline = (TimelineElement)control;
                    // Only the first chart with the old UID is deselected; the loop stops there.
                    if (timeline.LuminaireModelUID == m_LuminaireModelUID)
                    {
                        timeline.Selected = false;
                        break;
                    }
                }
            }

            m_LuminaireModelUID = lumModelUID;
            if (m_LuminaireModelUID != 0)
            {
                foreach (Control control in panel_Timeline.Controls)
                {
                    TimelineElement timeline = (TimelineElement)control;
                    if (timeline.LuminaireModelUID == m_LuminaireModelUID)
                    {
                        timeline.Selected = true;
                        this.panel_Timeline.ScrollControlIntoView(control);
                        break;
                    }
                }
            }
            // Raised after the highlight has moved, with the scene UID and the new luminaire UID,
            // even if no chart matched.
            OnLumChangeEvent(this, new TimelineEventArgs(LxProjUID, lumModelUID));
        }

        /// <summary>
        /// Events raised when the selected item changed
        /// </summary>
        public event EventHandler<TimelineEventArgs> SelectLumChangeEvent;

        void OnLumChangeEvent(object sender, TimelineEventArgs e)
        {
            if (SelectLumChangeEvent != null)
                SelectLumChangeEvent(sender, e);
        }

        /// <summary>
        /// New selected item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TimelineElement_SelectEvent(object sender, TimelineEventArgs e)
        {
            // A click inside a timeline element routes through the same selection path as external
            // callers, so the highlight and SelectLumChangeEvent stay in step.
            LuminaireUIDSeclectChange(e.ModelUID);
        }

        void TimelineElement_MinimizeEvent(object sender, TimelineEventArgs e)
        {
        }

        /// <summary>
        /// Save all the timelineelements to xml file
        /// </summary>
        /// <param name="xmlDoc">Xml document to save</param>
        /// <param name="parent">Element that receives the items</param>
        public void EvaluateXmlElement(XmlDocument xmlDoc, XmlElement parent)
        {
            XmlElement xmlElement = xmlDoc.CreateElement("Items");
            foreach (Control control in panel_Timeline.Controls)
            {
                TimelineElement timelineElement = (TimelineElement)control;
                if (timelineElement.LuminaireModelUID > 0)
                {
                    XmlElement node = xmlDoc.CreateElement("Item");
                    node.SetAttribute("ModelUID", timelineElement.LuminaireModelUID.ToString());
                    node.SetAttribute("IsShow", timelineElement.DefaultItem.ToString());
                    node.SetAttribute("IsMaximize", timelineElement.Maximized.ToString());
                    xmlElement.AppendChild(node);
                }
            }
            parent.AppendChild(xmlElement);
        }

        /// <summary>
        /// Load all the timelineelements from xml file
        /// </summary>
        /// <param name="xmlDoc">Xml document</param>
        /// <param name="parent">Element that holds the items</param>
        public void LoadXmlElement(XmlDocument xmlDoc, XmlElement parent)
        {
            XmlNodeList xmlNodeList = parent.SelectNodes("Items/Item");
            foreach (XmlNode node in xmlNodeList)
            {
                int lumModelUid = int.Parse(((XmlElement)node).GetAttribute("ModelUID"));
                bool bShow = bool.Parse(((XmlElement)node).GetAttribute("IsShow"));
                bool bMax = bool.Parse(((XmlElement)node).GetAttribute("IsMaximize"));
                foreach (Control control in panel_Timeline.Controls)
                {
                    TimelineElement timelineElement = (TimelineElement)control;
                    if (timelineElement.LuminaireModelUID == lumModelUid)
                    {
                        timelineElement.DefaultItem = bShow;
                        timelineElement.Maximized = bMax;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gives every chart the panel width less the vertical scroll bar when that is enabled, but
        /// never less than filteredScrollManager.Minimum. If ScrollBarWidth were 16, a width of 600
        /// gives charts 584, and a width of 200 gives them 250.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // filteredScrollManager is assigned only after InitializeComponent, so a resize raised
            // before that finds it null and skips both passes.
            if (filteredScrollManager != null)
            {
                if (this.Width < filteredScrollManager.Minimum)
                {
                    foreach (Control control in panel_Timeline.Controls)
                    {
                        ((TimelineElement)control).SetWidth(filteredScrollManager.Minimum);
                    }
                }
                else
                {
                    foreach (Control control in panel_Timeline.Controls)
                    {
                        ((TimelineElement)control).SetWidth(this.Width - (filteredScrollManager.Enabled ? filteredScrollManager.ScrollBarWidth : 0));
                    }
                }
            }
            if (filteredScrollManager != null)
            {
                // The scroll bars are repositioned from the panel's bottom and right margins after
                // the charts are resized.
                filteredScrollManager.SetVerticalScrollBottom(panel_Timeline.Margin.Bottom);
                filteredScrollManager.SetHorizontalScrollBottom(panel_Timeline.Margin.Right);
            }

        }

        #endregion

        #region Timeline Menu Events...

        /// <summary>
        /// Prepares the context menu before it opens on a right click. What is shown depends on
        /// where the click landed: the panel background, a Chart, or a timeline element or panel
        /// area while some element is selected.
        /// </summary>
        void TimelineElement_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Whole-chart image copy and output need at least one chart, which
                // ComputeBitmapThumbnail relies on because it reads the first child.
                if (panel_Timeline.Controls.Count > 0)
                {
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_CopyCharts"]).SharedProps.Enabled = true;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_OutputCharts"]).SharedProps.Enabled = true;
                }
                else
                {
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_CopyCharts"]).SharedProps.Enabled = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_OutputCharts"]).SharedProps.Enabled = false;
                }

                // Clicks on this control, or on any non-chart while nothing is selected, leave
                // only the panel-level image tools. The test compares exact types, so a class
                // derived from Chart takes this branch.
                if (sender == this || (sender.GetType() != typeof(Chart) && GetSelectedTimelineElement() == null))
                {
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Copy"]).SharedProps.Visible = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_CopyTimeline"]).SharedProps.Visible = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_PasteTimeline"]).SharedProps.Visible = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_ImportText"]).SharedProps.Visible = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Visible = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingPoint"]).SharedProps.Visible = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_InsertPointMode"]).SharedProps.Visible = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_DeletePoint"]).SharedProps.Visible = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Paste"]).SharedProps.Visible = false;
                }
                else if (sender.GetType() == typeof(Chart))
                {
                    // Chart hit: the tools follow both the chart and the clicked point, which
                    // decides whether point locking and deletion apply.
                    Chart chart = (Chart)sender;
                    // Finded is true when the click lies near a curve point; it enables Lock Point
                    // and, for editable charts only, Delete Point.
                    bool Finded = chart.IsPointNear(chart.ChartList, new Point(e.X, e.Y));
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Copy"]).SharedProps.Visible = true;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Paste"]).SharedProps.Visible = true;

                    if (Clipboard.GetData("SelbeZo.CopyTimeline") != null)
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Paste"]).SharedProps.Enabled = true;
                    else
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Paste"]).SharedProps.Enabled = false;

                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_CopyTimeline"]).SharedProps.Visible = true;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_PasteTimeline"]).SharedProps.Visible = true;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_ImportText"]).SharedProps.Visible = true;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Visible = true;
                    // Locking the timeline needs at least one point on the first curve.
                    if (chart.ChartList.Count > 0 && chart.ChartList[0].Points.Count > 0)
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Enabled = true;
                    else
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Enabled = false;
                    if (chart.IsLockedTimeline(chart.ChartList))
                    {
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Caption = Caption.TITLE_LT("Unlock Timeline");
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesSmall.Appearance.Image = SelbeZo.Properties.Resources.LockedTimeLine16;
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesLarge.Appearance.Image = SelbeZo.Properties.Resources.LockedTimeLine16;
                    }
                    else
                    {
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Caption = Caption.TITLE_LT("Lock Timeline");
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesSmall.Appearance.Image = SelbeZo.Properties.Resources.UnLockedTimeLine16;
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesLarge.Appearance.Image = SelbeZo.Properties.Resources.UnLockedTimeLine16;
                    }
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingPoint"]).SharedProps.Visible = true;
                    // The point lock caption flips between Unlock and Lock by testing the same
                    // click position for a locked point.
                    if (chart.IsLockedPoint(chart.ChartList, new Point(e.X, e.Y)))
                    {
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingPoint"]).SharedProps.Caption = Caption.TITLE_LT("&Unlock Point");
                    }
                    else
                    {
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingPoint"]).SharedProps.Caption = Caption.TITLE_LT("&Lock Point");
                    }
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingPoint"]).SharedProps.Enabled = Finded;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_InsertPointMode"]).SharedProps.Visible = true;
                    // The insert-point icon reflects the current mode: Took2 while point insertion
                    // is active, Took3 otherwise.
                    if (chart.InsertPointProcessing)
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_InsertPointMode"]).SharedProps.AppearancesSmall.Appearance.Image = SelbeZo.Properties.Resources.Took2;
                    else
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_InsertPointMode"]).SharedProps.AppearancesSmall.Appearance.Image = SelbeZo.Properties.Resources.Took3;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_DeletePoint"]).SharedProps.Visible = true;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_DeletePoint"]).SharedProps.Enabled = (chart.Editable == false ? false : Finded);
                }
                else
                {
                    // The check above ensures GetSelectedTimelineElement is not null here, so this
                    // branch uses the selected chart for the timeline-level tools and hides the
                    // point tools.
                    Chart chart = GetSelectedTimelineElement().Chart;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Copy"]).SharedProps.Visible = true;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Paste"]).SharedProps.Visible = true;
                    if (Clipboard.GetData("SelbeZo.CopyTimeline") != null)
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Paste"]).SharedProps.Enabled = true;
                    else
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_Paste"]).SharedProps.Enabled = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_CopyTimeline"]).SharedProps.Visible = true;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_PasteTimeline"]).SharedProps.Visible = true;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_ImportText"]).SharedProps.Visible = true;
                    if (chart.ChartList.Count > 0 && chart.ChartList[0].Points.Count > 0)
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Enabled = true;
                    else
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Enabled = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Visible = true;
                    if (chart.IsLockedTimeline(chart.ChartList))
                    {
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Caption = Caption.TITLE_LT("Unlock Timeline");
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesSmall.Appearance.Image = SelbeZo.Properties.Resources.LockedTimeLine16;
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesLarge.Appearance.Image = SelbeZo.Properties.Resources.LockedTimeLine16;
                    }
                    else
                    {
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.Caption = Caption.TITLE_LT("Lock Timeline");
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesSmall.Appearance.Image = SelbeZo.Properties.Resources.UnLockedTimeLine16;
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingTimeline"]).SharedProps.AppearancesLarge.Appearance.Image = SelbeZo.Properties.Resources.UnLockedTimeLine16;
                    }
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_LockingPoint"]).SharedProps.Visible = false;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_InsertPointMode"]).SharedProps.Visible = true;
                    if (chart.InsertPointProcessing)
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_InsertPointMode"]).SharedProps.AppearancesSmall.Appearance.Image = SelbeZo.Properties.Resources.Took2;
                    else
                        ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_InsertPointMode"]).SharedProps.AppearancesSmall.Appearance.Image = SelbeZo.Properties.Resources.Took3;
                    ((ButtonTool)uToolbarsManager_Main.Tools["ButtonTool_DeletePoint"]).SharedProps.Visible = false;
                }
            }
        }

        /// <summary>
        /// Hooked on both panel_Timeline and this control, so every TimelineElement added to either
        /// has its own and its chart's MouseDown routed to the context-menu handler.
        /// </summary>
        void TimelineElement_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is TimelineElement)
            {
                e.Control.MouseDown += new MouseEventHandler(TimelineElement_MouseDown);
                ((TimelineElement)e.Control).Chart.MouseDown += new MouseEventHandler(TimelineElement_MouseDown);
            }
        }

        /// <summary>
        /// Routes each menu tool key to its action. The keys are easy to confuse: ButtonTool_Copy
        /// and ButtonTool_Paste use the clipboard, while ButtonTool_CopyTimeline and
        /// ButtonTool_PasteTimeline export to and import from a file.
        /// </summary>
        private void TimelineToolsMenu_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "ButtonTool_CopyPanel":
                    OnTimelineMenuCopy();
                    break;
                case "ButtonTool_CopyCharts":
                    OnTimelineMenuCopyCharts();
                    break;
                case "ButtonTool_OutputPanel":
                    OnTimelineMenuOutput();
                    break;
                case "ButtonTool_OutputCharts":
                    OnTimelineMenuOutputCharts();
                    break;
                case "ButtonTool_Copy":
                    OnTimelineMenuCopyTimeLine();
                    break;
                case "ButtonTool_Paste":
                    OnTimelineMenuPasteTimeLine();
                    break;
                case "ButtonTool_CopyTimeline":
                    OnTimelineMenuExportTimeLine();
                    break;
                case "ButtonTool_PasteTimeline":
                    OnTimelineMenuImportTimeLine();
                    break;
                case "ButtonTool_ImportText":
                    OnTimelineMenuImportText();
                    break;
                case "ButtonTool_LockingTimeline":
                    OnTimelineMenuLockTimeLine();
                    break;
                case "ButtonTool_LockingPoint":
                    OnTimelineMenuLockPoint();
                    break;
                case "ButtonTool_InsertPointMode":
                    OnTimelineMenuInsertPoint();
                    break;
                case "ButtonTool_DeletePoint":
                    OnTimelineMenuDeletePoint();
                    break;
            }
        }

        /// <summary>
        /// The chart-only image goes to the output manager; the bitmap is disposed once it has been
        /// handed over.
        /// </summary>
        private void OnTimelineMenuOutputCharts()
        {
            Bitmap newBitmap = ComputeBitmapThumbnail();
            OutputManager.GetSingleton().PutChartBitmap(newBitmap);
            newBitmap.Dispose();
        }

        /// <summary>
        /// The chart-only image goes to the clipboard; the local bitmap is disposed after
        /// Clipboard.SetImage has taken it.
        /// </summary>
        private void OnTimelineMenuCopyCharts()
        {
            Bitmap newBitmap = ComputeBitmapThumbnail();
            Clipboard.SetImage((Image)newBitmap);
            newBitmap.Dispose();
        }

        /// <summary>
        /// The whole-panel image, drawn according to the user's copy mode, goes to the output
        /// manager.
        /// </summary>
        private void OnTimelineMenuOutput()
        {
            Bitmap newBitmap = ConvertTimelinetoBitmap();
            OutputManager.GetSingleton().PutChartBitmap(newBitmap);
            newBitmap.Dispose();
        }

        /// <summary>
        /// The whole-panel image goes to the clipboard.
        /// </summary>
        private void OnTimelineMenuCopy()
        {
            Bitmap newBitmap = ConvertTimelinetoBitmap();
            Clipboard.SetImage((Image)newBitmap);
            newBitmap.Dispose();
        }

        /// <summary>
        /// The actions below act on the selected element only; the menus hide or disable them when
        /// no suitable chart is targeted.
        /// </summary>
        private void OnTimelineMenuInsertPoint()
        {
            GetSelectedTimelineElement().FlipInsertPointMode();
        }

        private void OnTimelineMenuDeletePoint()
        {
            TimelineElement timelineElement = GetSelectedTimelineElement();
            timelineElement.Chart.DeleteCurvePoint();
        }

        private void OnTimelineMenuLockPoint()
        {
            TimelineElement timelineElement = GetSelectedTimelineElement();
            timelineElement.Chart.SwitchPointLocked();
        }

        private void OnTimelineMenuLockTimeLine()
        {
            TimelineElement timelineElement = GetSelectedTimelineElement();
            timelineElement.FlipCurveLocked();
        }
        
        /// <summary>
        /// Places the selected chart's timeline XML on the clipboard under the private format that
        /// paste and the enable checks look for.
        /// </summary>
        private void OnTimelineMenuCopyTimeLine()
        {
            CommsXMLDataWrap aDataWrap = new CommsXMLDataWrap("DataWarpArea");
            TimelineElement timelineElement = GetSelectedTimelineElement();
            XmlDocument xmlDoc = aDataWrap.GetXmlElementFromTimeLineData(LxProjUID, timelineElement.LuminaireModelUID);
            System.Windows.Forms.Clipboard.SetData("SelbeZo.CopyTimeline", xmlDoc.InnerXml);
        }

        /// <summary>
        /// Imports an .lbx container into the selected luminaire or group. The file's Timeline.xml
        /// is checked against the luminaire type, its dimmable flag and the dimming range of every
        /// affected luminaire before any point is written.
        /// </summary>
        private void OnTimelineMenuImportTimeLine()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = string.Format("{0} (*.lbx)|*.lbx|{1} (*.*)|*.*", Caption.TITLE_LT("Lighting Timeline"), Caption.TITLE_LT("All Files"));
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                LuminaryFileManager fileManager = new LuminaryFileManager();
                fileManager.Initialize();
                fileManager.Open(openFileDialog.FileName);
                // Timeline.xml is the same entry name OnTimelineMenuExportTimeLine writes, so only
                // files of that layout can be imported.
                Stream stream = fileManager.GetFile("Timeline.xml");
                if (stream == null)
                {
                    ShowErrorMessage("The file could not be opened.");
                    return;
                }

                CommsXMLDataWrap aDataWrap = new CommsXMLDataWrap("");
                aDataWrap.Load(stream);
                LuminaireType luminaireType = ModelManager.GetSingleton().GetLuminaireType(m_LuminaireModelUID);
                if (aDataWrap.IsDimmingOnly())
                {
                    // A dimming-only timeline has no colour values, so VirtualRGB and RGBW
                    // luminaires refuse it.
                    if (luminaireType == LuminaireType.VirtualRGB || luminaireType == LuminaireType.RGBW)
                    {
                        ShowErrorMessage("This timeline holds dimming values only and cannot be applied to a colour luminaire.");
                        return;
                    }
                }

                ElementRef timelineData = aDataWrap.GetLuminaireData();
                Luminaire luminaire = ModelManager.GetSingleton().FindLuminaire(m_LuminaireModelUID);
                if (aDataWrap.IsDimmingOnly())
                {
                    // A dimming-only file must match the luminaire's dimmable flag. A group UID
                    // finds no luminaire here and skips this check, as the loop below handles groups.
                    if (luminaire != null && aDataWrap.IsDimmable() != luminaire.Dimmable)
                    {
                        ShowErrorMessage("The dimming capability of the timeline does not match the selected luminaire.");
                        return;
                    }
                }

                // Collects the luminaires whose ranges must accept the data: the single luminaire,
                // or every luminaire of the group found under the same UID.
                List<Luminaire> luminaires = new List<Luminaire>();
                if (luminaire != null)
                {
                    luminaires.Add(luminaire);
                }
                else
                {
                    LuminaireGroup group = ModelManager.GetSingleton().FindLuminaireGroup(m_LuminaireModelUID);
                    if (group != null)
                    {
                        foreach (int luminaireUID in group.LuminaireUIDs)
                        {
                            luminaire = ModelManager.GetSingleton().FindLuminaire(luminaireUID);
                            if (luminaire != null)
                                luminaires.Add(luminaire);
                        }
                    }
                }

                foreach (Luminaire item in luminaires)
                {
                    // The range comes from each luminaire's first channel only.
                    LuminaireSpecification specification = item.Channels[0].GetSpecification();
                    foreach (TimelinePoint point in timelineData.Points)
                    {
                        // Values are compared in percent against limits rounded to whole percent.
                        // With MinDimming 0.1 the lower limit is (int)(10 + 0.5) = 10, so a point
                        // of 0.05 gives 5 and is refused, while 0.10 gives 10 and passes.
                        if (100f * point.Value < (int)(specification.MinDimming * 100f + 0.5f) || 100f * point.Value > (int)(specification.MaxDimming * 100f + 0.5f))
                        {
                            ShowErrorMessage("The timeline values are outside the dimming range of the selected luminaire.");
                            return;
                        }
                    }
                }

                // The container is closed only once every check has passed, just before the points
                // are written.
                fileManager.Close();
                PutBackLightingData(timelineData);
            }
        }

        /// <summary>
        /// Imports a plain-text timeline for one white, coloured or VirtualRGB luminaire. Every
        /// line is checked against the scene's timeline settings and the luminaire's specification,
        /// and runs of unchanged values are collapsed before the points are written.
        /// </summary>
        private void OnTimelineMenuImportText()
        {
            Luminaire luminaire = ModelManager.GetSingleton().FindLuminaire(m_LuminaireModelUID);
            // These checks run before the file dialog opens, so unsupported luminaires never get
            // to pick a file. A group UID finds no luminaire and is refused here.
            if (luminaire == null)
            {
                ShowErrorMessage("Text timelines cannot be imported for luminaire groups.");
                return;
            }
            if (luminaire.LuminaireType == LuminaireType.RGBW)
            {
                ShowErrorMessage("Text timelines cannot be imported for RGBW luminaires.");
                return;
            }
            if (luminaire.ColorOption == LuminaireColorOption.xyY)
            {
                ShowErrorMessage("Text timelines cannot be imported for xyY luminaires.");
                return;
            }

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = string.Format("{0} (*.txt)|*.txt", Caption.TITLE_LT("Text Files"));
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                StreamReader reader = null;
                this.UseWaitCursor = true;
                try
                {
                    ElementRef timelineData = new ElementRef();
                    // Time settings come from the room that contains the shown scene; they decide
                    // whether times are times of day or offsets within a fixed duration.
                    Room room = ModelManager.GetSingleton().FindRoom(ModelManager.GetSingleton().GetParentUID(LxProjUID, NodeType.Room));
                    TimelineSettings settings = room.TimelineSettings;
                    reader = File.OpenText(openFileDialog.FileName);

                    // The first line is skipped; the second, trimmed, must name the room's
                    // timeline definition, "TimeOfDay" or "Duration", or the file is refused.
                    string line = reader.ReadLine();
                    line = reader.ReadLine().Trim();
                    if (!(line == "TimeOfDay" && settings.Definition == TimelineDefinition.TimeOfDay) &&
                        !(line == "Duration" && settings.Definition == TimelineDefinition.Duration))
                    {
                        ShowErrorMessage("The file format is invalid.");
                        return;
                    }

                    // The third line is skipped too; data starts on the fourth.
                    line = reader.ReadLine();
                    TimelinePoint previousPoint = null;
                    while (!reader.EndOfStream)
                    {
                        line = reader.ReadLine();
                        // Each data line holds id, hours, minutes, dimming, red, green and blue,
                        // split on spaces, tabs and colons: "3 07:30 50 255 200 100" gives id 3, 7
                        // h 30 min, 50 percent. Doubled separators leave empty fields that make
                        // Convert.ToInt32 throw, and the catch below reports the file as invalid.
                        string[] values = line.Split(new char[] { ' ', '\t', ':' });
                        int id = Convert.ToInt32(values[0]);
                        int hours = Convert.ToInt32(values[1]);
                        int minutes = Convert.ToInt32(values[2]);
                        int dimming = Convert.ToInt32(values[3]);
                        int red = Convert.ToInt32(values[4]);
                        int green = Convert.ToInt32(values[5]);
                        int blue = Convert.ToInt32(values[6]);
                        TimeSpan time = new TimeSpan(hours, minutes, 0);

                        // In Duration mode a time past the configured duration is refused.
                        if (settings.Definition == TimelineDefinition.Duration && settings.Duration < time)
                        {
                            ShowErrorMessage("The file format is invalid.");
                            return;
                        }
                        // A luminaire that is not dimmable accepts only fully off (0) or fully on
                        // (100).
                        if (!luminaire.Dimmable && dimming != 0 && dimming != 100)
                        {
                            ShowErrorMessage("The timeline values are outside the dimming range of the selected luminaire.");
                            return;
                        }

                        LuminaireSpecification specification = luminaire.Channels[0].GetSpecification();
                        if (dimming < 0 || dimming > 100)
                        {
                            ShowErrorMessage("Dimming values must be between 0 and 100.");
                            return;
                        }
                        // Same rounded percent limits as the .lbx import: with MaxDimming 0.9 the
                        // limit is 90, so 95 is refused.
                        if (dimming < (int)(specification.MinDimming * 100f + 0.5f) || dimming > (int)(specification.MaxDimming * 100f + 0.5f))
                        {
                            ShowErrorMessage("The timeline values are outside the dimming range of the selected luminaire.");
                            return;
                        }
                        // White and coloured luminaires have a fixed colour, so each row must
                        // repeat the specification's RGB exactly.
                        if (luminaire.LuminaireType == LuminaireType.White || luminaire.LuminaireType == LuminaireType.Colored)
                        {
                            if (specification.Red != red || specification.Green != green || specification.Blue != blue)
                            {
                                ShowErrorMessage("The timeline colours do not match the selected luminaire.");
                                return;
                            }
                        }
                        // VirtualRGB luminaires accept any colour whose channels all lie within
                        // the specification's per-channel minimum and maximum.
                        if (luminaire.LuminaireType == LuminaireType.VirtualRGB)
                        {
                            if (specification.MinRed > red || specification.MaxRed < red ||
                                specification.MinGreen > green || specification.MaxGreen < green ||
                                specification.MinBlue > blue || specification.MaxBlue < blue)
                            {
                                ShowErrorMessage("The timeline colours do not match the selected luminaire.");
                                return;
                            }
                        }

                        // Percent becomes the 0 to 1 point value, for example 50 becomes 0.5.
                        float value = dimming / 100f;
                        TimelinePoint point = new TimelinePoint();
                        point.Id = id;
                        point.Value = value;
                        point.Time = time;
                        point.RGB[0] = red;
                        point.RGB[1] = green;
                        point.RGB[2] = blue;

                        // Keeps only the points where the value or colour changes, plus the last
                        // point of each flat run. With ids 1, 2, 3 at 50 and id 4 at 80, id 1 is
                        // kept, 2 and 3 are skipped, then id 4 brings back 3 before itself: the
                        // result is 1, 3, 4.
                        if (timelineData.Points.Count > 0)
                        {
                            TimelinePoint lastPoint = timelineData.Points[timelineData.Points.Count - 1];
                            if (lastPoint.RGB[0] != red || lastPoint.RGB[1] != green || lastPoint.RGB[2] != blue || lastPoint.Value != value)
                            {
                                // previousPoint is never null here: a point has already been
                                // added, so the loop has already run once and assigned it.
                                if (lastPoint.Id != previousPoint.Id)
                                    timelineData.Points.Add(previousPoint);
                                timelineData.Points.Add(point);
                            }
                        }
                        else
                        {
                            timelineData.Points.Add(point);
                        }
                        previousPoint = point;
                    }
                    // The final row is kept if it ended a flat run that was not yet written, so
                    // the timeline still ends at its last time.
                    if (previousPoint != null && timelineData.Points[timelineData.Points.Count - 1].Id != previousPoint.Id)
                        timelineData.Points.Add(previousPoint);
                    PutBackLightingData(timelineData);
                }
                catch (Exception)
                {
                    ShowErrorMessage("The file format is invalid.");
                    return;
                }
                finally
                {
                    // Clears the wait cursor and closes the reader on every exit, including the
                    // early returns inside the try.
                    this.UseWaitCursor = false;
                    if (reader != null)
                        reader.Close();
                }
            }
        }

        /// <summary>
        /// Replaces the selected luminaire's points with the timeline on the clipboard; without
        /// data in the private format it does nothing.
        /// </summary>
        private void OnTimelineMenuPasteTimeLine()
        {
            string editDoc = (string)Clipboard.GetData("SelbeZo.CopyTimeline");
            if (string.IsNullOrEmpty(editDoc))
                return;

            CommsXMLDataWrap aDataWrap = new CommsXMLDataWrap("");
            ElementRef LuminaireData = aDataWrap.GetLuminaireDataFromXmlString(editDoc);
            PutBackLightingData(LuminaireData);
        }

        /// <summary>
        /// Writes the selected chart's timeline as a Timeline.xml entry in an .lbx container, the
        /// layout the file import reads back. The return value of GetXmlElementFromTimeLineData is
        /// discarded because the data wrapper keeps the data it saves.
        /// </summary>
        private void OnTimelineMenuExportTimeLine()
        {
            CommsXMLDataWrap aDataWrap = new CommsXMLDataWrap("");
            TimelineElement timelineElement = GetSelectedTimelineElement();
            aDataWrap.GetXmlElementFromTimeLineData(LxProjUID, timelineElement.LuminaireModelUID);

            MemoryStream memory = new MemoryStream();
            aDataWrap.Save(memory);
            LuminaryFileManager aMMM = new LuminaryFileManager();
            aMMM.Initialize();
            aMMM.AddFile("Timeline.xml", memory, true);
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = string.Format("{0} (*.lbx)|*.lbx", Caption.TITLE_LT("Lighting Timeline"));
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                aMMM.SaveAs(saveFileDialog.FileName);
            }
            // The container is closed whether or not the user confirmed the save dialog.
            aMMM.Close();
        }

        /// <summary>
        /// Both the message and the title go through Caption.TITLE_LT, so the English literals
        /// passed in act as lookup keys.
        /// </summary>
        private static void ShowErrorMessage(string message)
        {
            MessageBox.Show(Caption.TITLE_LT(message), Caption.TITLE_LT("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// With no view for LxProjUID, draws a hint roughly centred for text about 210 by 20
        /// pixels: at 500 by 300 it starts at (145, 140). Narrower panels draw it from the left
        /// edge.
        /// </summary>
        private void TimelinePanel_Paint(object sender, PaintEventArgs e)
        {
            if (ApplicationManager.GetSingleton().IsFiltered() == true)
                return;

            IView view = ModelManager.GetSingleton().FindIView(LxProjUID);
            if (view == null)
            {
                if (this.Width > 210)
                    e.Graphics.DrawString(Caption.TITLE_LT("Please select a single inview to preview..."), new Font(FontFamily.GenericSansSerif, 10), Brushes.Black, (this.Width - 210) / 2, (this.Height - 20) / 2);
                else
                    e.Graphics.DrawString(Caption.TITLE_LT("Please select a single inview to preview..."), new Font(FontFamily.GenericSansSerif, 10), Brushes.Black, 0, (this.Height - 20) / 2);
            }
        }

        /// <summary>
        /// Keeps the horizontal scroll range in step with the scene duration after a luminaire
        /// filter change, using the same zero-to-100 default as SelectXView.
        /// </summary>
        void TimelinePanel_LuminaireFilterEvent(object sender, EventArgs e)
        {
            IView view = ModelManager.GetSingleton().FindIView(LxProjUID);
            if (view != null)
            {
                if (view.Timeline.DurationSeconds == 0)
                    view.Timeline.DurationSeconds = 100;
                filteredScrollManager.MaxValue = view.Timeline.DurationSeconds;
            }
        }

        /// <summary>
        /// Applies the current language to the control and its toolbar tools with layout suspended,
        /// so the caption changes relayout only once.
        /// </summary>
        public void RefreshLanguageContent()
        {
            this.SuspendLayout();
            LanguageManager.ApplyLanguage(this, uToolbarsManager_Main);
            this.ResumeLayout();
        }

        #endregion

        #region Private Helper Functions for Menu Selections...

        /// <summary>
        /// Renders the panel for copy or output in one of two user-chosen modes. Content draws the
        /// panel area with its dock pane caption offset by 18 pixels, then the scroll bars and
        /// label on top; Complete draws the full pane size and then the toolbar strip last.
        /// </summary>
        private Bitmap ConvertTimelinetoBitmap()
        {
            Bitmap bmp = null;
            SelbeZo.Data.CopyMode copyMode = SettingsCenter.GetSingleton().UserSettings.CopyMode;
            switch (copyMode)
            {
                case CopyMode.Content:
                    {
                        // Content mode: bitmap the size of this control, first filled with the
                        // panel's light gray.
                        bmp = new Bitmap(this.Width, this.Height);
                        Graphics drawingGraphic0 = Graphics.FromImage(bmp);
                        SolidBrush solidBrush = new SolidBrush(Color.LightGray);
                        drawingGraphic0.FillRectangle(solidBrush, drawingGraphic0.ClipBounds);
                        solidBrush.Dispose();
                        drawingGraphic0.Dispose();

                        Infragistics.Win.UltraWinDock.DockableControlPane _pane = MainForm.MainDocument.DockManager.PaneFromControl(this);

                        Graphics drawingGraphic = Graphics.FromImage(bmp);
                        _pane.Element.Draw(drawingGraphic, new Rectangle(0, 18, _pane.ActualSize.Width, _pane.ActualSize.Height), true, AlphaBlendMode.Standard);

                        // Draws this control at the pane height less its own height less the
                        // 18-pixel strip, which lines it up with the pane rendered above.
                        this.DrawToBitmap(bmp, new Rectangle(0, _pane.ActualSize.Height - this.Size.Height - 18, this.Width, this.Height));

                        // Scroll bars
                        if (uScrollBar_Horizontal.Visible)
                        {
                            using (Bitmap bitmap = new Bitmap(uScrollBar_Horizontal.Width, uScrollBar_Horizontal.Height))
                            {
                                uScrollBar_Horizontal.DrawToBitmap(bitmap, new Rectangle(0, 0, uScrollBar_Horizontal.Width, uScrollBar_Horizontal.Height));
                                drawingGraphic.DrawImage(bitmap, new Point(uScrollBar_Horizontal.Location.X, uScrollBar_Horizontal.Location.Y));
                            }
                        }
                        if (uScrollBar_Vertical.Visible)
                        {
                            using (Bitmap bitmap = new Bitmap(uScrollBar_Vertical.Width, uScrollBar_Vertical.Height))
                            {
                                uScrollBar_Vertical.DrawToBitmap(bitmap, new Rectangle(0, 0, uScrollBar_Vertical.Width, uScrollBar_Vertical.Height));
                                drawingGraphic.DrawImage(bitmap, new Point(uScrollBar_Vertical.Location.X, uScrollBar_Vertical.Location.Y));
                            }
                        }
                        using (Bitmap bitmap = new Bitmap(ultraLabel.Width, ultraLabel.Height))
                        {
                            ultraLabel.DrawToBitmap(bitmap, new Rectangle(0, 0, ultraLabel.Width, ultraLabel.Height));
                            drawingGraphic.DrawImage(bitmap, new Point(ultraLabel.Location.X, ultraLabel.Location.Y));
                        }
                        drawingGraphic.Dispose();
                        break;
                    }
                case CopyMode.Complete:
                    {
                        Infragistics.Win.UltraWinDock.DockableControlPane _pane = MainForm.MainDocument.DockManager.PaneFromControl(this);

                        // Complete mode sizes the bitmap to the whole dock pane, caption strip
                        // included.
                        bmp = new Bitmap(_pane.ActualSize.Width, _pane.ActualSize.Height);

                        Graphics bmpGraphics = Graphics.FromImage(bmp);
                        _pane.Element.Draw(bmpGraphics, new Rectangle(0, 0, _pane.ActualSize.Width, _pane.ActualSize.Height), true, AlphaBlendMode.Standard);

                        this.DrawToBitmap(bmp, new Rectangle(0, _pane.ActualSize.Height - this.Size.Height, this.Width, this.Height));

                        // Invisible children and the Panel holding the charts are skipped; the
                        // others are drawn 18 pixels down to clear the caption strip.
                        foreach (Control childCtrl in this.Controls)
                            using (Bitmap bitmap = new Bitmap(childCtrl.Width, childCtrl.Height))
                            {
                                if (!childCtrl.Visible)
                                    continue;

                                if (childCtrl is Panel)
                                    continue;

                                childCtrl.DrawToBitmap(bitmap, new Rectangle(0, 0, childCtrl.Width, childCtrl.Height));

                                bmpGraphics.DrawImage(bitmap, new Point(childCtrl.Location.X, 18 + childCtrl.Location.Y));
                            }

                        // Tool bar strip on top
                        _pane.Element.Draw(bmpGraphics, new Rectangle(0, 0, _pane.ActualSize.Width, 18), true, AlphaBlendMode.Standard);

                        bmpGraphics.Dispose();
                        break;
                    }
            }
            return bmp;
        }

        /// <summary>
        /// Stacks every chart into one bitmap in on-screen order, each with its dimming overlay.
        /// The height assumes every chart is as tall as the first: three charts 90 pixels high give
        /// a 270-pixel image, with the chart of index 2 drawn at Y 180.
        /// </summary>
        private Bitmap ComputeBitmapThumbnail()
        {
            int width = this.Width;
            int height = ((TimelineElement)panel_Timeline.Controls[0]).Chart.Height * panel_Timeline.Controls.Count;
            Bitmap bitmap = new Bitmap(width, height);
            Graphics drawingGraphic = Graphics.FromImage(bitmap);
            SolidBrush solidBrush = new SolidBrush(Color.LightGray);
            drawingGraphic.FillRectangle(solidBrush, drawingGraphic.ClipBounds);
            solidBrush.Dispose();
            drawingGraphic.Dispose();
            List<TimelineElement> aSortTimelineElements = new List<TimelineElement>();
            foreach (Control control in panel_Timeline.Controls)
                aSortTimelineElements.Add((TimelineElement)control);
            // Children are sorted by Top because the Controls order does not follow the stacking
            // after SetChildIndex.
            aSortTimelineElements.Sort(TimelineElementCompare);
            for (int index = 0; index < aSortTimelineElements.Count; ++index)
            {
                TimelineElement timelineElement = aSortTimelineElements[index];
                timelineElement.Chart.DrawToBitmap(bitmap, new Rectangle(0, timelineElement.Chart.Height * index, bitmap.Width, timelineElement.Chart.Height));
                timelineElement.SafeRenderDimmingEffectToBitmap(bitmap, timelineElement.Chart.Height * index);
            }
            return bitmap;
        }

        /// <summary>
        /// Returns the first chart whose luminaire UID equals m_LuminaireModelUID, or null if none
        /// matches.
        /// </summary>
        private TimelineElement GetSelectedTimelineElement()
        {
            foreach (Control control in panel_Timeline.Controls)
            {
                if (((TimelineElement)control).LuminaireModelUID == m_LuminaireModelUID)
                {
                    TimelineElement retTimelineElement = (TimelineElement)control;
                    return retTimelineElement;
                }
            }
            return null;
        }

        #endregion

        #region Element handling previously handled internally

        /// <summary>
        /// Replaces the selected luminaire's points in the shown scene with the given data. A
        /// luminaire type of None writes nothing; otherwise the old curve is removed and
        /// serialized, and each point is added with its colour or W values and dimming before a
        /// final serialization.
        /// </summary>
        private void PutBackLightingData(ElementRef aCSConvert)
        {
            IView view = ModelManager.GetSingleton().FindIView(LxProjUID);
            LuminaireType luminaireType = ModelManager.GetSingleton().GetLuminaireType(m_LuminaireModelUID);
            if (luminaireType != LuminaireType.None)
            {
                foreach (ElementRef reference in view.ElementRefs)
                {
                    // Only the ElementRef for the selected luminaire is rewritten; the others in
                    // the scene stay as they are.
                    if (reference.LuminaireModelUID != m_LuminaireModelUID)
                        continue;

                    TimelineManager.GetSingleton().RemoveCurveTimeline(LxProjUID, m_LuminaireModelUID);
                    TimelineManager.GetSingleton().Serialization(LxProjUID);
                    reference.Points.Clear();
                    // IsLightning stays true while all but the last point are added and is cleared
                    // just before the last one, so that only the last add runs with it false.
                    TimelineManager.GetSingleton().IsLightning = true;

                    for (int index = 0; index < aCSConvert.Points.Count; index++)
                    {
                        TimelinePoint item = aCSConvert.Points[index];
                        if (index == (aCSConvert.Points.Count - 1))
                        {
                            TimelineManager.GetSingleton().IsLightning = false;
                        }
                        int modelIndex = TimelineManager.GetSingleton().AddTimelinePoint(LxProjUID, m_LuminaireModelUID, item.Time, item.Value);
                        switch (luminaireType)
                        {
                            case LuminaireType.VirtualRGB:
                                // VirtualRGB points take their three colour channels from the
                                // imported point, in red, green, blue order.
                                TimelineManager.GetSingleton().SetTimelinePointRGB(LxProjUID, m_LuminaireModelUID, modelIndex, 0, item.RGB[0]);
                                TimelineManager.GetSingleton().SetTimelinePointRGB(LxProjUID, m_LuminaireModelUID, modelIndex, 1, item.RGB[1]);
                                TimelineManager.GetSingleton().SetTimelinePointRGB(LxProjUID, m_LuminaireModelUID, modelIndex, 2, item.RGB[2]);
                                break;

                            case LuminaireType.RGBW:
                                // RGBW W values are copied only when the incoming point and the
                                // reference point at the same index have the same number of W
                                // entries; otherwise they are left as they are.
                                if (item.W.Count == reference.Points[index].W.Count)
                                {
                                    for (int j = 0; j < item.W.Count; j++)
                                    {
                                        TimelineManager.GetSingleton().SetTimelinePointWConstant(LxProjUID, m_LuminaireModelUID, j, item.W[j]);
                                        reference.Points[index].W[j] = item.W[j];
                                        TimelineManager.GetSingleton().TimelinePointWChanged(LxProjUID, m_LuminaireModelUID, modelIndex);
                                    }
                                }
                                break;
                        }
                        // Dimming is set for every point whatever the luminaire type.
                        TimelineManager.GetSingleton().SetTimelinePointDimming(LxProjUID, m_LuminaireModelUID, modelIndex, item.Dimming);
                    }

                    TimelineManager.GetSingleton().Serialization(LxProjUID);
                }
            }
        }

        /// <summary>
        /// Sorts charts by their Top coordinate, smallest first, which is the top-to-bottom order
        /// on screen.
        /// </summary>
        private static int TimelineElementCompare(TimelineElement x, TimelineElement y)
        {
            return Comparer<int>.Default.Compare(x.Top, y.Top);
        }

        #endregion
    }
}
