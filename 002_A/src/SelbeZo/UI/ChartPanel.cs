/*
 * Shows one log line as a read-only chart, with an information panel on the right, and keeps both
 * current through events from PP.JM, CC.RP and HD.W. ChangeCurrentLogLine sets the shared
 * currentChartIndex, and most handlers read it. RedrawChart rebuilds the chart's single series
 * from an FI for that index. RefreshChartInformations and RefreshChartInformationTooltip update
 * the side panel and the tooltip on ubtnClearAll. DockPanels recomputes the chart size and the
 * side-panel position on every resize, layout and visibility change. The context-menu commands
 * render the visible controls into a bitmap in one of two CopyMode layouts, for the clipboard or
 * for A.ZM.VJ.XX.
 */
namespace SelbeZo.UI {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;
    using A;
    using SelbeZo.Controls;

    /// <summary>
    /// Until ChangeCurrentLogLine is called, currentChartIndex stays -1, the side panel is not
    /// refreshed, and RedrawChart leaves the chart empty.
    /// </summary>
    public class ChartPanel : System.Windows.Forms.UserControl {

        /// <summary>
        /// Pixel height of the pane header in Complete copy mode. Every control is drawn this far
        /// down, and the top strip of the pane element is painted last at this height.
        /// </summary>
        private const int DOCK_HEADER_HEIGHT = 18;

        /// <summary>
        /// Owns toolTip, flw1 and ultraToolbarsManager1, which are created with it in
        /// InitializeComponent, so Dispose releases them through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;

        /// <summary>
        /// Right-hand column. Its width is kept at energyAndCOInformations1.Width + 5, and
        /// DockPanels sets its X from the chart width.
        /// </summary>
        private System.Windows.Forms.Panel panTABOptions;

        private UltraButton ubtnRemoveSelected;

        private UltraButton ubtnClearAll;

        /// <summary>
        /// Created by A.TE.P(). AEP fills it for an index, TEP supplies the ubtnClearAll tooltip
        /// and REP the clipboard text.
        /// </summary>
        private EnergyAndCOInformations energyAndCOInformations1;

        private SelbeZo.Controls.Chart chartOverview;

        /// <summary>
        /// Assigned only after InitializeComponent and after the first DockPanels call in the
        /// constructor, so DockPanels must tolerate null here.
        /// </summary>
        private A.PM sizeGripPanel1;

        private ToolTip toolTip;

