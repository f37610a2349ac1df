// The designer part of MainForm, missing from the tree: ZS() builds the controls that MainForm.cs
// declares (toolbars with every tool whose key the code tests, dock panes, dialogs), and the short
// names the other parts use for the same fields and for the form itself hand on to them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Documents.Reports.Report.Projection;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    public partial class MainForm
    {
        /// <summary>
        /// The menus: the first id of a row is a popup menu, the others are its tools (a tool that
        /// heads a row of its own is a submenu). 85050 (recent files) and 17436 (panel
        /// configurations) are filled at run time; 40643 is the output panel's context menu.
        /// </summary>
        private static readonly int[][] MenuToolIDs =
        {
            new[] { 85241, 86358, 85050, 86383, 86408, 85081, 86335, 85845, 13109, 85250, 79015, 7790, 85886, 17436, 85110, 85165, 86439 },
            new[] { 85250, 85263, 85351, 85398, 85437 },
            new[] { 7790, 85486 },
            new[] { 85050 },
            new[] { 17436 },
            new[] { 85311, 85324, 85533, 76082, 86448, 86461, 86508, 86557, 86606, 86659, 86696, 13073, 77780, 86731, 86750, 86789, 86830, 17963, 85974, 17915, 86853, 86902, 86923, 86986 },
            new[] { 85324, 52645, 85629, 85684, 85713, 85742 },
            new[] { 85533, 85590 },
            new[] { 86123, 86001, 86136, 87027, 87074, 87107, 87152, 87183, 87254, 87311, 87380, 87435, 87484, 87519, 87576, 87619, 87658, 87683, 87724, 87751, 87792, 87819, 87868 },
            new[] { 40643, 40223, 40258, 40295, 40332, 40375, 85590 },
            new[] { 85781, 85814, 87903, 87924, 87933, 87946, 87955, 87966, 87973, 87994, 88013, 88042, 88069, 88090, 88131, 88160, 88179, 88214, 88273, 17501, 15967, 88318, 88337, 88364, 88383, 88440, 88489, 88534, 88573, 88600, 88641, 88682, 88723, 76544, 88760, 88777, 88824, 88875, 17540, 85845, 85941 },
        };

        /// <summary>Tools that keep a checked state (the output panel's context menu 40643).</summary>
        private static readonly int[] StateButtonIDs = { 40223, 40258 };

        /// <summary>
        /// The menu bar's menus, and the tools of the main toolbar. The tools that MainForm hides in
        /// its menus as unused (options, licence, help; the report also in the output panel's menu;
        /// project export and recording from lux in the last menu) stand there as well, where nothing
        /// hides them.
        /// </summary>
        private static readonly int[] MenuBarIDs = { 85241, 85311, 86123, 85781 };
        private static readonly int[] MainToolbarIDs = { 86358, 86383, 85263, 79015, 85590, 85941, 86032, 15612, 85629, 85684, 85713, 85742, 85486 };

        private StatusStrip statusBar;
        private ToolStripStatusLabel statusBarText;

        /// <summary>Title text (HS).</summary>
        private string S;

        /// <summary>Id of the room shown in the edit panel (GX).</summary>
        private int T;

        // The fields under the names MainForm.Setup gives them.
        private List<ButtonTool> O => mainToolbarButtonTools;
        private string N => fileDescription;
        private PrintDialog XP { get => printDialog; set => printDialog = value; }
        private IProjectionPageCollection LP { get => projectedPages; set => projectedPages = value; }
        private int DP { get => projectedPagesCount; set => projectedPagesCount = value; }
        private IContainer CP => components;
        private UltraToolbarsManager IP => toolbarsManager;
        private UltraToolbarsManager LX => toolbarsManager;
        private UltraDockManager FJ => dockManager;
        private SaveFileDialog PM => saveFileDialog2;
        private TimelinePanel QP => timelinePanel;
        private ChartPanel HP => chartPanel;
        private EvaluationPanel VP => evaluationPanel;
        private EnergyPanel EP => energyPanel;
        private ControlPanel GP => controlPanel;
        private InformationPanel YP => informationPanel;
        private TreePanel ZP => treePanel;
        private MainPanel KP => mainPanel;
        private EliLeniStampPanel BP => eliLeniStampPanel;
        private EliEvaluationPanel NP => eliEvaluationPanel;
        private EliRequirementsPanel IJ => eliRequirementsPanel;
        private OutputPanel AJ => outputPanel;

        // The members the core calls on MainForm.LM.
        public bool JP => ShowingRecentFile;
        public string JX => FileVersion;
        public bool MX => EliminateMargins;
        public UltraDockManager DX => UltraDockManager;
        public MainPanel CX => MainPanel;
        public TreePanel YX => treePanel;

        // The form itself, under the names other files give it.
        public static MainForm LM => Instance;
        public static MainForm SharedInstance => Instance;
        public static MainForm Instancia => Instance;
        public static MainForm InstanceUI => Instance;
        public static MainForm MainDocument => Instance;
        public static MainForm LayoutManager => Instance;
        public static void DM() => DestroyInstance();

        public UltraToolbarsManager ToolbarsManager => toolbarsManager;
        public UltraToolbarsManager UltraToolbarManager => toolbarsManager;
        public UltraDockManager DockManager => dockManager;
        public UltraDockManager Dockmanager => dockManager;
        public bool IsBusy => opening;
        public bool IsPresenting => DisplayMode == DisplayMode.Presentation;

        /// <summary>Subscribes the tool dispatcher of MainForm.Dispatch (in MainForm.Joins.cs).</summary>
        partial void JoinToolDispatchers();

        /// <summary>Restores the window placement: MainForm.ProjectFile's RestoreRoot (in MainForm.Joins.cs).</summary>
        partial void EL(int left, int top, int width, int height, FormWindowState state);

        /// <summary>Shows the room in the edit panel.</summary>
        private void GX(int roomId)
        {
            T = roomId;
        }

        /// <summary>Adds a panel configuration to its menu (QC takes them out again).</summary>
        private void RC(string name)
        {
            string key = A.CA.P(17436) + name;
            WC(name, key, A.CA.P(17436), false);
            O.Add((ButtonTool)IP.Tools[key]);
        }

        /// <summary>Adds a recent file to its menu; the dispatcher opens it by the key's prefix.</summary>
        private void TC(string file)
        {
            WC(file, A.CA.P(86207) + file, A.CA.P(85050), false);
        }

        // JS's two steps; nothing in the tree shows what they did.
        private void SL()
        {
        }

        private void CL()
        {
        }

        /// <summary>
        /// Once the window is up and laid out: the splash goes and the grey overlay of the start is
        /// removed.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                A.YI.QP();
                DisablePaintStub();
                // The hidden splash's thread would go on reading this window's X events under Mono
                // (clicks get lost, scrolling waits for ever): it is closed, and YI has none to close.
                Form splash = A.YI.S;
                A.YI.S = null;
                if (splash != null && splash.IsHandleCreated) splash.Invoke(new MethodInvoker(splash.Close));
                if (A.YI.T != null) A.YI.T.Join(3000);
                if (!string.IsNullOrEmpty(A.HD.W.H.TX)) OpenProject(A.HD.W.H.TX); // the file given on the command line
            }));
        }

        private void ZS()
        {
            components = new Container();
            toolbarsManager = new UltraToolbarsManager(components);
            toolbarsDockArea1 = new UltraToolbarsDockArea();
            toolbarsDockArea2 = new UltraToolbarsDockArea();
            toolbarsDockArea3 = new UltraToolbarsDockArea();
            toolbarsDockArea4 = new UltraToolbarsDockArea();
            dockManager = new UltraDockManager(components);
            paintStubLabel = new Label();
            timelinePanel = new TimelinePanel();
            chartPanel = new ChartPanel();
            evaluationPanel = new EvaluationPanel();
            energyPanel = new EnergyPanel();
            controlPanel = new ControlPanel();
            informationPanel = new InformationPanel();
            treePanel = new TreePanel();
            mainPanel = new MainPanel();
            eliLeniStampPanel = new EliLeniStampPanel();
            eliEvaluationPanel = new EliEvaluationPanel();
            eliRequirementsPanel = new EliRequirementsPanel();
            outputPanel = new OutputPanel();
            openFileDialog1 = new OpenFileDialog();
            openFileDialog2 = new OpenFileDialog();
            openFileDialog3 = new OpenFileDialog();
            openFileDialog4 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            saveFileDialog2 = new SaveFileDialog();
            printDialog = new PrintDialog();
            statusBar = new StatusStrip();
            statusBarText = new ToolStripStatusLabel();
            SuspendLayout();

            // toolbarsManager: every tool once in Tools, then placed in the menus and toolbars.
            toolbarsManager.BeginInit();
            toolbarsManager.DockWithinContainer = this;
            var menuBar = new UltraToolbar(A.CA.P(85224));
            var mainToolbar = new UltraToolbar(A.CA.P(85286));
            toolbarsManager.Toolbars.AddRange(new[] { menuBar, mainToolbar });
            var popupIDs = new HashSet<int>();
            foreach (int[] row in MenuToolIDs)
            {
                popupIDs.Add(row[0]);
            }
            foreach (int[] ids in new List<int[]>(MenuToolIDs) { MainToolbarIDs })
            {
                foreach (int id in ids)
                {
                    string key = A.CA.P(id);
                    if (toolbarsManager.Tools.IndexOf(key) < 0)
                    {
                        ToolBase tool = popupIDs.Contains(id) ? new PopupMenuTool(key)
                            : Array.IndexOf(StateButtonIDs, id) >= 0 ? new StateButtonTool(key) : (ToolBase)new ButtonTool(key);
                        tool.SharedProps.Caption = key;
                        toolbarsManager.Tools.Add(tool);
                    }
                }
            }
            foreach (int[] row in MenuToolIDs)
            {
                var menu = (PopupMenuTool)toolbarsManager.Tools[A.CA.P(row[0])];
                for (int i = 1; i < row.Length; i++)
                {
                    menu.Tools.Add(toolbarsManager.Tools[A.CA.P(row[i])]);
                }
            }
            foreach (int id in MenuBarIDs)
            {
                menuBar.Tools.Add(toolbarsManager.Tools[A.CA.P(id)]);
            }
            foreach (int id in MainToolbarIDs)
            {
                mainToolbar.Tools.Add(toolbarsManager.Tools[A.CA.P(id)]);
            }
            JoinToolDispatchers();

            toolbarsDockArea1.DockedPosition = DockedPosition.Left;
            toolbarsDockArea1.ToolbarsManager = toolbarsManager;
            toolbarsDockArea2.DockedPosition = DockedPosition.Right;
            toolbarsDockArea2.ToolbarsManager = toolbarsManager;
            toolbarsDockArea3.DockedPosition = DockedPosition.Top;
            toolbarsDockArea3.ToolbarsManager = toolbarsManager;
            toolbarsDockArea4.DockedPosition = DockedPosition.Bottom;
            toolbarsDockArea4.ToolbarsManager = toolbarsManager;

            // The panels; the names are what the pane captions and saved layouts go by.
            timelinePanel.Name = "timelinePanel";
            chartPanel.Name = "chartPanel";
            evaluationPanel.Name = "evaluationPanel";
            energyPanel.Name = "energyPanel";
            controlPanel.Name = "controlPanel";
            informationPanel.Name = "informationPanel";
            treePanel.Name = "treePanel";
            mainPanel.Name = "mainPanel";
            eliLeniStampPanel.Name = "eliLeniStampPanel";
            eliEvaluationPanel.Name = "eliEvaluationPanel";
            eliRequirementsPanel.Name = "eliRequirementsPanel";
            outputPanel.Name = "outputPanel";
            mainPanel.Dock = DockStyle.Fill;

            statusBarText.Spring = true;
            statusBarText.TextAlign = ContentAlignment.MiddleLeft;
            statusBar.Items.Add(statusBarText);
            statusBar.MinimumSize = new Size(0, 22);

            // The paint stub would lie behind the panes and the main panel, which cover it; it
            // takes no room of its own (under Mono a later shown child is stacked on top).
            paintStubLabel.Bounds = Rectangle.Empty;
            paintStubLabel.Paint += PaintStubLabel_Paint;

            // dockManager: the tree on the left, properties and evaluations on the right, the
            // timeline, chart and report below; the main panel fills the rest.
            AddDockArea(DockedLocation.DockedLeft, new Size(260, 200), treePanel, informationPanel);
            AddDockArea(DockedLocation.DockedRight, new Size(300, 200), controlPanel, energyPanel, evaluationPanel,
                eliLeniStampPanel, eliEvaluationPanel, eliRequirementsPanel);
            AddDockArea(DockedLocation.DockedBottom, new Size(200, 220), timelinePanel, chartPanel, outputPanel);
            // The ELI panes open on demand (WS, QS).
            dockManager.PaneFromControl(eliLeniStampPanel).Close();
            dockManager.PaneFromControl(eliEvaluationPanel).Close();
            dockManager.PaneFromControl(eliRequirementsPanel).Close();

            openFileDialog2.Multiselect = true;

            ClientSize = new Size(1200, 760);
            Controls.Add(mainPanel);
            Controls.Add(toolbarsDockArea1);
            Controls.Add(toolbarsDockArea2);
            Controls.Add(toolbarsDockArea4);
            Controls.Add(toolbarsDockArea3);
            Controls.Add(statusBar);
            Controls.Add(paintStubLabel);
            dockManager.HostControl = this;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Shown += MainForm_Shown;
            FormClosing += YS;
            toolbarsManager.EndInit();
            ResumeLayout(false);
            PerformLayout();
            JoinProjectCommands();
        }

        /// <summary>The min and max positions of WINDOWPLACEMENT, in Win32's field names.</summary>
        private struct POINT
        {
            public int x;
            public int y;
        }

        private void AddDockArea(DockedLocation location, Size size, params Control[] panels)
        {
            var area = new DockAreaPane(location);
            area.Size = size;
            foreach (Control panel in panels)
            {
                area.Panes.Add(new DockableControlPane(panel));
            }
            dockManager.DockAreas.Add(area);
        }
    }
}
