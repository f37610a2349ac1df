namespace SelbeZo.UI
{
    /// <summary>
    /// The string table of the UI files: the hidden texts of A.StringTable and the plain names
    /// (XML tags of the saved tree state, tool keys of the tree's context menus) the tree panel uses.
    /// </summary>
    internal static class StringTable
    {
        public const string TAG__UI_TREE_MERGET_CUT = "ExpandedNodes";
        public const string TAG__UI_TREE_FLAG = "SelectedNodes";
        public const string TAG__UI_VIRTUAL_NODE = "VirtualNode";
        public const string TAG__UI_FACADE_LUMINAIRE_PARENT = "SelectionParent";
        public const string ATTRIBUTE__TYPE = "Type";
        public const string ATTRIBUTE__ID = "ID";
        public const string XPATH__UI_TREE_MERGET_CUT_NODES = TAG__UI_TREE_MERGET_CUT + "/" + TAG__UI_VIRTUAL_NODE;
        public const string XPATH__UI_TREE_FLAG_NODES = TAG__UI_TREE_FLAG + "/" + TAG__UI_VIRTUAL_NODE;

        public const string TOOLS__SELECTED_SINGLE_LUMINAIRE_RENDERED = "SelectedSingleLuminaireRendered";
        public const string TOOLS__SELECTED_FACADE_LUMINAIRE = "SelectedFacadeLuminaire";
        public const string TOOLS__SELECTED_FACADE_LUMINAIRE_GROUP = "SelectedFacadeLuminaireGroup";
        public const string TOOLS__SELECTED_FACADE_LUMINAIRE_PRESET = "SelectedFacadeLuminairePreset";
        public const string TOOLS__SELECTED_FACADE_LUMINAIRE_PRESET_GROUP = "SelectedFacadeLuminairePresetGroup";
        public const string TOOLS__SELECTED_FACADE_CONTROL_GROUP = "SelectedFacadeControlGroup";
        public const string TOOLS__SELECTED_GROUP_MEMBER_NO_LUMINAIRE = "SelectedGroupMember";
        public const string TOOLS__SELECTED_GROUP_MEMBER_NO_LUMINAIRE_GROUP = "SelectedGroupMembers";
        public const string TOOLS__SELECTED_SCENE_DAYLIGHT = "SelectedSceneDaylight";
        public const string TOOLS__SELECTED_DAYLIGHTS = "SelectedDaylights";

        /// <summary>Photometry files dropped on the facade luminaires folder (read by A.PP.FA).</summary>
        public const string FED_EXTENSION = ".ldt";
        public const string URL_DRAG_DROP = "http";
        public const string DAYLIGHT_FILE_PATTERN = "Daylight";
        public const string DAYLIGHT_TIME_SUFFIX = " {0:00}:{1:00}";
        public static readonly string CAPTION__VIVID = System.Windows.Forms.Application.ProductName;
        public const string CAPTION__NOT_ACCESS_TO_GARD_FILE = "The file {0} cannot be read.";

        public static string Get(int id)
        {
            return A.StringTable.Get(id);
        }
    }
}