        /// <summary>
        /// Holds chartOverview and panTABOptions and grows and shrinks with them; A.PM receives it
        /// together with both scroll bars and testLabel.
        /// </summary>
        private System.Windows.Forms.Panel visibleArea;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar hsb;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar vsb;
        private UltraLabel testLabel;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Lays out panel1, the container of the two buttons.
        /// </summary>
        private Infragistics.Win.Misc.UltraFlowLayoutManager flw1;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChartPanel() {
            InitializeComponent();

            // When F.L() returns true, the menu, side-panel width and chart labels are left as the
            // designer set them, but A.PM below is still created.
            if (!F.L()) {
                // Same 5-pixel rule that energyAndCOInformations1_SizeChanged keeps after later
                // resizes.
                this.panTABOptions.Width = this.energyAndCOInformations1.Width + 5;

                this.ultraToolbarsManager1.SetContextMenuUltra(this, CA.P(125521));
                // sizeGripPanel1 is still null here, so no grip size is subtracted from the
                // chart's width or height.
                DockPanels(true);

                this.RefreshChartInformationTooltip();

                this.chartOverview.YAxisTitle = CA.P(6086);
                this.chartOverview.YAxisUnit = CA.P(125706);
                // Replaces the designer's black line and editable mode: the overview draws a
                // yellow line without point markers and cannot be edited.
                this.chartOverview.LineColor = System.Drawing.Color.FromArgb(255, 204, 4);
                this.chartOverview.ReadonlyMode = true;
                this.chartOverview.ShowPoints = false;
            }

            this.sizeGripPanel1 = new A.PM(this, visibleArea, hsb, vsb, testLabel);
            this.sizeGripPanel1.IP = 200;
            this.sizeGripPanel1.SP = 850;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// Was disposed (<see langword="true"/>) or if it is being finalized
        /// (<see langword="false"/>).
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Only the container's components are disposed here; child controls in Controls
                // are disposed by base.Dispose.
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(A.CA.P(13073));
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(A.CA.P(13082));
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(A.CA.P(13109));
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(A.CA.P(125521));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool(A.CA.P(13073));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool(A.CA.P(13082));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(A.CA.P(13109));
            this.panTABOptions = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ubtnClearAll = new Infragistics.Win.Misc.UltraButton();
            this.ubtnRemoveSelected = new Infragistics.Win.Misc.UltraButton();
            this.energyAndCOInformations1 = A.TE.P();
            this.chartOverview = new SelbeZo.Controls.Chart();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.visibleArea = new System.Windows.Forms.Panel();
            this.hsb = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.vsb = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.testLabel = new Infragistics.Win.Misc.UltraLabel();
            this.flw1 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.panTABOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            this.visibleArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hsb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vsb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flw1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panTABOptions
            // 
            this.panTABOptions.Controls.Add(this.panel1);
            this.panTABOptions.Controls.Add(this.energyAndCOInformations1);
            this.panTABOptions.Location = new System.Drawing.Point(361, 1);
            this.panTABOptions.Name = A.CA.P(125562);
            this.panTABOptions.Size = new System.Drawing.Size(487, 213);
            this.panTABOptions.TabIndex = 37;
            this.panTABOptions.SizeChanged += new System.EventHandler(this.panTABOptions_SizeChanged);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.ubtnClearAll);
            this.panel1.Controls.Add(this.ubtnRemoveSelected);
            this.panel1.Location = new System.Drawing.Point(3, 160);
            this.panel1.Name = A.CA.P(11256);
            this.panel1.Size = new System.Drawing.Size(484, 33);
            this.panel1.TabIndex = 38;
            // 
            // ubtnClearAll
            // 
            appearance1.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.ImageBackground = DQ.P();
            appearance1.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ubtnClearAll.Appearance = appearance1;
            this.ubtnClearAll.AutoSize = true;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance2.ImageBackground = A.LQ.P();
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ubtnClearAll.HotTrackAppearance = appearance2;
            this.ubtnClearAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ubtnClearAll.Location = new System.Drawing.Point(5, 5);
            this.ubtnClearAll.Name = A.CA.P(72404);
            this.ubtnClearAll.Padding = new System.Drawing.Size(5, 0);
            appearance24.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance24.ImageBackground = A.LQ.P();
            appearance24.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ubtnClearAll.PressedAppearance = appearance24;
            this.ubtnClearAll.ShowFocusRect = false;
            this.ubtnClearAll.ShowOutline = false;
            this.ubtnClearAll.Size = new System.Drawing.Size(59, 18);
            this.ubtnClearAll.TabIndex = 33;
            this.ubtnClearAll.Text = A.CA.P(125583);
            this.ubtnClearAll.UseAppStyling = false;
            this.ubtnClearAll.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.ubtnClearAll.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ubtnClearAll.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ubtnClearAll.Click += new System.EventHandler(this.ubtnClearAll_Click);
            // 
            // ubtnRemoveSelected
            // 
            appearance3.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance3.ImageBackground = DQ.P();
            appearance3.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ubtnRemoveSelected.Appearance = appearance3;
            this.ubtnRemoveSelected.AutoSize = true;
            appearance4.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance4.ImageBackground = A.LQ.P();
            appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ubtnRemoveSelected.HotTrackAppearance = appearance4;
            this.ubtnRemoveSelected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ubtnRemoveSelected.Location = new System.Drawing.Point(69, 5);
            this.ubtnRemoveSelected.Name = A.CA.P(12434);
            this.ubtnRemoveSelected.Padding = new System.Drawing.Size(5, 0);
            appearance22.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance22.ImageBackground = A.LQ.P();
            appearance22.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ubtnRemoveSelected.PressedAppearance = appearance22;
            this.ubtnRemoveSelected.ShowFocusRect = false;
            this.ubtnRemoveSelected.ShowOutline = false;
            this.ubtnRemoveSelected.Size = new System.Drawing.Size(55, 18);
            this.ubtnRemoveSelected.TabIndex = 34;
            this.ubtnRemoveSelected.Text = A.CA.P(125600);
            this.ubtnRemoveSelected.UseAppStyling = false;
            this.ubtnRemoveSelected.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ubtnRemoveSelected.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ubtnRemoveSelected.Click += new System.EventHandler(this.ubtnRemoveSelected_Click);
            // 
            // energyAndCOInformations1
            // 
            this.energyAndCOInformations1.BackColor = System.Drawing.Color.LightGray;
            this.energyAndCOInformations1.DEP = false;
            this.energyAndCOInformations1.Location = new System.Drawing.Point(0, 23);
            this.energyAndCOInformations1.Name = A.CA.P(125613);
            this.energyAndCOInformations1.XEP = false;
            this.energyAndCOInformations1.Size = new System.Drawing.Size(484, 317);
            this.energyAndCOInformations1.TabIndex = 1;
            this.energyAndCOInformations1.SizeChanged += new System.EventHandler(this.energyAndCOInformations1_SizeChanged);
            // 
            // chartOverview
            // 
            this.chartOverview.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.chartOverview.CanChangeIntensity = false;
            this.chartOverview.ChartTitle = "";
            this.chartOverview.ControlPressed = false;
            this.chartOverview.Dimmable = false;
            this.chartOverview.DisplayIntensityGrid = 10;
            // The designer's TimeSpan texts (DisplayTimelineGrid, PlayableFrameFrom/To, PlayTime, SnapTimelineGrid,
            // WorkingTimeFrom/To) are hidden (placeholders that do not parse): the chart keeps its own defaults.
            this.chartOverview.DraggedTime = 0F;
            this.chartOverview.Editable = true;
            this.chartOverview.Enabled = false;
            this.chartOverview.FloatingIntensity = false;
            this.chartOverview.HorizontalLines = true;
            this.chartOverview.InsertPointProcessing = true;
            this.chartOverview.LeftClickAddPoint = true;
            this.chartOverview.LineColor = System.Drawing.Color.Black;
            this.chartOverview.Location = new System.Drawing.Point(2, 5);
            this.chartOverview.Margin = new System.Windows.Forms.Padding(2, 5, 3, 3);
            this.chartOverview.MaxHorizontalValue = 0F;
            this.chartOverview.MaxX = 24F;
            this.chartOverview.MaxYValue = null;
            this.chartOverview.MinimumSize = new System.Drawing.Size(353, 0);
            this.chartOverview.MinX = 0F;
            this.chartOverview.Name = A.CA.P(125660);
            this.chartOverview.PlayableBackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.chartOverview.ReadonlyMode = false;
            this.chartOverview.ShiftPressed = false;
            this.chartOverview.ShowPoints = true;
            this.chartOverview.Size = new System.Drawing.Size(353, 259);
            this.chartOverview.SnapIntensityGrid = 0;
            this.chartOverview.TabIndex = 36;
            this.chartOverview.TimelineLocked = false;
            this.chartOverview.VerticalLines = true;
            this.chartOverview.WorkingBackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.chartOverview.WorkingTime = false;
            this.chartOverview.XAxisTitle = "";
            this.chartOverview.YAxisTitle = "";
            this.chartOverview.YAxisUnit = A.CA.P(2777);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 15000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;
            // 
            // visibleArea
            // 
            this.visibleArea.AutoSize = true;
            this.visibleArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.visibleArea.Controls.Add(this.chartOverview);
            this.visibleArea.Controls.Add(this.panTABOptions);
            this.visibleArea.Location = new System.Drawing.Point(0, 0);
            this.visibleArea.Name = A.CA.P(542);
            this.visibleArea.Size = new System.Drawing.Size(851, 267);
            this.visibleArea.TabIndex = 38;
            // 
            // hsb
            // 
            this.hsb.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.hsb.Location = new System.Drawing.Point(0, 270);
            this.hsb.Name = A.CA.P(14178);
            this.hsb.NonAutoSize = new System.Drawing.Size(80, 16);
            this.hsb.Size = new System.Drawing.Size(80, 16);
            this.hsb.TabIndex = 39;
            // 
            // vsb
            // 
            this.vsb.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.vsb.Location = new System.Drawing.Point(908, 0);
            this.vsb.Name = A.CA.P(14193);
            this.vsb.NonAutoSize = new System.Drawing.Size(80, 16);
            this.vsb.ScrollBarInfo.Enabled = true;
            this.vsb.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.vsb.ScrollBarInfo.SetFocusOnClick = true;
            this.vsb.Size = new System.Drawing.Size(16, 80);
            this.vsb.TabIndex = 40;
            // 
            // testLabel
            // 
            this.testLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.testLabel.Location = new System.Drawing.Point(903, 205);
            this.testLabel.Name = A.CA.P(565);
            this.testLabel.Size = new System.Drawing.Size(22, 23);
            this.testLabel.TabIndex = 41;
            // 
            // flw1
            // 
            this.flw1.ContainerControl = this.panel1;
            this.flw1.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            appearance20.BackColor = System.Drawing.Color.White;
            appearance20.BackColor2 = System.Drawing.Color.FromArgb(255, 224, 100);
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance20.BorderColor = System.Drawing.Color.FromArgb(88, 89, 91);
            appearance20.ForeColor = System.Drawing.Color.Black;
            this.ultraToolbarsManager1.MenuSettings.HotTrackAppearance = appearance20;
            appearance21.BackColor = System.Drawing.Color.FromArgb(228, 228, 228);
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(187, 187, 187);
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ultraToolbarsManager1.MenuSettings.IconAreaAppearance = appearance21;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            appearance19.Image = A.ZA.P();
            buttonTool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance19;
            appearance18.Image = A.OA.P();
            buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            buttonTool1.SharedPropsInternal.Caption = A.CA.P(13073);
            appearance17.Image = A.ZA.P();
            buttonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance17;
            appearance16.Image = A.OA.P();
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            buttonTool2.SharedPropsInternal.Caption = A.CA.P(13082);
            appearance15.Image = A.BA.P();
            buttonTool3.SharedPropsInternal.AppearancesLarge.Appearance = appearance15;
            appearance14.Image = A.KA.P();
            buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            buttonTool3.SharedPropsInternal.Caption = A.CA.P(13109);
            popupMenuTool1.SharedPropsInternal.Caption = A.CA.P(125521);
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool5,
            buttonTool6});
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            popupMenuTool1});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // ChartPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.testLabel);
            this.Controls.Add(this.vsb);
            this.Controls.Add(this.hsb);
            this.Controls.Add(this.visibleArea);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(A.CA.P(7112), 8.25F);
            this.Name = A.CA.P(125685);
            this.Size = new System.Drawing.Size(925, 286);
            this.panTABOptions.ResumeLayout(false);
            this.panTABOptions.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.visibleArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hsb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vsb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flw1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // Subscriptions are made on load and only when F.L() returns false. Each handler below
            // refreshes some mix of the side panel, the tooltip and the chart.
            if (!F.L()) {
                HD.W.P += this.Settings_Changed;
                PP.JM.VP += this.ChartLogManager_WorkingTimesChanged;
                PP.JM.GP += this.ChartLogManager_ColorChanged;
                CC.RP.O += ActiveChartChanged;
                CC.RP.N += ChartRemoved;
                PP.JM.RJ += this.ChartLogManager_Loaded;
                PP.JM.NP += this.ActiveChartRedrawed;
                PP.JM.BP += this.ChartLogManager_PointsDeplaced;
                PP.JM.EP += this.ChartLogManager_DataChanged;
                PP.JM.OJ += this.ChartsSwitched;
                CC.RP.FP += this.PointsReplaceDataImported;
                CC.RP.U += this.ChartAdded;
                PP.JM.QJ += this.ChartLogManager_EnergyConsumptionChanged;
            }

        }

        /// <summary>
        /// The panel text is refreshed before the chart is redrawn. Passing false lets RedrawChart
        /// apply the active-point filter when its other conditions hold.
        /// </summary>
        private void ChartsSwitched(object sender, EventArgs e) {
            this.RefreshChartInformations();
            this.RedrawChart(false);
        }

        private void ChartLogManager_EnergyConsumptionChanged(object sender, CS e) {
            this.RefreshChartInformations();
            this.RedrawChart(false);
        }

        /// <summary>
        /// Redraws with true, so the first argument to log.FP is false whatever the settings are,
        /// and the side panel is not refreshed.
        /// </summary>
        void PointsReplaceDataImported(object sender, EventArgs e) {
            this.RedrawChart(true);
        }

        void ChartAdded(object sender, EventArgs e) {
            // Sets the field before the redraw because RedrawChart reads it as one of the three
            // conditions for filtering points.
            this.ignoreActivePoints = true;
            this.RedrawChart(false);
        }

        private void ActiveChartChanged(object sender, DL e) {
            // Only a change to the displayed index is acted on; events for other charts are
            // ignored.
            if (e.P == currentChartIndex) {
                this.RefreshChartInformations();
                this.RefreshChartInformationTooltip();
                this.RedrawChart(false);
            }
        }

        private void ChartRemoved(object sender, DL e) {
            // Redraws only when HD.W.H.LX is set, the same flag that enables the first argument of
            // log.FP in RedrawChart.
            if (HD.W.H.LX) {
                this.RedrawChart(false);
            }
        }

        /// <summary>
        /// Updates text and tooltip only; the chart series is not rebuilt.
        /// </summary>
        private void ChartLogManager_WorkingTimesChanged(object sender, CS e) {
            this.RefreshChartInformationTooltip();
            this.RefreshChartInformations();
        }

        private void ChartLogManager_ColorChanged(object sender, CS e) {
            this.RefreshChartInformations();
            this.RedrawChart(false);
        }

        void ChartLogManager_Loaded(object sender, EventArgs e) {
            // Clears the series but keeps currentChartIndex, so the next RedrawChart rebuilds from
            // the same index.
            this.chartOverview.ChartList.Clear();
            this.chartOverview.Refresh();
        }

        void ActiveChartRedrawed(object sender, DL e) {
            this.RefreshChartInformations();
        }

        private void Settings_Changed(object sender, DJ e) {
            // The two checks are independent, so a single settings change runs only the branches
            // whose values it matches.
            if (e.P == LJ.FP || e.P == LJ.U) {
                this.RefreshChartInformations();
                this.RefreshChartInformationTooltip();
            }
            if (e.P == LJ.J || e.P == LJ.W) {
                this.ignoreActivePoints = true;
                this.RedrawChart(false);
            }
        }

        private void energyAndCOInformations1_SizeChanged(object sender, System.EventArgs e) {
            this.panTABOptions.Width = this.energyAndCOInformations1.Width + 5;
        }

        private void ubtnRemoveSelected_Click(object sender, System.EventArgs e) {
            this.RedrawChart(true);
        }

        private void panTABOptions_SizeChanged(object sender, System.EventArgs e) {
            DockPanels(false);
        }

        private void ubtnClearAll_Click(object sender, System.EventArgs e) {
            // Its tooltip comes from RefreshChartInformationTooltip, which TEP fills.
            MainForm.LM.ES();
        }

        #region UI Event Handling
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e) {
            // The keys are the same CA.P ids used for the root button tools in
            // InitializeComponent, and the popup menu's tools share them, so a menu click reaches
            // these branches.
            if (e.Tool.Key == A.CA.P(13073))
                this.CopyContentToClipboard(); // Copy information text to clipboard
            else if (e.Tool.Key == A.CA.P(13082))
                this.CopyImageToClipboard(); // Copy image to clipboard
            else if (e.Tool.Key == A.CA.P(13109))
                this.PrintImage(); // Create bitmap and print it
        }

        #endregion

        #region summarize logline data

        /// <summary>
        /// Index of the current displayed logline
        /// </summary>
        int currentChartIndex = -1;

        /// <summary>
        /// Call this to change the current iterated logline
        /// </summary>
        /// <param name="currentChartIndex"></param>
        public void ChangeCurrentLogLine(int currentChartIndex) {
            // Set first, because RefreshChartInformations and RedrawChart both read the field. The
            // button is shown only when PP.JM.BM finds an entry for the index, the same lookup
            // RedrawChart uses for the time frame.
            this.currentChartIndex = currentChartIndex;
            this.ubtnRemoveSelected.Visible = PP.JM.BM(this.currentChartIndex) != null;
            this.RefreshChartInformations();
            this.RedrawChart(false);
            this.RefreshChartInformationTooltip();
        }

        private void RefreshChartInformations() {
            // Any negative index skips the update, whereas RedrawChart returns early only for
            // exactly -1.
            if (this.currentChartIndex >= 0)
                this.energyAndCOInformations1.AEP(this.currentChartIndex);
        }

        void ChartLogManager_PointsDeplaced(object sender, EventArgs e) {
            this.RefreshChartInformations();
        }

        void ChartLogManager_DataChanged(object sender, CS e) {
            this.RefreshChartInformations();
            this.RedrawChart(false);
        }

        /// <summary>
        /// Initialised to true and set to true in ChartAdded and Settings_Changed. RedrawChart's
        /// parameter of the same name hides it, so there this.ignoreActivePoints means the field.
        /// </summary>
        private bool ignoreActivePoints = true;

        private void RedrawChart(bool ignoreActivePoints) {
            this.chartOverview.Dimmable = true;
            // Clearing the series and MaxYValue happens before the -1 check, so an unset index
            // shows an empty chart rather than the previous series.
            this.chartOverview.ChartList.Clear();
            this.chartOverview.MaxYValue = null;

            if (this.currentChartIndex == -1) return;

            FI log = new FI(this.currentChartIndex);

            // The Y axis maximum is taken from the log on every redraw, not from the designer
            // value.
            this.chartOverview.MaxYValue = (double)log.U();

            ChartItem overview = new ChartItem(this.chartOverview);

            // Alpha 128 makes the series fill half transparent.
            overview.PaintBrush = new SolidBrush(Color.FromArgb(128, 255, 224, 128));

            // The filter flag is true only when HD.W.H.LX is on, the field is true and the caller
            // passed false. For example, ubtnRemoveSelected_Click passes true, so FP gets false.
            foreach (ChartPoint cp in log.FP(HD.W.H.LX && this.ignoreActivePoints && !ignoreActivePoints, false))
                overview.Points.Add(cp);

            this.chartOverview.ChartList.Add(overview);

            XS l = PP.JM.BM(this.currentChartIndex);

            // With no BM entry only PlayTime is reset to zero; the working-time and playable frame
            // keep the values from the last redraw that had one.
            if (l != null) {
                this.chartOverview.PlayTime = CC.RP.KJ(this.currentChartIndex);
                this.chartOverview.WorkingTimeFrom = l.W.WP;
                this.chartOverview.WorkingTimeTo = l.W.QP;
                this.chartOverview.PlayableFrameFrom = l.W.WP;
                this.chartOverview.PlayableFrameTo = l.W.QP;
            }
            else {
                this.chartOverview.PlayTime = TimeSpan.Zero;
            }
            this.chartOverview.Refresh();
        }

        /// <summary>
        /// Example: with a 925×286 client, a 484-wide info control (panel width 489) and no grip
        /// size, the chart becomes 925-489-10 = 426 by 276, and panTABOptions moves to X 431.
        /// </summary>
        private void DockPanels(bool clearHorizontalScrollbars) {

            // The grip's CP is subtracted from the width only while DP is true, and from the
            // height only while LP is true.
            this.chartOverview.Width = this.ClientSize.Width - this.panTABOptions.Width - 10 - (this.sizeGripPanel1 != null && this.sizeGripPanel1.DP ? this.sizeGripPanel1.CP : 0);
            this.chartOverview.Height = this.ClientSize.Height - 10 - (this.sizeGripPanel1 != null && this.sizeGripPanel1.LP ? this.sizeGripPanel1.CP : 0);
            this.panTABOptions.Location = new System.Drawing.Point(this.chartOverview.Width + 5, this.panTABOptions.Location.Y);
            this.ubtnClearAll.Location = new System.Drawing.Point(this.panTABOptions.Location.X + 5, this.panTABOptions.Location.Y + this.panTABOptions.Size.Height);
            // ubtnRemoveSelected sits 3 pixels to the right of ubtnClearAll, on the same row.
            this.ubtnRemoveSelected.Location = new System.Drawing.Point(this.ubtnClearAll.Location.X + this.ubtnClearAll.Size.Width + 3, this.ubtnClearAll.Location.Y);
        }

        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);

            // Re-reads data and layout on each show, because handlers may have run while the panel
            // was hidden.
            if (this.Visible) {
                this.RefreshChartInformations();
                this.RedrawChart(false);
                this.DockPanels(false);
            }
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);

            DockPanels(false);
        }

        /// <summary>
        /// Also runs during InitializeComponent's PerformLayout, before sizeGripPanel1 exists.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e) {
            base.OnLayout(e);
            DockPanels(false);
        }
        #endregion

        #region Copy operations

        public void CopyContentToClipboard() {
            // Clipboard.SetText throws when given null or an empty string.
            Clipboard.SetText(this.energyAndCOInformations1.REP());
        }

        #region printing operations

        private void PrintImage() {
            System.Drawing.Bitmap printPreview = this.CreatePageImage();
            // The bitmap is disposed right after this call, so XX must finish with it before
            // returning.
            A.ZM.VJ.XX(printPreview);

            printPreview.Dispose();
        }
        #endregion

        private void CopyImageToClipboard() {
            System.Drawing.Bitmap printPreview = this.CreatePageImage();

            Clipboard.SetImage(printPreview);

            printPreview.Dispose();
        }

        private Bitmap CreatePageImage() {
            Bitmap pageImage = null;

            // If HD.W.H.CM matches neither case, pageImage stays null and is returned as null.
            switch (HD.W.H.CM) {

                case SelbeZo.Data.CopyMode.Content:
                    pageImage = new Bitmap(this.Width, this.Height);
                    Graphics pageImageGraphics = Graphics.FromImage(pageImage);

                    System.Drawing.SolidBrush background = new SolidBrush(Color.LightGray);
                    // A new bitmap's ClipBounds cover the whole image, so this fills the full
                    // control area with LightGray.
                    pageImageGraphics.FillRectangle(background, pageImageGraphics.ClipBounds);
                    background.Dispose();

                    pageImageGraphics.Dispose();

                    Graphics g = Graphics.FromImage(pageImage);

                    //draw every item (if it is visible) concerning its parent position
                    foreach (Control panTABOptionsControl in this.panTABOptions.Controls) {
                        if (panTABOptionsControl is EnergyAndCOInformations) continue;
                        if (panTABOptionsControl.Visible) {
                            panTABOptionsControl.Invalidate(true);
                            using (Bitmap bmp = new Bitmap(panTABOptionsControl.Width, panTABOptionsControl.Height)) {
                                panTABOptionsControl.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, panTABOptionsControl.Width, panTABOptionsControl.Height));
                                g.DrawImage(bmp, new Point(panTABOptionsControl.Location.X + this.panTABOptions.Location.X, panTABOptionsControl.Location.Y + this.panTABOptions.Location.Y));
                            }
                        }
                    }

                    foreach (Control visibleAreaControl in this.visibleArea.Controls) {
                        if (visibleAreaControl.Visible) {
                            visibleAreaControl.Invalidate(true);
                            using (Bitmap bmp = new Bitmap(visibleAreaControl.Width, visibleAreaControl.Height)) {
                                visibleAreaControl.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, visibleAreaControl.Width, visibleAreaControl.Height));
                                g.DrawImage(bmp, new Point(visibleAreaControl.Location.X + this.visibleArea.Location.X, visibleAreaControl.Location.Y + this.visibleArea.Location.Y));
                            }
                        }
                    }

                    foreach (Control vsControl in this.Controls) {
                        // Among the top-level controls only visibleArea is a Panel, so this pass
                        // draws the scroll bars and testLabel when they are visible.
                        if (vsControl is Panel) continue; // dont print the visibleArea panel
                        if (vsControl.Visible) {
                            using (Bitmap bmp = new Bitmap(vsControl.Width, vsControl.Height)) {
                                vsControl.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, vsControl.Width, vsControl.Height));
                                g.DrawImage(bmp, new Point(vsControl.Location.X, vsControl.Location.Y));
                            }
                        }
                    }

                    g.Dispose();

                    break;

                case SelbeZo.Data.CopyMode.Complete:
                    // The bitmap takes the size of the DockableControlPane that PaneFromControl
                    // returns for this control, not the control's own size.
                    Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = MainForm.LM.DX.PaneFromControl(this);
                    pageImage = new Bitmap(dockableControlPane1.ActualSize.Width, dockableControlPane1.ActualSize.Height);
                    g = Graphics.FromImage(pageImage);

                    dockableControlPane1.Element.Draw(g, new System.Drawing.Rectangle(0, 0, dockableControlPane1.ActualSize.Width, dockableControlPane1.ActualSize.Height), true, Infragistics.Win.AlphaBlendMode.Standard);
                    // The control is aligned to the pane's bottom edge. Example: a pane 304 high
                    // and a control 286 high give Y = 18, which equals DOCK_HEADER_HEIGHT.
                    this.DrawToBitmap(pageImage, new System.Drawing.Rectangle(0, dockableControlPane1.ActualSize.Height - this.Size.Height, this.Width, this.Height));

                    foreach (Control panTABOptionsControl in this.panTABOptions.Controls) {
                        if (panTABOptionsControl is EnergyAndCOInformations) continue;
                        if (panTABOptionsControl.Visible) {
                            using (Bitmap bmp = new Bitmap(panTABOptionsControl.Width, panTABOptionsControl.Height)) {
                                panTABOptionsControl.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, panTABOptionsControl.Width, panTABOptionsControl.Height));
                                g.DrawImage(bmp, new Point(panTABOptionsControl.Location.X + this.panTABOptions.Location.X, DOCK_HEADER_HEIGHT + panTABOptionsControl.Location.Y + this.panTABOptions.Location.Y));
                            }
                        }
                    }

                    foreach (Control visibleAreaControl in this.visibleArea.Controls) {
                        if (visibleAreaControl.Visible) {
                            using (Bitmap bmp = new Bitmap(visibleAreaControl.Width, visibleAreaControl.Height)) {
                                visibleAreaControl.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, visibleAreaControl.Width, visibleAreaControl.Height));
                                g.DrawImage(bmp, new Point(visibleAreaControl.Location.X + this.visibleArea.Location.X, DOCK_HEADER_HEIGHT + visibleAreaControl.Location.Y + this.visibleArea.Location.Y));
                            }
                        }
                    }

                    foreach (Control vsControl in this.Controls) {
                        if (!vsControl.Visible) continue;
                        if (vsControl is Panel) continue; // dont print the visibleArea panel

                        using (Bitmap bmp = new Bitmap(vsControl.Width, vsControl.Height)) {
                            vsControl.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, vsControl.Width, vsControl.Height));
                            g.DrawImage(bmp, new Point(vsControl.Location.X, DOCK_HEADER_HEIGHT + vsControl.Location.Y));
                        }
                    }

                    // Repainting the pane's top 18-pixel strip last keeps the header above
                    // anything the shifted passes drew into it.
                    dockableControlPane1.Element.Draw(g, new System.Drawing.Rectangle(0, 0, dockableControlPane1.ActualSize.Width, DOCK_HEADER_HEIGHT), true, Infragistics.Win.AlphaBlendMode.Standard);
                    g.Dispose();

                    break;
            }

            return pageImage;
        }
        #endregion

        private void RefreshChartInformationTooltip() {
            // Needs energyAndCOInformations1 to be current, so callers refresh the side panel
            // before or together with this.
            toolTip.SetToolTip(this.ubtnClearAll, energyAndCOInformations1.TEP());
        }

        /// <summary>
        /// Alle UI-Controls auf Currentsprache aktualisieren
        /// </summary>
        internal void UpdateLanguage() {
            // Layout stays suspended while texts change. ResumeLayout() then performs the pending
            // layout, which calls DockPanels again through OnLayout.
            this.SuspendLayout();

            IR.P(this);
            JR.P(this, this.ultraToolbarsManager1);

            this.energyAndCOInformations1.PJP();

            this.DockPanels(true);

            this.ResumeLayout();
        }
    }
}
