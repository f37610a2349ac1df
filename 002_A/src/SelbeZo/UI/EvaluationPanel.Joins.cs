// The evaluation panel's own names for the project (Main.Tree, Main.Settings, Tools, ...): each
// hands on to the core's node tables (A.PP), calculation planes (A.LS) and settings (A.HD).
global using EditorScrollbarHelper = A.PM;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using SelbeZo.Data;

namespace A
{
    public sealed partial class PM
    {
        public int MinWidth { get { return FixedPanelWidth; } set { FixedPanelWidth = value; } }
    }

    /// <summary>The calculation object of the evaluation panel: a scene.</summary>
    public sealed partial class UC
    {
        public float CalculatedImageScaleFactor { get { return LuminanceFactor; } }
    }
}

namespace SelbeZo.UI
{
    internal sealed partial class Node
    {
        public int NodeIndex { get { return ID; } }
    }

    /// <summary>The licence stand-in never validates: the program runs as a demo.</summary>
    internal static class VividDemo
    {
        public static bool IsDemoRun() { return true; }
    }

    internal static class Main
    {
        public static readonly TreeModel Tree = new TreeModel();
        public static readonly SettingsModel Settings = new SettingsModel();
        public static readonly CalculationModel Calculation = new CalculationModel();
        public static readonly ImageModel ImageManager = new ImageModel();

        /// <summary>Main.Tree: the node tables (A.PP) and their events.</summary>
        public sealed class TreeModel
        {
            public event EventHandler<A.CS> renameNode { add { A.PP.JM.DP += value; } remove { A.PP.JM.DP -= value; } }
            public event EventHandler<A.CS> newNodeCreated { add { A.PP.JM.MP += value; } remove { A.PP.JM.MP -= value; } }
            public event EventHandler<A.CS> nodeUpdateStatus { add { A.PP.JM.XP += value; } remove { A.PP.JM.XP -= value; } }
            public event EventHandler<EventArgs> nodeChanged { add { A.PP.JM.TJ += value; } remove { A.PP.JM.TJ -= value; } }
            public event EventHandler<EventArgs> treeReset { add { A.PP.JM.RJ += value; } remove { A.PP.JM.RJ -= value; } }
            /// <summary>The main form hands a selection to the panel (SelectNewCalcObject); the core raises none of these.</summary>
            public event EventHandler<A.CS> newNodeSelected { add { } remove { } }
            public event EventHandler<A.CS> newImageCalculated { add { } remove { } }
            public event EventHandler<A.CS> cloneNode { add { } remove { } }
            public event EventHandler<A.CS> calcProfileSelected { add { } remove { } }

            /// <summary>The licence stand-in never validates, so the calculation module is not licensed.</summary>
            public bool CalcModuleLicensed { get { return false; } }

            public int Root(int id, NodeType type) { return A.PP.JM.CM(id, type); }
            public NodeType NodeType(int id) { return A.PP.JM.LM(id); }
            public Node Node(int id) { return SelbeZo.UI.Node.Find(id); }
            public Room Room(int id) { A.W settings = A.PP.JM.AM(id); return settings == null ? null : new Room(id, settings); }
            public A.UC CalculationObject(int id) { return A.PP.JM.KM(id); }
            public List<Node> Children(int id, NodeType type) { return A.PP.JM.SM(id, type).ConvertAll(n => SelbeZo.UI.Node.Find(n.W)); }
            public EvaluationPanel.CalculationPlane ProfileData(int id) { A.LS plane = A.PP.JM.NM(id); return plane == null ? null : new EvaluationPanel.CalculationPlane(plane); }
            /// <summary>No calculation plane is selected apart from the tree's node.</summary>
            public EvaluationPanel.CalculationPlane SelectedCalculationPlane() { return null; }
            public void ValidateUpdateStatus(int id) { }

            public void SetRoomLightingValueOption(int roomId, LightingValueOption option)
            {
                A.W room = A.PP.JM.AM(roomId);
                if (room != null)
                    room.SJ = option;
            }
        }

        /// <summary>Main.Settings: the program settings (A.HD).</summary>
        public sealed class SettingsModel
        {
            public readonly Values Current = new Values();
            public event EventHandler<SettingsEventArgs> settingsChanged { add { } remove { } }

            public sealed class Values
            {
                public LightingValueOption LightingValueOption { get { return A.HD.Instance.Settings.ExportLightingValue; } }
                /// <summary>All calculation planes are listed.</summary>
                public int ObjectionsFilter { get { return 0; } }
                public CopyMode ImageCopyMode { get { return A.HD.Instance.Settings.CopyMode; } }
            }
        }

        /// <summary>The core calculates on demand (see CalculationManager): these events are never raised.</summary>
        public sealed class CalculationModel
        {
            public event EventHandler<EventArgs> settingsChanged { add { } remove { } }
            public event EventHandler<CalculationEventArgs> imageCalculationStarted { add { } remove { } }
            public event EventHandler<CalculationEventArgs> imageCalculationComplete { add { } remove { } }
        }

        public sealed class ImageModel
        {
            public void SaveImage(Bitmap bitmap) { SelbeZo.ImageExport.Current.SaveAsPng(bitmap); }
        }
    }

    internal static class Tools
    {
        public const string ContextMenuEvaluationPanel = "ContextMenuEvaluationPanel";
        public const string HelpStringPrefix = "Text";
        public const string TitleSeparator = " - ";
        public const string String_EvaluationPanel_Title = "EvaluationPanel.Title";
        public const string String_EvaluationPanel_CopyHeader = "\tAverage\tMinimum\tMaximum\tAverage\tMinimum\tMaximum";
        public const string String_DynamicSceneNotLicensed = "EvaluationPanel.DynamicSceneNotLicensed";
        public const string String_SelbeZo_Arg_NotApplicable = "-";

        public static string Translate(string key) { return A.JS.GetLocalizedText(key); }
        public static void AdjustToolbarsColoring(Control control, UltraToolbarsManager toolbars) { A.JS.LocalizeToolsCaptions(control, toolbars); }
    }

    internal static class Distiller
    {
        public static readonly Texts Localization = new Texts();

        public sealed class Texts
        {
            public string GetString(string controlName, string childName, string propertyName) { return A.JS.GetLocalizedProperty(controlName, childName, propertyName); }
        }
    }
}

namespace SelbeZo.UI
{
    public partial class EvaluationPanel
    {
        /// <summary>MainForm.Dispatch's HighlightCalcVP: the node picked in the tree goes to the panel's handler of a selected calculation plane.</summary>
        internal void HighlightCalcVP(int nodeId) { HandleCalcProfileSelected(this, new A.CS(nodeId)); }
    }

    internal static class EvaluationPanelNames
    {
        /// <summary>The name the main form uses for relocalising the panel.</summary>
        public static void WJ(this EvaluationPanel panel) { panel.ResetFilterControls(); }
    }
}
