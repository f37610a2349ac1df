// The ELI/LENI panels' own names for the project (EliLeniProperties, EliEvaluationPanel,
// ConditionsProperties, LeniProperties, EliLeniStampPanel): each hands on to the core's node
// tables (A.PP), settings (A.HD) and localiser (A.JS); the rest has no counterpart in the core.
global using HEventArgs = A.CS;
global using ObjectChangedEventArgs = A.CS;
global using PanelManager = A.PM;
global using PropertiesMgt = A.PM;
global using Smoother = A.PM;
global using PreviewManager = A.PM;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelbeZo.Data;

namespace A
{
    public sealed partial class CS
    {
        public int ID { get { return P; } }
    }

    /// <summary>AbstractProject.ActiveProject (EliLeniStampPanel).</summary>
    internal sealed partial class PP
    {
        public event EventHandler<CS> ObjectBeforeChange { add { XP += value; } remove { XP -= value; } }
        public event EventHandler<CS> ObjectAdded { add { MP += value; } remove { MP -= value; } }
        public event EventHandler<EventArgs> ProjectLoaded { add { RJ += value; } remove { RJ -= value; } }
        public int GetNodeID(int id, NodeType type) { return CM(id, type); }
    }

    /// <summary>ApplicationConfig.sInstance: a change of the settings.</summary>
    public sealed partial class HD
    {
        public event EventHandler<DJ> MeasurementSystemChanged { add { DataChanged += value; } remove { DataChanged -= value; } }
        public event EventHandler<DJ> ApplicationColorChanged { add { DataChanged += value; } remove { DataChanged -= value; } }
    }

    /// <summary>The scroll managers of the panels under their own member names.</summary>
    public sealed partial class PM
    {
        public int Step { get; set; }
        public int WidthMax { get { return FixedPanelWidth; } set { FixedPanelWidth = value; } }
        public int MinHeight { get { return FixedPanelHeight; } set { FixedPanelHeight = value; } }
        public int Width { get { return FixedPanelWidth; } set { FixedPanelWidth = value; } }
        public int Height { get { return FixedPanelHeight; } set { FixedPanelHeight = value; } }
        public void UpdateArea(int margin) { FitHeightToContent(margin); }
        public void InitPadding(int margin, bool visibleOnly) { FitHeightToContent(margin, visibleOnly); }
        public void SetMargin(int margin, bool visibleOnly) { FitHeightToContent(margin, visibleOnly); }
    }
}

namespace SelbeZo.Data
{
    /// <summary>The ELI/LENI condition of a room: one link per luminaire of the room.</summary>
    public class Cond
    {
        public List<LeniLink> leni_link = new List<LeniLink>();
    }

    /// <summary>A luminaire's ELI/LENI setting in a room.</summary>
    public class LeniLink
    {
        public int leni_id;
        public float color;
        public float[] values = new float[3];
        public bool check;
    }

    /// <summary>A calculated LENI result; none is kept, so rows are always editable.</summary>
    public class Leni
    {
    }

    /// <summary>The value ranges of a luminaire's channels.</summary>
    public class LeniDef
    {
        public LuminaireType leni_type;
        public Channel[] chan = { new Channel() };

        public class Channel
        {
            public float min_val, max_val = 360f, val1, val2, val3;
            public float min_val1, max_val1 = 1f, min_val2, max_val2 = 1f, min_val3, max_val3 = 1f;
        }
    }

    public static class Database
    {
        public static readonly LeniStore DatabaseManager = new LeniStore();
    }

    /// <summary>Keeps the ELI/LENI links of the rooms, which the core does not hold.</summary>
    public class LeniStore
    {
        private readonly Dictionary<int, Cond> conds = new Dictionary<int, Cond>();

        public event EventHandler<SelbeZo.UI.DatabaseEventArgs> RoomWidthChanged;
        public event EventHandler<SelbeZo.UI.DatabaseEventArgs> RoomHeightChanged;
        public event EventHandler<SelbeZo.UI.DatabaseEventArgs> LeniLinkModified;

        /// <summary>The room's condition with one link per luminaire now in the room.</summary>
        public Cond Cond(int roomId)
        {
            if (A.PP.JM.LM(roomId) != NodeType.Room)
                return null;
            Cond cond;
            if (!conds.TryGetValue(roomId, out cond))
                conds[roomId] = cond = new Cond();
            List<A.KL> luminaires = A.PP.JM.SM(roomId, NodeType.SingleLuminaire);
            cond.leni_link.RemoveAll(l => !luminaires.Exists(n => n.W == l.leni_id));
            foreach (A.KL node in luminaires)
                if (!cond.leni_link.Exists(l => l.leni_id == node.W))
                    cond.leni_link.Add(new LeniLink { leni_id = node.W, check = true });
            return cond;
        }

