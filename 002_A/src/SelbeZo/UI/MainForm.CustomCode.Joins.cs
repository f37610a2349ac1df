// The names MainForm.CustomCode gives to parts of the form, the project and the program that have
// no other name in MainForm's files: each hands on to the one that does the work.
global using VirtualNodeKey = A.PX;
global using CustomData = A.KL;
global using FacadeItem = A.KL;
global using FacadeData = A.W;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using SelbeZo.Data;

// Namespaces MainForm.CustomCode imports from which it uses no name.
namespace I18N { }
namespace SelbeZo.Attributes { }

namespace A
{
    public sealed partial class KL
    {
        public static int RootID { get { return F; } }
        /// <summary>The control groups of the node (a facade's facade control groups).</summary>
        public List<KL> ProjectChildren { get { return PP.JM.SM(W, NodeType.FacadeControlGroup); } }
    }

    public partial class RD
    {
        /// <summary>The group's members.</summary>
        public List<int> Children { get { return D; } }
    }
}

namespace SelbeZo.UI
{
    public partial class MainForm
    {
        // The core checks every membership change on its own (A.PP.CD): nothing to batch or recheck.
        private readonly AllocationChecks allocationChecks = new AllocationChecks();
        // The loupe property grid and two display items that the code hides: this window has none, so these are plain controls.
        private readonly Control loupePropertyGrid = new Control(), displayItem = new Control(), displayItem1 = new Control();
        private FacadeView facadeView;
        private FacadeView virtualFacade => facadeView ?? (facadeView = new FacadeView(mainPanel));

        private void updateFeatures() => DisableTrialOnlyElements();

        // The tree's right-click menus: the keys MainForm.Dispatch and TreePanel.OnUltraTreeMouseDown name per
        // node type, each with the tools of the dispatcher (OpenPrj) that act on that node, and the
        // two tools of this part that act on the tree's target and have no key in the dispatcher.
        private const string ReplaceFileKey = "ReplaceImportFile", ReimportKey = "ReimportFolder";
        private static readonly object[] NodeTools = { 86750, 86789, 17963, 17915, 86902, 86986 };
        private static readonly object[][] TreePopups =
        {
            new object[] { 88928, 86557, 86606, 17915, 86750, 76082 },
            new object[] { 88953, 87658, 87724, 87792, 87868, 87484, 13073, ReimportKey, NodeTools, 86448 },
            new object[] { 88972, 86696, 17915 },
            new object[] { 89031, 13073, 87074, 87152, 87254, 87380, 88777, 17915 },
            new object[] { 89076, ReplaceFileKey, 76544, 86750, 86789, 86986 },
            new object[] { 89147, 88682, 88777, 88824, 88875, 76544, ReplaceFileKey, NodeTools },
            new object[] { StringTable.TOOLS__SELECTED_SINGLE_LUMINAIRE_RENDERED, 88682, 88777, 88824, 88875, 76544, ReplaceFileKey, NodeTools },
            new object[] { 89176, 87484, 17915 },
            new object[] { 89217, 77780, NodeTools },
            new object[] { 89262, 87792, 17915 },
            new object[] { 89315, NodeTools },
            new object[] { 89352, 87658, 17915 },
            new object[] { 89403, NodeTools },
            new object[] { 89452, NodeTools },
            new object[] { 89487, 87724, 17915 },
            new object[] { 89540, NodeTools },
            new object[] { 89591, NodeTools },
            new object[] { 89628, 87868, 17915 },
            new object[] { 89689, NodeTools },
            new object[] { 89734, 86659, 87576, 87658, 87724, NodeTools },
            new object[] { 89757, 86659, 17915 },
            new object[] { 89804, ReplaceFileKey, 86750, 86789, 86986 },
            new object[] { 89849, 86789, 17963 },
            new object[] { 89902, 86789 },
            new object[] { 90003, 86789, 17963 },
            new object[] { 8720, 86789, 17963 },
            new object[] { StringTable.TOOLS__SELECTED_FACADE_LUMINAIRE, 86789, 86986 },
            new object[] { StringTable.TOOLS__SELECTED_FACADE_LUMINAIRE_PRESET, 86789, 86986 },
            new object[] { StringTable.TOOLS__SELECTED_FACADE_CONTROL_GROUP, 86789, 86986 },
            new object[] { StringTable.TOOLS__SELECTED_GROUP_MEMBER_NO_LUMINAIRE, 86789, 86986 },
            new object[] { StringTable.TOOLS__SELECTED_SCENE_DAYLIGHT, 86789, 86986 },
            new object[] { StringTable.TOOLS__SELECTED_FACADE_LUMINAIRE_GROUP, 86789 },
            new object[] { StringTable.TOOLS__SELECTED_FACADE_LUMINAIRE_PRESET_GROUP, 86789 },
            new object[] { StringTable.TOOLS__SELECTED_GROUP_MEMBER_NO_LUMINAIRE_GROUP, 86789 },
            new object[] { StringTable.TOOLS__SELECTED_DAYLIGHTS, 86789 },
        };

