// The members MainForm.Dispatch and MainForm.ProjectFile call that no other part of the form has: each hands on to
// the core (A.PP), to this window's panels or to a handler of another part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    public partial class MainForm
    {
        // MainForm.ProjectFile's file list (the tree keeps the project's state) and its extra pane.
        private TreePanel m_listView => treePanel;
        private OutputPanel m_extraPanel => outputPanel;

        // MainForm.Dispatch's panes, as the panels of this window that show the same.
        private EvaluationPanel calculationPlanePanel => evaluationPanel;
        private ChartPanel spectrumPanel => chartPanel;
        private TimelinePanel daylightPanel => timelinePanel;
        private MainPanel lightTransportPanel => mainPanel;

        /// <summary>The room (or facade) of the selected node, else the project's first one.</summary>
        private int SelectedRoom() => ProjectManager.Instance.RoomOf(ZP.TP);

        /// <summary>The help (HelpViewer.Instance.Show).</summary>
        internal void ShowHelpViewer() => RS();

        /// <summary>
        /// The rest of the window's build (ZS): the tools of its object menu, which no menu of this
        /// window shows, the tree's menus, and the start's project as the unchanged state the save
        /// prompt compares to.
        /// </summary>
        private void JoinProjectCommands()
        {
            foreach (string key in new[] { "Image", "Delete", "DeleteImage" })
                if (toolbarsManager.Tools.IndexOf(key) < 0)
                    toolbarsManager.Tools.Add(new ButtonTool(key));
            JoinTreePopups();
            SaveCleanState();
        }

        // MainForm.ProjectFile's steps around opening, saving and replacing a project.
        private void delOldData() => KP.ClearNode();
        private void disableAllControls() => ZP.EP();
        private void initializeMyControls(bool newProject) { SetTreeView(); UpdateMostRecentMenu(); HS(newProject); }
        private void SetTreeView() => ZP.LM();
        private void SetListView() => KP.UpdateSceneMembers();
        private void SetPropertyFrame() => ZP.SM();
        private void SelectTreeNode(int nodeId) => ZP.VP(VirtualNodeType.Node, nodeId);
        private void saveDateiFavoritenbrowser() => A.HD.W.N();

        // MainForm.Dispatch's load steps (its OnLoad stops at the licence check) and its notices.
        private void InitializeUI(bool firstTime) => LS();
        private void InitWindow() => SetFileText();
        private void InitToolbars() => ResetPopUpToolbarToolVisibility();
        private void UpdateMenuItems() => ResetPopUpToolbarToolVisibility();
        private void SetHead() => SetFileText();
        private void Me_StatusChanged(object sender, AppStatusEventArgs e) => SetStatusText(e.Text);
        private void ProjMan_OnOpen(object sender, SelectionEventArgs e) => InitProjectWthRoom(e.ID);
        private void ProjMan_OnClose(object sender, EventArgs e) => delOldData();
        private void ProjMan_OnRefresh(object sender, EventArgs e) => SetFileText();

        // MainForm.Dispatch's tool handlers.
        private void ShowProjectProperties() => SelectTreeNode(A.KL.F);
        private void ShowRoomProperties() => SelectTreeNode(SelectedRoom());
        private void AddRoom() => SelectTreeNode(A.PP.JM.KX());
        private void AddFacade() => SelectTreeNode(A.PP.JM.BX());
        private void AddScene(NodeType type) { if (type == NodeType.DynamicScene) AddDynamicScene(); else AddNode(type); }
        private void AddNode(NodeType type) => SelectTreeNode(A.PP.JM.NX(SelectedRoom(), type));
        private void AddLuminaireFromLibrary(NodeType type) => ImportLuminaires(type);
        private void AddFacadeLuminaire() => ImportFacadeObjects();
        private void DuplicateNode() => MoveSelectionToRealCut();
        private void ShowNodeProperties() => ZP.SM();
        private void ShowPhotometricData() => ZP.SM();
        private void ShowColorTemperature() => ZP.SM();
        private void EditLuminaireRecords() => ZP.SM();
        private void ApplyLuminaireChanges() => A.PP.JM.MS(ZP.TP);
        private void ResetView() => KP.SetZoom(0);
        private void StartCalculation() => KP.UpdateImage(true);
        private void ShowResults() => ShowDockedPane(resultsPanel);
        private void ShowCalculationPlaneResults(NodeType type) => ShowDockedPane(calculationPlanePanel);
        private void ExportResults() => YC();
        private void ShowEnergyCalculation() => ShowDockedPane(energyPanel);
        private void ShowSpectrumLibrary() => ShowDockedPane(spectrumPanel);
        private void ShowDaylightSettings() => ShowDockedPane(daylightPanel);
        private void ShowSequencePlayer() => ShowDockedPane(scenePanel);

        /// <summary>
        /// Takes the content of a project file (a copy ExportProject wrote, say) as a new, unnamed
        /// project: the file stays as it is, and the first save asks for a name.
        /// </summary>
        private void ImportProject()
        {
            if (!CanImportProject() || !CanModDelProject())
                return;
            m_openFileDialog.FileName = string.Empty;
            if (m_openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            LoadFile(m_openFileDialog.FileName);
            if (m_currentFilename == null)
                return;
            m_currentFilename = null;
            SaveCleanState();
            SetFileText();
        }

        /// <summary>Writes a copy of the project to a file of the user's choice; the open project stays as it is.</summary>
        private void ExportProject()
        {
            SaveAsDialog.FileName = string.Empty;
            if (SaveAsDialog.ShowDialog(this) != DialogResult.OK)
                return;
            SelbeZo.Moduls.ProjectArchive.Instance.SaveStream(true);
            FillProject(SaveAsDialog.FileName);
            SaveSide();
            A.DP.Q.MP(SaveAsDialog.FileName);
        }

        /// <summary>The core draws each picture on demand, so no calculation is left to stop.</summary>
        private void StopCalculation() { }

        /// <summary>The core keeps no spectra: a luminaire's colours come with its own files.</summary>
        private void ImportSpectrum() { }

        /// <summary>Copies the files of the selected luminaire's light (A.LI) to a folder of the user's choice.</summary>
        private void ExportPhotometry()
        {
            A.MJ luminaire = A.PP.JM.TM(ZP.TP);
            if (luminaire == null)
                return;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (A.LI file in luminaire.NJ)
                    if (File.Exists(file.S))
                        File.Copy(file.S, Path.Combine(dialog.SelectedPath, Path.GetFileName(file.S)), true);
            }
        }

        /// <summary>No tool of this window carries the live-view or plug-in key prefix.</summary>
        private void ActivateLiveView(int windowIndex) { }
        private void RunPlugIn(int plugInId, object argument) { }
    }

    /// <summary>
    /// The panel calls of MainForm.Dispatch that tell a panel the shown scene or node: the timeline shows the
    /// scene's tracks, the view its player bar, the evaluation panel takes the scene as its calculation
    /// object and the chart panel its energy log; the other panels follow the tree's selection through
    /// the core's notices (ProjectManager.SelectScene selects it).
    /// </summary>
    internal static class MainFormPanelNames
    {
        public static void SetScene(this ControlPanel panel, int sceneId) { }
        public static void SetScene(this ControlPanel panel, int sceneId, bool projectLevel) { }
        public static void HighlightLuminaire(this ControlPanel panel, int nodeId) { }
        public static void SetScene(this TimelinePanel panel, int sceneId) { panel.SelectXView(sceneId); }
        public static void SetScene(this MainPanel panel, int sceneId) { panel.ShowNode(sceneId); }
        public static void SetScene(this EvaluationPanel panel, int sceneId) { panel.SelectNewCalcObject(sceneId); }
        public static void SetScene(this ChartPanel panel, int sceneId) { panel.ChangeCurrentLogLine(A.PP.JM.KM(sceneId) != null ? sceneId : -1); } // a scene's log line; other nodes none

        /// <summary>The timeline reads the project when a node is selected.</summary>
        public static void InitDataBase(this TimelinePanel panel) { }

        public static void ExportView(this MainPanel panel) { panel.SaveImageToFile(); }
        public static void ExportImage(this MainPanel panel) { panel.SaveImageToFile(); }
        public static void RecalculateLT(this MainPanel panel) { panel.UpdateImage(true); }
    }
}
