using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SelbeZo.Data;
using A;

namespace SelbeZo.UI
{
    // The names MainPanel uses for the view and its model. Each hands on to the core: the node
    // tables and calculation planes of A.PP, the facade luminaires (A.OS), the facade background
    // that holds the plan scale (A.DC) and the image engine (A.ZM.VJ, luminance through A.AC).

    /// <summary>
    /// Presenter.Current: what the view asks of the project, and the view's own events.
    /// </summary>
    internal sealed class Presenter
    {
        private static Presenter current;
        private readonly Dictionary<OS, ScenePlacement> placements = new Dictionary<OS, ScenePlacement>();
        private readonly Dictionary<int, bool> editedRooms = new Dictionary<int, bool>();
        private PP attached;

        public static Presenter Current
        {
            get
            {
                if (current == null)
                {
                    current = new Presenter();
                }
                current.Attach();
                return current;
            }
        }

        public event EventHandler<CS> NodeChanged;
        public event EventHandler<CS> CalculationAreaSelected;
        public event EventHandler<CS> RoomRegionEditRequested;
        public event EventHandler<CS> NodeRenamed;
        public event EventHandler<NodeRefreshEventArgs> NodeRefreshed;
        public event EventHandler<CS> NodeUpdated;
        public event EventHandler<CS> SceneChanged;
        public event EventHandler RegionEditApplied;
        public event EventHandler RegionEditCancelled;
        public event EventHandler LuminancePickingStarted;
        public event EventHandler LuminancePickingEnded;
        public event EventHandler MeasuringStarted;
        public event EventHandler MeasuringEnded;

        /// <summary>
        /// Hands the project's renames, plane results, measuring tape mode (HI/EI: IJ, AJ),
        /// luminance picking (RI/WI: CJ, SJ) and room outline edits (US: XJ) on to the view's events.
        /// </summary>
        private void Attach()
        {
            PP project = PP.JM;
            if (attached == project)
            {
                return;
            }
            attached = project;
            placements.Clear();
            project.DP += delegate(object sender, CS e) { Raise(NodeRenamed, e); };
            project.FJ += delegate(object sender, CS e) { if (NodeRefreshed != null) NodeRefreshed(this, new NodeRefreshEventArgs(e.P)); };
            project.IJ += delegate(object sender, EventArgs e) { Raise(MeasuringStarted); };
            project.AJ += delegate(object sender, EventArgs e) { Raise(MeasuringEnded); };
            project.CJ += delegate(object sender, EventArgs e) { Raise(LuminancePickingStarted); };
            project.SJ += delegate(object sender, EventArgs e) { Raise(LuminancePickingEnded); };
            project.XJ += delegate(object sender, CS e) { Raise(RoomRegionEditRequested, e); };
        }

        // Views of closed or never shown windows stay subscribed (MainPanel never unsubscribes);
        // they are passed over.
        private void Raise(EventHandler<CS> handler, CS e)
        {
            if (handler != null)
            {
                foreach (EventHandler<CS> target in handler.GetInvocationList())
                {
                    if (Reaches(target))
                    {
                        target(this, e);
                    }
                }
            }
        }

        private static bool Reaches(Delegate target)
        {
            Control view = target.Target as Control;
            return view == null || !view.IsDisposed && view.IsHandleCreated;
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                foreach (EventHandler target in handler.GetInvocationList())
                {
                    if (Reaches(target))
                    {
                        target(this, EventArgs.Empty);
                    }
                }
            }
        }

        public int GetAncestorId(int nodeId, NodeType type) { return PP.JM.CM(nodeId, type); }
        public NodeType GetNodeType(int nodeId) { return PP.JM.LM(nodeId); }
        public UC GetScene(int nodeId) { return PP.JM.KM(nodeId); }
        public KL GetNodeInfo(int nodeId) { return PP.JM.XM(nodeId); }
        public bool HasResults { get { return PP.JM.XT; } }
        /// <summary>The scene the core shows (the last scene selected).</summary>
        public int ActiveSceneId { get { return PP.JM.GI(); } }