        public void CondChangeLeniGroupValue(int roomId, int leniId, object color)
        {
            Change(roomId, leniId, l => l.color = Convert.ToSingle(color));
        }

        public void CondChangeLeniGroupValue(int roomId, int leniId, int index, object value)
        {
            Change(roomId, leniId, l => l.values[index] = Convert.ToSingle(value));
        }

        public void CondToggleLeniGroupCheck(int roomId, int leniId, bool check)
        {
            Change(roomId, leniId, l => l.check = check);
        }

        private void Change(int roomId, int leniId, Action<LeniLink> change)
        {
            Cond cond = Cond(roomId);
            LeniLink link = cond == null ? null : cond.leni_link.Find(l => l.leni_id == leniId);
            if (link == null)
                return;
            change(link);
            if (LeniLinkModified != null)
                LeniLinkModified(this, new SelbeZo.UI.DatabaseEventArgs(roomId, leniId));
        }
    }
}

namespace SelbeZo.UI
{
    public interface INodeView
    {
    }

    public interface IProperties
    {
    }

    public interface I18nControl
    {
    }

    public class DatabaseEventArgs : EventArgs
    {
        public readonly int nodeid;
        public readonly int strid;

        public DatabaseEventArgs(int nodeid, int strid)
        {
            this.nodeid = nodeid;
            this.strid = strid;
        }
    }

    public class SelectedNodeEventArgs : EventArgs
    {
        public readonly int nodeid;

        public SelectedNodeEventArgs(int nodeid)
        {
            this.nodeid = nodeid;
        }
    }

    /// <summary>Graph.GraphManager: the project's node tables (A.PP) and the rooms' ELI/LENI links.</summary>
    internal static class Graph
    {
        public static readonly Manager GraphManager = new Manager();

        public class Manager
        {
            /// <summary>Nothing selects graph nodes or changes a luminaire's ranges apart from the panels' own calls.</summary>
            public event EventHandler<EventArgs> SelectionChanged { add { } remove { } }
            public event EventHandler<SelectedNodeEventArgs> SelectedNode { add { } remove { } }
            public event EventHandler<SelectedNodeEventArgs> LeniDefChanged { add { } remove { } }

            public Node GetNode(int id) { A.KL node = A.PP.JM.XM(id); return node == null ? null : new Node { Name = node.O }; }
            public int FindNode(int id, NodeType type) { return A.PP.JM.CM(id, type); }
            public Cond GetCond(int roomId) { return Data.Database.DatabaseManager.Cond(roomId); }
            public Leni GetLeni(int id) { return A.PP.JM.XM(id) == null ? null : new Leni(); }
            public LeniDef GetLeniDef(int id) { return A.PP.JM.XM(id) == null ? null : new LeniDef { leni_type = A.PP.JM.GM(id) }; }
            public void InvalidateView() { }
        }

        public class Node
        {
            public string Name;
        }
    }

    /// <summary>Master.DataBase: the node tables (A.PP) and the scenes' ELI/LENI choices.</summary>
    internal static class Master
    {
        public static readonly MasterDataBase DataBase = new MasterDataBase();

        public class MasterDataBase
        {
            public event EventHandler<A.CS> SceneNameChanged { add { A.PP.JM.DP += value; } remove { A.PP.JM.DP -= value; } }
            public event EventHandler<A.CS> SceneSelectionChanged;

            public A.KL Node(int id) { return A.PP.JM.XM(id); }
            public SceneData Scene(int id) { return SceneData.Of(id); }
            public List<SceneItem> Scenes(int roomId, NodeType type) { return A.PP.JM.SM(roomId, type).ConvertAll(n => new SceneItem(n.W)); }
            public bool HasFocusCheckBoxScene(int id) { return A.PP.JM.LM(id) == NodeType.StaticScene; }
            public bool HasDiffusionCheckBoxScene(int id) { return A.PP.JM.LM(id) == NodeType.StaticScene; }
            public void SetStaticSceneFocus(int id, bool value) { Set(id, value, true); }
            public void SetStaticSceneDiffusion(int id, bool value) { Set(id, value, false); }

            /// <summary>One scene of a room carries each flag: setting it clears the others.</summary>
            private void Set(int id, bool value, bool focus)
            {
                SceneData scene = SceneData.Of(id);
                if (scene == null)
                    return;
                int room = A.PP.JM.CM(id, NodeType.Room);
                if (value)
                    foreach (A.KL node in A.PP.JM.SM(room, A.PP.JM.LM(id)))
                    {
                        SceneData other = SceneData.Of(node.W);
                        if (other != null) { if (focus) other.EliLeni.IsFocus = false; else other.EliLeni.IsDiffusion = false; }
                    }
                if (focus) scene.EliLeni.IsFocus = value; else scene.EliLeni.IsDiffusion = value;
                if (SceneSelectionChanged != null)
                    SceneSelectionChanged(this, new A.CS(id));
            }
        }
    }

