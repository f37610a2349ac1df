/*
 * Two layers of renaming with no logic of their own. The tree panel calls InspectorPanel by the
 * names in its partial class, and each is handed to the inspector's own method. The inspector
 * calls its pages as fillPanel/FillPanel, clearWidget and the like. The extension methods in
 * InspectorPanelJoins turn each of those calls into the page's own method.
 */
using System.Collections.Generic;

using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>
    /// The names the tree panel calls the inspector by.
    /// </summary>
    public partial class InspectorPanel
    {
        /// <summary>Shows the node; parentId is the scene of a scene member.</summary>
        public void SelectNode(VirtualNodeType kind, int id, int parentId) { FillNodeData(kind, id, parentId); }
        /// <summary>
        /// The ids are not passed on. This does the same as RefreshData, through updateFromWidget.
        /// </summary>
        public void UpdateData(List<int> ids) { updateFromWidget(); }
        public void RefreshData() { updateFromWidget(); }
        /// <summary>
        /// The power status is not switched here; the call only refreshes the inspector like
        /// RefreshData.
        /// </summary>
        public void SwitchFacadeLuminairePowerStatus() { updateFromWidget(); }
        /// <summary>
        /// Resetting hides every tab page rather than clearing their contents.
        /// </summary>
        public void ResetData() { hideAllTabPages(); }
        public void SetEnabled(bool enabled, NodeType nodeType) { EnableTabs(enabled, nodeType); }
    }

    /// <summary>
    /// The names the inspector panel calls its pages by, handed on to each page's own method.
    /// </summary>
    internal static class InspectorPanelJoins
    {
        /// <summary>
        /// C# picks each overload by the page's static type, so many pages can share the names
        /// FillPanel and clearWidget. kind and both keys reach InitializeControl in the same order.
        /// </summary>
        public static void fillPanel(this GeneralProperties page, VirtualNodeType kind, int key, int indirectKey) { page.InitializeControl(kind, key, indirectKey); }
        public static void clearWidget(this GeneralProperties page) { page.DeactivateViewer(); }
        /// <summary>
        /// The visible flag is handed to EnableEditing, so it decides whether the page can be
        /// edited.
        /// </summary>
        public static void SetVisible(this GeneralProperties page, bool visible) { page.EnableEditing(visible); }
        public static void FillProjectAddress(this ContactProperties page) { page.UpdateObjectProperties(); }
        public static void FillProjectDistributor(this ContactProperties page) { page.UpdateDirectorProperties(); }
        public static void FillPanel(this RoomDetailsProperties page, int key) { page.QEP(key); }
        public static void FillPanel(this PowerProperties page, int key) { page.MJP(key); }
        public static void FillPanel(this ControlProperties page, int scene, int member) { page.NXP(scene, member); }
        public static void clearWidget(this ControlProperties page) { page.OLP(); }
        public static void FillPanel(this LocalSettings page, int key) { page.LoadSettings(key); }
        public static void FillPanel(this TimesProperties page, int key) { page.ShowTimes(key); }
        /// <summary>
        /// The scene comes first, then the member key, in the same order ShowSceneTimes takes them.
        /// </summary>
        public static void FillPanel(this TimesProperties page, int scene, int key) { page.ShowSceneTimes(scene, key); }
        public static void clearWidget(this TimesProperties page) { page.Clear(); }
        public static void FillPanel(this ConditionsProperties page, int key) { page.ChangeNode(key); }
        public static void clearWidget(this ConditionsProperties page) { page.ResetNodeId(); }
        public static void FillPanel(this TimelineProperties page, int scene, int key) { page.SetProgramAndNode(scene, key); }
        public static void clearWidget(this TimelineProperties page) { page.ClearProgram(); }
        /// <summary>
        /// This page takes the list of scene ids rather than a single node key.
        /// </summary>
        public static void FillPanel(this CreateDynamicSceneProperties page, List<int> scenes) { page.SetLampConnections(scenes); }
        public static void clearWidget(this CreateDynamicSceneProperties page) { page.Clear(); }
        public static void FillPanel(this FacadeBackgroundProperties page, int key) { page.MJP(key); }
        public static void FillPanel(this LightDistributionProperties page, int key) { page.SetNodeID(key); }
        public static void FillPanel(this MappingProperties page, int key) { page.SetValues(key); }
        public static void FillPanel(this FacadeBackgroundInstanceProperties page, int scene, int key) { page.SetCurrentBackground(scene, key); }
        public static void FillPanel(this TimelineSettingsProperties page, int key) { page.LoadNode(key); }
        public static void FillPanel(this CalculationPlaneProperties page, int key) { page.VQP(key); }
    }
}

namespace SelbeZo.Util
{
}
