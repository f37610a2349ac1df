/*
 * Shows the current result image in a scrollable viewport and turns mouse, keyboard and
 * drag-and-drop input on it into scene and region edits. The constructor subscribes to presenter,
 * controller, settings and tree events; their handlers re-render through ResultRenderer.Current,
 * rebuild sceneMembers or refresh the pane caption. PicBox_MouseMove, PicBox_MouseDown and
 * PicBox_MouseUp share hover and drag flags and map view pixels to result pixels through
 * MousePosToImagePos and zoomFactor. Region edits change the copy editedRegion, drawn onto a clone
 * of backgroundImage, and reach the model only in presenter_RegionEditApplied. Member moves show
 * at once and are committed by ApplyMovement, directly or from moveTimer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
namespace SelbeZo.UI
{
    using SelbeZo;
    using SelbeZo.Controls;
    using SelbeZo.Data;
    using SelbeZo.UI.Dialogs;
    using Scene = A.UC;
    using SceneEntry = A.PJ;
    using NodeInfo = A.KL;
    using RegionShape = A.IM;
    using NodeEventArgs = A.CS;
    using DragNodeData = SelbeZo.UI.XTreeData;

    /// <summary> 
    /// Create a Panel  for Displaying
    /// 创建用于结果显示的面板 SelbeZo.UI.MainPanel 类
    /// </summary>
    public partial class MainPanel : UserControl, Localization.ILocalizable
    {
        private System.ComponentModel.IContainer components;
        private MainViewport picBox;
        private PlayerBar ctlPlayerBar;

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmToolbar;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea toolbarsManagerDockAreaLeft;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea toolbarsManagerDockAreaRight;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea toolbarsManagerDockAreaTop;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea toolbarsManagerDockAreaBottom;
        private Infragistics.Win.Misc.UltraLabel lblLabel1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbResult;
        public Infragistics.Win.Misc.UltraPanel pnlPanel1;
        private Infragistics.Win.Misc.UltraButton btnIn;
        private Infragistics.Win.Misc.UltraButton btnOut;

        /// <summary>
        /// Working copy of the region being edited. It is filled from the area or room region when
        /// editing starts, changed by mouse moves and context-menu tools, and copied back only in
        /// presenter_RegionEditApplied. On cancel it is rebuilt from the stored region.
        /// </summary>
        private RegionShape editedRegion;
        private bool isPickingLuminance;
        private bool isMeasuring;
        /// <summary>
        /// Id of the selected calculation area. UpdateCaption and UpdateContextMenu treat -1 as no
        /// selection, and presenter_CalculationAreaSelected ignores events that repeat the current
        /// id.
        /// </summary>
        private int selectedAreaId;
        private int editedRoomId;
        /// <summary>
        /// Node whose result is shown. ClearNode sets it to 0, and recalculation requests are
        /// skipped while it is 0. Scene lookups, caption text and the room ancestor used by many
        /// handlers all start from this id.
        /// </summary>
        private int activeNodeId;
        /// <summary>
        /// Borderless topmost form that hosts picBox in fullscreen. ShowFullscreen creates it once
        /// and reuses it. CloseFullscreen only hides it.
        /// </summary>
        private System.Windows.Forms.Form winFullscreen;
        /// <summary>
        /// Scale from result-image pixels to view pixels. UpdateZoomFactor sets it to the smaller
        /// of the two fit ratios and caps it at 1, so a large result shrinks to fit but a small one
        /// is never enlarged. Example: result 2000x1000 in an 800x600 picBox gives min(0.4, 0.6) =
        /// 0.4.
        /// </summary>
        private float zoomFactor;
        private float widthZoom;
        private float heightZoom;
        /// <summary>
        /// Outline width and handle unit for region drawing, in result-image pixels. DrawRegion
        /// sets it, and the hover tests in PicBox_MouseMove and ClosestVertex use 2 * handleSize as
        /// their tolerance.
        /// </summary>
        private int handleSize;
        /// <summary>
        /// Last mouse position in result-image pixels, clamped into the image while a region is
        /// edited. The add-point tool inserts the new vertex here.
        /// </summary>
        private Point lastImagePosition;
        /// <summary>
        /// Rectangle corners as last drawn by DrawRegion. The hover tests read these rather than
        /// editedRegion, so they describe the outline the user sees.
        /// </summary>
        private Point regionTopLeft;
        private Point regionBottomRight;
        /// <summary>
        /// Each can... flag is set by the hover tests in PicBox_MouseMove and becomes the matching
        /// is... flag on left button down. MouseUp clears the is... flags.
        /// </summary>
        private bool canDragVertex;
        private bool isDraggingVertex;
        /// <summary>
        /// Corner of the rectangle that stays fixed while the opposite corner is dragged.
        /// </summary>
        private Point anchorCorner;
        private bool canDragEdge;
        private bool isDraggingEdge;
        /// <summary>
        /// Endpoints of the rectangle edge that stays fixed while the opposite edge is dragged.
        /// Equal X values mark a vertical edge, so only the width changes.
        /// </summary>
        private Point edgeStart;
        private Point edgeEnd;
        private bool canMoveRegion;
        private bool isMovingRegion;
        /// <summary>
        /// Pointer position in image pixels when a region move begins. A rectangle move keeps it
        /// fixed. A polygon move advances it on each mouse move.
        /// </summary>
        private Point moveStartPoint;
        private Point moveStartLocation;
        private bool isDraggingPolygonEdge;
        private bool canDragPolygonEdge;
        /// <summary>
        /// Indices of the two polygon points of the dragged edge, and below them the mouse position
        /// in view pixels and both points' positions when the drag began.
        /// </summary>
        private int edgeStartIndex;
        private int edgeEndIndex;
        private Point edgeDragMouseStart;
        private Point edgeDragStartPoint1;
        private Point edgeDragStartPoint2;
        /// <summary>
        /// Polygon vertex under the pointer. The drag and the remove-point tool both use it.
        /// </summary>
        private int vertexIndex;
        /// <summary>
        /// While true, PicBox_MouseMove returns early, so hover state and cursor do not change
        /// under an open context menu.
        /// </summary>
        private bool contextMenuOpen;
        /// <summary>
        /// Clone of the last render without region overlay. DrawRegion starts every pass from a
        /// fresh clone of it, so old outlines and handles do not build up on the image.
        /// </summary>
        private Image backgroundImage;
        /// <summary>
        /// Delay in milliseconds before a previewed move is committed. 0 commits on each mouse
        /// move.
        /// </summary>
        private int moveUpdateDelay;
        /// <summary>
        /// Set while a dragged item from outside the application (marker text or a .vl3 file) is
        /// over the viewport. DragLeave and EndDrag check it so that they drop the placeholder
        /// member.
        /// </summary>
        private bool isExternalDrag;
        private int imageWidth;
        private int imageHeight;
        /// <summary>
        /// While true, UpdateImage returns at once, so a batch of model changes produces one
        /// redraw.
        /// </summary>
        public bool RefreshSuspended;
        /// <summary>
        /// Controls whether picBox_Paint draws member gizmos and dots. Pointer entry and drags turn
        /// it on, and leaving the client area turns it off.
        /// </summary>
        private bool showSceneOverlay;
        private bool overRotationHandle;
        private bool overXAxis;
        private bool overYAxis;
        private bool isMeasuringDistance;
        private bool isDragging;
        private bool isDraggingX;
        private bool isDraggingY;
        private bool isRotating;
        /// <summary>
        /// Scene member under the pointer, found by PicBox_MouseMove, or null. A click selects it,
        /// and picBox_Paint draws a blue dot on it.
        /// </summary>
        public ScenePlacement HoveredMember;
        /// <summary>
        /// moveTimer commits previewed moves. dropTimer inserts a node dragged from the tree after
        /// a delay.
        /// </summary>
        private System.Windows.Forms.Timer moveTimer;
        private System.Windows.Forms.Timer dropTimer;
        /// <summary>
        /// Middle-button panning state. panStart is the pointer and panScrollStart the
        /// AutoScrollPosition when panning began, both in pnlPanel1 client coordinates.
        /// </summary>
        public bool IsPanning;
        protected Point panStart;
        protected Point panOffset;
        protected Point panScrollStart;
        private ZoomMode zoomMode;
        /// <summary>
        /// The explicit initializer is needed because None is not the enum's zero value; without it
        /// the field would start as CalculationArea.
        /// </summary>
        private RegionEditMode regionEditMode = RegionEditMode.None;
        /// <summary>
        /// Cleared while a toolbar dropdown is open, so picBox_MouseEnter does not clear
        /// contextMenuOpen during that time.
        /// </summary>
        private bool mayResetContextMenu = true;
        /// <summary>
        /// Node waiting to be inserted into the scene after a drag. -1 means none, and
        /// InsertDroppedNode resets it to -1 before inserting.
        /// </summary>
        private int droppedNodeId = -1;
        /// <summary>
        /// Gizmo hit rectangles in view pixels. picBox_Paint recomputes them on each paint, and
        /// PicBox_MouseMove tests e.Location against them, so hovering follows the last painted
        /// gizmo.
        /// </summary>
        private Point handleCenter = Point.Empty;
        private Rectangle rotationHandleRect = Rectangle.Empty;
        private Rectangle xAxisRect = Rectangle.Empty;
        private Rectangle yAxisRect = Rectangle.Empty;
        private bool hitTestEnabled = true;
        /// <summary>
        /// Current multi-selection. Element 0 is SelectedMember and is the only one that gets the
        /// full gizmo.
        /// </summary>
        private List<ScenePlacement> selectedMembers = new List<ScenePlacement>();
        private PointF dragStartPoint = PointF.Empty;
        /// <summary>
        /// Scene members of the active scene keyed by node id, rebuilt by UpdateSceneMembers. Hover
        /// hit tests walk its values.
        /// </summary>
        private Dictionary<int, ScenePlacement> sceneMembers = new Dictionary<int, ScenePlacement>();
        /// <summary>
        /// Measurement points in result-image pixels, null until set. Plan measuring and Shift
        /// distance measuring both use them.
        /// </summary>
        private PointF? measureEnd = null;
        private PointF? measureStart = null;
        /// <summary>
        /// Last view-space mouse position, replayed by the key handlers.
        /// </summary>
        private Point lastMousePosition = Point.Empty;
        /// <summary>
        /// Fraction of picBox width and height that sits at the panel centre. (0.5, 0.5) is the
        /// middle. PrepareMainPanel restores it and MainPanel_Layout records it.
        /// </summary>
        protected PointF viewCenter = new PointF(0.5f, 0.5f);
        /// <summary>
        /// Manual zoom in percent. SetZoom clamps it to 10..500.
        /// </summary>
        private int zoomPercent = 100;

        /// <summary> 
        /// Constructor
        /// 构造函数，用于初始化视口、播放器、工具栏等窗口控件
        /// </summary>
        public MainPanel()
        {
            InitializeComponent();
            // The event wiring runs only when ControlHelper.IsDesignMode() is false, so the
            // designer can host the control without subscribing to Presenter, Controller,
            // AppEnvironment or MainForm.
            if (!ControlHelper.IsDesignMode())
            {
                Presenter.Current.NodeChanged += presenter_NodeChanged;
                Presenter.Current.CalculationAreaSelected += presenter_CalculationAreaSelected;
                Presenter.Current.RoomRegionEditRequested += presenter_RoomRegionEditRequested;
                Presenter.Current.NodeRenamed += presenter_NodeRenamed;
                Presenter.Current.NodeRefreshed += presenter_NodeRefreshed;
                Presenter.Current.NodeUpdated += presenter_NodeUpdated;
                Controller.Current.ResultChanged += controller_ResultChanged;
                AppEnvironment.Current.SettingChanged += settings_Changed;
                Controller.Current.ResultAdded += controller_ResultAdded;
                Controller.Current.ResultRemoved += controller_ResultRemoved;
                Presenter.Current.SceneChanged += presenter_SceneChanged;
                Presenter.Current.RegionEditApplied += presenter_RegionEditApplied;
                Presenter.Current.RegionEditCancelled += presenter_RegionEditCancelled;
                Presenter.Current.LuminancePickingStarted += presenter_LuminancePickingStarted;
                Presenter.Current.LuminancePickingEnded += presenter_LuminancePickingEnded;
                Presenter.Current.MeasuringStarted += presenter_MeasuringStarted;
                Presenter.Current.MeasuringEnded += presenter_MeasuringEnded;
                MainForm.Instance.Tree.Changed += tree_Changed;
            }

            // Kept hidden until ShowNode finds a dynamic scene to play.
            ctlPlayerBar.Visible = false;
            // The overlay is painted on each redraw by picBox_Paint rather than baked into the
            // image, so gizmos can change without a new render.
            picBox.OverlayPaint += new PaintEventHandler(picBox_Paint);
            pnlPanel1.MouseWheel += Panel1_MouseWheel;
            pnlPanel1.ClientArea.MouseWheel += Panel1_MouseWheel;

            // Each tick calls ApplyMovement. The 1000 ms interval is the default until
            // MoveUpdateDelay sets a positive value.
            moveTimer = new System.Windows.Forms.Timer();
            moveTimer.Tick += new EventHandler(ApplyMovement);
            moveTimer.Interval = 1000;

            // Started in picBox1_DragOver for tree drags. Its tick calls InsertDroppedNode with a
            // non-null sender, which AddToScene receives as true. A drop calls it with a null
            // sender.
            dropTimer = new System.Windows.Forms.Timer();
            dropTimer.Tick += new EventHandler(InsertDroppedNode);
            dropTimer.Interval = 1000;

            picBox.DragOver += picBox1_DragOver;
            picBox.DragDrop += picBox1_DragDrop;
            picBox.DragLeave += PicBox1_DragLeave;
            picBox.AllowDrop = true;
            picBox.KeyDown += picBox_KeyDown;
            picBox.KeyUp += picBox_KeyUp;

            // The zoom buttons and combo start hidden. pnlPanel1_MouseEnter and
            // pnlPanel1_MouseLeave also keep them out of view by setting Top to -100.
            btnIn.Visible = false;
            btnOut.Visible = false;
            cmbResult.Visible = false;
        }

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


        #region Designer Code
        /// <summary>
        /// Designer-built layout. It creates the toolbar manager with the tools keyed
        /// tlEditPolyLayer, tlClearPolyLayer, tlCopyToClipboard and tlExportMatrix and puts them in
        /// the tlContextMenu popup. It hooks the control events to the handlers below and places
        /// picBox in pnlPanel1's client area. toolbarManager_ToolClick, UpdateContextMenu and the
        /// mouse handlers look tools up by these key strings, so a renamed key here breaks those
        /// lookups.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("tlEditPolyLayer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("tlClearPolyLayer");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("tlContextMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("tlClearPolyLayer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("tlEditPolyLayer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("tlCopyToClipboard");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("tlExportMatrix");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("tlExportMatrix");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("tlCopyToClipboard");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            this.lblLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.toolbarsManagerDockAreaLeft = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolbarsManagerDockAreaRight = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolbarsManagerDockAreaTop = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolbarsManagerDockAreaBottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.cmbResult = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.pnlPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.btnOut = new Infragistics.Win.Misc.UltraButton();
            this.btnIn = new Infragistics.Win.Misc.UltraButton();
            this.picBox = new MainViewport();
            this.ctlPlayerBar = new PlayerBar();
            this.utmToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmbResult)).BeginInit();
            this.pnlPanel1.ClientArea.SuspendLayout();
            this.pnlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLabel1
            // 
            appearance1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(appearance1.FontData, "lblLabel1.Appearance.FontData");
            resources.ApplyResources(appearance1, "lblLabel1.Appearance");
            appearance1.ForceApplyResources = ",FontData";
            this.lblLabel1.Appearance = appearance1;
            resources.ApplyResources(this.lblLabel1, "lblLabel1");
            this.lblLabel1.Name = "lblLabel1";
            // 
            // toolbarsManagerDockAreaLeft
            // 
            this.toolbarsManagerDockAreaLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.toolbarsManagerDockAreaLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this.toolbarsManagerDockAreaLeft.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this.toolbarsManagerDockAreaLeft.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.toolbarsManagerDockAreaLeft, "toolbarsManagerDockAreaLeft");
            this.toolbarsManagerDockAreaLeft.Name = "toolbarsManagerDockAreaLeft";
            this.toolbarsManagerDockAreaLeft.ToolbarsManager = this.utmToolbar;
            // 
            // toolbarsManagerDockAreaRight
            // 
            this.toolbarsManagerDockAreaRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.toolbarsManagerDockAreaRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this.toolbarsManagerDockAreaRight.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this.toolbarsManagerDockAreaRight.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.toolbarsManagerDockAreaRight, "toolbarsManagerDockAreaRight");
            this.toolbarsManagerDockAreaRight.Name = "toolbarsManagerDockAreaRight";
            this.toolbarsManagerDockAreaRight.ToolbarsManager = this.utmToolbar;
            // 
            // toolbarsManagerDockAreaTop
            // 
            this.toolbarsManagerDockAreaTop.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.toolbarsManagerDockAreaTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this.toolbarsManagerDockAreaTop.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this.toolbarsManagerDockAreaTop.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.toolbarsManagerDockAreaTop, "toolbarsManagerDockAreaTop");
            this.toolbarsManagerDockAreaTop.Name = "toolbarsManagerDockAreaTop";
            this.toolbarsManagerDockAreaTop.ToolbarsManager = this.utmToolbar;
            // 
            // toolbarsManagerDockAreaBottom
            // 
            this.toolbarsManagerDockAreaBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.toolbarsManagerDockAreaBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this.toolbarsManagerDockAreaBottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this.toolbarsManagerDockAreaBottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.toolbarsManagerDockAreaBottom, "toolbarsManagerDockAreaBottom");
            this.toolbarsManagerDockAreaBottom.Name = "toolbarsManagerDockAreaBottom";
            this.toolbarsManagerDockAreaBottom.ToolbarsManager = this.utmToolbar;
            // 
            // cmbResult
            // 
            resources.ApplyResources(this.cmbResult, "cmbResult");
            appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.ImageAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = ",FontData";
            this.cmbResult.ButtonAppearance = appearance3;
            valueListItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem1.DataValue = "VALUETYPE_ILLUMINANCE";
            valueListItem2.DataValue = "VALUETYPE_LUMINANCE";
            valueListItem3.DataValue = "VALUETYPE_TVL";
            valueListItem4.DataValue = "VALUETYPE_DAYLIGHTFACTOR";
            valueListItem5.DataValue = "VALUETYPE_MASK";
            valueListItem7.DataValue = "VALUETYPE_DEFAULT";
            this.cmbResult.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem7});
            this.cmbResult.Name = "cmbResult";
            this.cmbResult.UseAppStyling = false;
            this.cmbResult.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmbResult.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cmbResult.SelectionChanged += cmbResult_SelectionChanged;
            this.cmbResult.ValueChanged += cmbResult_ValueChanged;
            this.cmbResult.KeyDown += cmbResult_KeyDown;
            this.cmbResult.Leave += cmbResult_Leave;
            // 
            // pnlPanel1
            // 
            this.pnlPanel1.AutoScroll = true;
            this.pnlPanel1.BackColorInternal =  Color.Black;
            // 
            // pnlPanel1.ClientArea
            // 
            this.pnlPanel1.ClientArea.Controls.Add(this.picBox);
            this.pnlPanel1.ClientArea.MouseEnter += pnlPanel1_MouseEnter;
            this.pnlPanel1.ClientArea.MouseLeave += pnlPanel1_MouseLeave;
            resources.ApplyResources(this.pnlPanel1, "pnlPanel1");
            this.pnlPanel1.Name = "pnlPanel1";
            this.pnlPanel1.Scroll += Panel1_Scroll;
            this.pnlPanel1.MouseDown += MainPanel_MouseDown;
            this.pnlPanel1.MouseMove += MainPanel_MouseMove;
            this.pnlPanel1.MouseUp += MainPanel_MouseUp;
            this.pnlPanel1.Resize += pnlPanel1_Resize;
            // 
            // btnOut
            // 
            resources.ApplyResources(this.btnOut, "btnOut");
            appearance5.BackColor = Color.Black;
            appearance5.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance5.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance5.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
            appearance5.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance5, "btnOut.Appearance");
            resources.ApplyResources(appearance5.FontData, "btnOut.Appearance.FontData");
            appearance5.ForceApplyResources = ",FontData";
            this.btnOut.Appearance = appearance5;
            appearance6.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance6.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance6.ImageBackground")));
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance6, "btnOut.HotTrackAppearance");
            resources.ApplyResources(appearance6.FontData, "btnOut.HotTrackAppearance.FontData");
            appearance6.ForceApplyResources = ",FontData";
            this.btnOut.HotTrackAppearance = appearance6;
            this.btnOut.Name = "btnOut";
            this.btnOut.Padding = new System.Drawing.Size(5, 0);
            appearance7.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance7.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance7.ImageBackground")));
            appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance7, "btnOut.PressedAppearance");
            resources.ApplyResources(appearance7.FontData, "btnOut.PressedAppearance.FontData");
            appearance7.ForceApplyResources = ",FontData";
            this.btnOut.PressedAppearance = appearance7;
            this.btnOut.ShowFocusRect = false;
            this.btnOut.ShowOutline = false;
            this.btnOut.UseAppStyling = false;
            this.btnOut.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnOut.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnOut.Click += btnOut_Click;
            // 
            // btnIn
            // 
            resources.ApplyResources(this.btnIn, "btnIn");
            appearance9.BackColor = Color.Black;
            appearance9.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance9.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance9.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance9.ImageBackground")));
            appearance9.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            appearance9.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance9, "btnIn.Appearance");
            resources.ApplyResources(appearance9.FontData, "btnIn.Appearance.FontData");
            appearance9.ForceApplyResources = ",FontData";
            this.btnIn.Appearance = appearance9;
            appearance10.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance10.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance10.ImageBackground")));
            appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance10, "btnIn.HotTrackAppearance");
            resources.ApplyResources(appearance10.FontData, "btnIn.HotTrackAppearance.FontData");
            appearance10.ForceApplyResources = ",FontData";
            this.btnIn.HotTrackAppearance = appearance10;
            this.btnIn.Name = "btnIn";
            this.btnIn.Padding = new System.Drawing.Size(5, 0);
            appearance11.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance11.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance11.ImageBackground")));
            appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance11, "btnIn.PressedAppearance");
            resources.ApplyResources(appearance11.FontData, "btnIn.PressedAppearance.FontData");
            appearance11.ForceApplyResources = ",FontData";
            this.btnIn.PressedAppearance = appearance11;
            this.btnIn.ShowFocusRect = false;
            this.btnIn.ShowOutline = false;
            this.btnIn.UseAppStyling = false;
            this.btnIn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnIn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnIn.Click += btnIn_Click;
            // 
            // picBox
            // 
            this.picBox.NeedsRedraw = false;
            this.picBox.Image = null;
            resources.ApplyResources(this.picBox, "picBox");
            this.picBox.Name = "picBox";
            this.picBox.ZoomScale = 1f;
            this.picBox.MouseClick += PicBox_MouseClick;
            this.picBox.MouseDown += PicBox_MouseDown;
            this.picBox.MouseEnter += picBox_MouseEnter;
            this.picBox.MouseLeave += ViewportObject_MouseLeave;
            this.picBox.MouseMove += PicBox_MouseMove;
            this.picBox.MouseUp += PicBox_MouseUp;
            this.picBox.Resize += ViewportObject_Resize;
            // 
            // ctlPlayerBar
            // 
            this.ctlPlayerBar.BackColor = Color.LightGray;
            resources.ApplyResources(this.ctlPlayerBar, "ctlPlayerBar");
            this.ctlPlayerBar.AutoPlay = false;
            this.ctlPlayerBar.Name = "ctlPlayerBar";
            // 
            // utmToolbar
            // 
            this.utmToolbar.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.False;
            this.utmToolbar.DesignerFlags = 1;
            this.utmToolbar.DockWithinContainer = this;
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(100)))));
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            appearance13.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(appearance13.FontData, "utmToolbar.MenuSettings.HotTrackAppearance.FontData");
            resources.ApplyResources(appearance13, "utmToolbar.MenuSettings.HotTrackAppearance");
            appearance13.ForceApplyResources = ",FontData";
            this.utmToolbar.MenuSettings.HotTrackAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            resources.ApplyResources(appearance14.FontData, "utmToolbar.MenuSettings.IconAreaAppearance.FontData");
            resources.ApplyResources(appearance14, "utmToolbar.MenuSettings.IconAreaAppearance");
            appearance14.ForceApplyResources = ",FontData";
            this.utmToolbar.MenuSettings.IconAreaAppearance = appearance14;
            this.utmToolbar.ShowFullMenusDelay = 500;
            this.utmToolbar.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            resources.ApplyResources(buttonTool1.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
            buttonTool1.ForceApplyResources = ",ToolDisplayStyle";
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            buttonTool2.ForceApplyResources = ",ToolDisplayStyle";
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            popupMenuTool1.ForceApplyResources = ",ToolDisplayStyle";
            appearance15.Image = Properties.Resources.ExportLarge;
            resources.ApplyResources(appearance15.FontData, "buttonTool7.SharedProps.AppearancesLarge.Appearance.FontData");
            resources.ApplyResources(appearance15, "buttonTool7.SharedProps.AppearancesLarge.Appearance");
            appearance15.ForceApplyResources = ",FontData";
            buttonTool7.SharedPropsInternal.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = Properties.Resources.ExportSmall;
            resources.ApplyResources(appearance16.FontData, "buttonTool7.SharedProps.AppearancesSmall.Appearance.FontData");
            resources.ApplyResources(appearance16, "buttonTool7.SharedProps.AppearancesSmall.Appearance");
            appearance16.ForceApplyResources = ",FontData";
            buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            resources.ApplyResources(buttonTool7.SharedPropsInternal, "buttonTool7.SharedPropsInternal");
            buttonTool7.ForceApplyResources = ",ToolDisplayStyle";
            appearance4.Image = Properties.Resources.CopyLarge;
            resources.ApplyResources(appearance4.FontData, "buttonTool8.SharedProps.AppearancesLarge.Appearance.FontData");
            resources.ApplyResources(appearance4, "buttonTool8.SharedProps.AppearancesLarge.Appearance");
            appearance4.ForceApplyResources = ",FontData";
            buttonTool8.SharedPropsInternal.AppearancesLarge.Appearance = appearance4;
            appearance8.Image = Properties.Resources.CopySmall;
            resources.ApplyResources(appearance8.FontData, "buttonTool8.SharedProps.AppearancesSmall.Appearance.FontData");
            resources.ApplyResources(appearance8, "buttonTool8.SharedProps.AppearancesSmall.Appearance");
            appearance8.ForceApplyResources = ",FontData";
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
            buttonTool8.ForceApplyResources = ",ToolDisplayStyle";
            this.utmToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            popupMenuTool1,
            buttonTool7,
            buttonTool8});
            this.utmToolbar.AfterToolCloseup += toolbarManager_AfterToolCloseup;
            this.utmToolbar.BeforeToolDropdown += toolbarManager_BeforeToolDropdown;
            this.utmToolbar.ToolClick += toolbarManager_ToolClick;
            // 
            // MainPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbResult);
            this.Controls.Add(this.btnIn);
            this.Controls.Add(this.btnOut);
            this.Controls.Add(this.lblLabel1);
            this.Controls.Add(this.pnlPanel1);
            this.Controls.Add(this.ctlPlayerBar);
            this.Controls.Add(this.toolbarsManagerDockAreaLeft);
            this.Controls.Add(this.toolbarsManagerDockAreaRight);
            this.Controls.Add(this.toolbarsManagerDockAreaBottom);
            this.Controls.Add(this.toolbarsManagerDockAreaTop);
            this.MinimumSize = new System.Drawing.Size(32, 32);
            this.Name = "MainPanel";
            this.Load += MainPanel_Load;
            this.Resize += MainPanel_Resize;
            ((System.ComponentModel.ISupportInitialize)(this.cmbResult)).EndInit();
            this.pnlPanel1.ClientArea.ResumeLayout(false);
            this.pnlPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utmToolbar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Returns the fit ratio of picBox to result 0's image size, clamped to 0..1, with a 0
        /// result replaced by 1. Any exception from the result lookup falls back to 1. It also
        /// writes widthZoom, heightZoom and zoomFactor. Example: picBox 600x400 and result 1200x600
        /// give ratios 0.5 and 0.667, so the method returns 0.5.
        /// </summary>
        public float fitZoomFactor(Image image)
        {
            try
            {
                int orgWidth, orgHeight;
                ResultInfo result = ResultRenderer.Current.GetResult(0);
                Size s = result.ImageSize;
                orgWidth = s.Width;
                orgHeight = result.ImageSize.Height;

                widthZoom = (float)picBox.Width / orgWidth;
                heightZoom = (float)picBox.Height / orgHeight;
                if (widthZoom < heightZoom)
                    zoomFactor = widthZoom;
                else
                    zoomFactor = heightZoom;
            }
            catch (Exception)
            {
                zoomFactor = 1;
            }

            float curZoom = Math.Min(1, Math.Max(0, zoomFactor));
            return curZoom > 0 ? curZoom : 1.0f;
        }

        /// <summary>
        /// Replays a mouse move at the last pointer position, so Shift and Ctrl dependent states
        /// such as distance measuring and snapping update when a key changes without mouse
        /// movement.
        /// </summary>
        public void picBox_KeyUp(object sender, KeyEventArgs e)
        {
            PicBox_MouseMove(sender, new MouseEventArgs(MouseButtons.None, 0, lastMousePosition.X, lastMousePosition.Y, 0));
        }

        public void picBox_KeyDown(object sender, KeyEventArgs e)
        {
            PicBox_MouseMove(sender, new MouseEventArgs(MouseButtons.None, 0, lastMousePosition.X, lastMousePosition.Y, 0));
        }

        #region Event Handlers

        /// <summary>
        /// Scene changes and result additions or removals all rebuild the member dictionary that
        /// hover and selection rely on.
        /// </summary>
        private void presenter_SceneChanged(object sender, NodeEventArgs e)
        {
            UpdateSceneMembers();
        }

        private void controller_ResultRemoved(object sender, ResultEventArgs e)
        {
            UpdateSceneMembers();
        }

        private void controller_ResultAdded(object sender, ResultEventArgs e)
        {
            UpdateSceneMembers();
        }

        /// <summary>
        /// A value of 0 or less leaves the timer interval alone, because Windows Forms timers
        /// reject intervals below 1. ScheduleMovement then commits moves at once.
        /// </summary>
        public int MoveUpdateDelay
        {
            get
            {
                return moveUpdateDelay;
            }
            set
            {
                moveUpdateDelay = value;
                if (moveUpdateDelay > 0)
                {
                    moveTimer.Interval = moveUpdateDelay;
                }
            }
        }

        /// <summary>
        /// Drops take one of two paths. Text starting with the marker tag is downloaded to a
        /// temporary .vl3 file and imported. Otherwise the first path of a file drop is imported.
        /// Both record the new node id in droppedNodeId. InsertDroppedNode then places it into the
        /// scene and EndDrag commits or clears the drag.
        /// </summary>
        private void picBox1_DragDrop(object sender, DragEventArgs e)
        {
            bool handled = false;
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                DragTypeInfo dty = new DragTypeInfo();
                dty.Text = (string)e.Data.GetData(DataFormats.Text);
                if (dty.Text.StartsWith("<VLDragInfo>"))
                {
                    handled = true;
                    try
                    {
                        DownloadTarget target = new DownloadTarget();
                        target.FileName = Path.Combine(AppPaths.TempFolder, Path.GetTempFileName() + ".vl3");
                        FileDownloadInfo download = new FileDownloadInfo();
                        download.Client = new WebClient();
                        try
                        {
                            DownloadJob job = new DownloadJob();
                            job.Download = download;
                            job.Target = target;
                            job.DragInfo = dty;
                            // Starts unset. DownloadJob sets it when the download completes or
                            // fails to start, and the UI thread waits on it below.
                            job.CompletedEvent = new ManualResetEvent(false);
                            download.Client.DownloadFileCompleted += new AsyncCompletedEventHandler(job.AsyncCompleted);
                            // DownloadFileAsync is started from a separate thread that has no
                            // Windows Forms synchronization context, so the completion handler
                            // need not run on the UI thread that is blocked in WaitOne.
                            Thread thread = new Thread(new ThreadStart(job.Run));
                            thread.Start();
                            MainForm.Instance.Cursor = Cursors.WaitCursor;
                            MainForm.Instance.Activate();
                            // Blocks the UI thread until the event is set. The wait cursor shows
                            // during this time.
                            job.CompletedEvent.WaitOne();
                            MainForm.Instance.Cursor = Cursors.Default;
                        }
                        finally
                        {
                            // The client is disposed even when starting or waiting threw.
                            if (download.Client != null)
                            {
                                ((IDisposable)download.Client).Dispose();
                            }
                        }

                        // A failed download leaves no file. The exception goes to the catch below,
                        // which clears the drag state and shows an error.
                        if (!File.Exists(target.FileName))
                        {
                            throw new FileNotFoundException();
                        }

                        // The scene is imported under the Room ancestor of the tree's selected
                        // node. The returned id is kept for InsertDroppedNode.
                        int projectId = Presenter.Current.GetAncestorId(MainForm.Instance.Tree.SelectedNodeId, NodeType.Room);
                        droppedNodeId = MainForm.Instance.ImportScene(projectId, target.FileName);
                        isExternalDrag = false;

                        // The temporary download is removed once it has been imported.
                        File.Delete(target.FileName);
                    }
                    catch (Exception)
                    {
                        isExternalDrag = false;
                        SelectedMember = null;
                        System.Windows.Forms.MessageBox.Show(
                            string.Format(VLStrings.FailedToDownload, dty.Text),
                            VLStrings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error
                        );
                    }
                }
            }

            if (!handled)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    int projectId = Presenter.Current.GetAncestorId(MainForm.Instance.Tree.SelectedNodeId, NodeType.Room);
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                    // The loop ends after its first pass, so only the first dropped file is
                    // imported. A negative id from ImportScene clears the selection.
                    foreach (string pathsort in files)
                    {
                        droppedNodeId = MainForm.Instance.ImportScene(projectId, pathsort);

                        if (droppedNodeId < 0)
                        {
                            SelectedMember = null;
                        }

                        isExternalDrag = false;
                        break;
                    }
                }
            }

            // InsertDroppedNode gets a null sender here, so AddToScene receives false. EndDrag
            // then stops the move timer and commits.
            InsertDroppedNode(null, null);
            EndDrag();
        }

        /// <summary>
        /// Moves a pending dropped node into a scene. It runs either from dropTimer or at drop
        /// time, and it adds the item only when the dropped node and the target share the same
        /// Facade ancestor. Afterwards it stops dropTimer and redraws without a new render.
        /// </summary>
        private void InsertDroppedNode(object sender = null, EventArgs e = null)
        {
            if (droppedNodeId >= 0)
            {
                // The id is taken and the field reset before any other work, so whichever of the
                // timer tick and the drop runs second finds -1 and does nothing.
                int nodeId = droppedNodeId;
                droppedNodeId = -1;

                int selectedId = MainForm.Instance.Tree.SelectedNodeId;
                Scene scene = Presenter.Current.GetScene(selectedId);
                // Dragging a library entry from the tree selects it: the scene is then the one shown.
                if (scene == null) scene = Presenter.Current.GetScene(selectedId = Presenter.Current.ActiveSceneId);
                SceneItem item = Presenter.Current.GetSceneItem(nodeId);
                int facadeId = Presenter.Current.GetAncestorId(nodeId, NodeType.Facade);
                if (scene != null && item != null)
                {
                    // GetAncestorId is compared for both nodes, so an item from another facade is
                    // not added to this scene.
                    if (facadeId == Presenter.Current.GetAncestorId(selectedId, NodeType.Facade))
                        item.AddToScene(selectedId, nodeId, sender != null, SelectedMember);
                }

                dropTimer.Stop();
                // false skips the render and only redraws overlays and the view.
                UpdateImage(false);
            }
        }

        /// <summary>
        /// Only drags from outside the application are cancelled when the pointer leaves. EndDrag
        /// clears their placeholder member before committing.
        /// </summary>
        private void PicBox1_DragLeave(object sender, EventArgs e)
        {
            if (isExternalDrag)
            {
                EndDrag();
                isExternalDrag = false;
            }
        }

        /// <summary>
        /// Decides whether a drag over the viewport is accepted and previews placement. Nothing is
        /// accepted unless the selected tree node has a Facade ancestor (id &gt; 0). The three
        /// accepted sources are marker text, a .vl3 file, and tree data whose node type is
        /// FacadeLuminairesFolder. Each sets Copy, shows the overlay and starts a drag with a
        /// placeholder member.
        /// </summary>
        private void picBox1_DragOver(object sender, DragEventArgs e)
        {
            if (Presenter.Current.GetAncestorId(MainForm.Instance.Tree.SelectedNodeId, NodeType.Facade) <= 0)
                return;
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                string text1 = (string)e.Data.GetData(DataFormats.Text);
                if (text1.StartsWith("<VLDragInfo>"))
                {
                    e.Effect = DragDropEffects.Copy;
                    MainForm.Instance.Tree.IsDragging = true;
                    showSceneOverlay = true;
                    // ScenePlacement(-1) is a placeholder that BeginDrag and the paint handler can
                    // position before the real node exists.
                    SelectedMember = new ScenePlacement(-1);
                    BeginDrag();
                    MainForm.Instance.Activate();
                    isExternalDrag = true;
                    return;
                }
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] tempStrings1 = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string tempString in tempStrings1)
                    if (Path.GetExtension(tempString) == ".vl3")
                    {
                        e.Effect = DragDropEffects.Copy;
                        MainForm.Instance.Tree.IsDragging = true;
                        showSceneOverlay = true;
                        SelectedMember = new ScenePlacement(-1);
                        BeginDrag();
                        MainForm.Instance.Activate();
                        isExternalDrag = true;
                        return;
                    }
            }

            // GetData(Type) returns null when the drag carries no tree data, so foreign drags fall
            // through unaccepted.
            DragNodeData dragData = (DragNodeData)e.Data.GetData(typeof(DragNodeData));
            if (dragData != null)
            {
                NodeType tempType = Presenter.Current.GetNodeType(dragData.NodeId);
                if (tempType == NodeType.FacadeLuminairesFolder)
                {
                    e.Effect = DragDropEffects.Copy;
                    // The first DragOver of a tree drag sets up the drag once. It remembers the
                    // first dragged item only and starts dropTimer, so the item is inserted after
                    // the interval even if no drop follows.
                    if (!MainForm.Instance.Tree.IsDragging)
                    {
                        MainForm.Instance.Tree.IsDragging = true;
                        showSceneOverlay = true;
                        SelectedMember = new ScenePlacement(-1);
                        BeginDrag();
                        droppedNodeId = dragData.Items[0].Id;
                        dropTimer.Start();
                    }
                    if (SelectedMember != null && isDragging)
                    {
                        int x;
                        int y;
                        Point pos = picBox.PointToClient(System.Windows.Forms.Cursor.Position);
                        MousePosToImagePos(new MouseEventArgs(MouseButtons.None, 0, pos.X, pos.Y, 0), out x, out y);
                        // New position = start position + (cursor − drag start), all in image
                        // pixels. Example: start (100, 50), drag start (100, 50) and cursor (130,
                        // 70) give (130, 70).
                        SelectedMember.Position = new PointF(SelectedMember.StartPosition.X + x - dragStartPoint.X, SelectedMember.StartPosition.Y + y - dragStartPoint.Y);
                        // Shift snaps X and Y to whole units, and Shift+Ctrl to tenths. Example: X
                        // = 12.37 becomes 12 with Shift and 12.4 with Shift+Ctrl.
                        if ((ModifierKeys & Keys.Shift) != 0)
                        {
                            double moveFactor = 1;
                            if ((ModifierKeys & Keys.Control) != 0)
                            {
                                moveFactor = 0.1;
                            }
                            SelectedMember.X = moveFactor * Math.Round(SelectedMember.X / moveFactor);
                            SelectedMember.Y = moveFactor * Math.Round(SelectedMember.Y / moveFactor);
                        }
                        // The member is kept inside the visible panel, then committed now or when
                        // moveTimer fires.
                        RestrictToView(SelectedMember);
                        ScheduleMovement();
                        RefreshView();
                    }
                }
            }
        }

        private void presenter_NodeUpdated(object sender, NodeEventArgs e)
        {
            UpdateCaption();
        }

        /// <summary>
        /// -1 is handled as a refresh of every node, so it re-renders like a refresh of the active
        /// node.
        /// </summary>
        private void presenter_NodeRefreshed(object sender, NodeRefreshEventArgs e)
        {
            if (e.NodeId == activeNodeId)
            {
                UpdateImage(true);
                UpdateCaption();
                picBox.Update();
                return;
            }
            if (e.NodeId == -1)
            {
                UpdateImage(true);
                UpdateCaption();
                picBox.Update();
            }
        }

        private void presenter_LuminancePickingEnded(object sender, EventArgs e)
        {
            lblLabel1.Visible = false;
            isPickingLuminance = false;
        }

        /// <summary>
        /// The zoom factor is refreshed so the first click maps to the right result pixel.
        /// </summary>
        private void presenter_LuminancePickingStarted(object sender, EventArgs e)
        {
            isPickingLuminance = true;
            if (picBox.Image != null)
            {
                UpdateZoomFactor();
            }
        }

        private void presenter_MeasuringEnded(object sender, EventArgs e)
        {
            lblLabel1.Visible = false;
            isMeasuring = false;
            RefreshView();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears points from any earlier measurement so the next click sets a new start.
        /// </summary>
        private void presenter_MeasuringStarted(object sender, EventArgs e)
        {
            measureStart = null;
            measureEnd = null;
            isMeasuring = true;
            if (picBox.Image != null)
            {
                UpdateZoomFactor();
            }
            RefreshView();
            this.Cursor = Cursors.Cross;
        }

        private void tree_Changed(object sender, EventArgs e)
        {
            Presenter.Current.NotifyChanged();
        }

        private void presenter_NodeRenamed(object sender, NodeEventArgs e)
        {
            UpdateCaption();
        }

        /// <summary>
        /// Discards region edits. The stored area or room region is copied again into editedRegion
        /// and edit mode is left. For a room, the presenter's room selection and edit state are
        /// also reset. When the area or room no longer exists, the mode is kept.
        /// </summary>
        private void presenter_RegionEditCancelled(object sender, EventArgs e)
        {
            switch (regionEditMode)
            {
                case RegionEditMode.CalculationArea:
                    CalculationArea area = Presenter.Current.GetCalculationArea(selectedAreaId);
                    if (area != null)
                    {
                        regionEditMode = RegionEditMode.None;
                        editedRegion = new RegionShape();
                        editedRegion.Mode = area.Region.Mode;
                        editedRegion.Rectangle = new Rectangle(area.Region.Rectangle.Location, area.Region.Rectangle.Size);
                        editedRegion.Points.Clear();
                        editedRegion.Points.AddRange(area.Region.Points);
                    }
                    DrawRegion(editedRegion);
                    return;
                case RegionEditMode.Room:
                    Room room = Presenter.Current.GetRoom(editedRoomId);
                    if (room != null)
                    {
                        regionEditMode = RegionEditMode.None;
                        editedRegion = new RegionShape();
                        editedRegion.Mode = room.Region.Mode;
                        editedRegion.Rectangle = new Rectangle(room.Region.Rectangle.Location, room.Region.Rectangle.Size);
                        editedRegion.Points.Clear();
                        editedRegion.Points.AddRange(room.Region.Points);
                        Presenter.Current.SelectRoomForEditing(-1);
                        Presenter.Current.SetRoomEditState(false, editedRoomId);
                    }
                    DrawRegion(editedRegion);
                    return;
            }
        }

        /// <summary>
        /// Writes editedRegion into the model. Mode, a new Rectangle and a copied point list
        /// replace the area's or room's region, so later edits to editedRegion do not reach the
        /// model. The area is then recalculated; a room is applied, flagged as changed and its node
        /// recalculated.
        /// </summary>
        private void presenter_RegionEditApplied(object sender, EventArgs e)
        {
            switch (regionEditMode)
            {
                case RegionEditMode.CalculationArea:
                    CalculationArea area = Presenter.Current.GetCalculationArea(selectedAreaId);
                    if (area != null)
                    {
                        area.Region.Mode = editedRegion.Mode;
                        area.Region.Rectangle = new Rectangle(editedRegion.Rectangle.Location, editedRegion.Rectangle.Size);
                        area.Region.Points.Clear();
                        area.Region.Points.AddRange(editedRegion.Points);
                        regionEditMode = RegionEditMode.None;
                        Presenter.Current.CalculateArea(selectedAreaId);
                    }
                    break;
                case RegionEditMode.Room:
                    Room room = Presenter.Current.GetRoom(editedRoomId);
                    if (room != null)
                    {
                        room.Region.Mode = editedRegion.Mode;
                        room.Region.Rectangle = new Rectangle(editedRegion.Rectangle.Location, editedRegion.Rectangle.Size);
                        room.Region.Points.Clear();
                        room.Region.Points.AddRange(editedRegion.Points);
                        Presenter.Current.ApplyRoomRegion(editedRoomId);
                        Presenter.Current.SetRoomEditState(true, editedRoomId);
                        Presenter.Current.SelectRoomForEditing(-1);
                        room.RegionChanged = true;
                        regionEditMode = RegionEditMode.None;
                        Controller.Current.Recalculate(activeNodeId);
                    }
                    break;
            }
        }

        /// <summary>
        /// Starts editing a room's region on a copy of it. An unknown room id restores the plain
        /// background and leaves edit mode. In both cases the active node is recalculated when one
        /// is shown, and the caption is updated.
        /// </summary>
        private void presenter_RoomRegionEditRequested(object sender, NodeEventArgs e)
        {
            editedRoomId = e.NodeId;
            Room room = Presenter.Current.GetRoom(editedRoomId);
            if (room != null)
            {
                room.IsEditingRegion = true;
                regionEditMode = RegionEditMode.Room;
                editedRegion = new RegionShape();
                editedRegion.Mode = room.Region.Mode;
                editedRegion.Points.Clear();
                editedRegion.Points.AddRange(room.Region.Points);
                editedRegion.Rectangle = new Rectangle(room.Region.Rectangle.Location, room.Region.Rectangle.Size);
                // At this point the copy equals room.Region, so drawing either gives the same
                // overlay.
                DrawRegion(room.Region);
            }
            else
            {
                if (backgroundImage != null)
                {
                    picBox.Image = (Image)backgroundImage.Clone();
                }
                regionEditMode = RegionEditMode.None;
            }
            if (activeNodeId != 0)
            {
                Controller.Current.Recalculate(activeNodeId);
            }
            UpdateCaption();
        }

        private void settings_Changed(object sender, SettingChangedEventArgs e)
        {
            if (e.Setting == SettingType.ResultUnits)
            {
                UpdateCaption();
            }
        }

        /// <summary>
        /// The caption names the room and node, so a change to either updates it.
        /// </summary>
        private void presenter_NodeChanged(object sender, NodeEventArgs e)
        {
            int roomId = Presenter.Current.GetAncestorId(activeNodeId, NodeType.Room);
            if (e.NodeId == activeNodeId || e.NodeId == roomId)
            {
                UpdateCaption();
            }
        }

        /// <summary>
        /// Selecting an area enters CalculationArea edit mode on a copy of its region and installs
        /// the context menu. -1 leaves edit mode, restores the plain background and removes the
        /// menu. Selecting the already selected id does nothing.
        /// </summary>
        private void presenter_CalculationAreaSelected(object sender, NodeEventArgs e)
        {
            if (selectedAreaId != e.NodeId)
            {
                selectedAreaId = e.NodeId;
                if (e.NodeId != -1)
                {
                    regionEditMode = RegionEditMode.CalculationArea;
                    CalculationArea area = Presenter.Current.GetCalculationArea(selectedAreaId);
                    editedRegion = new RegionShape();
                    editedRegion.Mode = area.Region.Mode;
                    editedRegion.Points.Clear();
                    editedRegion.Points.AddRange(area.Region.Points);
                    editedRegion.Rectangle = new Rectangle(area.Region.Rectangle.Location, area.Region.Rectangle.Size);
                    DrawRegion(area.Region);
                    utmToolbar.SetContextMenuUltra(picBox, "tlContextMenu");
                    // The key tlEditPolyLayer is the remove-point tool and tlClearPolyLayer the
                    // add-point tool, as toolbarManager_ToolClick shows.
                    Infragistics.Win.UltraWinToolbars.ButtonTool removeTool = (Infragistics.Win.UltraWinToolbars.ButtonTool)utmToolbar.Tools["tlEditPolyLayer"];
                    Infragistics.Win.UltraWinToolbars.ButtonTool addTool = (Infragistics.Win.UltraWinToolbars.ButtonTool)utmToolbar.Tools["tlClearPolyLayer"];
                    removeTool.SharedProps.Caption = VLStrings.RemoveAreaPoint;
                    addTool.SharedProps.Caption = VLStrings.AddAreaPoint;
                    // Remove is offered only for polygons with more than three points, so the menu
                    // never takes a polygon below a triangle.
                    if (area.Region.Mode == RegionMode.Polygon)
                    {
                        if (area.Region.Points.Count > 3)
                        {
                            removeTool.SharedProps.Visible = true;
                        }
                        else
                        {
                            removeTool.SharedProps.Visible = false;
                        }
                    }
                    else if (area.Region.Mode == RegionMode.Rectangle)
                    {
                        removeTool.SharedProps.Visible = false;
                    }
                }
                else
                {
                    if (backgroundImage != null)
                    {
                        picBox.Image = (Image)backgroundImage.Clone();
                    }
                    utmToolbar.SetContextMenuUltra(picBox, (string)null);
                    regionEditMode = RegionEditMode.None;
                }
                UpdateCaption();
                if (activeNodeId != 0)
                {
                    Controller.Current.Recalculate(activeNodeId);
                }
            }
        }

        /// <summary>
        /// Same as presenter_NodeRefreshed, except that for -1 picBox.Update is not forced.
        /// </summary>
        private void controller_ResultChanged(object sender, NodeRefreshEventArgs e)
        {
            if (e.NodeId == activeNodeId)
            {
                UpdateImage(true);
                UpdateCaption();
                picBox.Update();
                return;
            }
            if (e.NodeId == -1)
            {
                UpdateImage(true);
                UpdateCaption();
            }
        }

        #endregion

        public PlayerBar PlayerBar
        {
            get
            {
                return ctlPlayerBar;
            }
        }

        /// <summary>
        /// Shows a node's result. The player bar appears only for a DynamicScene when the tree's
        /// active virtual node is a scene member, scene daylight or this node itself. The image is
        /// rendered first. UpdateSceneMembers, ApplyZoom and UpdateCaption then use the new node
        /// and image.
        /// </summary>
        public void ShowNode(int nodeId)
        {
            activeNodeId = nodeId;
            if (Presenter.Current.GetNodeType(nodeId) == NodeType.DynamicScene
                && (MainForm.Instance.Tree.ActiveVirtualType == VirtualNodeType.SceneMember
                    || MainForm.Instance.Tree.ActiveVirtualType == VirtualNodeType.SceneDaylight
                    || MainForm.Instance.Tree.ActiveNodeId == nodeId))
            {
                ctlPlayerBar.Visible = true;
                ctlPlayerBar.ShowScene(nodeId);
            }
            else
            {
                ctlPlayerBar.Visible = false;
                ctlPlayerBar.Reset();
            }
            UpdateImage(true);
            UpdateSceneMembers();
            ApplyZoom();
            UpdateCaption();
        }

        public void ClearNode()
        {
            activeNodeId = 0;
            ctlPlayerBar.Visible = false;
            ctlPlayerBar.Reset();
            UpdateImage(true);
            UpdateCaption();
        }

        /// <summary>
        /// Pair with ResumeRefresh, ideally in a finally block. PicBox_MouseDown does this around
        /// ArrangeMembers and calls UpdateImage once afterwards.
        /// </summary>
        public void SuspendRefresh()
        {
            RefreshSuspended = true;
        }

        public void ResumeRefresh()
        {
            RefreshSuspended = false;
        }

        /// <summary>
        /// Renders result 0 at a fixed size, or at the renderer's own size when either argument is
        /// negative. Plan and overview views render without the node id. UseFixedSize is reset to
        /// false before returning, so later renders by other callers are not forced to this size.
        /// </summary>
        public System.Drawing.Bitmap RenderImage(int width = -1, int height = -1)
        {
            System.Drawing.Bitmap image = null;

            if (width < 0 || height < 0)
            {
                ResultRenderer.Current.UseFixedSize = false;
            }
            else
            {
                ResultRenderer.Current.UseFixedSize = true;
                ResultRenderer.Current.FixedWidth = width;
                ResultRenderer.Current.FixedHeight = height;
            }

            if (ResultRenderer.Current.IsPlanView || ResultRenderer.Current.IsOverview)
            {
                image = ResultRenderer.Current.Render(0);
            }
            else
            {
                image = ResultRenderer.Current.Render(0, activeNodeId);
            }

            ResultRenderer.Current.UseFixedSize = false;
            return image;
        }

        /// <summary>
        /// Renders the active node into picBox and redraws overlays. With render false, only the
        /// region overlay and the view are redrawn from the current image. It returns at once while
        /// refresh is suspended. In presentation mode it renders directly and skips the background
        /// copy, region overlay, zoom update and timing.
        /// </summary>
        public void UpdateImage(bool render = true)
        {
            if (RefreshSuspended)
            {
                return;
            }

            int roomId = Presenter.Current.GetAncestorId(activeNodeId, NodeType.Room);
            Room room = Presenter.Current.GetRoom(roomId);
            bool debugMode = false;
            if (room != null)
            {
                debugMode = room.DebugMode;
            }

            Stopwatch totalWatch = new Stopwatch();
            totalWatch.Start();

            // Locks on the control instance so that only one thread at a time swaps picBox.Image
            // and backgroundImage.
            lock (this)
            {
                if (MainForm.Instance.IsPresenting)
                {
                    picBox.Image = ResultRenderer.Current.Render(0);
                    return;
                }

                Image oldImage = null;
                if (render)
                {
                    // The old image is kept until the new one and its region overlay are in place
                    // and is disposed only then.
                    oldImage = picBox.Image;
                    picBox.Image = RenderImage(picBox.Width, picBox.Height);
                    picBox.NeedsRedraw = true;
                    picBox.Update();
                    if (picBox.Image != null)
                    {
                        if (backgroundImage != null)
                        {
                            backgroundImage.Dispose();
                        }
                        // The overlay-free copy that DrawRegion clones before each pass. Without
                        // an image it becomes null so no stale background remains.
                        backgroundImage = (Image)picBox.Image.Clone();
                    }
                    else
                    {
                        if (backgroundImage != null)
                        {
                            backgroundImage.Dispose();
                        }
                        backgroundImage = null;
                    }
                }

                if (regionEditMode == RegionEditMode.CalculationArea)
                {
                    CalculationArea area = Presenter.Current.GetCalculationArea(selectedAreaId);
                    if (area != null)
                    {
                        DrawRegion(area.Region);
                    }
                }
                else if (regionEditMode == RegionEditMode.Room)
                {
                    Room editedRoom = Presenter.Current.GetRoom(editedRoomId);
                    if (editedRoom != null)
                    {
                        // A room with an empty ImageSize has no canvas for DrawRegion, so it is
                        // skipped.
                        if (!editedRoom.ImageSize.IsEmpty)
                        {
                            DrawRegion(editedRoom.Region);
                        }
                    }
                }

                if (oldImage != null)
                {
                    oldImage.Dispose();
                }

                if (picBox.Image != null)
                {
                    imageWidth = picBox.Image.Width;
                    imageHeight = picBox.Image.Height;
                }
            }

            // Runs after the new image size is known, so the zoom matches this render.
            UpdateZoomFactor();

            Stopwatch refreshWatch = new Stopwatch();
            refreshWatch.Start();
            RefreshView();
            refreshWatch.Stop();
            // The timings are logged only for rooms in debug mode. The log is also what
            // picBox_Paint shows as its debug overlay.
            if (debugMode)
            {
                Log.Default.Write(string.Format("Refresh view: {0:0.000} s", refreshWatch.Elapsed.TotalSeconds));
            }

            totalWatch.Stop();
            if (debugMode)
            {
                Log.Default.Write(string.Format("Update image: {0:0.000} s", totalWatch.Elapsed.TotalSeconds));
            }
        }

        /// <summary>
        /// Rebuilds sceneMembers from the active scene. A member with its own placement is added
        /// directly. A member that is a NodeGroup adds those of its direct children that have
        /// placements. Other members add nothing. The indexer assignment lets a repeated id
        /// overwrite without error, and with no scene the dictionary stays empty.
        /// </summary>
        public void UpdateSceneMembers()
        {
            Scene scene = Presenter.Current.GetScene(activeNodeId);
            SceneMembers.Clear();
            if (scene != null)
            {
                foreach (SceneEntry entry in scene.Members)
                {
                    ScenePlacement placement = Presenter.Current.GetPlacement(entry.NodeId);
                    if (placement != null)
                    {
                        SceneMembers[entry.NodeId] = placement;
                    }
                    else
                    {
                        NodeGroup group = Presenter.Current.GetNode(entry.NodeId) as NodeGroup;
                        if (group != null)
                        {
                            foreach (int childId in group.ChildIds)
                            {
                                placement = Presenter.Current.GetPlacement(childId);
                                if (placement != null)
                                {
                                    SceneMembers[childId] = placement;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps result-image pixels to view pixels: scale by zoomFactor, then add the centering
        /// margin, which is truncated by integer division. Example: zoom 0.5, picBox width 800 and
        /// scaledWidth 600 give a margin of 100, so x = 400 maps to 300.
        /// </summary>
        private PointF ToViewPoint(PointF point, int scaledWidth, int scaledHeight)
        {
            return new PointF(zoomFactor * point.X + (picBox.Width - scaledWidth) / 2, zoomFactor * point.Y + (picBox.Height - scaledHeight) / 2);
        }

        private void DrawCross(Graphics graphics, PointF point, float size)
        {
            graphics.DrawLine(Pens.Red, point.X - size / 2f, point.Y, point.X + size / 2f, point.Y);
            graphics.DrawLine(Pens.Red, point.X, point.Y - size / 2f, point.X, point.Y + size / 2f);
        }

        /// <summary>
        /// The start cross is always drawn. The line and end cross appear only when the end lies
        /// inside the result image.
        /// </summary>
        private void DrawMeasureLine(Graphics graphics, int scaledWidth, int scaledHeight, int resultWidth, int resultHeight)
        {
            float crossSize = 9f;
            PointF start = ToViewPoint(measureStart.Value, scaledWidth, scaledHeight);
            if (measureEnd.HasValue)
            {
                PointF endPoint = measureEnd.Value;
                if (endPoint.X >= 0f && endPoint.X < resultWidth && endPoint.Y >= 0f && endPoint.Y < resultHeight)
                {
                    PointF end = ToViewPoint(endPoint, scaledWidth, scaledHeight);
                    graphics.DrawLine(Pens.LimeGreen, start.X, start.Y, end.X, end.Y);
                    DrawCross(graphics, end, crossSize);
                }
            }
            DrawCross(graphics, start, crossSize);
        }

        private void DrawDot(Graphics graphics, PointF center, Brush fill)
        {
            float dotSize = 7f;
            float borderWidth = 2f;
            RectangleF bounds = new RectangleF(center.X - dotSize / 2f, center.Y - dotSize / 2f, dotSize, dotSize);
            graphics.FillEllipse(fill, bounds);
            graphics.DrawEllipse(new Pen(Brushes.White, borderWidth), bounds);
        }

        /// <summary>
        /// Paints overlays in this order: the debug log, plan measurement, distance measurement,
        /// gizmos for the selected members, and the hover dot. Painting stops after the debug log
        /// while the main form is busy, and before the member overlays when the overlay is hidden
        /// or no background exists. The gizmo and handle rectangles belong only to the first
        /// selected member; the others get a dot.
        /// </summary>
        private void picBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            ResultInfo result = ResultRenderer.Current.GetResult(0);
            int resultWidth = result.ImageSize.Width;
            int resultHeight = result.ImageSize.Height;
            bool hasAnimation = Presenter.Current.GetAnimation(activeNodeId) != null;
            int roomId = Presenter.Current.GetAncestorId(activeNodeId, NodeType.Room);
            Room room = Presenter.Current.GetRoom(roomId);
            // Displayed image size in view pixels. ToViewPoint uses it for the centering margin.
            int scaledWidth = Convert.ToInt32(zoomFactor * resultWidth);
            int scaledHeight = Convert.ToInt32(zoomFactor * resultHeight);

            // Shows up to the last 50 log lines stacked above the bottom edge, 10 px each, raised
            // 25 px when an animation exists. Newer lines are more opaque.
            if (DebugHelper.IsDebugEnabled(MainForm.Instance) && room != null && room.DebugMode)
            {
                List<string> entries = Log.GetEntries(Log.Default);
                int maxLines = 50;
                int lineCount = Math.Min(maxLines, entries.Count);
                List<string> lines = entries.GetRange(entries.Count - lineCount, lineCount);
                Font font = new Font(FontFamily.GenericMonospace, 7f, FontStyle.Regular);
                int index = 0;
                foreach (string line in lines)
                {
                    // Alpha = min(255, 40 + 255 · (index + 50 − lineCount) / 50). Example: with 10
                    // lines, the oldest gets 40 + 255 · 40/50 = 244 and the newest is capped at
                    // 255.
                    int alpha = Math.Min(255, (int)(40f + 255f * ((float)(index + maxLines - lineCount) / (float)maxLines)));
                    SizeF size = graphics.MeasureString(line, font);
                    int top = index * 10 - (lineCount * 10 + 10 - this.Height + (hasAnimation ? 25 : 0));
                    graphics.FillRectangle(new SolidBrush(Color.FromArgb(180, Color.Black)), new Rectangle(10, top, (int)size.Width, (int)size.Height - 1));
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    graphics.DrawString(line, font, new SolidBrush(Color.FromArgb(alpha, Color.White)), 10f, top, format);
                    index++;
                }
            }

            if (MainForm.Instance.IsBusy)
            {
                return;
            }

            Plan plan = Presenter.Current.GetPlan(MainForm.Instance.Tree.ActiveNodeId);
            if (isMeasuring && plan != null && ResultRenderer.Current.IsPlanView && measureStart.HasValue)
            {
                DrawMeasureLine(graphics, scaledWidth, scaledHeight, resultWidth, resultHeight);
            }

            if (!showSceneOverlay)
            {
                return;
            }

            if (backgroundImage == null)
            {
                return;
            }

            if (SelectedMembers.Count == 1 && SelectedMember != null && isMeasuringDistance && measureStart.HasValue)
            {
                DrawMeasureLine(graphics, scaledWidth, scaledHeight, resultWidth, resultHeight);
            }

            // Gizmos are hidden in plan and overview views, which show no scene members.
            if (SelectedMember != null && !ResultRenderer.Current.IsPlanView && !ResultRenderer.Current.IsOverview)
            {
                Pen xPen = new Pen(Brushes.Red, 3f);
                Pen yPen = new Pen(Brushes.LimeGreen, 3f);
                Pen whitePen = new Pen(Brushes.White, 2f);
                Pen crossPen = new Pen(Color.FromArgb(50, Color.White), 1f);
                Pen guidePen = new Pen(Color.FromArgb(70, Color.White), 1f);
                guidePen.DashStyle = DashStyle.DashDot;

                int index = 0;
                foreach (ScenePlacement member in SelectedMembers)
                {
                    PointF center = ToViewPoint(member.PixelPosition, scaledWidth, scaledHeight);
                    // Unit vector of the rotation in degrees. With screen Y pointing down, a
                    // positive angle turns clockwise on screen.
                    PointF direction = new PointF((float)Math.Cos(member.Rotation * Math.PI / 180d), (float)Math.Sin(member.Rotation * Math.PI / 180d));
                    float axisLength = 90f;
                    float arrowSize = 5f;
                    float handleBoxSize = 48f;
                    float knobSize = 14f;
                    float stretch = 1.25f;
                    float arcRadius = 20f;

                    if (index == 0)
                    {
                        // The rotation handle sits 1.25 × 90 = 112.5 px from the centre along the
                        // rotated direction.
                        PointF tip = new PointF(center.X + direction.X * axisLength * stretch, center.Y + direction.Y * axisLength * stretch);

                        handleCenter = new Point(Convert.ToInt32(center.X), Convert.ToInt32(center.Y));
                        // The rotation box follows the rotation, but the axis rectangles stay
                        // screen-aligned. Example: centre (200, 200) gives xAxisRect (224, 176,
                        // 90, 48) and yAxisRect (176, 86, 48, 90).
                        rotationHandleRect = new Rectangle(Convert.ToInt32(tip.X - handleBoxSize / 2f), Convert.ToInt32(tip.Y - handleBoxSize / 2f), Convert.ToInt32(handleBoxSize), Convert.ToInt32(handleBoxSize));
                        xAxisRect = new Rectangle(Convert.ToInt32(center.X + handleBoxSize / 2f), Convert.ToInt32(center.Y - handleBoxSize / 2f), Convert.ToInt32(axisLength), Convert.ToInt32(handleBoxSize));
                        yAxisRect = new Rectangle(Convert.ToInt32(center.X - handleBoxSize / 2f), Convert.ToInt32(center.Y - axisLength - handleBoxSize / 2f), Convert.ToInt32(handleBoxSize), Convert.ToInt32(axisLength));

                        // Faint cross along the member's rotated axes.
                        graphics.DrawLine(crossPen, center.X - axisLength * direction.X, center.Y - axisLength * direction.Y, center.X + axisLength * direction.X, center.Y + axisLength * direction.Y);
                        graphics.DrawLine(crossPen, center.X - axisLength * direction.Y, center.Y + axisLength * direction.X, center.X + axisLength * direction.Y, center.Y - axisLength * direction.X);
                        graphics.DrawLine(whitePen, center.X, center.Y, tip.X, tip.Y);
                        graphics.FillEllipse(Brushes.White, new RectangleF(tip.X - 2f, tip.Y - 2f, 5f, 5f));

                        // The arc sweeps from 0° by the rotation angle and is skipped at 0.5° or
                        // below.
                        if (member.Rotation > 0.5)
                        {
                            graphics.DrawArc(whitePen, center.X - arcRadius, center.Y - arcRadius, arcRadius * 2f, arcRadius * 2f, 0f, member.Rotation);
                        }

                        // A circular arrow marks the rotation handle while it is hovered or
                        // dragged.
                        if (overRotationHandle || isRotating)
                        {
                            float knobX = tip.X + knobSize * direction.X;
                            float knobY = tip.Y + knobSize * direction.Y;
                            graphics.DrawArc(whitePen, knobX - knobSize / 2f, knobY - knobSize / 2f, knobSize, knobSize, 180f, 270f);
                            graphics.FillPolygon(Brushes.White, new PointF[] {
                                new PointF(knobX + 1f, knobY + knobSize / 2f - arrowSize / 2f),
                                new PointF(knobX - arrowSize, knobY + knobSize / 2f),
                                new PointF(knobX + 1f, knobY + knobSize / 2f + arrowSize / 2f) });
                        }

                        int overshoot = 20;
                        // Full-width and full-height guides appear while either axis is hovered or
                        // dragged.
                        if (overXAxis || isDraggingX || overYAxis || isDraggingY)
                        {
                            graphics.DrawLine(guidePen, center.X, 0f, center.X, (float)picBox.Height);
                        }
                        graphics.DrawLine(yPen, center.X, center.Y + overshoot, center.X, center.Y - axisLength);
                        graphics.FillPolygon(Brushes.LimeGreen, new PointF[] {
                            new PointF(center.X - arrowSize, center.Y - axisLength + 1f),
                            new PointF(center.X, center.Y - axisLength - arrowSize * 2f),
                            new PointF(center.X + arrowSize, center.Y - axisLength + 1f) });

                        if (overXAxis || isDraggingX || overYAxis || isDraggingY)
                        {
                            graphics.DrawLine(guidePen, 0f, center.Y, (float)picBox.Width, center.Y);
                        }
                        graphics.DrawLine(xPen, center.X - overshoot, center.Y, center.X + axisLength, center.Y);
                        graphics.FillPolygon(Brushes.Red, new PointF[] {
                            new PointF(center.X + axisLength - 1f, center.Y - arrowSize),
                            new PointF(center.X + axisLength + arrowSize * 2f, center.Y),
                            new PointF(center.X + axisLength - 1f, center.Y + arrowSize) });
                    }

                    // Blue means the member would move on a drag. It turns grey when a gizmo part
                    // or another member is under the pointer.
                    if (CanMoveMember && HoveredMember == null)
                    {
                        DrawDot(graphics, center, Brushes.Blue);
                    }
                    else
                    {
                        DrawDot(graphics, center, Brushes.LightGray);
                    }
                    index++;
                }
            }

            if (HoveredMember != null && !ResultRenderer.Current.IsPlanView && !ResultRenderer.Current.IsOverview)
            {
                DrawDot(graphics, ToViewPoint(HoveredMember.PixelPosition, scaledWidth, scaledHeight), Brushes.Blue);
            }
        }

        /// <summary>
        /// The image is detached from picBox before it is disposed, so no paint can use a disposed
        /// image. Result 0 is also cleared in the renderer.
        /// </summary>
        private void ClearImage()
        {
            Image oldImage = picBox.Image;
            picBox.Image = null;
            backgroundImage = null;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
            ResultRenderer.Current.Clear(0);
        }

        public void ClearResult()
        {
            ClearImage();
            MainForm.Instance.DockManager.PaneFromControl(this).Text = VLStrings.Results;
        }

        /// <summary>
        /// Builds the pane title "Room - Node", or the generic results text when either name is
        /// missing. With statistics enabled, results present, and both a scene and an area (the
        /// selected one, or the room's default when none is selected), it appends minimum, average
        /// and maximum in the room's display quantity. Values are converted between stored and
        /// displayed quantity and scaled by the scene's LuminanceFactor. No pane leaves the title
        /// untouched.
        /// </summary>
        private void UpdateCaption()
        {
            int roomId = Presenter.Current.GetAncestorId(activeNodeId, NodeType.Room);
            NodeInfo roomInfo = Presenter.Current.GetNodeInfo(roomId);
            NodeInfo nodeInfo = Presenter.Current.GetNodeInfo(activeNodeId);
            Room room = Presenter.Current.GetRoom(roomId);
            string caption;
            if (roomInfo != null && nodeInfo != null)
            {
                caption = roomInfo.Name + " - " + nodeInfo.Name;
            }
            else
            {
                caption = VLStrings.Results;
            }

            if (AppEnvironment.Current.Settings.ShowStatistics)
            {
                if (Presenter.Current.HasResults)
                {
                    CalculationArea area = null;
                    Scene scene = Presenter.Current.GetScene(activeNodeId);
                    if (selectedAreaId != -1)
                    {
                        area = Presenter.Current.GetCalculationArea(selectedAreaId);
                    }
                    else
                    {
                        area = Presenter.Current.GetDefaultCalculationArea(roomId);
                    }

                    if (area != null && scene != null)
                    {
                        // An area that has not been calculated yet is calculated now, before its
                        // statistics are read.
                        if (!area.IsCalculated)
                        {
                            Presenter.Current.CalculateArea(area.Id);
                        }

                        float minimum = 0f;
                        float average = 0f;
                        float maximum = 0f;
                        if (room.DisplayQuantity == PhotometricQuantity.Illuminance)
                        {
                            // An Average of -1 marks an area without values, and the caption shows
                            // zeros for it.
                            if (area.Average == -1f)
                            {
                                minimum = 0f;
                                average = 0f;
                                maximum = 0f;
                            }
                            else if (room.StoredQuantity == PhotometricQuantity.Illuminance)
                            {
                                // Stored and displayed quantities match, so only the scene factor
                                // applies.
                                average = area.Average * scene.LuminanceFactor;
                                minimum = area.Minimum * scene.LuminanceFactor;
                                maximum = area.Maximum * scene.LuminanceFactor;
                            }
                            else
                            {
                                // Stored values are luminance and illuminance is displayed, so E =
                                // L * pi / rho with rho = Reflectance / 100. For example L = 100
                                // and Reflectance 50 give 100 * 3.1416 / 0.5 ≈ 628.3.
                                average = (float)(area.Average * Math.PI / (area.Reflectance / 100f) * scene.LuminanceFactor);
                                minimum = (float)(area.Minimum * Math.PI / (area.Reflectance / 100f) * scene.LuminanceFactor);
                                maximum = (float)(area.Maximum * Math.PI / (area.Reflectance / 100f) * scene.LuminanceFactor);
                            }
                        }
                        else if (area.Average == -1f)
                        {
                            minimum = 0f;
                            average = 0f;
                            maximum = 0f;
                        }
                        else if (room.StoredQuantity == PhotometricQuantity.Illuminance)
                        {
                            // Stored values are illuminance and luminance is displayed, so the
                            // code computes E * rho / pi. For example E = 500 and Reflectance 50
                            // give 500 * 0.5 / 3.1416 ≈ 79.6.
                            average = (float)(area.Average * scene.LuminanceFactor * (area.Reflectance / 100f) / Math.PI);
                            minimum = (float)(area.Minimum * scene.LuminanceFactor * (area.Reflectance / 100f) / Math.PI);
                            maximum = (float)(area.Maximum * scene.LuminanceFactor * (area.Reflectance / 100f) / Math.PI);
                        }
                        else
                        {
                            average = area.Average * scene.LuminanceFactor;
                            minimum = area.Minimum * scene.LuminanceFactor;
                            maximum = area.Maximum * scene.LuminanceFactor;
                        }

                        // Values of 10 or more are shown without decimals, smaller ones with one.
                        // Example: 123.4 shows as "123" and 7.4 as "7.4".
                        string averageFormat = "0.0";
                        if (average >= 10f)
                        {
                            averageFormat = "0";
                        }
                        string minimumFormat = "0.0";
                        if (minimum >= 10f)
                        {
                            minimumFormat = "0";
                        }
                        string maximumFormat = "0.0";
                        if (maximum >= 10f)
                        {
                            maximumFormat = "0";
                        }

                        if (room.DisplayQuantity == PhotometricQuantity.Illuminance)
                        {
                            caption = caption + " | " + VLStrings.AverageIlluminance + ": " + average.ToString(averageFormat);
                            caption = caption + ", " + VLStrings.Minimum + ": " + minimum.ToString(minimumFormat);
                            caption = caption + ", " + VLStrings.Maximum + ": " + maximum.ToString(maximumFormat);
                        }
                        else
                        {
                            // Luminance figures are shown clipped at zero.
                            caption = caption + " | " + VLStrings.AverageLuminance + ": " + Math.Max(0f, average).ToString(averageFormat);
                            caption = caption + ", " + VLStrings.Minimum + ": " + Math.Max(0f, minimum).ToString(minimumFormat);
                            caption = caption + ", " + VLStrings.Maximum + ": " + Math.Max(0f, maximum).ToString(maximumFormat);
                        }
                    }
                }
            }

            var pane = MainForm.Instance.DockManager.PaneFromControl(this);
            if (pane != null)
            {
                pane.Text = caption;
            }
        }

        #region Save Operations
        /// <summary>
        /// Asks for a file name and saves the displayed result there. It needs an image; otherwise
        /// it shows a message. The dialog's filter is preselected from the ExportFormat setting
        /// through a format-to-index table that is built once and kept in DialogFilters.
        /// </summary>
        public void SaveImageToFile()
        {
            if (picBox.Image != null)
            {
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();

                if (!AppEnvironment.Current.Settings.ReduceToLighting)
                {
                    dialog.Filter = VLActions.Filter; 
                }
                else
                {
                    dialog.Filter =VLActions.Filter;
                }

                string f;

                // A null ExportFormat or an unknown format leaves the dialog's default filter.
                if ((f = AppEnvironment.Current.Settings.ExportFormat) != null)
                {
                    if (DialogFilters.FilterIndexByType == null)
                    {
                        Dictionary<string, int> initIndex = new Dictionary<string, int>(7);
                        initIndex.Add(VLActions.FormatValue0, 0);
                        initIndex.Add(VLActions.FormatValue1, 1);
                        initIndex.Add(VLActions.FormatValue2, 2);
                        initIndex.Add(VLActions.FormatValue3, 3);
                        initIndex.Add(VLActions.FormatValue4, 4);
                        initIndex.Add(VLActions.FormatValue5, 5);
                        initIndex.Add(VLActions.FormatValue6, 6);
                        DialogFilters.FilterIndexByType = initIndex;
                    }

                    int index;
                    if (DialogFilters.FilterIndexByType.TryGetValue(f, out index))
                    {
                        // SaveFileDialog.FilterIndex is 1-based, so table index 0 selects filter
                        // 1, and so on up to 6 → 7.
                        switch (index)
                        {
                            case 0: dialog.FilterIndex = 1; break;
                            case 1: dialog.FilterIndex = 2; break;
                            case 2: dialog.FilterIndex = 3; break;
                            case 3: dialog.FilterIndex = 4; break;
                            case 4: dialog.FilterIndex = 5; break;
                            case 5: dialog.FilterIndex = 6; break;
                            case 6: dialog.FilterIndex = 7; break;
                        }
                    }
                }
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SaveToFile(dialog.FileName);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(VLStrings.NoDataAvailable, VLStrings.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }	   
        }

        /// <summary>
        /// Chooses the export path by extension, ignoring case. .ptf exports to an intermediate
        /// file whose name ends in .gdr, converts it and deletes it. .bmp and .jpg export directly
        /// through ExportResult. Any other extension saves a fresh render at the renderer's own
        /// size.
        /// </summary>
        private void SaveToFile(string fileName)
        {
            if (Path.GetExtension(fileName).Equals(".ptf", StringComparison.InvariantCultureIgnoreCase))
            {
                String tmp0 = fileName.Substring(0, fileName.Length - 3) + ".gdr";
                String tmp2 = fileName;
                ResultRenderer.Current.ExportResult(tmp0, 0, 1f);
                TifToPtfResult.Convert(tmp0, tmp2);
                File.Delete(tmp0);
            }
            else if (Path.GetExtension(fileName).Equals(".bmp", StringComparison.InvariantCultureIgnoreCase) 
                    || Path.GetExtension(fileName).Equals(".jpg", StringComparison.InvariantCultureIgnoreCase))
            {
                ResultRenderer.Current.ExportResult(fileName, 0, 179f);
            }
            else
            {
                // The export render runs at natural size. The view is then rendered again at
                // picBox size, because the view's image is not the one saved here.
                ResultRenderer.Current.UseFixedSize = false;
                using (System.Drawing.Bitmap tempImage = RenderImage(-1, -1))
                {
                    ResultRenderer.Current.SaveImage(tempImage, fileName);
                }
                ResultRenderer.Current.UseFixedSize = true;

                UpdateImage(true);
            }
        }
        #endregion

        #region Fullscreen
        /// <summary>
        /// Moves picBox into a borderless maximized topmost form. The form and its handlers are
        /// created once, inside the null check. Escape is handled on both the form and picBox, so
        /// it works whichever has focus. Zoom and image are recomputed for the new size.
        /// </summary>
        public void ShowFullscreen()
        {
            if (winFullscreen == null)
            {
                winFullscreen = new System.Windows.Forms.Form();
                winFullscreen.TopMost = true;       // show above all other windows
                winFullscreen.ShowInTaskbar = false;    //  don't show in taskbar
                winFullscreen.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;   // border-less
                winFullscreen.WindowState = System.Windows.Forms.FormWindowState.Maximized; // full-screen 
                winFullscreen.BackColor = System.Drawing.Color.Black;
                winFullscreen.KeyDown += FullscreenForm_KeyDown;
                picBox.KeyDown += FullscreenForm_KeyDown;
                winFullscreen.FormClosing += FullscreenForm_FormClosing;
            }

            picBox.Parent = winFullscreen;

            if (!winFullscreen.Visible)
            {
                winFullscreen.Show(MainForm.Instance);
            }

            UpdateZoomFactor();
            ApplyZoom();
            UpdateImage(true);
        }

        private void FullscreenForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                CloseFullscreen();
                e.Handled = true;
            }
        }

        /// <summary>
        /// A user close, such as Alt+F4, is turned into CloseFullscreen and cancelled, so the form
        /// is hidden and reused. Other close reasons go ahead.
        /// </summary>
        private void FullscreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                CloseFullscreen();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Call only after ShowFullscreen, since winFullscreen is used without a null check. picBox
        /// returns to the panel and is re-fitted before the form hides.
        /// </summary>
        public void CloseFullscreen()
        {
            picBox.Parent = pnlPanel1.ClientArea;

            UpdateZoomFactor();
            ApplyZoom();
            UpdateImage(true);

            winFullscreen.Hide();
        }
        #endregion

        #region Regions
        /// <summary>
        /// Paints the region overlay into picBox.Image. Nothing is drawn when edit mode is None or
        /// the region is null. Without an image, a blank bitmap of the room's ImageSize becomes
        /// both canvas and background, and an empty size leaves edit mode. Otherwise the image is
        /// replaced by a fresh clone of backgroundImage, so only the current outline shows. Region
        /// coordinates are in result pixels and are scaled by zoomFactor onto the view-sized image.
        /// </summary>
        private void DrawRegion(RegionShape region)
        {
            if (region == null || regionEditMode == RegionEditMode.None)
            {
                return;
            }

            if (picBox.Image == null)
            {
                Room room = Presenter.Current.GetRoom(Presenter.Current.GetAncestorId(activeNodeId, NodeType.Room));
                if (room != null)
                {
                    if (!room.ImageSize.IsEmpty)
                    {
                        picBox.Image = new Bitmap(room.ImageSize.Width, room.ImageSize.Height);
                        if (backgroundImage != null)
                        {
                            backgroundImage.Dispose();
                            backgroundImage = null;
                        }
                        backgroundImage = (Image)picBox.Image.Clone();
                    }
                    else
                    {
                        regionEditMode = RegionEditMode.None;
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                picBox.Image.Dispose();
                picBox.Image = (Image)backgroundImage.Clone();
            }

            Graphics graphics = Graphics.FromImage(picBox.Image);
            SolidBrush brush = new SolidBrush(Color.FromArgb(125, 162, 251, 255));
            Matrix matrix = new Matrix();
            // The scale transform lets the region and handles use result-image coordinates
            // directly.
            matrix.Scale(zoomFactor, zoomFactor);
            graphics.Transform = matrix;

            if (region.Mode == RegionMode.Rectangle)
            {
                graphics.FillRectangle(brush, region.Rectangle);
            }
            else
            {
                graphics.FillPolygon(brush, region.Points.ToArray());
            }
            brush.Dispose();

            // Corners are recorded here for the rectangle hover tests in PicBox_MouseMove.
            regionTopLeft = region.Rectangle.Location;
            regionBottomRight = new Point(region.Rectangle.Right, region.Rectangle.Bottom);
            // handleSize = round(1 / zoomFactor + 0.2), at least 1. Example: zoom 1 gives 1, zoom
            // 0.4 gives 3 and zoom 0.25 gives 4, so handles keep a similar size on screen as the
            // view shrinks.
            handleSize = (int)Math.Round((double)(1f / zoomFactor + 0.2f), 0);
            if (handleSize < 1)
            {
                handleSize = 1;
            }

            Pen pen = new Pen(Color.FromArgb(200, 255, 0, 0), (float)handleSize);
            pen.LineJoin = LineJoin.Round;
            brush = new SolidBrush(Color.FromArgb(200, 255, 0, 0));

            if (region.Mode == RegionMode.Rectangle)
            {
                graphics.DrawRectangle(pen, region.Rectangle);
                // Each handle is a circle 4 · handleSize across, centred on its corner or vertex.
                graphics.FillEllipse(brush, new Rectangle(region.Rectangle.Left - 2 * handleSize, region.Rectangle.Top - 2 * handleSize, handleSize * 4, handleSize * 4));
                graphics.FillEllipse(brush, new Rectangle(region.Rectangle.Left - 2 * handleSize, region.Rectangle.Bottom - 2 * handleSize, handleSize * 4, handleSize * 4));
                graphics.FillEllipse(brush, new Rectangle(region.Rectangle.Right - 2 * handleSize, region.Rectangle.Top - 2 * handleSize, handleSize * 4, handleSize * 4));
                graphics.FillEllipse(brush, new Rectangle(region.Rectangle.Right - 2 * handleSize, region.Rectangle.Bottom - 2 * handleSize, handleSize * 4, handleSize * 4));
            }
            else
            {
                graphics.DrawPolygon(pen, region.Points.ToArray());
                for (int i = 0; i < region.Points.Count; i++)
                {
                    Point point = region.Points[i];
                    graphics.FillEllipse(brush, new Rectangle(point.X - 2 * handleSize, point.Y - 2 * handleSize, handleSize * 4, handleSize * 4));
                }
            }

            pen.Dispose();
            brush.Dispose();
            graphics.Dispose();
        }

        /// <summary>
        /// Raster point-in-polygon test: the polygon is filled red on a blank bitmap the size of
        /// result 0, and the pixel under the point is read. Points outside the image return false.
        /// </summary>
        private bool IsPointInPolygon(List<Point> polygon, Point point)
        {
            ResultInfo result = ResultRenderer.Current.GetResult(0);
            int width = result.ImageSize.Width;
            int height = result.ImageSize.Height;

            if (point.X < 0 || point.X >= width || point.Y < 0 || point.Y >= height)
            {
                return false;
            }

            Bitmap bitmap = new Bitmap(width, height);
            Graphics graphics = Graphics.FromImage(bitmap);
            using (Brush brush = new SolidBrush(Color.Red))
            {
                graphics.FillPolygon(brush, polygon.ToArray());
            }
            graphics.Dispose();

            Color pixel = bitmap.GetPixel(point.X, point.Y);
            // Colors are compared through ToArgb because Color equality also compares known-color
            // identity, and a color from GetPixel never equals Color.Red that way.
            bool inside = pixel.ToArgb() == Color.Red.ToArgb();
            bitmap.Dispose();
            return inside;
        }

        /// <summary>
        /// Clamps a region into an image of the given size. A rectangle whose left or top edge is
        /// negative moves to 0 and shrinks by that amount, keeping its far edge. Example: x = -10
        /// and width 50 become x = 0 and width 40. An edge past the bounds is cut at bounds − 1.
        /// Example: x = 180 and width 50 in width 200 give width 19. Polygon points are clamped to
        /// 0..width and 0..height inclusive.
        /// </summary>
        private void RestrictRegionToImage(RegionShape region, Size bounds)
        {
            if (region.Mode == RegionMode.Rectangle)
            {
                Point location = new Point();
                Size size = new Size();

                if (region.Rectangle.Location.X < 0)
                {
                    location.X = 0;
                    size.Width = region.Rectangle.Location.X;
                }
                if (region.Rectangle.Location.Y < 0)
                {
                    location.Y = 0;
                    size.Height = region.Rectangle.Location.Y;
                }

                location.X = Math.Max(Math.Min(region.Rectangle.Location.X, bounds.Width - 1), 0);
                location.Y = Math.Max(Math.Min(region.Rectangle.Location.Y, bounds.Height - 1), 0);

                if (region.Rectangle.Size.Width + location.X > bounds.Width)
                {
                    size.Width = size.Width + (bounds.Width - location.X - 1);
                }
                else
                {
                    size.Width = size.Width + region.Rectangle.Size.Width;
                }

                if (region.Rectangle.Size.Height + location.Y > bounds.Height)
                {
                    size.Height = size.Height + (bounds.Height - location.Y - 1);
                }
                else
                {
                    size.Height = size.Height + region.Rectangle.Size.Height;
                }

                region.Rectangle = new Rectangle(location, size);
                return;
            }

            if (region.Mode == RegionMode.Polygon)
            {
                for (int i = 0; i < region.Points.Count; i++)
                {
                    if (region.Points[i].X < 0)
                    {
                        region.Points[i] = new Point(0, region.Points[i].Y);
                    }
                    if (region.Points[i].X > bounds.Width)
                    {
                        region.Points[i] = new Point(bounds.Width, region.Points[i].Y);
                    }
                    if (region.Points[i].Y < 0)
                    {
                        region.Points[i] = new Point(region.Points[i].X, 0);
                    }
                    if (region.Points[i].Y > bounds.Height)
                    {
                        region.Points[i] = new Point(region.Points[i].X, bounds.Height);
                    }
                }
            }
        }

        /// <summary>
        /// A new viewport size changes zoomFactor, so the overlay is redrawn at the new scale.
        /// </summary>
        private void ViewportObject_Resize(object sender, EventArgs e)
        {
            UpdateZoomFactor();
            DrawRegion(editedRegion);
            RefreshView();
        }

        /// <summary>
        /// Finds the polygon edge nearest to the point and returns its start index in element 0.
        /// Edge i runs from vertex i to vertex i+1, wrapping to 0. "normal" is the edge's unit
        /// direction, so rl is the projection along the edge. Before the start the distance is to
        /// vertex i, past the end to vertex i+1, otherwise to the foot point. Ties keep the earlier
        /// edge. Example: square (0,0), (10,0), (10,10), (0,10) and point (5, -2) give edge 0 at
        /// distance 2.
        /// </summary>
        private int[] NearestVertexAndEdge(Point point, Point[] vertices)
        {
            int[] pointArray = new int[2];
            float dist = float.MaxValue;

            for (int i = 0; i < vertices.Length; i++)
            {
                VectorP ap = VectorP.New(vertices[i], point);
                VectorP ab = VectorP.New(vertices[i], vertices[(i + 1) % vertices.Length]);
                VectorP normal = ab.GetNormalVector();

                float rl = VectorP.DotProduct(ap, normal);

                float currentDist;
                if (rl <= 0)
                {
                    currentDist = ap.GetLength();
                }
                else
                {
                    VectorP rv = VectorP.Multiply(normal, rl);
                    VectorP rp = VectorP.New();
                    rp.X = rv.X + vertices[i].X;
                    rp.Y = rv.Y + vertices[i].Y;

                    if (rv.GetLength() > ab.GetLength())
                    {
                        VectorP abp = VectorP.New(vertices[(i + 1) % vertices.Length], point);
                        currentDist = abp.GetLength();
                    }
                    else
                    {
                        VectorP ppp = VectorP.New(rp.ConvertToPoint(), point);
                        currentDist = ppp.GetLength();
                    }
                }

                if (dist > currentDist)
                {
                    dist = currentDist;
                    pointArray[0] = i;
                }
            }

            return pointArray;
        }

        /// <summary>
        /// Uses the same point-to-segment distance as NearestVertexAndEdge. Returns the start index
        /// of the first edge within 2 · handleSize of the point, or -1 when no edge is that close.
        /// Callers treat the result as an edge, whose end is the next index.
        /// </summary>
        private int ClosestVertex(Point checkPoint, Point[] vertices)
        {
            for (int i = 0; i < vertices.Length; i++)
            {
                VectorP ap = VectorP.New(vertices[i], checkPoint);
                VectorP ab = VectorP.New(vertices[i], vertices[(i + 1) % vertices.Length]);
                VectorP normal = ab.GetNormalVector();
                float rl = VectorP.DotProduct(ap, normal);

                float currentDist;
                if (rl <= 0)
                {
                    currentDist = ap.GetLength();
                }
                else
                {
                    VectorP rv = VectorP.Multiply(normal, rl);
                    VectorP rp = VectorP.New();
                    rp.X = rv.X + vertices[i].X;
                    rp.Y = rv.Y + vertices[i].Y;

                    if (rv.GetLength() > ab.GetLength())
                    {
                        VectorP abcP = VectorP.New(vertices[(i + 1) % vertices.Length], checkPoint);
                        currentDist = abcP.GetLength();
                    }
                    else
                    {
                        VectorP ppp = VectorP.New(rp.ConvertToPoint(), checkPoint);
                        currentDist = ppp.GetLength();
                    }
                }
                if (currentDist < 2 * handleSize)
                {
                    return i;
                }
            }

            return -1;
        }
        #endregion

        #region Context Menu
        /// <summary>
        /// Runs the context-menu tools. Add point turns a rectangle into a four-point polygon
        /// (top-left, top-right, bottom-right, bottom-left) first, then inserts lastImagePosition
        /// after the start of the nearest edge. Remove point deletes the vertex last hovered. Copy
        /// and export go to the clipboard and file helpers.
        /// </summary>
        private void toolbarManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (e.Tool.Key == "tlClearPolyLayer")
            {
                if (editedRegion.Mode == RegionMode.Rectangle)
                {
                    editedRegion.Mode = RegionMode.Polygon;
                    utmToolbar.Tools["tlEditPolyLayer"].SharedProps.Visible = true;
                    editedRegion.Points.AddRange(new Point[] {
                        editedRegion.Rectangle.Location,
                        new Point(editedRegion.Rectangle.Right, editedRegion.Rectangle.Top),
                        new Point(editedRegion.Rectangle.Right, editedRegion.Rectangle.Bottom),
                        new Point(editedRegion.Rectangle.Left, editedRegion.Rectangle.Bottom) });
                }
                Point point = lastImagePosition;
                int[] points = NearestVertexAndEdge(point, editedRegion.Points.ToArray());
                // Inserting at start index + 1 puts the new point between that edge's endpoints.
                // In the square example above, a click at (5, -2) becomes the new point 1.
                editedRegion.Points.Insert(points[0] + 1, point);
                DrawRegion(editedRegion);
                return;
            }

            if (e.Tool.Key == "tlEditPolyLayer")
            {
                if (canDragVertex)
                {
                    editedRegion.Points.RemoveAt(vertexIndex);
                }

                // The tool is hidden at three points, matching the more-than-three rule used when
                // the menu is built.
                if (editedRegion.Points.Count == 3)
                {
                    utmToolbar.Tools["tlEditPolyLayer"].SharedProps.Visible = false;
                }

                DrawRegion(editedRegion);
                return;
            }

            if (e.Tool.Key == "tlCopyToClipboard")
            {
                CopyImageToClipboard();
                return;
            }

            if (e.Tool.Key == "tlExportMatrix")
            {
                SaveImageToFile();
            }
        }

        /// <summary>
        /// Closing the dropdown allows picBox_MouseEnter to clear contextMenuOpen again.
        /// BeforeToolDropdown blocks that while the menu is open.
        /// </summary>
        private void toolbarManager_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e)
        {
            contextMenuOpen = false;
            mayResetContextMenu = true;
        }

        private void picBox_MouseEnter(object sender, EventArgs e)
        {
            pnlPanel1_MouseEnter(sender, e);

            if (mayResetContextMenu)
            {
                contextMenuOpen = false;
            }
        }

        private void toolbarManager_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
        {
            mayResetContextMenu = false;
        }

        /// <summary>
        /// Sets up the picBox context menu for the current edit mode; it runs on right button down.
        /// Outside editing only copy and export remain visible. In room or area editing, the point
        /// tools get matching captions: add is always shown, remove only for polygons with more
        /// than three points. An unknown room or no selected area leaves the menu as it was.
        /// </summary>
        private void UpdateContextMenu()
        {
            Infragistics.Win.UltraWinToolbars.ButtonTool tool1;
            Infragistics.Win.UltraWinToolbars.ButtonTool tool2;
            switch (regionEditMode)
            {
                case RegionEditMode.None:
                    utmToolbar.SetContextMenuUltra(picBox, "tlContextMenu");
                    tool1 = (Infragistics.Win.UltraWinToolbars.ButtonTool)utmToolbar.Tools["tlEditPolyLayer"];
                    tool2 = (Infragistics.Win.UltraWinToolbars.ButtonTool)utmToolbar.Tools["tlClearPolyLayer"];

                    tool1.SharedProps.Visible = false;
                    tool2.SharedProps.Visible = false;
                    return;

                case RegionEditMode.Room:
                    Room room = Presenter.Current.GetRoom(editedRoomId);

                    if (room != null)
                    {
                        room.IsEditingRegion = true;
                        regionEditMode = RegionEditMode.Room;
                        utmToolbar.SetContextMenuUltra(picBox, "tlContextMenu");

                        tool1 = (Infragistics.Win.UltraWinToolbars.ButtonTool)utmToolbar.Tools["tlEditPolyLayer"];
                        tool2 = (Infragistics.Win.UltraWinToolbars.ButtonTool)utmToolbar.Tools["tlClearPolyLayer"];
                        tool1.SharedProps.Caption = VLStrings.RemoveRoomPoint;
                        tool2.SharedProps.Caption = VLStrings.AddRoomPoint;

                        if (editedRegion.Mode == RegionMode.Polygon)
                        {
                            if (editedRegion.Points.Count > 3)
                            {
                                tool1.SharedProps.Visible = true;
                            }
                            else
                            {
                                tool1.SharedProps.Visible = false;
                            }
                        }
                        else if (editedRegion.Mode == RegionMode.Rectangle)
                        {
                            tool1.SharedProps.Visible = false;
                        }
                        tool2.SharedProps.Visible = true;
                    }
                    break;

                case RegionEditMode.CalculationArea:
                    if (selectedAreaId != -1)
                    {
                        utmToolbar.SetContextMenuUltra(picBox, "tlContextMenu");
                        tool1 = (Infragistics.Win.UltraWinToolbars.ButtonTool)utmToolbar.Tools["tlEditPolyLayer"];
                        tool2 = (Infragistics.Win.UltraWinToolbars.ButtonTool)utmToolbar.Tools["tlClearPolyLayer"];
                        tool1.SharedProps.Caption = VLStrings.RemoveAreaPoint;
                        tool2.SharedProps.Caption = VLStrings.AddAreaPoint;

                        if (editedRegion.Mode == RegionMode.Polygon)
                        {
                            if (editedRegion.Points.Count > 3)
                            {
                                tool1.SharedProps.Visible = true;
                            }
                            else
                            {
                                tool1.SharedProps.Visible = false;
                            }
                        }
                        else if (editedRegion.Mode == RegionMode.Rectangle)
                        {
                            tool1.SharedProps.Visible = false;
                        }
                        tool2.SharedProps.Visible = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Puts the bitmap from SaveImage on the clipboard and disposes it. A null result, reported
        /// to the user by SaveImage, leaves the clipboard untouched.
        /// </summary>
        private void CopyImageToClipboard()
        {
            System.Drawing.Bitmap image = SaveImage();

            if (image == null)
            {
                return;
            }

            System.Windows.Forms.Clipboard.SetImage(image);
            image.Dispose();
        }

        /// <summary>
        /// Returns a new bitmap the caller must dispose, or null. Content clones the displayed
        /// image, including any region outline DrawRegion painted into it. Complete draws the
        /// docking pane's element, then draws the control into the bottom part of that bitmap at
        /// its own size.
        /// </summary>
        private System.Drawing.Bitmap SaveImage()
        {
            System.Drawing.Bitmap image = null;

            switch (AppEnvironment.Current.Settings.CopyMode)
            {
                case CopyMode.Content:

                    if (picBox.Image != null)
                    {
                        System.Drawing.Bitmap bitmap = picBox.Image as System.Drawing.Bitmap;
                        image = bitmap.Clone() as System.Drawing.Bitmap;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(VLStrings.NoDataAvailable, VLStrings.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    break;
                case CopyMode.Complete:
                    {
                        var pane = MainForm.Instance.DockManager.PaneFromControl(this);
                        // In this build the view fills the main window's centre, not a dock pane.
                        if (pane == null) goto case CopyMode.Content;
                        image = new Bitmap(pane.ActualSize.Width, pane.ActualSize.Height);
                        Graphics g = Graphics.FromImage(image);
                        pane.Element.Draw(g, new Rectangle(0, 0, pane.ActualSize.Width, pane.ActualSize.Height), true, Infragistics.Win.AlphaBlendMode.Standard);
                        g.Dispose();
                        this.DrawToBitmap(image, new Rectangle(0, pane.ActualSize.Height - this.Size.Height, this.Width, this.Height));
                    }
                    break;
            }
            return image;
        }
        #endregion

        #region Mouse
        /// <summary>
        /// Click handling for two modes. In plan measuring, the first click sets the start. The
        /// second asks for the real length and sets plan.Scale = length / pixel distance, rounded
        /// to 4 places. Example: (100,100) to (400,500) is 500 px, so a length of 10 gives 0.02. A
        /// cancelled dialog keeps measuring active. In luminance picking, the clicked value is read
        /// and the scene's LuminanceFactor becomes entered value / measured value.
        /// </summary>
        private void PicBox_MouseClick(object sender, MouseEventArgs e)
        {
            Plan plan = Presenter.Current.GetPlan(MainForm.Instance.Tree.ActiveNodeId);
            if (isMeasuring)
            {
                if (plan != null)
                {
                    int x;
                    int y;
                    MousePosToImagePos(e, out x, out y);
                    if (!measureStart.HasValue)
                    {
                        measureStart = new PointF(x, y);
                        RefreshView();
                    }
                    else
                    {
                        RefreshView();
                        MeasurementTapeForm td = new MeasurementTapeForm();
                        td.ShowDialog();

                        if (td.DialogResult == DialogResult.OK)
                        {
                            isMeasuring = false;
                            PointF pos1 = measureStart.Value;
                            PointF pos2 = measureEnd.Value;
                            plan.Scale = Math.Round(td.Length / Math.Sqrt((double)((pos1.X - pos2.X) * (pos1.X - pos2.X) + (pos1.Y - pos2.Y) * (pos1.Y - pos2.Y))), 4);

                            Presenter.Current.NotifyChanged();
                            lblLabel1.Visible = false;
                        }
                    }
                }
            }

            if (isPickingLuminance)
            {
                if (picBox.Image != null)
                {
                    UpdateZoomFactor();
                    int x;
                    int y;
                    ResultInfo result = ResultRenderer.Current.GetResult(0);
                    int resultWidth = result.ImageSize.Width;
                    int resultHeight = result.ImageSize.Height;

                    // Unlike MousePosToImagePos, this mapping ignores the scroll position: it
                    // subtracts the centering margin and, below zoom 1, divides by the zoom.
                    if (zoomFactor < 1f)
                    {
                        x = (int)(e.X - (picBox.Width - zoomFactor * resultWidth) / 2f);
                        y = (int)(e.Y - (picBox.Height - zoomFactor * resultHeight) / 2f);
                        x = (int)(x / zoomFactor);
                        y = (int)(y / zoomFactor);
                    }
                    else
                    {
                        x = (int)(e.X - ((float)picBox.Width - (float)resultWidth) / 2f);
                        y = (int)(e.Y - ((float)picBox.Height - (float)resultHeight) / 2f);
                    }

                    if (x > 0 && x < resultWidth && y > 0 && y < resultHeight)
                    {
                        float luminance = LuminanceMap.GetValue(x, y);
                        Scene scene = Presenter.Current.GetScene(activeNodeId);
                        if (scene == null)
                        {
                            return;
                        }

                        LuminancePickingForm lf = new LuminancePickingForm(scene.LuminanceFactor, luminance);
                        lf.ShowDialog();
                        if (lf.DialogResult == DialogResult.OK)
                        {
                            isPickingLuminance = false;
                            // Example: a measured value of 200 and an entered 300 give a factor of
                            // 1.5, which later readings and the caption multiply in.
                            scene.LuminanceFactor = (float)lf.Luminance / luminance;

                            Presenter.Current.NotifySceneChanged();
                            lblLabel1.Visible = false;
                            UpdateCaption();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets zoomFactor to the smaller of the width and height fit ratios, capped at 1, and
        /// passes it to picBox.ZoomScale. Without an image the previous factor stays. Example:
        /// picBox 800x600 and result 1600x1000 give min(0.5, 0.6) = 0.5.
        /// </summary>
        public void UpdateZoomFactor()
        {
            if (picBox.Image != null)
            {
                ResultInfo result = ResultRenderer.Current.GetResult(0);
                int resultWidth = result.ImageSize.Width;
                int resultHeight = result.ImageSize.Height;
                widthZoom = (float)picBox.Width / (float)resultWidth;
                heightZoom = (float)picBox.Height / (float)resultHeight;
                if (widthZoom < heightZoom)
                {
                    zoomFactor = widthZoom;
                }
                else
                {
                    zoomFactor = heightZoom;
                }
                zoomFactor = Math.Min(1f, zoomFactor);
                picBox.ZoomScale = zoomFactor;
            }
        }

        private void MainPanel_Resize(object sender, EventArgs e)
        {
            if (picBox.Image != null)
            {
                UpdateZoomFactor();
                ApplyZoom();
                UpdateImage(true);
            }
        }

        private void ViewportObject_MouseLeave(object sender, EventArgs e)
        {
            pnlPanel1_MouseLeave(sender, e);
            lblLabel1.Visible = false;
            this.Cursor = Cursors.Default;
        }

        public void Localize()
        {
            this.SuspendLayout();
            Localizer.Localize(this);
            Localizer.Localize(this, utmToolbar);
            UpdateCaption();
            ctlPlayerBar.Localize();
            this.ResumeLayout();
        }

        /// <summary>
        /// Starts dragging the selected member under the cursor. The start position is stored and
        /// dragStartPoint becomes the member's pixel position, truncated, so position = start +
        /// cursor − member moves the member onto the cursor. Example: member at (50, 50) and cursor
        /// at (80, 60) give (80, 60). The image is then re-rendered. Without a selection nothing
        /// happens.
        /// </summary>
        public void BeginDrag()
        {
            if (SelectedMember == null)
            {
                return;
            }

            Point position = this.PointToClient(System.Windows.Forms.Cursor.Position);
            int x;
            int y;
            MousePosToImagePos(new MouseEventArgs(MouseButtons.Left, 1, position.X, position.Y, 0), out x, out y);
            isDragging = true;
            SelectedMember.StoreStartPosition();
            dragStartPoint = new Point((int)SelectedMember.PixelPosition.X, (int)SelectedMember.PixelPosition.Y);
            SelectedMember.Position = new PointF(SelectedMember.StartPosition.X + x - dragStartPoint.X, SelectedMember.StartPosition.Y + y - dragStartPoint.Y);
            UpdateImage(true);
        }

        /// <summary>
        /// Ends a member drag. For external drags the placeholder is removed first, so
        /// ApplyMovement then finds no selection and commits nothing. Otherwise the timer is
        /// stopped and any pending move is committed at once.
        /// </summary>
        public void EndDrag()
        {
            isDragging = false;
            if (isExternalDrag)
            {
                if (SelectedMember != null)
                {
                    SelectedMember = null;
                }
            }
            moveTimer.Stop();
            ApplyMovement(null, null);
        }

        /// <summary>
        /// The pan handler runs first, then a replayed move updates hover and gizmo flags at the
        /// click point, so every decision below sees current state.
        /// </summary>
        private void PicBox_MouseDown(object sender, MouseEventArgs e)
        {
            MainPanel_MouseDown(sender, e);
            PicBox_MouseMove(sender, e);

            int xInImage;
            int yInImage;
            MousePosToImagePos(e, out xInImage, out yInImage);

            if (e.Button == MouseButtons.Left)
            {
                // With one member selected and a Shift distance measurement under way, a left
                // click asks for a count and arranges members along the measured line. Refresh is
                // suspended during that call and one render follows.
                if (SelectedMembers.Count == 1 && SelectedMember != null && isMeasuringDistance && measureStart.HasValue)
                {
                    RefreshView();
                    ArrangedDistributionForm mf = new ArrangedDistributionForm();
                    mf.ShowDialog();
                    if (mf.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        isMeasuring = false;
                        PointF pos1 = measureStart.Value;
                        PointF pos2 = measureEnd.Value;
                        try
                        {
                            SuspendRefresh();
                            Cursor = Cursors.WaitCursor;
                            Presenter.Current.ArrangeMembers(SelectedMember, pos1, pos2, mf.Count);
                        }
                        finally
                        {
                            Cursor = Cursors.Default;
                            ResumeRefresh();
                        }
                        UpdateImage(true);
                        RefreshView();
                    }
                }
                else
                {
                    if (HoveredMember != null)
                    {
                        // Only Ctrl, with no other modifier, toggles the hovered member in both
                        // the tree selection and the local list. A plain click replaces the
                        // selection.
                        if (ModifierKeys == Keys.LControlKey || ModifierKeys == Keys.Control || ModifierKeys == Keys.ControlKey)
                        {
                            foreach (KeyValuePair<int, ScenePlacement> item in SceneMembers)
                            {
                                if (item.Value == HoveredMember)
                                {
                                    if (!SelectedMembers.Contains(HoveredMember))
                                    {
                                        MainForm.Instance.Tree.AddToSelection(VirtualNodeType.SceneMember, item.Key);
                                        SelectedMembers.Add(HoveredMember);
                                    }
                                    else
                                    {
                                        MainForm.Instance.Tree.RemoveFromSelection(VirtualNodeType.SceneMember, item.Key);
                                        SelectedMembers.Remove(HoveredMember);
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (KeyValuePair<int, ScenePlacement> item in SceneMembers)
                            {
                                if (item.Value == HoveredMember)
                                {
                                    MainForm.Instance.Tree.Select(VirtualNodeType.SceneMember, item.Key, true);
                                    break;
                                }
                            }

                            SelectedMember = HoveredMember;
                        }
                    }

                    if (SelectedMember != null)
                    {
                        // Every selected member stores its start position, and the click point is
                        // recorded in image pixels. Mouse moves apply offsets from these.
                        if (overXAxis || overYAxis || CanMoveMember || overRotationHandle)
                        {
                            foreach (ScenePlacement member in SelectedMembers)
                            {
                                member.StoreStartPosition();
                            }

                            dragStartPoint = new Point(xInImage, yInImage);
                        }

                        // One drag mode is chosen, in the order X axis, Y axis, rotation, free
                        // move.
                        if (overXAxis)
                        {
                            isDraggingX = true;
                        }
                        else if (overYAxis)
                        {
                            isDraggingY = true;
                        }
                        else if (overRotationHandle)
                        {
                            isRotating = true;
                        }
                        else if (CanMoveMember)
                        {
                            isDragging = true;
                        }
                    }
                }

                // Region hover flags become drag flags. A polygon edge drag also records the mouse
                // in view pixels and both endpoints.
                if (canDragVertex)
                {
                    isDraggingVertex = true;
                }

                if (canDragEdge)
                {
                    isDraggingEdge = true;
                }

                if (canDragPolygonEdge)
                {
                    isDraggingPolygonEdge = true;
                    edgeDragMouseStart = new Point(e.X, e.Y);
                    edgeDragStartPoint1 = new Point(editedRegion.Points[edgeStartIndex].X, editedRegion.Points[edgeStartIndex].Y);
                    edgeDragStartPoint2 = new Point(editedRegion.Points[edgeEndIndex].X, editedRegion.Points[edgeEndIndex].Y);
                }

                if (canMoveRegion)
                {
                    isMovingRegion = true;
                    moveStartLocation = editedRegion.Rectangle.Location;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                UpdateContextMenu();
                contextMenuOpen = true;

                // The add-point tool is disabled when lastImagePosition has a negative coordinate.
                if (lastImagePosition.X < 0 || lastImagePosition.Y < 0)
                {
                    utmToolbar.Tools["tlClearPolyLayer"].SharedProps.Enabled = false;
                    return;
                }

                utmToolbar.Tools["tlClearPolyLayer"].SharedProps.Enabled = true;
                return;
            }

            contextMenuOpen = false;
        }

        /// <summary>
        /// Ends every drag. A moved region is clamped into the result image only on release, not
        /// while moving. Each member drag stops the timer and commits at once, so no delayed move
        /// arrives after the button is up.
        /// </summary>
        private void PicBox_MouseUp(object sender, MouseEventArgs e)
        {
            MainPanel_MouseUp(sender, e);

            ResultInfo result = ResultRenderer.Current.GetResult(0);
            int resultWidth = result.ImageSize.Width;
            int resultHeight = result.ImageSize.Height;

            isDraggingVertex = false;
            isDraggingEdge = false;
            isDraggingPolygonEdge = false;

            if (isMovingRegion)
            {
                RestrictRegionToImage(editedRegion, new Size(resultWidth, resultHeight));
                DrawRegion(editedRegion);
                RefreshView();
            }
            isMovingRegion = false;

            if (isDragging)
            {
                isDragging = false;
                moveTimer.Stop();
                ApplyMovement(null, null);
            }

            if (isDraggingX)
            {
                isDraggingX = false;
                moveTimer.Stop();
                ApplyMovement(null, null);
            }

            if (isDraggingY)
            {
                isDraggingY = false;
                moveTimer.Stop();
                ApplyMovement(null, null);
            }

            if (isRotating)
            {
                isRotating = false;
                moveTimer.Stop();
                ApplyMovement(null, null);
            }
        }

        /// <summary>
        /// True when a member is selected and the pointer is on no gizmo part, so a left drag moves
        /// it freely.
        /// </summary>
        private bool CanMoveMember
        {
            get
            {
                if (SelectedMember != null)
                {
                    if (!overRotationHandle && !overXAxis)
                    {
                        return !overYAxis;
                    }
                }
                return false;
            }
        }

        public List<ScenePlacement> SelectedMembers
        {
            get
            {
                return selectedMembers;
            }
        }

        /// <summary>
        /// The getter returns the first selected member. The setter replaces the whole selection
        /// with one member, or with none for null.
        /// </summary>
        public ScenePlacement SelectedMember
        {
            get
            {
                if (SelectedMembers.Count == 0)
                {
                    return null;
                }
                return SelectedMembers[0];
            }
            set
            {
                SelectedMembers.Clear();
                if (value != null)
                {
                    SelectedMembers.Add(value);
                }
            }
        }

        public Dictionary<int, ScenePlacement> SceneMembers
        {
            get
            {
                return sceneMembers;
            }
        }

        /// <summary>
        /// Converts view pixels to result-image pixels. Without an image it returns (0, 0). At zoom
        /// 1 it adds scroll and subtracts the centering margin. Otherwise it also divides by
        /// zoomFactor. Example: picBox 800x600, result 1600x1000 and zoom 0.5 give a margin of (0,
        /// 50), so mouse (400, 300) maps to (800, 500). Positions outside the image give negative
        /// or too large values, which callers bound-check.
        /// </summary>
        private void MousePosToImagePos(MouseEventArgs e, out int x, out int y)
        {
            if (picBox.Image == null)
            {
                x = 0;
                y = 0;
                return;
            }

            Point scrollPosition = pnlPanel1.ClientArea.AutoScrollPosition;
            ResultInfo result = ResultRenderer.Current.GetResult(0);
            int resultWidth = result.ImageSize.Width;
            int resultHeight = result.ImageSize.Height;

            if (zoomMode == ZoomMode.Manual)
            {
                x = (int)((float)e.X / (float)picBox.Width * resultWidth);
                y = (int)((float)e.Y / (float)picBox.Height * resultHeight);
                return;
            }

            if (zoomFactor == 1f)
            {
                x = (int)((float)e.X + (float)scrollPosition.X - ((float)picBox.Width - (float)resultWidth) / 2f);
                y = (int)((float)e.Y + (float)scrollPosition.Y - ((float)picBox.Height - (float)resultHeight) / 2f);
                return;
            }

            x = (int)((float)e.X + (float)scrollPosition.X - (picBox.Width - zoomFactor * resultWidth) / 2f);
            y = (int)((float)e.Y + (float)scrollPosition.Y - (picBox.Height - zoomFactor * resultHeight) / 2f);
            x = (int)(x / zoomFactor);
            y = (int)(y / zoomFactor);
        }

        /// <summary>
        /// Commits the previewed position of every selected member and re-renders. moveTimer also
        /// calls it, and because it does not stop the timer, commits repeat each interval during a
        /// drag until MouseUp or EndDrag stops it.
        /// </summary>
        private void ApplyMovement(object sender = null, EventArgs e = null)
        {
            if (SelectedMember != null)
            {
                foreach (ScenePlacement member in SelectedMembers)
                {
                    member.ApplyPosition();
                }
                UpdateImage(true);
            }
        }

        public void RefreshView()
        {
            picBox.NeedsRedraw = true;
            picBox.Update();
        }

        /// <summary>
        /// With a positive delay the commit waits for the timer, so a fast drag renders at most
        /// once per interval. Starting the timer while it runs does not restart it.
        /// </summary>
        private void ScheduleMovement()
        {
            if (MoveUpdateDelay > 0)
            {
                moveTimer.Start();
                return;
            }
            ApplyMovement(null, null);
        }

        /// <summary>
        /// Keeps a member inside the visible panel. Its view position is clamped to pnlPanel1's
        /// client size and mapped back to image pixels. It returns the change in image pixels so
        /// other selected members can move by the same amount. Example: zoom 0.5, margin 0 and
        /// panel width 800 turn view x 900 into 800, so image x goes from 1800 to 1600 and the
        /// change is -200.
        /// </summary>
        private PointF RestrictToView(ScenePlacement member)
        {
            ResultInfo result = ResultRenderer.Current.GetResult(0);
            int resultWidth = result.ImageSize.Width;
            int resultHeight = result.ImageSize.Height;
            int scaledWidth = Convert.ToInt32(zoomFactor * resultWidth);
            int scaledHeight = Convert.ToInt32(zoomFactor * resultHeight);

            PointF viewPosition = ToViewPoint(member.PixelPosition, scaledWidth, scaledHeight);
            PointF oldPosition = member.PixelPosition;
            PointF newPosition = new PointF(
                (Math.Max(0f, Math.Min((float)pnlPanel1.ClientSize.Width, viewPosition.X)) - (picBox.Width - scaledWidth) / 2) / zoomFactor,
                (Math.Max(0f, Math.Min((float)pnlPanel1.ClientSize.Height, viewPosition.Y)) - (picBox.Height - scaledHeight) / 2) / zoomFactor);
            member.PixelPosition = newPosition;
            return new PointF(newPosition.X - oldPosition.X, newPosition.Y - oldPosition.Y);
        }

        /// <summary>
        /// Main hover and drag handler. It updates panning and hover, then handles in turn the
        /// selected member's drag, rotation, Shift distance measurement or gizmo hover; plan
        /// measurement; cursor; luminance label; region editing; and label placement. It stops
        /// early while a context menu is open, without an image, or while the main form is busy.
        /// </summary>
        private void PicBox_MouseMove(object sender, MouseEventArgs e)
        {
            lastMousePosition = new Point(e.X, e.Y);
            MainPanel_MouseMove(sender, e);

            if (contextMenuOpen)
            {
                return;
            }

            if (picBox.Image == null)
            {
                return;
            }

            UpdateZoomFactor();

            int xInImage;
            int yInImage;
            MousePosToImagePos(e, out xInImage, out yInImage);

            ResultInfo result = ResultRenderer.Current.GetResult(0);
            int resultWidth = result.ImageSize.Width;
            int resultHeight = result.ImageSize.Height;

            if (MainForm.Instance.IsBusy)
            {
                return;
            }

            // The first member whose HitTest passes becomes the hover target, in dictionary order.
            // The view is redrawn only when the target changes.
            if (hitTestEnabled && !ResultRenderer.Current.IsPlanView && !ResultRenderer.Current.IsOverview)
            {
                ScenePlacement previous = HoveredMember;
                HoveredMember = null;
                foreach (ScenePlacement member in SceneMembers.Values)
                {
                    if (member.HitTest(xInImage, yInImage))
                    {
                        HoveredMember = member;
                        break;
                    }
                }

                if (HoveredMember != previous)
                {
                    RefreshView();
                }
            }

            if (SelectedMember != null)
            {
                if (isDragging || isDraggingX || isDraggingY)
                {
                    this.Cursor = Cursors.Default;
                    isMeasuringDistance = false;

                    // Axis drags zero the other coordinate's change, so an X drag keeps Y fixed.
                    float deltaX = isDraggingY ? 0f : xInImage - dragStartPoint.X;
                    float deltaY = isDraggingX ? 0f : yInImage - dragStartPoint.Y;

                    ScenePlacement imageInfo = SelectedMember;
                    imageInfo.Position = new PointF(imageInfo.StartPosition.X + deltaX, imageInfo.StartPosition.Y + deltaY);

                    if ((ModifierKeys & Keys.Shift) != 0)
                    {
                        double moveFactor = 1;
                        if ((ModifierKeys & Keys.Control) != 0)
                        {
                            moveFactor = 0.1;
                        }
                        // After snapping, the change is corrected by the snap offset so the other
                        // selected members move in step. Example: a change of 10.4 that puts X at
                        // 110.4, snapped to 110, becomes 10.
                        float bf = imageInfo.Position.X;
                        float af = imageInfo.Position.Y;

                        imageInfo.X = moveFactor * Math.Round(imageInfo.X / moveFactor);
                        imageInfo.Y = moveFactor * Math.Round(imageInfo.Y / moveFactor);

                        deltaX -= (bf - imageInfo.Position.X);
                        deltaY -= (af - imageInfo.Position.Y);
                    }

                    // The clamp correction from RestrictToView is added, so members that hit the
                    // panel edge stop together.
                    PointF res = RestrictToView(imageInfo);

                    deltaX += res.X;
                    deltaY += res.Y;

                    foreach (ScenePlacement item in SelectedMembers)
                    {
                        if (item != SelectedMember)
                        {
                            item.Position = new PointF(item.StartPosition.X + deltaX, item.StartPosition.Y + deltaY);
                        }
                    }

                    ScheduleMovement();
                }
                else if (isRotating)
                {
                    this.Cursor = Cursors.Default;
                    isMeasuringDistance = false;

                    // Angle from the gizmo centre to the pointer, mapped to 0..360. Example: a
                    // pointer straight below the centre gives 90, to the left 180, above 270.
                    float angle = (360f + Convert.ToSingle(180d * Math.Atan2(e.Y - handleCenter.Y, (double)(e.X - handleCenter.X)) / Math.PI)) % 360f;

                    foreach (ScenePlacement imageinfo in SelectedMembers)
                    {
                        imageinfo.Rotation = angle;
                        if ((ModifierKeys & Keys.Shift) != 0)
                        {
                            double magnetAngle = 45;
                            if ((ModifierKeys & Keys.Control) != 0)
                            {
                                magnetAngle = 5;
                            }
                            // Shift snaps to 45° steps and Shift+Ctrl to 5°. Example: 52° becomes
                            // 45 with Shift and 50 with Shift+Ctrl.
                            imageinfo.Rotation = Convert.ToSingle(magnetAngle * Math.Round(imageinfo.Rotation / magnetAngle));
                        }
                    }

                    ScheduleMovement();
                }
                else if ((ModifierKeys & Keys.Shift) != 0)
                {
                    this.Cursor = Cursors.Default;
                    isMeasuringDistance = true;
                    overXAxis = false;
                    overYAxis = false;
                    overRotationHandle = false;

                    // The measurement starts at the member's position once and its end follows the
                    // pointer. Releasing Shift clears the start in the branch below.
                    if (!measureStart.HasValue)
                    {
                        measureStart = new PointF(SelectedMember.PixelPosition.X, SelectedMember.PixelPosition.Y);
                    }

                    measureEnd = new PointF(xInImage, yInImage);
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    measureStart = null;
                    isMeasuringDistance = false;
                    overXAxis = false;
                    overYAxis = false;
                    overRotationHandle = false;

                    // Hover priority is rotation handle, then X axis, then Y axis, tested against
                    // the rectangles from the last paint.
                    if (rotationHandleRect.Contains(e.Location))
                    {
                        overRotationHandle = true;
                    }
                    else if (xAxisRect.Contains(e.Location))
                    {
                        overXAxis = true;
                    }
                    else if (yAxisRect.Contains(e.Location))
                    {
                        overYAxis = true;
                    }
                }

                RefreshView();
            }

            Plan plan = Presenter.Current.GetPlan(MainForm.Instance.Tree.ActiveNodeId);
            if (isMeasuring && plan != null)
            {
                if (ResultRenderer.Current.IsPlanView)
                {
                    if (xInImage < 0 || xInImage >= resultWidth || yInImage < 0 || yInImage >= resultHeight)
                    {
                        lblLabel1.Visible = false;
                    }
                    else
                    {
                        lblLabel1.Visible = true;
                        if (!measureStart.HasValue)
                        {
                            lblLabel1.Text = VLStrings.ClickStartPoint;
                        }
                        else
                        {
                            PointF start = measureStart.Value;
                            measureEnd = new PointF(xInImage, yInImage);
                            // Shift keeps the line on the axis with the larger change. Example:
                            // start (100, 100) and pointer (130, 180) give end (100, 180) and a
                            // distance of 80.
                            if ((ModifierKeys & Keys.Shift) != 0)
                            {
                                if (Math.Abs(xInImage - start.X) < Math.Abs(yInImage - start.Y))
                                {
                                    measureEnd = new PointF(start.X, yInImage);
                                }
                                else
                                {
                                    measureEnd = new PointF(xInImage, start.Y);
                                }
                            }

                            PointF end = measureEnd.Value;
                            float dx = end.X - start.X;
                            float dy = end.Y - start.Y;
                            lblLabel1.Text = String.Format("Distance between the {1}x-Coordinates is {0:0.000}", Math.Sqrt((double)(dx * dx + dy * dy)), VLStrings.Unit);
                        }
                    }
                    RefreshView();
                }
            }

            // The hand cursor over gizmo parts or members takes priority over the measuring cross.
            if (overXAxis || overYAxis || overRotationHandle || HoveredMember != null)
            {
                this.Cursor = Cursors.Hand;
            }
            else if (isMeasuring && plan != null)
            {
                this.Cursor = Cursors.Cross;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }

            if (isPickingLuminance)
            {
                if (xInImage < 0 || xInImage >= resultWidth || yInImage < 0 || yInImage >= resultHeight)
                {
                    lblLabel1.Visible = false;
                }
                else
                {
                    float luminance = LuminanceMap.GetValue(xInImage, yInImage);

                    if (luminance > 0f)
                    {
                        Scene scene = Presenter.Current.GetScene(activeNodeId);
                        if (scene != null)
                        {
                            lblLabel1.Visible = true;
                            Room room = Presenter.Current.GetRoom(Presenter.Current.GetAncestorId(activeNodeId, NodeType.Room));

                            // The raw value is shown only when the room picks illuminance and the
                            // scene factor is exactly 1. Otherwise the value is scaled by the
                            // factor. Values of 0 or less hide the label.
                            if (room.PickingQuantity == PhotometricQuantity.Illuminance && scene.LuminanceFactor == 1f)
                            {
                                string valueFormat = "0.0";
                                if (luminance >= 10f)
                                {
                                    valueFormat = "0";
                                }
                                lblLabel1.Text = luminance.ToString(valueFormat);
                            }
                            else
                            {
                                string valueFormat = "0.0";
                                if (luminance * scene.LuminanceFactor >= 10f)
                                {
                                    valueFormat = "0";
                                }
                                lblLabel1.Text = (luminance * scene.LuminanceFactor).ToString(valueFormat);
                            }
                        }
                        else
                        {
                            lblLabel1.Visible = false;
                        }
                    }
                    else
                    {
                        lblLabel1.Visible = false;
                    }
                }
            }

            if (regionEditMode != RegionEditMode.None)
            {
                int positionX;
                int positionY;
                // The pointer is clamped to 0..width−1 and 0..height−1. Example: x = -5 becomes 0,
                // and x = 1200 in a 1000 px image becomes 999. Edits therefore cannot leave the
                // image.
                if (xInImage < 0)
                {
                    positionX = 0;
                }
                else if (xInImage >= resultWidth)
                {
                    positionX = resultWidth - 1;
                }
                else
                {
                    positionX = xInImage;
                }

                if (yInImage < 0)
                {
                    positionY = 0;
                }
                else if (yInImage >= resultHeight)
                {
                    positionY = resultHeight - 1;
                }
                else
                {
                    positionY = yInImage;
                }

                lastImagePosition = new Point(positionX, positionY);

                if (editedRegion.Mode == RegionMode.Rectangle)
                {
                    if (isDraggingVertex)
                    {
                        // The rectangle spans the anchor and the pointer, so dragging past the
                        // anchor flips it instead of giving a negative size. Example: anchor (100,
                        // 100) and pointer (40, 160) give (40, 100, 60, 60).
                        int left = Math.Min(positionX, anchorCorner.X);
                        int top = Math.Min(positionY, anchorCorner.Y);
                        int right = Math.Max(positionX, anchorCorner.X);
                        int bottom = Math.Max(positionY, anchorCorner.Y);
                        editedRegion.Rectangle = new Rectangle(left, top, right - left, bottom - top);
                        DrawRegion(editedRegion);
                        RefreshView();
                    }
                    else if (isDraggingEdge)
                    {
                        int left;
                        int top;
                        int right;
                        int bottom;
                        // A vertical fixed edge (same X) means a left or right edge is dragged, so
                        // only the horizontal span follows the pointer. Otherwise only the
                        // vertical span does.
                        if (edgeStart.X == edgeEnd.X)
                        {
                            left = Math.Min(edgeEnd.X, positionX);
                            right = Math.Max(edgeEnd.X, positionX);
                            top = Math.Min(edgeStart.Y, edgeEnd.Y);
                            bottom = Math.Max(edgeStart.Y, edgeEnd.Y);
                        }
                        else
                        {
                            left = Math.Min(edgeStart.X, edgeEnd.X);
                            right = Math.Max(edgeStart.X, edgeEnd.X);
                            top = Math.Min(edgeStart.Y, positionY);
                            bottom = Math.Max(edgeStart.Y, positionY);
                        }
                        editedRegion.Rectangle = new Rectangle(left, top, right - left, bottom - top);
                        DrawRegion(editedRegion);
                        RefreshView();
                    }
                    else if (isMovingRegion)
                    {
                        // New location = location at start + (pointer − start point). The start
                        // point stays fixed for the whole drag.
                        editedRegion.Rectangle = new Rectangle(new Point(moveStartLocation.X - moveStartPoint.X + positionX, moveStartLocation.Y - moveStartPoint.Y + positionY), editedRegion.Rectangle.Size);
                        DrawRegion(editedRegion);
                        RefreshView();
                    }
                    else
                    {
                        // Hover bands reach 2 · handleSize on each side of an edge line, and the
                        // inside ranges are shrunk by handleSize. Example: with handleSize 2 and
                        // the left edge at x = 100, nearLeft holds for 96 < x < 104. Corners win
                        // over edges, and edges over interior moves.
                        bool nearLeft = xInImage < regionTopLeft.X + 2 * handleSize && xInImage > regionTopLeft.X - 2 * handleSize;
                        bool nearRight = xInImage < regionBottomRight.X + 2 * handleSize && xInImage > regionBottomRight.X - 2 * handleSize;
                        bool nearTop = yInImage < regionTopLeft.Y + 2 * handleSize && yInImage > regionTopLeft.Y - 2 * handleSize;
                        bool nearBottom = yInImage < regionBottomRight.Y + 2 * handleSize && yInImage > regionBottomRight.Y - 2 * handleSize;
                        bool insideX = xInImage < regionBottomRight.X - handleSize && xInImage > regionTopLeft.X + handleSize;
                        bool insideY = yInImage < regionBottomRight.Y - handleSize && yInImage > regionTopLeft.Y + handleSize;

                        canMoveRegion = false;
                        canDragVertex = false;
                        canDragEdge = false;

                        if (nearLeft && nearBottom)
                        {
                            this.Cursor = Cursors.SizeNESW;
                            // The anchor is always the corner opposite the hovered one; here
                            // bottom-left is hovered, so top-right is fixed.
                            anchorCorner = new Point(regionBottomRight.X, regionTopLeft.Y);
                            canDragVertex = true;
                        }
                        else if (nearLeft && nearTop)
                        {
                            this.Cursor = Cursors.SizeNWSE;
                            anchorCorner = regionBottomRight;
                            canDragVertex = true;
                        }
                        else if (nearRight && nearBottom)
                        {
                            this.Cursor = Cursors.SizeNWSE;
                            anchorCorner = regionTopLeft;
                            canDragVertex = true;
                        }
                        else if (nearRight && nearTop)
                        {
                            this.Cursor = Cursors.SizeNESW;
                            anchorCorner = new Point(regionTopLeft.X, regionBottomRight.Y);
                            canDragVertex = true;
                        }
                        else if (nearLeft && insideY)
                        {
                            this.Cursor = Cursors.SizeWE;
                            canDragEdge = true;
                            // Dragging the left edge fixes the right edge, from (right, top) to
                            // (right, bottom). The other three cases fix the opposite edge the
                            // same way.
                            edgeStart = new Point(regionBottomRight.X, regionTopLeft.Y);
                            edgeEnd = regionBottomRight;
                        }
                        else if (nearRight && insideY)
                        {
                            this.Cursor = Cursors.SizeWE;
                            canDragEdge = true;
                            edgeStart = regionTopLeft;
                            edgeEnd = new Point(regionTopLeft.X, regionBottomRight.Y);
                        }
                        else if (nearTop && insideX)
                        {
                            this.Cursor = Cursors.SizeNS;
                            canDragEdge = true;
                            edgeStart = new Point(regionTopLeft.X, regionBottomRight.Y);
                            edgeEnd = regionBottomRight;
                        }
                        else if (nearBottom && insideX)
                        {
                            this.Cursor = Cursors.SizeNS;
                            canDragEdge = true;
                            edgeStart = regionTopLeft;
                            edgeEnd = new Point(regionBottomRight.X, regionTopLeft.Y);
                        }
                        else if (editedRegion.Rectangle.Contains(new Point(positionX, positionY)))
                        {
                            this.Cursor = Cursors.SizeAll;
                            canMoveRegion = true;
                            moveStartPoint = new Point(positionX, positionY);
                        }
                        else
                        {
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
                else if (editedRegion.Mode == RegionMode.Polygon)
                {
                    if (isDraggingVertex)
                    {
                        editedRegion.Points[vertexIndex] = new Point(positionX, positionY);
                        DrawRegion(editedRegion);
                        RefreshView();
                    }
                    else if (isDraggingPolygonEdge)
                    {
                        // The edge moves by the mouse offset in view pixels, divided by the zoom
                        // to give image pixels, and both endpoints are clamped into the image.
                        // Example: zoom 0.5 and a 10 px mouse move shift the edge by 20 image
                        // pixels.
                        int offsetX = e.X - edgeDragMouseStart.X;
                        int offsetY = e.Y - edgeDragMouseStart.Y;
                        int x1;
                        int y1;
                        int x2;
                        int y2;
                        if (zoomFactor > 1f)
                        {
                            x1 = edgeDragStartPoint1.X + offsetX;
                            y1 = edgeDragStartPoint1.Y + offsetY;
                            x2 = edgeDragStartPoint2.X + offsetX;
                            y2 = edgeDragStartPoint2.Y + offsetY;
                        }
                        else
                        {
                            x1 = (int)(edgeDragStartPoint1.X + offsetX / zoomFactor);
                            y1 = (int)(edgeDragStartPoint1.Y + offsetY / zoomFactor);
                            x2 = (int)(edgeDragStartPoint2.X + offsetX / zoomFactor);
                            y2 = (int)(edgeDragStartPoint2.Y + offsetY / zoomFactor);
                        }

                        x1 = Math.Min(Math.Max(0, x1), resultWidth - 1);
                        x2 = Math.Min(Math.Max(0, x2), resultWidth - 1);
                        y1 = Math.Min(Math.Max(0, y1), resultHeight - 1);
                        y2 = Math.Min(Math.Max(0, y2), resultHeight - 1);

                        editedRegion.Points[edgeStartIndex] = new Point(x1, y1);
                        editedRegion.Points[edgeEndIndex] = new Point(x2, y2);
                        DrawRegion(editedRegion);
                        RefreshView();
                    }
                    else if (isMovingRegion)
                    {
                        // Polygon moves are incremental: each move shifts all points by the change
                        // since the last move, then resets the start point. Points may leave the
                        // image until MouseUp clamps them.
                        for (int i = 0; i < editedRegion.Points.Count; i++)
                        {
                            editedRegion.Points[i] = new Point(editedRegion.Points[i].X - moveStartPoint.X + positionX, editedRegion.Points[i].Y - moveStartPoint.Y + positionY);
                        }
                        moveStartPoint = new Point(positionX, positionY);
                        DrawRegion(editedRegion);
                        RefreshView();
                    }
                    else
                    {
                        bool overVertex = false;
                        canDragPolygonEdge = false;
                        canDragVertex = false;
                        canMoveRegion = false;

                        // The loop does not stop at a match, so when handles overlap the last
                        // matching vertex is the one dragged or removed.
                        for (int i = 0; i < editedRegion.Points.Count; i++)
                        {
                            Point vertex = editedRegion.Points[i];
                            if (xInImage < vertex.X + 2 * handleSize && xInImage > vertex.X - 2 * handleSize
                                && yInImage < vertex.Y + 2 * handleSize && yInImage > vertex.Y - 2 * handleSize)
                            {
                                overVertex = true;
                                this.Cursor = Cursors.SizeAll;
                                canDragVertex = true;
                                vertexIndex = i;
                                utmToolbar.Tools["tlEditPolyLayer"].SharedProps.Enabled = true;
                            }
                        }

                        if (!overVertex)
                        {
                            // When no vertex is hovered, an edge within tolerance comes next, then
                            // the inside of the polygon. Remove-point is disabled because no
                            // vertex is under the pointer.
                            int edgeIndex = ClosestVertex(new Point(xInImage, yInImage), editedRegion.Points.ToArray());
                            if (edgeIndex > -1)
                            {
                                canDragPolygonEdge = true;
                                edgeStartIndex = edgeIndex;
                                edgeEndIndex = (edgeIndex + 1) % editedRegion.Points.Count;
                                this.Cursor = Cursors.Hand;
                            }
                            else if (IsPointInPolygon(editedRegion.Points, new Point(xInImage, yInImage)))
                            {
                                canMoveRegion = true;
                                moveStartPoint = new Point(positionX, positionY);
                                this.Cursor = Cursors.SizeAll;
                            }
                            else
                            {
                                this.Cursor = Cursors.Default;
                            }
                            utmToolbar.Tools["tlEditPolyLayer"].SharedProps.Enabled = false;
                        }
                    }
                }
            }

            // The label sits 15 px right of and below the pointer. It is pushed left to fit
            // picBox's width and placed above the pointer when there is no room below, then offset
            // by picBox's location.
            if (lblLabel1.Visible)
            {
                int labelLeft;
                int labelTop;
                if (e.X + 15 + lblLabel1.Width <= picBox.Width)
                {
                    labelLeft = e.X + 15;
                }
                else
                {
                    labelLeft = picBox.Width - lblLabel1.Width;
                }

                if (e.Y + 15 + lblLabel1.Height <= picBox.Height)
                {
                    labelTop = e.Y + 15;
                }
                else
                {
                    labelTop = e.Y - lblLabel1.Height - 10;
                }

                lblLabel1.Location = new Point(labelLeft + picBox.Left, labelTop + picBox.Top);
            }
        }

        /// <summary>
        /// Converts the pointer through screen coordinates into pnlPanel1 client coordinates, so
        /// panning behaves the same whichever control raised the event. A middle press records the
        /// pointer and scroll position.
        /// </summary>
        private void MainPanel_MouseDown(object sender, MouseEventArgs e)
        {
            int x = e.X;
            int y = e.Y;
            if (sender != (object)pnlPanel1)
            {
                if (sender is Control)
                {
                    Point p = new Point(e.X, e.Y);
                    p = (sender as Control).PointToScreen(p);
                    p = pnlPanel1.PointToClient(p);
                    x = p.X;
                    y = p.Y;
                }
            }

            if (e.Button == MouseButtons.Middle)
            {
                IsPanning = true;
                panStart.X = x;
                panStart.Y = y;
                panScrollStart.X = pnlPanel1.ClientArea.AutoScrollPosition.X;
                panScrollStart.Y = pnlPanel1.ClientArea.AutoScrollPosition.Y;
            }
        }

        private void MainPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (IsPanning)
            {
                this.Cursor = Cursors.Default;
                IsPanning = false;
            }
        }

        /// <summary>
        /// While panning outside Fit mode, scroll = start − pointer − scroll at start. The
        /// AutoScrollPosition getter reports negative offsets and the setter takes positive ones.
        /// Example: scroll at start (-100, -50), press at (300, 200) and pointer at (280, 190) give
        /// scroll (120, 60). viewCenter is then updated from the new scroll.
        /// </summary>
        private void MainPanel_MouseMove(object sender, MouseEventArgs e)
        {
            int x = e.X;
            int y = e.Y;
            if (sender != (object)pnlPanel1)
            {
                if (sender is Control)
                {
                    Point p = new Point(e.X, e.Y);
                    p = (sender as Control).PointToScreen(p);
                    p = pnlPanel1.PointToClient(p);
                    x = p.X;
                    y = p.Y;
                }
            }

            if (IsPanning && zoomMode != ZoomMode.Fit)
            {
                this.Cursor = Cursors.SizeAll;
                panOffset.X = panStart.X - x - panScrollStart.X;
                panOffset.Y = panStart.Y - y - panScrollStart.Y;
                pnlPanel1.ClientArea.AutoScrollPosition = panOffset;
                MainPanel_Layout();
                pnlPanel1.VerticalScrollProperties.Enabled = false;
                pnlPanel1.VerticalScrollProperties.Enabled = true;
                pnlPanel1.Update();
                RefreshView();
            }
        }
        #endregion

        #region Zoom and Layout
        /// <summary>
        /// Sets the zoom from an argument or from the combo text. An argument of 0 or less selects
        /// Fit; a positive one selects that percent. Without an argument, text starting with
        /// VALUETYPE_ILLUMINANCE selects Fit, and otherwise the first run of digits is the percent.
        /// The percent is clamped to 10..500, written back to the combo and applied.
        /// </summary>
        public void SetZoom(int? percent = null)
        {
            if (percent.HasValue)
            {
                if (percent.Value <= 0)
                {
                    zoomMode = ZoomMode.Fit;
                    zoomPercent = 100;
                }
                else
                {
                    zoomMode = ZoomMode.Manual;
                    zoomPercent = percent.Value;
                }
            }
            else if (cmbResult.Text.StartsWith("VALUETYPE_ILLUMINANCE"))
            {
                zoomMode = ZoomMode.Fit;
            }
            else
            {
                zoomMode = ZoomMode.Manual;
                Match match = Regex.Match(cmbResult.Text, @"\d+");
                if (match.Success)
                {
                    // int.TryParse writes 0 when parsing fails, for example on overflow, and the
                    // clamp below turns that into 10. Text with no digits keeps the previous
                    // percent.
                    int.TryParse(match.Value, out zoomPercent);
                }
            }

            zoomPercent = Math.Max(10, Math.Min(500, zoomPercent));
            if (zoomMode == ZoomMode.Fit)
            {
                cmbResult.Text = "VALUETYPE_ILLUMINANCE";
            }
            else
            {
                cmbResult.Text = string.Format("{0} %", zoomPercent);
            }
            ApplyZoom();
        }

        /// <summary>
        /// Re-lays out the viewport. Drawing of both controls and this layout are suspended so the
        /// dock change and re-centring show as one repaint. The zoom factor is then recomputed and
        /// the view redrawn from the current image without a new render.
        /// </summary>
        private void ApplyZoom()
        {
            zoomMode = ZoomMode.Fit;
            ControlHelper.SuspendDrawing(pnlPanel1);
            ControlHelper.SuspendDrawing(picBox);
            this.SuspendLayout();
            switch (zoomMode)
            {
                case ZoomMode.Fit:
                    picBox.Dock = DockStyle.Fill;
                    zoomPercent = 100;
                    break;

                case ZoomMode.Manual:
                    picBox.Dock = DockStyle.None;
                    if (picBox.Image != null)
                    {
                        picBox.Width = imageWidth * zoomPercent / 100;
                        picBox.Height = imageHeight * zoomPercent / 100;
                    }
                    break;
            }

            PrepareMainPanel();
            this.ResumeLayout();
            ControlHelper.ResumeDrawing(picBox);
            ControlHelper.ResumeDrawing(pnlPanel1);
            UpdateZoomFactor();
            UpdateImage(false);
        }

        /// <summary>
        /// Right-aligns the combo and zoom buttons with 3 px gaps, leaving room for a visible
        /// vertical scrollbar. It centres picBox when it is smaller than the panel. It then scrolls
        /// so the viewCenter fraction of picBox lands at the panel centre. Example: picBox
        /// 1600x1200 at (0, 0), panel 800x600 and viewCenter (0.5, 0.5) give scroll (400, 300).
        /// </summary>
        private void PrepareMainPanel()
        {
            pnlPanel1.ClientArea.AutoScrollPosition = new Point(0, 0);
            int scrollBarWidth;
            if (!pnlPanel1.ClientArea.VerticalScroll.Visible)
            {
                scrollBarWidth = 0;
            }
            else
            {
                scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            }
            cmbResult.Left = pnlPanel1.Width - scrollBarWidth - 3 - cmbResult.Width;
            btnIn.Left = cmbResult.Left - 3 - btnIn.Width;
            btnOut.Left = btnIn.Left - 3 - btnOut.Width;
            cmbResult.Update();
            btnIn.Update();
            btnOut.Update();

            pnlPanel1.PerformLayout();

            picBox.Left = Math.Max(0, (pnlPanel1.Width - picBox.Width) / 2);
            picBox.Top = Math.Max(0, (pnlPanel1.Height - picBox.Height) / 2);

            Point screenCenter = new Point((int)(0.5 * pnlPanel1.Width), (int)(0.5 * pnlPanel1.Height));
            Point imageOffset = new Point((int)(viewCenter.X * picBox.Width), (int)(viewCenter.Y * picBox.Height));

            pnlPanel1.ClientArea.AutoScrollPosition = new Point(imageOffset.X + picBox.Left - screenCenter.X, imageOffset.Y + picBox.Top - screenCenter.Y);

            RefreshView();
        }

        /// <summary>
        /// The reverse of PrepareMainPanel's scrolling: it stores which fraction of picBox is at
        /// the panel centre, or at the given point when both coordinates are given. The getter's
        /// negative scroll is negated. Example: scroll (-400, -300), centre (400, 300) and picBox
        /// 1600x1200 give (0.5, 0.5).
        /// </summary>
        private void MainPanel_Layout(int? ctlLeft = null, int? ctlTop = null)
        {
            Point screenCenter = new Point((int)(0.5 * pnlPanel1.Width), (int)(0.5 * pnlPanel1.Height));

            if (ctlLeft.HasValue)
            {
                if (ctlTop.HasValue)
                {
                    screenCenter.X = ctlLeft.Value;
                    screenCenter.Y = ctlTop.Value;
                }
            }

            viewCenter = new PointF((-(float)pnlPanel1.ClientArea.AutoScrollPosition.X + screenCenter.X) / picBox.Width, (-(float)pnlPanel1.ClientArea.AutoScrollPosition.Y + screenCenter.Y) / picBox.Height);
        }

        private void pnlPanel1_Resize(object sender, EventArgs e)
        {
            ControlHelper.SuspendDrawing(pnlPanel1);
            ControlHelper.SuspendDrawing(picBox);
            PrepareMainPanel();
            ControlHelper.ResumeDrawing(picBox);
            ControlHelper.ResumeDrawing(pnlPanel1);
        }

        private void Panel1_Scroll(object sender, ScrollEventArgs e)
        {
            MainPanel_Layout();
        }

        /// <summary>
        /// The centre is recorded before zooming so PrepareMainPanel can keep the same spot in
        /// view. SetZoom clamps the result to 10..500.
        /// </summary>
        private void btnIn_Click(object sender, EventArgs e)
        {
            MainPanel_Layout();
            SetZoom(zoomPercent + 10);
        }

        private void btnOut_Click(object sender, EventArgs e)
        {
            MainPanel_Layout();
            SetZoom(zoomPercent - 10);
        }

        private void Panel1_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Follows ActiveControl through nested containers and returns the innermost control. A
        /// control that is not a container is returned unchanged, and a container with no active
        /// control yields null.
        /// </summary>
        public static Control FindFocus(Control ctl)
        {
            IContainerControl con;
            for (con = ctl as IContainerControl; con != null; con = ctl as IContainerControl)
            {
                ctl = con.ActiveControl;
            }
            return ctl;
        }

        /// <summary>
        /// Moves the zoom controls off the visible area and turns on the scene overlay.
        /// </summary>
        private void pnlPanel1_MouseEnter(object sender, EventArgs e)
        {
            btnIn.Top = -100;
            btnIn.Update();

            btnOut.Top = -100;
            btnOut.Update();

            cmbResult.Top = -100;
            cmbResult.Update();

            pnlPanel1.Update();
            showSceneOverlay = true;
            RefreshView();
        }

        /// <summary>
        /// Leaving the panel for its child picBox also raises this event, so the overlay is kept
        /// while the cursor is still inside the client area on screen.
        /// </summary>
        private void pnlPanel1_MouseLeave(object sender, EventArgs e)
        {
            Rectangle tempRect1 = pnlPanel1.ClientArea.RectangleToScreen(pnlPanel1.ClientArea.ClientRectangle);
            if (tempRect1.Contains(System.Windows.Forms.Cursor.Position))
            {
                return;
            }

            btnIn.Top = -100;
            btnIn.Update();

            btnOut.Top = -100;
            btnOut.Update();

            cmbResult.Top = -100;
            cmbResult.Update();

            pnlPanel1.Update();
            showSceneOverlay = false;
            RefreshView();
        }

        private void cmbResult_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each way of finishing a combo entry records the view centre before SetZoom reads the
        /// text.
        /// </summary>
        private void cmbResult_SelectionChanged(object sender, EventArgs e)
        {
            MainPanel_Layout();
            SetZoom();
        }

        private void cmbResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                MainPanel_Layout();
                SetZoom();
            }
        }

        private void cmbResult_Leave(object sender, EventArgs e)
        {
            MainPanel_Layout();
            SetZoom();
        }

        private void MainPanel_Load(object sender, EventArgs e)
        {
            JoinView();
        }
        #endregion

        #region Helper Types
        /// <summary>
        /// Small mutable 2D float vector used by the polygon distance code. GetNormalVector returns
        /// a unit-length copy in the same direction, not a perpendicular. Example: (3, 4) becomes
        /// (0.6, 0.8). A zero-length vector gives NaN components.
        /// </summary>
        private sealed class VectorP
        {
            private float x;
            private float y;

            private VectorP()
            {
            }

            public float X
            {
                get { return x; }
                set { x = value; }
            }

            public float Y
            {
                get { return y; }
                set { y = value; }
            }

            public static float DotProduct(VectorP v1, VectorP v2)
            {
                return v1.X * v2.X + v1.Y * v2.Y;
            }

            public static VectorP Multiply(VectorP v1, float factor)
            {
                VectorP v = new VectorP();
                v.X = v1.X * factor;
                v.Y = v1.Y * factor;
                return v;
            }

            public static VectorP Multiply(VectorP v1, int factor)
            {
                VectorP v = new VectorP();
                v.X = v1.X * factor;
                v.Y = v1.Y * factor;
                return v;
            }

            public static VectorP New()
            {
                return new VectorP();
            }

            public static VectorP New(Point p)
            {
                VectorP v = new VectorP();
                v.X = p.X;
                v.Y = p.Y;
                return v;
            }

            /// <summary>
            /// The vector from p0 to p1, that is p1 − p0.
            /// </summary>
            public static VectorP New(Point p0, Point p1)
            {
                VectorP v = new VectorP();
                v.X = p1.X - p0.X;
                v.Y = p1.Y - p0.Y;
                return v;
            }

            public float GetLength()
            {
                return (float)Math.Sqrt((double)(X * X + Y * Y));
            }

            public void Normalize()
            {
                float length = GetLength();
                X = X / length;
                Y = Y / length;
            }

            /// <summary>
            /// Casting to int truncates toward zero, so (2.9, -2.9) becomes (2, -2).
            /// </summary>
            public Point ConvertToPoint()
            {
                return new Point((int)X, (int)Y);
            }

            public override String ToString()
            {
                return X.ToString() + ", " + Y.ToString();
            }

            public VectorP GetNormalVector()
            {
                VectorP normalV = new VectorP();
                float length = GetLength();
                normalV.X = X / length;
                normalV.Y = Y / length;
                return normalV;
            }
        }

        private sealed class DragTypeInfo
        {
            public string Text;
        }

        private sealed class DownloadTarget
        {
            public string FileName;
        }

        private sealed class FileDownloadInfo
        {
            public WebClient Client;
        }

        /// <summary>
        /// Ties the web client, target file, dragged text and completion event together.
        /// DownloadFileCompleted calls AsyncCompleted on success, failure or cancellation, so the
        /// event gets set whichever way the download ends.
        /// </summary>
        private sealed class DownloadJob
        {
            public FileDownloadInfo Download;
            public DownloadTarget Target;
            public DragTypeInfo DragInfo;
            public ManualResetEvent CompletedEvent;

            public void AsyncCompleted(object sender, AsyncCompletedEventArgs e)
            {
                CompletedEvent.Set();
            }

            public void Run()
            {
                try
                {
                    // The address follows the marker tag. Any failure to start, such as an invalid
                    // URI in the dragged text, sets the event at once, so the waiting UI thread
                    // does not hang.
                    Download.Client.DownloadFileAsync(new Uri(DragInfo.Text.Substring("<VLDragInfo>".Length)), Target.FileName);
                }
                catch (Exception)
                {
                    CompletedEvent.Set();
                }
            }
        }

        /// <summary>
        /// None is not 0, so default(RegionEditMode) is CalculationArea. Fields of this type need
        /// an explicit None initializer.
        /// </summary>
        private enum RegionEditMode
        {
            CalculationArea = 0,
            Room = 1,
            None = 2,
        }

        /// <summary>
        /// Fit is the zero value, so zoomMode starts in Fit.
        /// </summary>
        public enum ZoomMode
        {
            Fit = 0,
            Manual = 1,
        }
        #endregion
    }
}
