// The information panel's own names for the project (CoreAdaptor, RoomResults, ...): each hands
// on to the core's node tables and events (A.PP), settings (A.HD, A.GC), contacts (A.GJ) and
// energy calculation (A.FI).
global using IntDataChanged = A.CS;
global using IntDeletedMultipleEventArgs = A.SS;
global using ContactInfo = A.GJ;
global using InfoPanelScrollPanel = A.PM;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using SelbeZo.Data;

namespace A
{
    public sealed partial class CS
    {
        public int TheId { get { return P; } }
    }

    public sealed partial class SS
    {
        public IEnumerable<int> Ids { get { return J; } }
    }

    /// <summary>ContactInfo: a contact of the project (ZL.JP planner, ZL.MP customer).</summary>
    public sealed partial class GJ
    {
        public string Company { get { return Office; } }
        public string City { get { return string.Empty; } }
        public string Email { get { return EMail; } }
    }
}

namespace SelbeZo.UI
{
    internal sealed partial class Node
    {
        public const int INVALID_NODE_ID = 0;

        public string Description { get { return this.node.K; } }
    }

    /// <summary>CoreAdaptor.Instance: the node tables and their events (A.PP).</summary>
    internal sealed class CoreAdaptor
    {
        public static readonly CoreAdaptor Instance = new CoreAdaptor();

        public event EventHandler<A.CS> NodeAdded { add { A.PP.JM.MP += value; } remove { A.PP.JM.MP -= value; } }
        public event EventHandler<A.CS> NodeChanged { add { A.PP.JM.DP += value; } remove { A.PP.JM.DP -= value; } }
        public event EventHandler<A.SS> NodesDeleted { add { A.PP.JM.LP += value; } remove { A.PP.JM.LP -= value; } }
        public event EventHandler<EventArgs> ProjectOpened { add { A.PP.JM.RJ += value; } remove { A.PP.JM.RJ -= value; } }
        public event EventHandler<A.CS> RoomChanged { add { A.PP.JM.WJ += value; } remove { A.PP.JM.WJ -= value; } }
        public event EventHandler<EventArgs> ProjectDataChanged { add { A.PP.JM.TJ += value; } remove { A.PP.JM.TJ -= value; } }
        /// <summary>The node selected in the tree (A.PP's MJ, raised by its selection KS).</summary>
        public event EventHandler<A.CS> SelectedNodeIdChanged { add { A.PP.JM.MJ += value; } remove { A.PP.JM.MJ -= value; } }

        public ProjectData ProjectData { get { return ProjectData.Instance; } }

        public Node GetNode(int id) { return Node.Find(id); }
        public NodeType GetNodeType(int id) { return A.PP.JM.LM(id); }
        public int GetParentOfType(int id, NodeType type) { return A.PP.JM.CM(id, type); }
        public RoomData GetRoomData(int roomId) { return new RoomData(roomId); }

        /// <summary>The nodes of the type below the node (the whole project for INVALID_NODE_ID).</summary>
        public List<Node> GetNodesOfType(int parentId, NodeType type)
        {
            return A.PP.JM.SM(parentId, type).ConvertAll(n => Node.Find(n.W));
        }
    }

    internal sealed partial class ProjectData
    {
        public A.GJ Customer { get { return A.PP.JM.IM.MP; } }
        public A.GJ Planner { get { return A.PP.JM.IM.JP; } }
        public CalculationSettingsData CalculationSettings { get { return new CalculationSettingsData(); } }

        internal sealed class CalculationSettingsData
        {
            public float GridSpacing { get { return (float)A.HD.Instance.Settings.GridCellSize; } }
        }
    }

    /// <summary>SettingsManager.Instance: the program settings (A.HD) the information panel shows.</summary>
    internal sealed class SettingsManager
    {
        public static readonly SettingsManager Instance = new SettingsManager();

        public Settings Settings { get { return new Settings(); } }

        public event EventHandler<SettingChangedEventArgs> SettingChanged
        {
            add { A.HD.Instance.DataChanged += (s, e) => value(s, new SettingChangedEventArgs(SettingType.InformationElements)); }
            remove { }
        }
    }

    internal sealed class Settings
    {
        public InformationSettings InformationElements { get { return A.HD.Instance.Settings.ExportInformation; } }
        /// <summary>The height of the active room's working surface.</summary>
        public float WorkPlaneHeight { get { A.W room = A.PP.JM.ZI(); return room == null ? 0f : room.HJ.K; } }
        public string LengthUnit { get { return "m"; } }
        public string GridUnit { get { return A.HD.Instance.Settings.GridScalesInUnit; } }
    }

    /// <summary>RoomResults: the power of a scene from the energy calculation (A.FI).</summary>
    internal sealed class RoomResults
    {
        public enum ResultKind { Illuminance }

        private readonly int nodeId;

        public RoomResults(int nodeId)
        {
            this.nodeId = nodeId;
        }

        /// <summary>In kW.</summary>
        public double GetTotalPower() { return Math.Max(0d, new A.FI(nodeId).NominalPower()) / 1000d; }

        /// <summary>In kW per square metre of the room.</summary>
        public double GetSpecificPower()
        {
            float area = new RoomData(A.PP.JM.CM(nodeId, NodeType.Room)).Area;
            return area > 0f ? GetTotalPower() / area : 0d;
        }

        /// <summary>The core keeps no illuminance results for a scene (the images hold them).</summary>
        public double GetAverage(ResultKind kind) { return 0d; }
        public double GetMinimum(ResultKind kind) { return 0d; }
        public double GetUniformity(ResultKind kind) { return 0d; }
    }

    internal sealed class ResourceManager
    {
        public static readonly ResourceManager Instance = new ResourceManager();
        public string GetString(string key) { return A.JS.GetLocalizedText(key); }
        public void ApplyResources(Control control) { A.JS.LocalizeControl(control); }
    }

    internal static class DesignModeHelper
    {
        public static bool IsDesignMode() { return A.F.L(); }
    }

    internal static class ToolbarResourceHelper
    {
        public static void ApplyResources(Control control, UltraToolbarsManager toolbars) { A.JS.LocalizeToolsCaptions(control, toolbars); }
    }

    internal static class InformationPanelNames
    {
        /// <summary>The name the main form uses for relocalising the panel.</summary>
        public static void NJ(this InformationPanel panel) { panel.UpdateLanguageSpecificList(); }

        /// <summary>The name the main form uses for showing a node's information.</summary>
        public static void SetScene(this InformationPanel panel, int nodeId) { panel.SetSelectedNodeId(nodeId); }
    }
}
