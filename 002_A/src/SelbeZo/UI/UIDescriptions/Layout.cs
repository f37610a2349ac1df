using SelbeZo.Data;

namespace SelbeZo.UI.UIDescriptions
{
    /// <summary>
    /// Layout.Instance: where MainForm.CustomCode keeps its window layouts ("name.macr" in the
    /// panel-configuration folder A.HD.W.O, where the menu and the delete dialog look) and the import choices of this session.
    /// </summary>
    public sealed class Layout
    {
        public static readonly Layout Instance = new Layout();

        /// <summary>The menu of the saved panel layouts.</summary>
        public static string Tool_UserSetup_Shortcut { get { return A.CA.P(17436); } }

        public readonly LayoutSettings Settings = new LayoutSettings();

        public string LayoutPath { get { return A.HD.W.O; } }
    }

    public sealed class LayoutSettings
    {
        public string LatestImportPath = "";
        public bool ForceHeightOnImport;
        public DisplayMode Layout = DisplayMode.Edit;
        public string UserMode = "";
    }
}