        private static string ToolKey(object key) => key is int id ? A.StringTable.Get(id) : (string)key;

        private void JoinTreePopups()
        {
            toolbarsManager.BeginUpdate();
            foreach (string key in new[] { ReplaceFileKey, ReimportKey })
                if (toolbarsManager.Tools.IndexOf(key) < 0)
                    toolbarsManager.Tools.Add(new ButtonTool(key) { SharedProps = { Caption = key } });
            foreach (object[] row in TreePopups)
            {
                string key = ToolKey(row[0]);
                if (toolbarsManager.Tools.IndexOf(key) >= 0)
                    continue;
                PopupMenuTool menu = new PopupMenuTool(key);
                toolbarsManager.Tools.Add(menu);
                for (int i = 1; i < row.Length; i++)
                    foreach (object tool in row[i] as object[] ?? new[] { row[i] })
                        menu.Tools.Add(toolbarsManager.Tools[ToolKey(tool)]);
            }
            toolbarsManager.EndUpdate();
            toolbarsManager.ToolClick += (sender, e) =>
            {
                if (e.Tool.Key == ReplaceFileKey)
                    ReplaceImportFile();
                else if (e.Tool.Key == ReimportKey)
                    ReimportFolder();
            };
        }

        private sealed class AllocationChecks
        {
            public void BatchCheckRegion() { }
            public void NotBatchCheckRegion() { }
            public void CheckRootAssociations(bool recheck) { }
        }

        /// <summary>The view of a facade: the main panel, which draws no facade geometry that could be hidden.</summary>
        private sealed class FacadeView
        {
            private readonly Control view;
            public readonly FacadeScene Scene = new FacadeScene();
            public FacadeView(Control view) { this.view = view; }
            public void UpdateView() => view.Invalidate();
        }

        private sealed class FacadeScene
        {
            public bool HideFacade;
        }

        // The display modes' built-in dock layouts, in the dock manager's layout format: the areas of the window
        // with their panes, {0} closing the others and {1} the ELI panes. Edit shows every pane, as a reset
        // leaves them; presentation only the view with its player bar; ELI definition the ELI panes.
        private const string BuiltInLayout = "<DockLayout>"
            + "<Area location='DockedLeft'><Pane control='treePanel' closed='{0}'/><Pane control='informationPanel' closed='{0}'/></Area>"
            + "<Area location='DockedRight'><Pane control='controlPanel' closed='{0}'/><Pane control='energyPanel' closed='{0}'/>"
            + "<Pane control='evaluationPanel' closed='{0}'/><Pane control='eliLeniStampPanel' closed='{1}'/>"
            + "<Pane control='eliEvaluationPanel' closed='{1}'/><Pane control='eliRequirementsPanel' closed='{1}'/></Area>"
            + "<Area location='DockedBottom'><Pane control='timelinePanel' closed='{0}'/><Pane control='chartPanel' closed='{0}'/>"
            + "<Pane control='outputPanel' closed='{0}'/></Area></DockLayout>";
        private static class EditMode { public static string GetLayout() => string.Format(BuiltInLayout, false, false); }
        private static class PresentationMode { public static string GetLayout() => string.Format(BuiltInLayout, true, true); }
        private static class EliDefinitionMode { public static string GetLayout() => string.Format(BuiltInLayout, true, false); }

        private static class Building
        {
            public static Dialogs.OptionsForm getOptionsForm() => A.QV.P();
        }

        private static class Configuration
        {
            public static Dialogs.ConfigurationForm getConfigForm() => new Dialogs.ConfigurationForm();
        }

        private static class Factory
        {
            /// <summary>The dock manager's tab filter.</summary>
            public static class EditWindowCreationFilter
            {
                public static IUIElementCreationFilter Instance => A.TabItemOverlapFilter.Instance;
            }
        }

        private static class IOFolders
        {
            public static string TempPath => A.YI.MP;
            public static IWin32Window MainWindow => Instance;
        }
    }
}
