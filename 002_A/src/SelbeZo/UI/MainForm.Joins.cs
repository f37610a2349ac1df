// The names MainForm.Dispatch, MainForm.ProjectFile and MainForm.CustomCode give to parts and handlers of the form
// that MainForm.cs, MainForm.Setup, the designer part or another part already have: each hands on to
// that one. This part compiles together with those three files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    public partial class MainForm
    {
        /// <summary>Win32 show states of WINDOWPLACEMENT (RestoreRoot).</summary>
        private enum CmdShow
        {
            SW_SHOWNORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3
        }

        /// <summary>MainForm.Dispatch's dispatchers: tool clicks, and the menu that updates as it opens.</summary>
        partial void JoinToolDispatchers()
        {
            toolbarsManager.ToolClick += OpenPrj;
            toolbarsManager.BeforeToolDropdown += OnMostRecentlyUsedFiles;
            treePanel.SelectionChange += ShowSelectedScene;
        }

        partial void EL(int left, int top, int width, int height, FormWindowState state)
        {
            RestoreRoot(left, top, width, height, state);
        }

        // Set while the form closes without asking to save.
        private bool m_goodQuit;

        // MainForm.Dispatch's selection state.
        private int actual_ID;
        private bool isProjectLevel;
        private object actual_selection;

        private UltraToolbarsManager ultraToolbarsManager1 => toolbarsManager;
        private UltraToolbarsManager myUltraToolbarsManager => toolbarsManager;
        private UltraToolbarsManager treeToolbarsManager => toolbarsManager;
        private UltraDockManager m_dockManager => dockManager;
        private UltraDockManager myUltraDock => dockManager;
        private TreePanel m_treeView => treePanel;
        private TreePanel myUltraTree => treePanel;
        private OpenFileDialog m_openFileDialog => openFileDialog1;
        private OpenFileDialog openFileDialog => openFileDialog1;
        private OpenFileDialog ImportFacadeObjDialog => openFileDialog2;
        private OpenFileDialog myStyleFileDialog => openFileDialog3;
        private SaveFileDialog SaveAsDialog => saveFileDialog1;
        private Label m_FilenameLoadLabel => paintStubLabel;
        private string m_currentFilename { get => fileDescription; set => fileDescription = value; }
        private bool m_staticLoad { get => opening; set => opening = value; }
        private MemoryStream m_tempTallStream { get => memoryStream; set => memoryStream = value; }
        private int m_selectedNode => treePanel.TP;
        private int rootElementID => treePanel.TP;
        private int actual_room_ID { get => T; set => T = value; }
        private List<ButtonTool> availableModesList => O;
        private ToolBase userModeItem => toolbarsManager.Tools[A.CA.P(17436)];
        // The copied tree nodes and their parent, kept for the paste.
        private List<A.PX> sourceDragSelection { get => saveNodes; set => saveNodes = value; }
        private int sourceParentId { get => saveNodesCount; set => saveNodesCount = value; }
        // MainForm.Dispatch's panes, as the panels of this window that do their work.
        private MainPanel sceneEditorPanel => mainPanel;
        private MainPanel viewPanel => mainPanel;
        private ControlPanel luminairePanel => controlPanel;
        private EvaluationPanel resultsPanel => evaluationPanel;
        private InformationPanel propertiesPanel => informationPanel;
        private TimelinePanel scenePanel => timelinePanel;
        private DisplayMode CurrentDisplayMode { get => DisplayMode; set => DisplayMode = value; }

        public int ImportScene(int roomId, string path) => addLightAimObjById(roomId, path);
        // A photometry file dropped on the facade's luminaires becomes a library entry of the facade.
        public int ImportGard(int roomId, string path) => Path.GetExtension(path) == ".obj" ? addLightAimObjById(roomId, path) : Viewer.ImportForm.Instance.Import(roomId, path);
        // The tree's context menus for one node and for several: the menus MainForm.Dispatch picks per node type.
        public string GetSingleSceneNodeContextMenuName(NodeType type) => GetNodeDisplayedText(type);
        public string GetMultipleSceneNodeContextMenuName(NodeType type) => GetNodeStatusBarText(type);
        private void AddSubTool(string caption, string key, string parentMenuKey, bool isFirstInGroup) => WC(caption, key, parentMenuKey, isFirstInGroup);
        private bool QuerySaveChanges() => CanModDelProject();
        private void AddButtonTool(string caption, string key, string parentMenuKey, bool isFirstInGroup) => WC(caption, key, parentMenuKey, isFirstInGroup);
        private static void SendMessage(IntPtr hWnd, int msg, uint wParam, uint lParam) => ChangeFocusToMainForm(hWnd, msg, wParam, lParam);
        private void SetStatusText(string text) => statusBarText.Text = text;
        private void InitStatusBarText() => SetStatusText(string.Empty);
        private void SetFileText() => HS(N == null);
        private void UpdateMostRecentMenu() { CS(); SS(); }
        private void InitialUpdate() => XS();
        private void ShowSummary() => WS();
        private void ShowStatistics() => WS();
        private void ShowHelp() => RS();
        private void ShowAbout() => IS();
        private void ShowLicenseInfo() => AS();
        private void ResetLayout() => MS();
        private void LoadDefaultLayout() => MS();
        private void RefreshDockedPanes() => LS();
        private void ShowReport() => YC();
        private void OpenProject() => Open();
        private void OpenProject(string fileName) => LoadFile(fileName);
        private void SaveProject(bool saveAs) => Save(saveAs);
        private void CreateNewProject() => New();
        private void RenameNode() => RenameSelection();
        private void DeleteNode() => DeleteSelection();
        private void CopyNode() => CopySelection();
        private void PasteNode() => PasteSelection();
        private void ImportDaylight() => ImportDaylightSequencePoints();
        private void AddFacadeBackground() => ImportFacadeBackground();
        private void AddFacadeControlGroup() => AddControlGroup(NodeType.FacadeControlGroup);
        private void ImportPhotometry() => importLDTFile();
        private void ShowSettings() => ShowAdvancedOptions();
        private void ImportLuminaires() => ImportLuminaires(NodeType.SingleLuminaire);
    }
}