        /// <summary>A dynamic scene's timeline, null for any other node.</summary>
        public object GetAnimation(int nodeId) { return PP.JM.LM(nodeId) == NodeType.DynamicScene ? PP.JM.BM(nodeId) : null; }

        public SceneItem GetSceneItem(int nodeId) { return PP.JM.XM(nodeId) == null ? null : new SceneItem(nodeId); }

        public object GetNode(int nodeId)
        {
            if (PP.JM.LM(nodeId) == NodeType.LuminaireGroup)
            {
                return new NodeGroup(nodeId);
            }
            return PP.JM.XM(nodeId);
        }

        public Room GetRoom(int roomId)
        {
            W settings = PP.JM.AM(roomId);
            if (settings == null)
            {
                return null;
            }
            bool editing;
            editedRooms.TryGetValue(roomId, out editing);
            return new Room(roomId, settings, editing);
        }

        public CalculationArea GetCalculationArea(int planeId)
        {
            LS plane = PP.JM.NM(planeId);
            return plane == null ? null : new CalculationArea(planeId, plane);
        }

        public CalculationArea GetDefaultCalculationArea(int roomId)
        {
            List<KL> planes = PP.JM.SM(roomId, NodeType.CalculationPlane);
            return planes.Count == 0 ? null : new CalculationArea(planes[0].W, PP.JM.NM(planes[0].W));
        }

        public void CalculateArea(int planeId) { PP.JM.GS(planeId); }

        /// <summary>The facade background that holds the plan scale of the facade of a node.</summary>
        public Plan GetPlan(int nodeId)
        {
            int facadeId = PP.JM.CM(nodeId, NodeType.Facade);
            if (facadeId <= 0)
            {
                return null;
            }
            foreach (KL node in PP.JM.SM(facadeId, NodeType.FacadeBackground))
            {
                DC background = PP.JM.QM(node.W);
                if (background != null)
                {
                    return new Plan(background);
                }
            }
            return null;
        }

        /// <summary>The placement of a facade luminaire, the same object for the same luminaire.</summary>
        public ScenePlacement GetPlacement(int nodeId)
        {
            return GetPlacement(PP.JM.EM(nodeId));
        }

        internal ScenePlacement GetPlacement(OS luminaire)
        {
            if (luminaire == null)
            {
                return null;
            }
            ScenePlacement placement;
            if (!placements.TryGetValue(luminaire, out placement))
            {
                placement = new ScenePlacement(luminaire);
                placements[luminaire] = placement;
            }
            return placement;
        }

        public void ArrangeMembers(ScenePlacement member, PointF start, PointF end, int count)
        {
            if (member != null && member.Luminaire != null)
            {
                PP.JM.UI(member.Luminaire, start, end, count);
            }
        }

        public void SelectRoomForEditing(int roomId)
        {
            if (roomId > 0)
            {
                // The core gives an unset outline the whole image and raises XJ.
                PP.JM.US(roomId);
            }
        }

        public void SetRoomEditState(bool edited, int roomId) { editedRooms[roomId] = edited; }

        /// <summary>The room's outline was written: its mask is made again (raising
        /// RegionEditApplied here made the view's handler call itself without end).</summary>
        public void ApplyRoomRegion(int roomId)
        {
            PP.JM.FI(roomId);
            Raise(NodeChanged, new CS(roomId));
        }

        /// <summary>Ends a region edit and keeps the edited outline.</summary>
        public void ApplyRegionEdit() { Raise(RegionEditApplied); }

        /// <summary>A change made in the view; a scale set with the tape also ends tape mode.</summary>
        public void NotifyChanged()
        {
            if (PP.JM.IsInMeasurementTapeMode)
            {
                PP.JM.EI();
            }
            Raise(NodeChanged, new CS(PP.JM.GI()));
        }