    internal static class UAttribute
    {
        public enum STRING { ELI_LENI_ROOM_PROPERTIES, ELI_LENI_STATIC_SCENE_PROPERTIES }

        public static string ScreenString(int id)
        {
            return A.JS.GetLocalizedText(((STRING)id).ToString());
        }
    }

    /// <summary>The button backgrounds are not in the tree: blank images.</summary>
    internal static class NormalButtonImage
    {
        public static Image Create() { return new Bitmap(16, 16); }
    }

    internal static class HotButtonImage
    {
        public static Image Create() { return new Bitmap(16, 16); }
    }

    /// <summary>The licence stand-in never validates: the build counts as expired.</summary>
    internal static class CommonFunctions
    {
        public static bool IsExpired() { return true; }
    }

    internal static class I18NHelper
    {
        public static void ApplyLanguage(Control control) { A.JS.LocalizeControl(control); }
    }

    /// <summary>Gobo and player devices of the LENI properties: the program drives none.</summary>
    internal sealed class MachineManager
    {
        public static readonly MachineManager MgrInstance = new MachineManager();

        public event EventHandler<EventArgs> GoboMcConnected { add { } remove { } }
        public event EventHandler<ParameterEventArgs> ParameterValueChanged { add { } remove { } }
        public GOBO_MC_OSLight GetGoboMC(int index) { return null; }
        public bool IsPlayerEnabled() { return false; }
        public bool IsGoboEnabled() { return false; }
    }

    internal sealed class GOBO_MC_OSLight
    {
    }

    internal sealed class ParameterEventArgs : EventArgs
    {
    }

    /// <summary>The program never runs as a report generator.</summary>
    internal static class SelbeZoApplication
    {
        public const bool ReportMode = false;
    }

    internal static class AbstractProject
    {
        public static A.PP ActiveProject { get { return A.PP.JM; } }
    }

    internal static class ApplicationConfig
    {
        public static A.HD sInstance { get { return A.HD.Instance; } }
    }

    internal enum ImagingFormat { BMP, JPG, TGA, TIFF }

    /// <summary>The stamp's own store: no model is assigned to a node, images are saved as bitmaps.</summary>
    internal sealed class CurrentProjectStore
    {
        public static readonly CurrentProjectStore sInstance = new CurrentProjectStore();
        public event EventHandler<ProjectNodeAssignedEventArgs> ProjectNodeAssigned { add { } remove { } }
        public readonly Settings SettingsProxy = new Settings();

        public sealed class Settings
        {
            public ImagingFormat ImageFormat = ImagingFormat.BMP;
        }
    }

    internal sealed class ProjectNodeAssignedEventArgs : EventArgs
    {
    }

    internal sealed class SelbeZoResourceManager
    {
        public static readonly SelbeZoResourceManager Instance = new SelbeZoResourceManager();
        public string GetString(string key) { return A.JS.GetLocalizedText(key); }
    }

    /// <summary>The stamp panel's tool images are not in the tree: blank images.</summary>
    internal static class ImgIconStrip
    {
        public static readonly Image SaveBitmap = new Bitmap(32, 32);
        public static readonly Image ImgSave_Small = new Bitmap(16, 16);
        public static readonly Image Printer = new Bitmap(32, 32);
        public static readonly Image Print_Small = new Bitmap(16, 16);
    }

    internal static class GeneralFunc
    {
        /// <summary>The panels are not shared with another program.</summary>
        public static bool SharedControl() { return false; }
    }

    /// <summary>Loc.Instance and ResourcesEx.ResourcesEx (below): the core's localiser (A.JS).</summary>
    internal sealed class Loc
    {
        public static readonly Loc Instance = new Loc();
        public string GetString(string key) { return A.JS.GetLocalizedText(key); }
    }

    namespace ResourcesEx
    {
        internal static class ResourcesEx
        {
            public static void ApplyResources(Control parent, Control control) { A.JS.LocalizeControl(parent, control); }
        }
    }
}

namespace SelbeZo.Utility
{
    /// <summary>The check box images are not in the tree: blank images.</summary>
    internal static class EditorImages
    {
        public static readonly Lazy<Image> CheckedOnSimpleImage = new Lazy<Image>(() => new Bitmap(16, 16));
        public static readonly Lazy<Image> CheckedOnDoubleImage = new Lazy<Image>(() => new Bitmap(16, 16));
    }
}
