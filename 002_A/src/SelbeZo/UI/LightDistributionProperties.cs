/*
 * Edits and previews the light distribution of the node passed to SetNodeID, which is either a
 * facade luminaire library entry or a facade luminaire, and applies edits across the current
 * selection. SetNodeID picks the panels to show, then LoadValuesFromDataModel fills the controls
 * from the node's optical data and RunImageCreationProcess renders the intensity image. Each edit
 * handler writes to the optical data of the selected nodes or the current node, reloads the
 * controls, re-renders, and for luminaires rebuilds or notifies their scene objects through
 * FacadeLuminaireLightChanged. On the image, a left drag drops a library entry into the scene
 * view, a middle drag pans the view, and a right press shows per-pixel data in author mode. The
 * m_is* flags are shared by the mouse handlers and the renderer, which uses a coarser grid while a
 * pan or scroll is in progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EULumdatReader;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;
using SelbeZo.Controls;
using SelbeZo.Data;
using SelbeZo.Properties;
using UltraComponentResizer = A.PM;
namespace SelbeZo.UI
{
    public class LightDistributionProperties : UserControl, IAutoDrawFocus
    {
        private int m_nodeID;
        private NodeType m_nodeType;
        /// <summary>
        /// Set to true for the length of LoadValuesFromDataModel.
        /// </summary>
        private bool m_supressEvents;
        private UltraComponentResizer m_resizer;
        /// <summary>
        /// Re-entrancy guard for RunImageCreationProcess; it is cleared in a finally block, so it
        /// resets even when rendering throws.
        /// </summary>
        private bool m_isProcessingImage;
        /// <summary>
        /// True while the middle button is held on the image; mouse moves then pan the view, and
        /// rendering uses the coarser grid size.
        /// </summary>
        private bool m_isRotating;
        private bool m_isInspectingPixel;
        /// <summary>
        /// Last pointer position during a middle-button drag, used to turn each mouse move into a
        /// pan delta.
        /// </summary>
        private int m_lastMouseX;
        private int m_lastMouseY;
        /// <summary>
        /// True from a left press on a library entry until the entry is dropped or the button is
        /// released.
        /// </summary>
        private bool m_isDraggingLight;
        /// <summary>
        /// Set once the dragged entry has been dropped during a move, so the same drag does not
        /// drop it a second time.
        /// </summary>
        private bool m_hasDroppedLight;
        /// <summary>
        /// While set, rendering uses the coarser grid; the control's MouseUp clears it and renders
        /// again at full resolution.
        /// </summary>
        private bool m_inScrollOperation;
        private IContainer components;
        private UltraScrollBar VerticalImageScroll;
        private UltraScrollBar HorizontalImageScroll;
        private UltraLabel ultraLabel1;
        private PictureBox m_intensityImage;
        private Label ultraLabel2;
        private Ruler vRuler;
        private Ruler hRuler;
        private Panel panel1;
        private Panel panel5;
        private Label ultraLabel3;
        private Panel panel13;
        private CheckBox m_chkFlip;
        private TrackBar m_sldRotz;
        private TrackBar m_sldRotx;
        private TextBox m_txtRotx;
        private Label ultraLabel5;
        private TextBox m_txtViewSize;
        private Label ultraLabel6;
        private TextBox m_txtRotz;
        private Label ultraLabel7;
        private Panel IntensityParamsPanel;
        private Label ultraLabel4;
        private Label ultraLabel8;
        private Label ultraLabel9;
        private Label ultraLabel10;
        private Label m_lblOverall;
        private Label m_lblPaintTime;
        private Label m_lblInterpolationTime;
        private Label m_lblProfileTime;
        private Label m_lblImageProcessingTime;
        private Label ultraLabel11;
        private TextBox m_txtGridSize;
        private Label ultraLabel13;
        private Label ultraLabel14;
        private Label ultraLabel15;
        private Panel ClientPanel;
        private UltraFlowLayoutManager ultraFlowLayoutManager1;
        private ToolTip toolTip;
        private GroupBox groupBox2;
        private Button m_btnReset;
        private Panel IlluminanceParamsPanel;
        private Label ultraLabel16;
        private TextBox m_txtLightPower;
        private Label ultraLabel17;
        private TextBox m_txtOpeningAngle;
        private TextBox m_txtDistance;
        private Label ultraLabel18;
        private Label ultraLabel12;
        private Panel panel3;
        private TrackBar m_sldRoty;
        private Label ultraLabel20;
        private TextBox m_txtRoty;
        private Label ultraLabel19;
        /// <summary>
        /// The Mono check comes first: the wheel zoom is only wired when not running on Mono, and
        /// rendering and resizing also return early on Mono.
        /// </summary>
        public LightDistributionProperties()
        {
            this.InitializeComponent();
            this.m_resizer = new UltraComponentResizer(this, this.ClientPanel, this.HorizontalImageScroll, this.VerticalImageScroll, this.ultraLabel1);
            this.m_resizer.SetScaleFactor(base.Margin.Top, true);
            if (!Program.IsRunningOnMono())
            {
                this.m_intensityImage.MouseWheel += new MouseEventHandler(this.m_intensityImage_MouseWheel);
            }
            // Any change to photometric information re-renders the image; other source types are
            // ignored.
            DataModel.Instance.SourceChanged += new EventHandler<DataSourceChangedEventArgs>(this.Data_SourceChanged);
        }
        private void Data_SourceChanged(object sender, DataSourceChangedEventArgs e)
        {
            if (e.Source == SourceType.PhotometricInformation)
            {
                this.RunImageCreationProcess();
            }
        }
        /// <summary>
        /// Switches the control to another node. The order matters: the old node's DataChanged
        /// handler is removed while m_nodeID still holds the old ID, which stops handlers from
        /// piling up on luminaires across repeated calls.
        /// </summary>
        public void SetNodeID(int nodeID)
        {
            FacadeLuminaire facadeLuminaire = NodeTree.Instance.GetFacadeLuminaire(this.m_nodeID);
            if (facadeLuminaire != null)
            {
                facadeLuminaire.DataChanged -= new EventHandler(this.FacadeLuminaireDataChanged);
            }
            this.m_nodeID = nodeID;
            this.m_nodeType = NodeTree.Instance.GetNode(this.m_nodeID).NodeType;
            // A library entry shows the image, rotation and view-size panels, and the timing panel
            // only in author mode. A facade luminaire shows only the illuminance fields. If the
            // node is neither, panel visibility is left as it was.
            if (this.m_nodeType == NodeType.FacadeLuminaireLibraryEntry)
            {
                this.IlluminanceParamsPanel.Visible = false;
                this.panel1.Visible = true;
                this.IntensityParamsPanel.Visible = Permissions.IsAuthorMode(MainForm.Instance);
                this.panel3.Visible = true;
            }
            else
            {
                facadeLuminaire = NodeTree.Instance.GetFacadeLuminaire(this.m_nodeID);
                if (facadeLuminaire != null)
                {
                    facadeLuminaire.DataChanged += new EventHandler(this.FacadeLuminaireDataChanged);
                    this.IlluminanceParamsPanel.Visible = true;
                    this.panel1.Visible = false;
                    this.IntensityParamsPanel.Visible = false;
                    this.panel3.Visible = false;
                }
            }
            this.LoadValuesFromDataModel();
            this.RunImageCreationProcess();
            this.UpdateRuler(true);
        }
        /// <summary>
        /// Keeps the fields in step when the current luminaire's data changes from elsewhere.
        /// </summary>
        private void FacadeLuminaireDataChanged(object sender, EventArgs e)
        {
            this.LoadValuesFromDataModel();
        }
        /// <summary>
        /// Resolves optical data for a node, defaulting to the current node. If both a library
        /// entry and a facade luminaire resolve for the same ID, the luminaire's data wins because
        /// it is assigned last. Returns null when neither resolves.
        /// </summary>
        private IOpticalData GetOpticalData(int? nodeID = null)
        {
            if (!nodeID.HasValue)
            {
                nodeID = this.m_nodeID;
            }
            IOpticalData luminaireData = null;
            FacadeLuminaireLibraryEntry entry = NodeTree.Instance.GetFacadeLuminaireLibraryEntry(nodeID.Value);
            if (entry != null)
            {
                luminaireData = entry.OpticalData;
            }
            FacadeLuminaire facadeLuminaire = NodeTree.Instance.GetFacadeLuminaire(nodeID.Value);
            if (facadeLuminaire != null)
            {
                luminaireData = facadeLuminaire.OpticalData;
            }
            return luminaireData;
        }
        /// <summary>
        /// Fills the controls from the model. The current node's optical data is the reference, and
        /// the selection decides whether a value is shown or replaced by the String52 placeholder.
        /// With an empty selection, All() is true and Any() is false, so the reference values are
        /// shown and Rotx stays enabled.
        /// </summary>
        private void LoadValuesFromDataModel()
        {
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            this.m_supressEvents = true;
            List<Node> nodes = MainForm.Instance.Selection.GetSelectedNodes();
            List<IOpticalData> selectedOpticalData = new List<IOpticalData>();
            foreach (Node n in nodes)
            {
                IOpticalData childOpticalData = this.GetOpticalData(n.NumNodeRef);
                if (childOpticalData != null)
                {
                    selectedOpticalData.Add(childOpticalData);
                }
            }
            // If any selected distribution has Ityp 2, the X rotation is locked: the slider is
            // disabled and set to 0, and the text shows String49.
            if (selectedOpticalData.Any(t => t.PhotometricData.Data.Ityp == 2))
            {
                this.m_sldRotx.Enabled = false;
                this.m_txtRotx.Enabled = false;
                this.m_sldRotx.Value = 0;
                this.m_txtRotx.Text = messageStrings.GetString("String49");
            }
            else
            {
                this.m_sldRotx.Enabled = true;
                this.m_txtRotx.Enabled = true;
                if (selectedOpticalData.All(optic => optic.Rotx == opticalData.Rotx))
                {
                    // Sliders are clamped to their ranges because rotations can come in through
                    // the text fields outside those ranges. For example, Rotx 400 puts the slider
                    // at 360 while the text still shows 400.
                    this.m_sldRotx.Value = Math.Max(this.m_sldRotx.Minimum, Math.Min(this.m_sldRotx.Maximum, Convert.ToInt32(opticalData.Rotx)));
                    this.m_txtRotx.Text = opticalData.Rotx.ToString();
                }
                else
                {
                    // When the selected values differ, the slider rests at its minimum and the
                    // text shows the placeholder.
                    this.m_sldRotx.Value = this.m_sldRotx.Minimum;
                    this.m_txtRotx.Text = messageStrings.GetString("String52");
                }
            }
            if (selectedOpticalData.All(optic => optic.Roty == opticalData.Roty))
            {
                this.m_sldRoty.Value = Math.Max(this.m_sldRoty.Minimum, Math.Min(this.m_sldRoty.Maximum, Convert.ToInt32(opticalData.Roty)));
                this.m_txtRoty.Text = opticalData.Roty.ToString();
            }
            else
            {
                this.m_sldRoty.Value = this.m_sldRoty.Minimum;
                this.m_txtRoty.Text = messageStrings.GetString("String52");
            }
            if (selectedOpticalData.All(optic => optic.Rotz == opticalData.Rotz))
            {
                // Maps Rotz to the 0..2000 slider scale, the inverse of m_sldRotz_Scroll. For
                // example, Rotz 5.0 gives 5.0 * 2000 / 20 = 500, and 25.0 would give 2500, which
                // is clamped to 2000.
                this.m_sldRotz.Value = Math.Max(this.m_sldRotz.Minimum, Math.Min(this.m_sldRotz.Maximum, Convert.ToInt32((opticalData.Rotz * this.m_sldRotz.Maximum) / 20.0)));
                this.m_txtRotz.Text = opticalData.Rotz.ToString();
            }
            else
            {
                // For Rotz the minimum is 0, so this matches the other mixed-value branches.
                this.m_sldRotz.Value = 0;
                this.m_txtRotz.Text = messageStrings.GetString("String52");
            }
            this.m_txtViewSize.Text = opticalData.ViewSize.ToString();
            this.m_chkFlip.Checked = opticalData.Flip;
            // With exactly one selected distribution, the illuminance fields show the current
            // node's luminaire, not necessarily the selected one. Otherwise, including when
            // nothing is selected, distance and opening angle are blanked and disabled, and only
            // luminous flux is compared across the selection.
            if (selectedOpticalData.Count == 1)
            {
                FacadeLuminaire facadeLuminaire = NodeTree.Instance.GetFacadeLuminaire(this.m_nodeID);
                if (facadeLuminaire != null)
                {
                    this.m_txtLightPower.Text = facadeLuminaire.LuminousFluxInLumens.ToString();
                    this.m_txtDistance.Text = facadeLuminaire.Distance.ToString();
                    this.m_txtDistance.Enabled = true;
                    this.m_txtOpeningAngle.Text = facadeLuminaire.OpeningAngle.ToString();
                    this.m_txtOpeningAngle.Enabled = true;
                }
            }
            else
            {
                this.m_txtDistance.Text = "";
                this.m_txtDistance.Enabled = false;
                this.m_txtOpeningAngle.Text = "";
                this.m_txtOpeningAngle.Enabled = false;
                FacadeLuminaire facadeLuminaire = NodeTree.Instance.GetFacadeLuminaire(this.m_nodeID);
                if (facadeLuminaire != null)
                {
                    float luminousFluxInLumens = facadeLuminaire.LuminousFluxInLumens;
                    // Selected nodes that do not resolve to a FacadeLuminaire are skipped in this
                    // comparison.
                    if (nodes.Select(l => NodeTree.Instance.GetFacadeLuminaire(l.NumNodeRef)).All(l => l == null || l.LuminousFluxInLumens == luminousFluxInLumens))
                    {
                        this.m_txtLightPower.Text = facadeLuminaire.LuminousFluxInLumens.ToString();
                    }
                    else
                    {
                        this.m_txtLightPower.Text = messageStrings.GetString("String52");
                    }
                }
            }
            this.m_supressEvents = false;
        }
        /// <summary>
        /// Suspends layout around EnableAutoDrawFocus so any layout changes it causes are applied
        /// in a single pass when layout resumes.
        /// </summary>
        public void QueueFormImageConstruction()
        {
            this.SuspendLayout();
            AutoDrawFocus.EnableAutoDrawFocus(this);
            this.ResumeLayout();
        }
        /// <summary>
        /// Renders the intensity image of the current node. It returns at once on Mono, while a
        /// render is already running, or when the image panel is hidden, which is the case for
        /// facade luminaires.
        /// </summary>
        public void RunImageCreationProcess()
        {
            if (Program.IsRunningOnMono() || this.m_isProcessingImage || !this.panel1.Visible)
            {
                return;
            }
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData != null)
            {
                try
                {
                    this.m_isProcessingImage = true;
                    EULumdatReader.Timer timer = new EULumdatReader.Timer();
                    timer.Start();
                    // Full resolution by default. During a pan or scroll, the grid size text is
                    // rounded down to a power of two: "6" gives floor(log2 6) = 2, so 4, and a
                    // 512-pixel image is sampled at 128. Text that does not parse yields 0 and
                    // becomes 1.
                    int pixelSamples = 1;
                    if (this.m_isRotating || this.m_inScrollOperation)
                    {
                        int.TryParse(this.m_txtGridSize.Text, out pixelSamples);
                        pixelSamples = Math.Max(1, pixelSamples);
                        pixelSamples = (int) Math.Pow(2.0, Math.Floor(Math.Log((double) pixelSamples, 2.0)));
                    }
                    opticalData.Precalculate(this.m_intensityImage.Width / pixelSamples, this.m_intensityImage.Height / pixelSamples, 2.2, 1.0);
                    this.m_intensityImage.Image = (Image) opticalData.GetDrawRepresentation(null);
                    // Update repaints the picture box right away, so the image follows the mouse
                    // during a drag instead of waiting for the message loop.
                    this.m_intensityImage.Update();
                    this.m_lblProfileTime.Text = string.Format(messageStrings.GetString("String95"), opticalData.ProjectionPlane.lastProjectionTime);
                    this.m_lblInterpolationTime.Text = string.Format(messageStrings.GetString("String95"), opticalData.ProjectionPlane.lastInterpolationTime);
                    this.m_lblPaintTime.Text = string.Format(messageStrings.GetString("String95"), opticalData.ProjectionPlane.lastImageCreationTime);
                    // The overall timer's elapsed value is scaled by 1000 before it is formatted
                    // with the same String95 pattern as the projection plane's times.
                    this.m_lblOverall.Text = string.Format(messageStrings.GetString("String95"), timer.ElapsedTime * 1000.0);
                }
                finally
                {
                    this.m_isProcessingImage = false;
                }
            }
        }
        /// <summary>
        /// Left button: starts dragging a library entry, with the No cursor until the pointer is
        /// over the scene view. Middle button: starts a pan and records the pointer. Right button
        /// in author mode: starts pixel inspection and shows the first popup.
        /// </summary>
        private void intensityImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.m_nodeType == NodeType.FacadeLuminaireLibraryEntry)
                {
                    this.m_hasDroppedLight = false;
                    this.m_isDraggingLight = true;
                    MainForm.Instance.Cursor = Cursors.No;
                }
            }
            else
            {
                if (e.Button == MouseButtons.Middle)
                {
                    this.m_isRotating = true;
                    this.m_lastMouseX = e.X;
                    this.m_lastMouseY = e.Y;
                    return;
                }
                if (e.Button == MouseButtons.Right && Permissions.IsAuthorMode(MainForm.Instance))
                {
                    this.m_isInspectingPixel = true;
                    this.ShowPixelPopup(e.X, e.Y);
                }
            }
        }
        /// <summary>
        /// Drops the current library entry onto the facade selected in the main form. This only
        /// happens when both the facade and the entry exist and the two nodes share the same
        /// nearest Facade ancestor. The drag state is cleared even when no drop happens.
        /// </summary>
        private void DropLightInFacade()
        {
            if (this.m_nodeType != NodeType.FacadeLuminaireLibraryEntry)
            {
                return;
            }
            MainForm.Instance.Cursor = Cursors.Default;
            this.m_isDraggingLight = false;
            int facadeID = MainForm.Instance.Selection.SelectedFacade;
            Facade facade = NodeTree.Instance.GetFacade(facadeID);
            FacadeLuminaireLibraryEntry entry = NodeTree.Instance.GetFacadeLuminaireLibraryEntry(this.m_nodeID);
            int containingFacadeID = NodeTree.Instance.GetParentOfType(this.m_nodeID, NodeType.Facade);
            if ((facade != null) && (entry != null))
            {
                int num2 = NodeTree.Instance.GetParentOfType(facadeID, NodeType.Facade);
                if (containingFacadeID == num2)
                {
                    entry.Drop(facadeID, this.m_nodeID, true, null);
                }
            }
        }
        /// <summary>
        /// Ends whichever gesture is active. A drag that never dropped during a move drops here if
        /// released over the scene view. A pan re-renders at full resolution, because clearing
        /// m_isRotating first sets the grid back to 1. Pixel inspection hides the tooltip.
        /// </summary>
        private void intensityImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.m_isDraggingLight)
            {
                MainForm.Instance.Cursor = Cursors.Default;
                this.m_isDraggingLight = false;
                Rectangle clientRectangle = MainForm.Instance.SceneView.ClientRectangle;
                if (clientRectangle.Contains(MainForm.Instance.SceneView.PointToClient(Cursor.Position)))
                {
                    this.DropLightInFacade();
                }
            }
            if (this.m_isRotating)
            {
                this.m_isRotating = false;
                this.Cursor = Cursors.Default;
                this.RunImageCreationProcess();
            }
            if (this.m_isInspectingPixel)
            {
                this.m_isInspectingPixel = false;
                this.toolTip.Hide(this);
            }
        }
        private void intensityImage_MouseMove(object sender, MouseEventArgs e)
        {
            double num3;
            double num4;
            // While dragging, the entry is dropped the first time the pointer enters the scene
            // view's client area. DropLightInFacade clears m_isDraggingLight, so later moves and
            // the release do not drop it again.
            if (this.m_isDraggingLight)
            {
                Rectangle clientRectangle = MainForm.Instance.SceneView.ClientRectangle;
                if (clientRectangle.Contains(MainForm.Instance.SceneView.PointToClient(Cursor.Position)))
                {
                    if (!this.m_hasDroppedLight)
                    {
                        this.m_hasDroppedLight = true;
                        this.DropLightInFacade();
                    }
                    MainForm.Instance.Cursor = Cursors.Default;
                    MainForm.Instance.SceneView.UpdateRender();
                }
                else
                {
                    MainForm.Instance.Cursor = Cursors.No;
                }
            }
            if (this.m_isInspectingPixel)
            {
                this.ShowPixelPopup(e.X, e.Y);
            }
            // Pans by the pointer delta as a fraction of the image size times ViewSize. For
            // example, a 400-pixel image, ViewSize 100 and a 40-pixel move right add 10 to
            // ViewOffsetX. Y is subtracted because screen Y grows downward.
            if (this.m_isRotating)
            {
                IOpticalData opticalData = this.GetOpticalData(null);
                if (opticalData == null)
                {
                    return;
                }
                num3 = (e.X - this.m_lastMouseX) / ((double) this.m_intensityImage.Width) * opticalData.ViewSize;
                this.m_lastMouseX = e.X;
                num4 = (e.Y - this.m_lastMouseY) / ((double) this.m_intensityImage.Height) * opticalData.ViewSize;
                this.m_lastMouseY = e.Y;
                opticalData.ViewOffsetX += num3;
                opticalData.ViewOffsetY -= num4;
                this.RunImageCreationProcess();
            }
            // Runs on every move, so the ruler markers follow the cursor even with no button held.
            this.UpdateRuler(true);
        }
        private void m_intensityImage_MouseLeave(object sender, EventArgs e)
        {
            this.UpdateRuler(false);
        }
        /// <summary>
        /// Zooms by an exponential factor per wheel notch. Delta 120 gives exp(-0.25), about 0.78,
        /// which shrinks ViewSize to zoom in. Delta -120 gives about 1.28, and ViewSize is capped
        /// at 1000. The event is marked handled so the wheel is not passed on for default handling
        /// such as scrolling the container.
        /// </summary>
        private void m_intensityImage_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs) e).Handled = true;
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            double num = (-0.25 * ((double) e.Delta)) / 120.0;
            opticalData.ViewSize = Math.Min(1000.0, opticalData.ViewSize * Math.Exp(num));
            opticalData.ToSphere();
            this.LoadValuesFromDataModel();
            this.RunImageCreationProcess();
            this.UpdateRuler(true);
        }
        private void LightDistributionProperties_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.m_inScrollOperation)
            {
                this.m_inScrollOperation = false;
                this.RunImageCreationProcess();
            }
        }
        /// <summary>
        /// Shows projection-plane sample data under the cursor, in author mode only. The pixel is
        /// looked up from the opposite corner, at (Height - y, Width - x). The tooltip is placed 15
        /// pixels right of the cursor and shifted back by the scroll bar values.
        /// </summary>
        private void ShowPixelPopup(int x, int y)
        {
            if (!Permissions.IsAuthorMode(MainForm.Instance))
            {
                return;
            }
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                this.toolTip.Hide(this);
            }
            else
            {
                if (opticalData.ProjectionPlane == null)
                {
                    this.toolTip.Hide(this);
                    return;
                }
                ProjectionPlane.PixelSampleData data = opticalData.ProjectionPlane.GetPixelData(opticalData.ProjectionPlane.Height - y, opticalData.ProjectionPlane.Width - x);
                string text = string.Format(messageStrings.GetString("String175"), new object[] { data.C, data.G, data.I, data.S00.C, data.S11.C, data.S00.G, data.S11.G });
                this.toolTip.Show(text, this, ((this.m_intensityImage.Left + x) + 15) - this.HorizontalImageScroll.Value, (this.m_intensityImage.Top + y) - this.VerticalImageScroll.Value);
            }
        }
        /// <summary>
        /// Sets both rulers to the visible world range and, when showLines is true, marks the
        /// cursor's world position. For example, with a 400-pixel image, cursor x 300, ViewSize 100
        /// and ViewOffsetX 10, x = 75 - 50 - 10 = 15, and the horizontal range is [-60, 40].
        /// </summary>
        private void UpdateRuler(bool showLines = true)
        {
            if (!this.panel1.Visible)
            {
                return;
            }
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            Point point = this.m_intensityImage.PointToClient(Cursor.Position);
            double x = ((point.X / ((double) this.m_intensityImage.Width)) * opticalData.ViewSize) - (opticalData.ViewSize / 2.0) - opticalData.ViewOffsetX;
            double y = ((point.Y / ((double) this.m_intensityImage.Height)) * opticalData.ViewSize) - (opticalData.ViewSize / 2.0) + opticalData.ViewOffsetY;
            this.hRuler.SetRange((-opticalData.ViewOffsetX - (opticalData.ViewSize / 2.0)), (-opticalData.ViewOffsetX + (opticalData.ViewSize / 2.0)), showLines ? ((double?) x) : null);
            this.vRuler.SetRange((opticalData.ViewOffsetY - (opticalData.ViewSize / 2.0)), (opticalData.ViewOffsetY + (opticalData.ViewSize / 2.0)), showLines ? ((double?) y) : null);
        }
        /// <summary>
        /// Applies the slider's whole-degree value (0..360) to every selected node's optical data,
        /// not to the current node unless it is selected. It then reloads, re-renders, rebuilds the
        /// selected luminaires' widgets and queues a scene repaint.
        /// </summary>
        private void m_sldRotx_Scroll(object sender, EventArgs e)
        {
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            List<Node> nodes = MainForm.Instance.Selection.GetSelectedNodes();
            foreach (Node node in nodes)
            {
                IOpticalData data2 = this.GetOpticalData(node.NumNodeRef);
                if (data2 != null)
                {
                    data2.Rotx = this.m_sldRotx.Value;
                }
            }
            this.LoadValuesFromDataModel();
            this.RunImageCreationProcess();
            this.FacadeLuminaireLightChanged(true, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        private void m_sldRoty_Scroll(object sender, EventArgs e)
        {
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            List<Node> nodes = MainForm.Instance.Selection.GetSelectedNodes();
            foreach (Node node in nodes)
            {
                IOpticalData data2 = this.GetOpticalData(node.NumNodeRef);
                if (data2 != null)
                {
                    data2.Roty = this.m_sldRoty.Value;
                }
            }
            // After a Y rotation only the current node's optical data gets ToSphere; the other
            // selected nodes just take the new Roty.
            opticalData.ToSphere();
            this.LoadValuesFromDataModel();
            this.RunImageCreationProcess();
            this.FacadeLuminaireLightChanged(true, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        private void m_sldRotz_Scroll(object sender, EventArgs e)
        {
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            List<Node> nodes = MainForm.Instance.Selection.GetSelectedNodes();
            foreach (Node node in nodes)
            {
                IOpticalData data2 = this.GetOpticalData(node.NumNodeRef);
                if (data2 != null)
                {
                    // Converts the 0..2000 slider to Rotz in 0..20: a value of 500 gives 500 /
                    // 2000 * 20 = 5.0.
                    data2.Rotz = ((double) this.m_sldRotz.Value / (double) this.m_sldRotz.Maximum) * 20.0;
                }
            }
            this.LoadValuesFromDataModel();
            this.RunImageCreationProcess();
            this.FacadeLuminaireLightChanged(true, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        /// <summary>
        /// Text input accepts a comma as the decimal mark, so "12,5" parses as 12.5 under the
        /// invariant culture. If parsing fails nothing is written, but the reload still puts the
        /// model's value back into the field.
        /// </summary>
        private void m_txtRotx_Leave(object sender, EventArgs e)
        {
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            double num;
            if (double.TryParse(this.m_txtRotx.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out num))
            {
                List<Node> nodes = MainForm.Instance.Selection.GetSelectedNodes();
                foreach (Node node in nodes)
                {
                    IOpticalData data2 = this.GetOpticalData(node.NumNodeRef);
                    if (data2 != null)
                    {
                        data2.Rotx = num;
                    }
                }
            }
            this.LoadValuesFromDataModel();
            this.RunImageCreationProcess();
            this.FacadeLuminaireLightChanged(true, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        private void m_txtRoty_Leave(object sender, EventArgs e)
        {
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            double num;
            if (double.TryParse(this.m_txtRoty.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out num))
            {
                List<Node> nodes = MainForm.Instance.Selection.GetSelectedNodes();
                foreach (Node node in nodes)
                {
                    IOpticalData data2 = this.GetOpticalData(node.NumNodeRef);
                    if (data2 != null)
                    {
                        data2.Roty = num;
                    }
                }
            }
            opticalData.ToSphere();
            this.LoadValuesFromDataModel();
            this.RunImageCreationProcess();
            this.FacadeLuminaireLightChanged(true, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        private void m_txtRotz_Leave(object sender, EventArgs e)
        {
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            double num;
            if (double.TryParse(this.m_txtRotz.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out num))
            {
                List<Node> nodes = MainForm.Instance.Selection.GetSelectedNodes();
                foreach (Node node in nodes)
                {
                    IOpticalData data2 = this.GetOpticalData(node.NumNodeRef);
                    if (data2 != null)
                    {
                        data2.Rotz = num;
                    }
                }
            }
            this.LoadValuesFromDataModel();
            this.RunImageCreationProcess();
            this.FacadeLuminaireLightChanged(true, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        /// <summary>
        /// View size and flip only change the current node's optical data and do not touch
        /// luminaire widgets or the scene.
        /// </summary>
        private void m_txtViewSize_Leave(object sender, EventArgs e)
        {
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            double num;
            if (double.TryParse(this.m_txtViewSize.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out num))
            {
                opticalData.ViewSize = num;
                opticalData.ToSphere();
            }
            this.LoadValuesFromDataModel();
            this.RunImageCreationProcess();
        }
        private void m_chkFlip_CheckedChanged(object sender, EventArgs e)
        {
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData == null)
            {
                return;
            }
            opticalData.Flip = this.m_chkFlip.Checked;
            this.LoadValuesFromDataModel();
            this.RunImageCreationProcess();
        }
        /// <summary>
        /// Keeps the image square and sizes the rulers and panels around it. For example, a width
        /// of 400 gives 400 - 16 - 32 = 352 pixels. The result is clamped to 16..1024, so a
        /// 40-pixel control still gets a 16-pixel image.
        /// </summary>
        private void LightDistributionProperties_Resize(object sender, EventArgs e)
        {
            if (Program.IsRunningOnMono())
            {
                return;
            }
            this.m_intensityImage.Width = Math.Max(0x10, Math.Min(0x400, (base.Width - 0x10) - 0x20));
            this.m_intensityImage.Height = this.m_intensityImage.Width;
            this.vRuler.Height = this.m_intensityImage.Width;
            this.ultraLabel2.Top = this.vRuler.Top + this.vRuler.Height;
            this.hRuler.Width = this.m_intensityImage.Width;
            this.hRuler.Top = this.m_intensityImage.Top + this.m_intensityImage.Height;
            this.panel1.Height = ((this.m_intensityImage.Height + 0x10) + this.m_intensityImage.Top);
            this.panel1.Width = this.m_intensityImage.Width + 0x10;
            this.panel13.Width = this.m_intensityImage.Width + 0x10;
            this.RunImageCreationProcess();
            this.UpdateRuler(true);
        }
        private void m_intensityImage_Resize(object sender, EventArgs e)
        {
        }
        private void panel1_Resize(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Only rebuilds the widgets of the selected luminaires; no stored value is changed here.
        /// </summary>
        private void m_btnReset_Click(object sender, EventArgs e)
        {
            this.FacadeLuminaireLightChanged(true, true);
        }
        /// <summary>
        /// Notifies each selected facade luminaire once. With widget true, only CreateWidget runs
        /// and facadeLuminaire is not consulted. Otherwise facadeLuminaire picks between
        /// FireChanged and FireWidgetChanged. Nothing happens when the current node is not a facade
        /// luminaire, so edits on library entries never reach this loop's calls.
        /// </summary>
        private void FacadeLuminaireLightChanged(bool widget = true, bool facadeLuminaire = true)
        {
            FacadeLuminaire current = NodeTree.Instance.GetFacadeLuminaire(this.m_nodeID);
            if (current == null)
            {
                return;
            }
            List<Node> nodes = MainForm.Instance.Selection.GetSelectedNodes();
            foreach (Node n in nodes)
            {
                FacadeLuminaire node2 = NodeTree.Instance.GetFacadeLuminaire(n.NumNodeRef);
                if (node2 == null)
                {
                    continue;
                }
                if (widget)
                {
                    node2.CreateWidget();
                    continue;
                }
                if (facadeLuminaire)
                {
                    node2.FireChanged();
                    continue;
                }
                node2.FireWidgetChanged();
            }
        }
        /// <summary>
        /// Releasing a slider commits once more, so the widgets and scene reflect the final value
        /// after the Scroll events.
        /// </summary>
        private void m_sldRotx_MouseUp(object sender, MouseEventArgs e)
        {
            this.FacadeLuminaireLightChanged(true, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        private void m_sldRotz_MouseUp(object sender, MouseEventArgs e)
        {
            this.FacadeLuminaireLightChanged(true, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        /// <summary>
        /// The Y slider's release also applies ToSphere to the current node's optical data, as its
        /// Scroll handler does.
        /// </summary>
        private void m_sldRoty_MouseUp(object sender, MouseEventArgs e)
        {
            IOpticalData opticalData = this.GetOpticalData(null);
            if (opticalData != null)
            {
                opticalData.ToSphere();
            }
            this.FacadeLuminaireLightChanged(true, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        /// <summary>
        /// Luminous flux is written to every selected luminaire. Distance and opening angle below
        /// change only the current luminaire. All three then send FireChanged instead of rebuilding
        /// widgets.
        /// </summary>
        private void m_txtLightPower_Leave(object sender, EventArgs e)
        {
            float num;
            FacadeLuminaire facadeLuminaire = NodeTree.Instance.GetFacadeLuminaire(this.m_nodeID);
            if (facadeLuminaire == null)
            {
                return;
            }
            if (float.TryParse(this.m_txtLightPower.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out num))
            {
                List<Node> nodes = MainForm.Instance.Selection.GetSelectedNodes();
                foreach (Node node in nodes)
                {
                    // Luminous flux is applied to every selected node that is a FacadeLuminaire.
                    FacadeLuminaire selected = NodeTree.Instance.GetFacadeLuminaire(node.NumNodeRef);
                    if (selected != null)
                    {
                        selected.LuminousFluxInLumens = num;
                    }
                }
            }
            this.LoadValuesFromDataModel();
            this.FacadeLuminaireLightChanged(false, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        private void m_txtDistance_Leave(object sender, EventArgs e)
        {
            FacadeLuminaire facadeLuminaire = NodeTree.Instance.GetFacadeLuminaire(this.m_nodeID);
            if (facadeLuminaire == null)
            {
                return;
            }
            double num;
            if (double.TryParse(this.m_txtDistance.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out num))
            {
                facadeLuminaire.Distance = num;
            }
            this.LoadValuesFromDataModel();
            this.FacadeLuminaireLightChanged(false, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        private void m_txtOpeningAngle_Leave(object sender, EventArgs e)
        {
            FacadeLuminaire facadeLuminaire = NodeTree.Instance.GetFacadeLuminaire(this.m_nodeID);
            if (facadeLuminaire == null)
            {
                return;
            }
            double num;
            if (double.TryParse(this.m_txtOpeningAngle.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out num))
            {
                facadeLuminaire.OpeningAngle = num;
            }
            this.LoadValuesFromDataModel();
            this.FacadeLuminaireLightChanged(false, true);
            MainForm.Instance.SceneView.QueuePaintEvent(true);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the control tree. The image, rulers and labels sit in panel1; ClientPanel holds
        /// panel1, the illuminance fields, the rotation controls and the timing group, and stacks
        /// them vertically without wrapping. The slider ranges set here are Rotx 0..360, Roty
        /// -180..180 and Rotz 0..2000, which the load and scroll handlers rely on. The tooltip has
        /// no delay or animation, so the pixel popup appears immediately.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LightDistributionProperties));
            this.VerticalImageScroll = new UltraScrollBar();
            this.HorizontalImageScroll = new UltraScrollBar();
            this.ultraLabel1 = new UltraLabel();
            this.m_intensityImage = new PictureBox();
            this.ultraLabel2 = new Label();
            this.panel1 = new Panel();
            this.ultraLabel3 = new Label();
            this.panel5 = new Panel();
            this.ClientPanel = new Panel();
            this.IlluminanceParamsPanel = new Panel();
            this.ultraLabel12 = new Label();
            this.ultraLabel16 = new Label();
            this.m_txtLightPower = new TextBox();
            this.ultraLabel17 = new Label();
            this.m_txtOpeningAngle = new TextBox();
            this.m_txtDistance = new TextBox();
            this.ultraLabel18 = new Label();
            this.panel13 = new Panel();
            this.panel3 = new Panel();
            this.ultraLabel5 = new Label();
            this.ultraLabel15 = new Label();
            this.m_txtViewSize = new TextBox();
            this.m_btnReset = new Button();
            this.m_sldRotz = new TrackBar();
            this.m_sldRoty = new TrackBar();
            this.m_sldRotx = new TrackBar();
            this.ultraLabel13 = new Label();
            this.ultraLabel14 = new Label();
            this.m_chkFlip = new CheckBox();
            this.m_txtRotx = new TextBox();
            this.ultraLabel6 = new Label();
            this.m_txtRotz = new TextBox();
            this.ultraLabel7 = new Label();
            this.ultraLabel20 = new Label();
            this.m_txtRoty = new TextBox();
            this.ultraLabel19 = new Label();
            this.IntensityParamsPanel = new Panel();
            this.groupBox2 = new GroupBox();
            this.ultraLabel4 = new Label();
            this.ultraLabel8 = new Label();
            this.ultraLabel9 = new Label();
            this.ultraLabel10 = new Label();
            this.m_lblOverall = new Label();
            this.m_lblPaintTime = new Label();
            this.m_lblInterpolationTime = new Label();
            this.m_lblProfileTime = new Label();
            this.m_lblImageProcessingTime = new Label();
            this.ultraLabel11 = new Label();
            this.m_txtGridSize = new TextBox();
            this.ultraFlowLayoutManager1 = new UltraFlowLayoutManager(this.components);
            this.toolTip = new ToolTip(this.components);
            this.hRuler = RulerFactory.Create();
            this.vRuler = RulerFactory.Create();
            ((ISupportInitialize) this.VerticalImageScroll).BeginInit();
            ((ISupportInitialize) this.HorizontalImageScroll).BeginInit();
            ((ISupportInitialize) this.m_intensityImage).BeginInit();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.IlluminanceParamsPanel.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel3.SuspendLayout();
            ((ISupportInitialize) this.m_sldRotz).BeginInit();
            ((ISupportInitialize) this.m_sldRoty).BeginInit();
            ((ISupportInitialize) this.m_sldRotx).BeginInit();
            this.IntensityParamsPanel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize) this.ultraFlowLayoutManager1).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.VerticalImageScroll, "VerticalImageScroll");
            this.VerticalImageScroll.Name = "VerticalImageScroll";
            this.VerticalImageScroll.NonAutoSize = new Size(80, 0x11);
            resources.ApplyResources(this.HorizontalImageScroll, "HorizontalImageScroll");
            this.HorizontalImageScroll.Name = "HorizontalImageScroll";
            this.HorizontalImageScroll.NonAutoSize = new Size(80, 0x11);
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            this.m_intensityImage.BackColor = Color.Black;
            resources.ApplyResources(this.m_intensityImage, "m_intensityImage");
            this.m_intensityImage.Name = "m_intensityImage";
            this.m_intensityImage.TabStop = false;
            this.m_intensityImage.MouseDown += new MouseEventHandler(this.intensityImage_MouseDown);
            this.m_intensityImage.MouseLeave += new EventHandler(this.m_intensityImage_MouseLeave);
            this.m_intensityImage.MouseMove += new MouseEventHandler(this.intensityImage_MouseMove);
            this.m_intensityImage.MouseUp += new MouseEventHandler(this.intensityImage_MouseUp);
            this.m_intensityImage.Resize += new EventHandler(this.m_intensityImage_Resize);
            this.ultraLabel2.BackColor = Color.White;
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.ultraLabel3);
            this.panel1.Controls.Add(this.m_intensityImage);
            this.panel1.Controls.Add(this.hRuler);
            this.panel1.Controls.Add(this.vRuler);
            this.panel1.Controls.Add(this.ultraLabel2);
            this.panel1.Name = "panel1";
            this.panel1.Resize += new EventHandler(this.panel1_Resize);
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.ClientPanel);
            this.panel5.Name = "panel5";
            resources.ApplyResources(this.ClientPanel, "ClientPanel");
            this.ClientPanel.Controls.Add(this.panel1);
            this.ClientPanel.Controls.Add(this.IlluminanceParamsPanel);
            this.ClientPanel.Controls.Add(this.panel13);
            this.ClientPanel.Controls.Add(this.IntensityParamsPanel);
            this.ClientPanel.Name = "ClientPanel";
            this.IlluminanceParamsPanel.Controls.Add(this.ultraLabel12);
            this.IlluminanceParamsPanel.Controls.Add(this.ultraLabel16);
            this.IlluminanceParamsPanel.Controls.Add(this.m_txtLightPower);
            this.IlluminanceParamsPanel.Controls.Add(this.ultraLabel17);
            this.IlluminanceParamsPanel.Controls.Add(this.m_txtOpeningAngle);
            this.IlluminanceParamsPanel.Controls.Add(this.m_txtDistance);
            this.IlluminanceParamsPanel.Controls.Add(this.ultraLabel18);
            resources.ApplyResources(this.IlluminanceParamsPanel, "IlluminanceParamsPanel");
            this.IlluminanceParamsPanel.Name = "IlluminanceParamsPanel";
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            resources.ApplyResources(this.ultraLabel16, "ultraLabel16");
            this.ultraLabel16.Name = "ultraLabel16";
            resources.ApplyResources(this.m_txtLightPower, "m_txtLightPower");
            this.m_txtLightPower.Name = "m_txtLightPower";
            this.m_txtLightPower.Leave += new EventHandler(this.m_txtLightPower_Leave);
            resources.ApplyResources(this.ultraLabel17, "ultraLabel17");
            this.ultraLabel17.Name = "ultraLabel17";
            resources.ApplyResources(this.m_txtOpeningAngle, "m_txtOpeningAngle");
            this.m_txtOpeningAngle.Name = "m_txtOpeningAngle";
            this.m_txtOpeningAngle.Leave += new EventHandler(this.m_txtOpeningAngle_Leave);
            resources.ApplyResources(this.m_txtDistance, "m_txtDistance");
            this.m_txtDistance.Name = "m_txtDistance";
            this.m_txtDistance.Leave += new EventHandler(this.m_txtDistance_Leave);
            resources.ApplyResources(this.ultraLabel18, "ultraLabel18");
            this.ultraLabel18.Name = "ultraLabel18";
            this.panel13.Controls.Add(this.panel3);
            this.panel13.Controls.Add(this.m_btnReset);
            this.panel13.Controls.Add(this.m_sldRotz);
            this.panel13.Controls.Add(this.m_sldRoty);
            this.panel13.Controls.Add(this.m_sldRotx);
            this.panel13.Controls.Add(this.ultraLabel13);
            this.panel13.Controls.Add(this.ultraLabel14);
            this.panel13.Controls.Add(this.m_chkFlip);
            this.panel13.Controls.Add(this.m_txtRotx);
            this.panel13.Controls.Add(this.ultraLabel6);
            this.panel13.Controls.Add(this.m_txtRotz);
            this.panel13.Controls.Add(this.ultraLabel7);
            this.panel13.Controls.Add(this.ultraLabel20);
            this.panel13.Controls.Add(this.m_txtRoty);
            this.panel13.Controls.Add(this.ultraLabel19);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            this.panel3.Controls.Add(this.ultraLabel5);
            this.panel3.Controls.Add(this.ultraLabel15);
            this.panel3.Controls.Add(this.m_txtViewSize);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
            this.ultraLabel15.Name = "ultraLabel15";
            resources.ApplyResources(this.m_txtViewSize, "m_txtViewSize");
            this.m_txtViewSize.Name = "m_txtViewSize";
            this.m_txtViewSize.Leave += new EventHandler(this.m_txtViewSize_Leave);
            resources.ApplyResources(this.m_btnReset, "m_btnReset");
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new EventHandler(this.m_btnReset_Click);
            resources.ApplyResources(this.m_sldRotz, "m_sldRotz");
            this.m_sldRotz.LargeChange = 100;
            this.m_sldRotz.Maximum = 0x7d0;
            this.m_sldRotz.Name = "m_sldRotz";
            this.m_sldRotz.SmallChange = 5;
            this.m_sldRotz.TickFrequency = 100;
            this.m_sldRotz.Scroll += new EventHandler(this.m_sldRotz_Scroll);
            this.m_sldRotz.MouseUp += new MouseEventHandler(this.m_sldRotz_MouseUp);
            resources.ApplyResources(this.m_sldRoty, "m_sldRoty");
            this.m_sldRoty.LargeChange = 0x2d;
            this.m_sldRoty.Maximum = 180;
            this.m_sldRoty.Minimum = -180;
            this.m_sldRoty.Name = "m_sldRoty";
            this.m_sldRoty.SmallChange = 5;
            this.m_sldRoty.TickFrequency = 0x2d;
            this.m_sldRoty.Scroll += new EventHandler(this.m_sldRoty_Scroll);
            this.m_sldRoty.MouseUp += new MouseEventHandler(this.m_sldRoty_MouseUp);
            resources.ApplyResources(this.m_sldRotx, "m_sldRotx");
            this.m_sldRotx.LargeChange = 0x2d;
            this.m_sldRotx.Maximum = 360;
            this.m_sldRotx.Name = "m_sldRotx";
            this.m_sldRotx.SmallChange = 5;
            this.m_sldRotx.TickFrequency = 0x2d;
            this.m_sldRotx.Scroll += new EventHandler(this.m_sldRotx_Scroll);
            this.m_sldRotx.MouseUp += new MouseEventHandler(this.m_sldRotx_MouseUp);
            resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
            this.ultraLabel13.Name = "ultraLabel13";
            resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
            this.ultraLabel14.Name = "ultraLabel14";
            resources.ApplyResources(this.m_chkFlip, "m_chkFlip");
            this.m_chkFlip.Name = "m_chkFlip";
            this.m_chkFlip.UseVisualStyleBackColor = true;
            this.m_chkFlip.CheckedChanged += new EventHandler(this.m_chkFlip_CheckedChanged);
            resources.ApplyResources(this.m_txtRotx, "m_txtRotx");
            this.m_txtRotx.Name = "m_txtRotx";
            this.m_txtRotx.Leave += new EventHandler(this.m_txtRotx_Leave);
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            resources.ApplyResources(this.m_txtRotz, "m_txtRotz");
            this.m_txtRotz.Name = "m_txtRotz";
            this.m_txtRotz.Leave += new EventHandler(this.m_txtRotz_Leave);
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            resources.ApplyResources(this.ultraLabel20, "ultraLabel20");
            this.ultraLabel20.Name = "ultraLabel20";
            resources.ApplyResources(this.m_txtRoty, "m_txtRoty");
            this.m_txtRoty.Name = "m_txtRoty";
            this.m_txtRoty.Leave += new EventHandler(this.m_txtRoty_Leave);
            resources.ApplyResources(this.ultraLabel19, "ultraLabel19");
            this.ultraLabel19.Name = "ultraLabel19";
            this.IntensityParamsPanel.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.IntensityParamsPanel, "IntensityParamsPanel");
            this.IntensityParamsPanel.Name = "IntensityParamsPanel";
            this.groupBox2.Controls.Add(this.ultraLabel4);
            this.groupBox2.Controls.Add(this.ultraLabel8);
            this.groupBox2.Controls.Add(this.ultraLabel9);
            this.groupBox2.Controls.Add(this.ultraLabel10);
            this.groupBox2.Controls.Add(this.m_lblOverall);
            this.groupBox2.Controls.Add(this.m_lblPaintTime);
            this.groupBox2.Controls.Add(this.m_lblInterpolationTime);
            this.groupBox2.Controls.Add(this.m_lblProfileTime);
            this.groupBox2.Controls.Add(this.m_lblImageProcessingTime);
            this.groupBox2.Controls.Add(this.ultraLabel11);
            this.groupBox2.Controls.Add(this.m_txtGridSize);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            this.toolTip.SetToolTip(this.ultraLabel4, resources.GetString("ultraLabel4.ToolTip"));
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            this.toolTip.SetToolTip(this.ultraLabel8, resources.GetString("ultraLabel8.ToolTip"));
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            this.toolTip.SetToolTip(this.ultraLabel9, resources.GetString("ultraLabel9.ToolTip"));
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            this.toolTip.SetToolTip(this.ultraLabel10, resources.GetString("ultraLabel10.ToolTip"));
            resources.ApplyResources(this.m_lblOverall, "m_lblOverall");
            this.m_lblOverall.Name = "m_lblOverall";
            resources.ApplyResources(this.m_lblPaintTime, "m_lblPaintTime");
            this.m_lblPaintTime.Name = "m_lblPaintTime";
            resources.ApplyResources(this.m_lblInterpolationTime, "m_lblInterpolationTime");
            this.m_lblInterpolationTime.Name = "m_lblInterpolationTime";
            resources.ApplyResources(this.m_lblProfileTime, "m_lblProfileTime");
            this.m_lblProfileTime.Name = "m_lblProfileTime";
            resources.ApplyResources(this.m_lblImageProcessingTime, "m_lblImageProcessingTime");
            this.m_lblImageProcessingTime.Name = "m_lblImageProcessingTime";
            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";
            resources.ApplyResources(this.m_txtGridSize, "m_txtGridSize");
            this.m_txtGridSize.Name = "m_txtGridSize";
            this.ultraFlowLayoutManager1.ContainerControl = this.ClientPanel;
            this.ultraFlowLayoutManager1.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.ultraFlowLayoutManager1.Orientation = Orientation.Vertical;
            this.ultraFlowLayoutManager1.VerticalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.ultraFlowLayoutManager1.WrapItems = false;
            this.toolTip.AutomaticDelay = 0;
            this.toolTip.UseAnimation = false;
            this.toolTip.UseFading = false;
            this.hRuler.BackColor = Color.White;
            this.hRuler.DegreesPerLabel = Ruler.DegreeSpacings.Sparse;
            resources.ApplyResources(this.hRuler, "hRuler");
            this.hRuler.Name = "hRuler";
            this.hRuler.ShowValue = null;
            this.hRuler.RangeMin = 0.0;
            this.hRuler.RangeMax = 0.0;
            this.vRuler.BackColor = Color.White;
            this.vRuler.DegreesPerLabel = Ruler.DegreeSpacings.Fine;
            resources.ApplyResources(this.vRuler, "vRuler");
            this.vRuler.Name = "vRuler";
            this.vRuler.ShowValue = null;
            this.vRuler.RangeMin = 0.0;
            this.vRuler.RangeMax = 0.0;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.HorizontalImageScroll);
            this.Controls.Add(this.VerticalImageScroll);
            this.Name = "LightDistributionProperties";
            this.MouseUp += new MouseEventHandler(this.LightDistributionProperties_MouseUp);
            this.Resize += new EventHandler(this.LightDistributionProperties_Resize);
            ((ISupportInitialize) this.VerticalImageScroll).EndInit();
            ((ISupportInitialize) this.HorizontalImageScroll).EndInit();
            ((ISupportInitialize) this.m_intensityImage).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ClientPanel.ResumeLayout(false);
            this.IlluminanceParamsPanel.ResumeLayout(false);
            this.IlluminanceParamsPanel.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize) this.m_sldRotz).EndInit();
            ((ISupportInitialize) this.m_sldRoty).EndInit();
            ((ISupportInitialize) this.m_sldRotx).EndInit();
            this.IntensityParamsPanel.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize) this.ultraFlowLayoutManager1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