        public void NotifySceneChanged() { Raise(SceneChanged, new CS(PP.JM.GI())); }
        public void CancelRegionEdit() { Raise(RegionEditCancelled); }
        public void StartLuminancePicking() { PP.JM.RI(); }
        public void EndLuminancePicking() { PP.JM.WI(); }
    }

    /// <summary>
    /// ResultRenderer.Current: the image engine's view of the active scene, fitted into a fixed
    /// size when asked.
    /// </summary>
    internal sealed class ResultRenderer
    {
        private static readonly ResultRenderer current = new ResultRenderer();
        private Size lastSize = Size.Empty;
        private ZM.Engine engine;
        private bool rendering;
        private CC lights;

        public static ResultRenderer Current { get { return current; } }

        public bool UseFixedSize { get; set; }
        public int FixedWidth { get; set; }
        public int FixedHeight { get; set; }
        /// <summary>Set while a frame of a recording is rendered at the video's size.</summary>
        public bool PadToFixedSize { get; set; }
        private bool planView;

        /// <summary>The plan (the facade background) is shown while the measuring tape is out.</summary>
        public bool IsPlanView { get { return planView || PP.JM.IsInMeasurementTapeMode; } set { planView = value; } }
        public bool IsOverview { get; set; }

        /// <summary>The size of the view's image: the last render, or the active room's image.</summary>
        public ResultInfo GetResult(int index)
        {
            Size size = lastSize;
            if (size.IsEmpty)
            {
                W room = PP.JM.AM(PP.JM.CM(PP.JM.GI(), NodeType.Room));
                if (room != null)
                {
                    size = room.UP;
                }
            }
            return new ResultInfo(size.IsEmpty ? new Size(1, 1) : size);
        }

        /// <summary>
        /// A change of the engine's selection or mode (its event O) shows the view again; the
        /// event the composition itself raises is not passed on.
        /// </summary>
        private void Attach()
        {
            if (engine != ZM.VJ)
            {
                engine = ZM.VJ;
                engine.O += delegate(object sender, EventArgs e) { if (!rendering) Controller.Current.OnViewChanged(); };
            }
            if (lights != CC.RP)
            {
                // A light or a scene changed in the core (A.CC: T, O) shows the view again.
                lights = CC.RP;
                CC.RP.T += delegate(object sender, CL e) { if (!rendering) Controller.Current.OnViewChanged(); };
                CC.RP.O += delegate(object sender, DL e) { if (!rendering) Controller.Current.OnViewChanged(); };
            }
        }

        public Bitmap Render(int index)
        {
            Attach();
            Bitmap image;
            rendering = true;
            try
            {
                image = ZM.VJ.JM(index);
            }
            finally
            {
                rendering = false;
            }
            if (image == null)
            {
                return null;
            }
            lastSize = image.Size;
            if (!UseFixedSize || FixedWidth <= 0 || FixedHeight <= 0)
            {
                return image;
            }
            // The result is scaled down (never up) to fit. The view's picture box centres it itself
            // and draws regions on it from its corner; a recorded frame is centred in the full size.
            float zoom = Math.Min(1f, Math.Min(FixedWidth / (float)image.Width, FixedHeight / (float)image.Height));
            float width = image.Width * zoom, height = image.Height * zoom;
            Bitmap fitted = PadToFixedSize ? new Bitmap(FixedWidth, FixedHeight) : new Bitmap(Math.Max(1, (int)width), Math.Max(1, (int)height));
            using (Graphics graphics = Graphics.FromImage(fitted))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                graphics.DrawImage(image, (fitted.Width - width) / 2f, (fitted.Height - height) / 2f, width, height);
            }
            image.Dispose();
            return fitted;
        }

        public Bitmap Render(int index, int nodeId) { return Render(index); }

        public void Clear(int index) { lastSize = Size.Empty; }

        /// <summary>
        /// Writes the luminance (value) image, scaled by factor: a .bmp or .jpg as a picture whose 8-bit
        /// levels are the scaled values (the HDR library's linear map of 0..255), any other name as an RGBE file.
        /// </summary>
        public void ExportResult(string fileName, int index, float factor)
        {
            MX values = ZM.VJ.OJ(index);
            if (values == null)
            {
                return;
            }
            HdrUtil.ImageSetExposureHdr(values.JP, factor);
            string format = System.IO.Path.GetExtension(fileName).ToLowerInvariant();
            if (format == ".bmp" || format == ".jpg")
            {
                HdrUtil.SetControlParamI(0x1000, 0x2000);
                HdrUtil.SetControlParamI(0x1008, 0);
                HdrUtil.SetControlParamF(0x1105, 0f);
                HdrUtil.SetControlParamF(0x1106, 255f);
                using (Bitmap picture = ZM.Engine.Pipeline(new int[] { values.JP }, new Size(HdrUtil.GetWidthHdr(values.JP), HdrUtil.GetHeightHdr(values.JP))))
                {
                    ZM.VJ.CX(picture, fileName, format);
                }
            }
            else
            {
                HdrUtil.SaveRgbe(fileName, values.JP);
            }
            HdrUtil.ImageSetExposureHdr(values.JP, 1f);
        }

        public void SaveImage(Bitmap image, string fileName) { ZM.VJ.CX(image, fileName, System.IO.Path.GetExtension(fileName)); }
    }

    internal sealed class ResultInfo
    {
        public ResultInfo(Size size) { ImageSize = size; }
        public Size ImageSize { get; private set; }
    }

    /// <summary>Controller.Current: recalculation requests of the view.</summary>
    internal sealed class Controller
    {
        private static readonly Controller current = new Controller();
        public static Controller Current { get { return current; } }

        public event EventHandler<NodeRefreshEventArgs> ResultChanged;
        public event EventHandler<ResultEventArgs> ResultAdded;
        public event EventHandler<ResultEventArgs> ResultRemoved;

        public void Recalculate(int nodeId)
        {
            PP.JM.ES(nodeId);
            if (ResultChanged != null)
            {
                ResultChanged(this, new NodeRefreshEventArgs(nodeId));
            }
        }

        internal void OnViewChanged() { if (ResultChanged != null) ResultChanged(this, new NodeRefreshEventArgs(-1)); }
    }

    internal sealed class NodeRefreshEventArgs : EventArgs
    {
        public NodeRefreshEventArgs(int nodeId) { NodeId = nodeId; }
        public int NodeId { get; private set; }
    }

    internal sealed class ResultEventArgs : EventArgs
    {
    }

    /// <summary>The placement of a facade luminaire (A.OS) in the view, in image pixels.</summary>
    public sealed class ScenePlacement
    {
        private readonly OS luminaire;
        private PointF position;
        private PointF start;
        private float rotation;

        /// <summary>A placement of no luminaire (the drop preview).</summary>
        public ScenePlacement(int nodeId)
        {
            luminaire = nodeId > 0 ? PP.JM.EM(nodeId) : null;
        }

        internal ScenePlacement(OS luminaire)
        {
            this.luminaire = luminaire;
        }

        internal OS Luminaire { get { return luminaire; } }

        public PointF Position
        {
            get { return luminaire != null ? luminaire.IX : position; }
            set { if (luminaire != null) luminaire.IX = value; else position = value; }
        }

        public PointF PixelPosition
        {
            get { return luminaire != null ? luminaire.RX : position; }
            set { if (luminaire != null) luminaire.RX = value; else position = value; }
        }

        public double X
        {
            get { return Position.X; }
            set { Position = new PointF((float)value, Position.Y); }
        }

        public double Y
        {
            get { return Position.Y; }
            set { Position = new PointF(Position.X, (float)value); }
        }

        public float Rotation
        {
            get { return luminaire != null ? luminaire.CX : rotation; }
            set { if (luminaire != null) luminaire.CX = value; else rotation = value; }
        }

        public PointF StartPosition { get { return luminaire != null ? luminaire.RememberedTranslation : start; } }

        public void StoreStartPosition()
        {
            if (luminaire != null)
            {
                luminaire.AX();
            }
            else
            {
                start = position;
            }
        }

        /// <summary>Re-renders the luminaire's light at its new place.</summary>
        public void ApplyPosition()
        {
            if (luminaire != null)
            {
                luminaire.JX();
            }
        }

        public bool HitTest(int x, int y)
        {
            return luminaire != null ? luminaire.HX(x, y) : Math.Abs(x - position.X) < 15f && Math.Abs(y - position.Y) < 15f;
        }
    }

    /// <summary>A calculation plane (A.LS): its region and the minimum, mean and maximum of PP.GS.</summary>
    internal sealed class CalculationArea
    {
        private readonly int id;
        private readonly LS plane;

        public CalculationArea(int id, LS plane) { this.id = id; this.plane = plane; }

        public int Id { get { return id; } }

        public IM Region { get { return plane.FP; } }
        public bool IsCalculated { get { return plane.MP; } }
        public float Minimum { get { return plane.AP; } }
        public float Average { get { return plane.RP; } }
        public float Maximum { get { return plane.TP; } }
        public float Reflectance { get { return plane.PP; } }
    }

    /// <summary>The plan of a facade: its background (A.DC), whose scale is metres per pixel.</summary>
    internal sealed class Plan
    {
        private readonly DC background;

        public Plan(DC background) { this.background = background; }

        public double Scale { get { return background.RM; } set { background.RM = value; } }
    }

    /// <summary>A luminaire group and the ids of its members.</summary>
    internal sealed class NodeGroup
    {
        private readonly int id;

        public NodeGroup(int id) { this.id = id; }

        public IEnumerable<int> ChildIds
        {
            get
            {
                foreach (KL child in PP.JM.DM(id))
                {
                    yield return child.W;
                }
            }
        }
    }

    /// <summary>AppEnvironment.Current: the program settings the view reads (A.HD).</summary>
    internal sealed class AppEnvironment
    {
        private static readonly AppEnvironment current = new AppEnvironment();
        private readonly ViewSettings settings = new ViewSettings();

        public static AppEnvironment Current { get { return current; } }

        public ViewSettings Settings { get { return settings; } }

        public event EventHandler<SettingChangedEventArgs> SettingChanged;

        internal void OnSettingChanged(SettingType setting)
        {
            if (SettingChanged != null)
            {
                SettingChanged(this, new SettingChangedEventArgs(setting));
            }
        }

        internal sealed class ViewSettings
        {
            public bool ShowStatistics { get; set; } = true;
            public bool ReduceToLighting { get; set; }
            public string ExportFormat { get; set; }
            public CopyMode CopyMode { get { return HD.W.H.CM; } set { HD.W.H.CM = value; } }
        }
    }

    /// <summary>Luminance at a pixel of the last composed view.</summary>
    internal static class LuminanceMap
    {
        public static float GetValue(int x, int y)
        {
            MX values = ZM.VJ.OJ(0);
            return values == null ? 0f : HdrUtil.GetPixelLuminanceHdr(values.JP, x, y);
        }
    }

    internal static class PhotometricQuantity
    {
        public const LightingValueOption Illuminance = LightingValueOption.Illuminance;
        public const LightingValueOption Luminance = LightingValueOption.Luminance;
    }

    /// <summary>Texts of the view.</summary>
    internal static class VLStrings
    {
        public const string FailedToDownload = "Failed to download {0}.";
        public const string Error = "Error";
        public const string RemoveAreaPoint = "Remove area point";
        public const string AddAreaPoint = "Add area point";
        public const string Results = "Results";
        public const string AverageIlluminance = "Average illuminance";
        public const string Minimum = "Minimum";
        public const string Maximum = "Maximum";
        public const string AverageLuminance = "Average luminance";
        public const string NoDataAvailable = "No data available.";
        public const string RemoveRoomPoint = "Remove room point";
        public const string AddRoomPoint = "Add room point";
        public const string ClickStartPoint = "Click the start point.";
        public const string Unit = "m";
        public const string EditRoomOutline = "Edit room outline";
        public const string ApplyOutline = "Apply outline";
        public const string CancelOutline = "Cancel outline";
        public const string Fullscreen = "Full screen";
    }

    /// <summary>The export dialog's filter and its image formats.</summary>
    internal static class VLActions
    {
        public const string Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp|TIFF (*.tif)|*.tif|GIF (*.gif)|*.gif|Radiance (*.hdr)|*.hdr|Portable float map (*.pfm)|*.pfm";
        public const string FormatValue0 = "png";
        public const string FormatValue1 = "jpg";
        public const string FormatValue2 = "bmp";
        public const string FormatValue3 = "tif";
        public const string FormatValue4 = "gif";
        public const string FormatValue5 = "hdr";
        public const string FormatValue6 = "pfm";
    }

    internal static class DialogFilters
    {
        public static Dictionary<string, int> FilterIndexByType { get; set; }
    }

    internal static class DebugHelper
    {
        public static bool IsDebugEnabled(MainForm form) { return false; }
    }

    /// <summary>Turns an exported RGBE luminance file into the plain float map the export offers.</summary>
    internal static class TifToPtfResult
    {
        public static void Convert(string source, string target)
        {
            int id = HdrUtil.LoadRgbe(source);
            if (id < 0)
            {
                return;
            }
            try
            {
                int width = HdrUtil.GetWidthHdr(id), height = HdrUtil.GetHeightHdr(id);
                using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(System.IO.File.Create(target)))
                {
                    writer.Write(System.Text.Encoding.ASCII.GetBytes("Pf\n" + width + " " + height + "\n-1.0\n"));
                    for (int y = height - 1; y >= 0; y--)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            writer.Write(HdrUtil.GetPixelLuminanceHdr(id, x, y));
                        }
                    }
                }
            }
            finally
            {
                HdrUtil.DeleteHdr(new int[] { id }, 1);
            }
        }
    }

    /// <summary>The view's timing log.</summary>
    internal sealed class Log
    {
        private static readonly Log defaultLog = new Log();
        private readonly List<string> entries = new List<string>();

        public static Log Default { get { return defaultLog; } }

        public void Write(string text)
        {
            lock (entries)
            {
                entries.Add(text);
                if (entries.Count > 500)
                {
                    entries.RemoveAt(0);
                }
            }
        }

        public static List<string> GetEntries(Log log)
        {
            lock (log.entries)
            {
                return new List<string>(log.entries);
            }
        }
    }

    /// <summary>
    /// The picture box of the view: draws its image (already fitted by the renderer) and then
    /// the overlay (regions, placements, tape).
    /// </summary>
    public class MainViewport : Control
    {
        private Image image;

        public MainViewport()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            ZoomScale = 1f;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; NeedsRedraw = true; Invalidate(); }
        }

        public float ZoomScale { get; set; }
        public bool NeedsRedraw { get; set; }
        public PaintEventHandler OverlayPaint { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            Image shown = image;
            if (shown != null)
            {
                e.Graphics.DrawImage(shown, (Width - shown.Width) / 2, (Height - shown.Height) / 2, shown.Width, shown.Height);
            }
            NeedsRedraw = false;
            if (OverlayPaint != null)
            {
                OverlayPaint(this, e);
            }
            base.OnPaint(e);
        }
    }
}
