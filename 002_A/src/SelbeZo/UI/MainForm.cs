/*
 * Builds and runs the application's main window, which hosts the docked panels and toolbars. The
 * constructor deletes the directory at A.YI.MP if it exists, shows a full-window overlay while the
 * window starts, and adjusts tool and menu visibility. When A.F.L() is false, it also applies the
 * stored placement settings and hooks the keyboard. The working-area methods disable every
 * top-level control except the areas holding mainPanel and treePanel, and lock the tree pane. The
 * overlay panel, the placeholder label and the Win32 placement calls handle painting and saving
 * the window position, sharing the stored settings under A.HD.W.H with the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Documents.Reports.Report.Projection;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>
    /// Das Hauptfenster der Anwendung; enthält die angedockten Panels und die Kern-Logik zu
    /// deren Synchronisierung.
    /// </summary>
    public partial class MainForm : Form
    {
        private const string ProjectFileName = "project.xml";
        private const string ProjectStructureFileName = "project_structure.xml";
        /// <summary>
        /// Standard Win32 values: 256 and 257 are the WM_KEYDOWN and WM_KEYUP message identifiers
        /// (0x100 and 0x101), and 46 is the virtual-key code of the Delete key (0x2E).
        /// </summary>
        private const int WM_KEYDOWN = 256;
        private const int WM_KEYUP = 257;
        private const int VK_DELETE = 46;

        /// <summary>
        /// Statische Instanz des Hauptfensters.
        /// </summary>
        private static MainForm instance = null;

        /// <summary>
        /// Liste der Haupt-Toolbar-Buttons.
        /// </summary>
        private List<ButtonTool> mainToolbarButtonTools = new List<ButtonTool>();

        /// <summary>
        /// Dateipfad des aktuell geöffneten Projektes.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Versionsnummer des aktuell geöffneten Projektes.
        /// </summary>
        private int version;

        private MemoryStream memoryStream;

        private int saveNodesCount;

        private List<A.PX> saveNodes;

        private Panel panel;

        /// <summary>
        /// Returned unchanged by FileVersion.
        /// </summary>
        private string fileDescription;
        private bool eliminateMargins;
        /// <summary>
        /// Backing field of DisplayMode; no other logic reads or writes it in this class.
        /// </summary>
        private DisplayMode _displayMode;
        private int quickEdit;

        public bool ShowingRecentFile;
        private bool opening;

        private PrintDialog printDialog;
        private IProjectionPageCollection projectedPages;
        /// <summary>
        /// Anzahl der Seiten im PDF-Dokument.
        /// </summary>
        private int projectedPagesCount;

        /// <summary>
        /// Child controls and docking infrastructure of the window. EnableWorkingArea and
        /// DisableWorkingArea find the areas holding mainPanel and treePanel among these at run
        /// time by walking up their Parent chains.
        /// </summary>
        private IContainer components;
        private UltraToolbarsDockArea toolbarsDockArea1;
        private UltraToolbarsManager toolbarsManager;
        private UltraToolbarsDockArea toolbarsDockArea2;
        private UltraToolbarsDockArea toolbarsDockArea3;
        private UltraToolbarsDockArea toolbarsDockArea4;
        private Label paintStubLabel;
        private TimelinePanel timelinePanel;
        private ChartPanel chartPanel;
        private EvaluationPanel evaluationPanel;
        private EnergyPanel energyPanel;
        private ControlPanel controlPanel;
        private InformationPanel informationPanel;
        private TreePanel treePanel;
        private MainPanel mainPanel;
        private EliLeniStampPanel eliLeniStampPanel;
        private EliEvaluationPanel eliEvaluationPanel;
        private AutoHideControl autoHideControl;
        private UltraDockManager dockManager;
        private UnpinnedTabArea unpinnedTabArea1;
        private UnpinnedTabArea unpinnedTabArea2;
        private UnpinnedTabArea unpinnedTabArea3;
        private UnpinnedTabArea unpinnedTabArea4;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog2;
        private OpenFileDialog openFileDialog3;
        private EliRequirementsPanel eliRequirementsPanel;
        private OutputPanel outputPanel;
        private WindowDockingArea windowDockingArea1;
        private DockableWindow dockableWindow1;
        private WindowDockingArea windowDockingArea2;
        private DockableWindow dockableWindow2;
        private DockableWindow dockableWindow3;
        private DockableWindow dockableWindow4;
        private DockableWindow dockableWindow5;
        private DockableWindow dockableWindow6;
        private DockableWindow dockableWindow7;
        private DockableWindow dockableWindow8;
        private DockableWindow dockableWindow9;
        private WindowDockingArea windowDockingArea3;
        private DockableWindow dockableWindow10;
        private DockableWindow dockableWindow11;
        private DockableWindow dockableWindow12;
        private WindowDockingArea windowDockingArea4;
        private SaveFileDialog saveFileDialog2;
        private WindowDockingArea windowDockingArea5;
        private OpenFileDialog openFileDialog4;
        private bool debugInfoMode;

        /// <summary>
        /// Initialisiert eine Instanz der Klasse SelbeZo.UI.MainForm.
        /// </summary>
        internal MainForm()
        {
            instance = this;
            ZS();

            // The second argument true makes the delete recursive, so the directory goes with all
            // its contents.
            if (Directory.Exists(A.YI.MP))
            {
                Directory.Delete(A.YI.MP, true);
            }

            string licenseFilePath = Path.Combine(A.YI.JP, A.CA.P(109228));
            if (File.Exists(licenseFilePath))
            {
                // This is an exact, whole-file string comparison with no trimming, so any extra
                // character such as a trailing newline makes the test fail and skips A.PG.P.
                if (File.ReadAllText(licenseFilePath) == A.CA.P(109263))
                {
                    A.PG.P(this, true);
                }
            }

            // Arbeitsfläche freistellen.
            UltraToolbarsManager.DockAreaAppearance.BackColor2 = Color.FromArgb(255, 255, 255);

            // The overlay covers the whole form from Top 0 and hides the placeholder label. It
            // stays visible until DisablePaintStub is called.
            EnableStartupPaintStub();
            // The Shortcut enum shares its numeric values with Keys, so the Control and Space
            // combination converts directly to the Ctrl+Space shortcut.
            UltraToolbarsManager.Tools[A.CA.P(87903)].SharedProps.Shortcut = (Shortcut)(Keys.Control | Keys.Space);

            A.PP.JM.WP += KC;

            // These visibility calls must run before the HideEmptyPopupMenus loop. A menu emptied
            // by them is only hidden when that loop counts its hidden entries afterwards.
            HideUnusedTool();
            HideUnusedPopUpMenuItems();
            HideUnusedDebugPopupElements();
            HideUnusedQueueToolbars();
            ShowDebugTools();
            // Resetting to Default makes those placements take their visibility from the tool's
            // shared properties again. It runs after the hiding calls but touches different keys.
            ResetPopUpToolbarToolVisibility();
            HideUnusedContextMenuTool();

            // The cast is direct, so every tool on this toolbar must be a PopupMenuTool, or the
            // constructor throws InvalidCastException.
            foreach (ToolBase tool in UltraToolbarsManager.Toolbars[A.CA.P(85224)].Tools)
            {
                HideEmptyPopupMenus((PopupMenuTool)tool);
            }

            if (!A.F.L())
            {
                DisableTrialOnlyElements();

                // Passes the same five settings that SaveWindowPlacement writes: left, top, width,
                // height and window state.
                EL(A.HD.W.H.SL, A.HD.W.H.IL, A.HD.W.H.AL, A.HD.W.H.RL, A.HD.W.H.TL);

                KeyDown += MainForm_KeyDown;
                KeyUp += MainForm_KeyUp;
                // KeyPreview lets the form's KeyDown and KeyUp handlers see keys before the
                // focused child control does.
                KeyPreview = true;

                A.P.C(this);
            }
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowPlacement")]
        private static extern bool GetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT lpwndpl);

        [DllImport("user32.dll", EntryPoint = "SetWindowPlacement")]
        private static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WINDOWPLACEMENT lpwndpl);

        /// <summary>
        /// Bound to the Win32 SendMessage function. That call blocks until the target window has
        /// processed the message.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern void ChangeFocusToMainForm(IntPtr hWnd, int msg, uint wParam, uint lParam);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(HandleRef hWnd, int nIndex, HandleRef dwNewLong);

        /// <summary>
        /// Gibt die statische Instanz des Hauptfensters zurück; oder erstellt eine neue, wenn noch keine nicht-null
        /// Instanz vorhanden ist.
        /// </summary>
        public static MainForm Instance
        {
            get
            {
                if (instance == null)
                {
                    // Reached only when no form has been constructed yet or DestroyInstance has
                    // cleared the field. The result of A.JG.P() is then kept for later calls.
                    instance = A.JG.P();
                }

                return instance;
            }
        }

        public static void DestroyInstance()
        {
            instance = null;
        }

        public bool DebugInfoMode
        {
            get => debugInfoMode;
            internal set => debugInfoMode = value;
        }

        private static void SetOwner(IWin32Window newOwner, IWin32Window previousOwner)
        {
            // GWL_HWNDPARENT on a top-level window sets its owner. As written, the window passed
            // as previousOwner becomes the owner of newOwner.
            int result =
            SetWindowLong(
            new HandleRef(newOwner, newOwner.Handle), -8 /* GWL_HWNDPARENT */,
            new HandleRef(previousOwner, previousOwner.Handle));
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // The first Escape branch has priority. If A.YT.L(A.PP.JM) is true, A.PP.JM.EI() runs
            // and the key is consumed, so the scene-member branch below is not evaluated.
            if (e.KeyCode == Keys.Escape)
                if (A.YT.L(A.PP.JM))
                {
                    A.PP.JM.EI();

                    e.Handled = true;
                    return;
                }

            // This is evaluated on every key press, not only on Escape.
            var checkedTreeNodes = YX.ZP();

            // Because && binds tighter than ||, the test reads: WP is SceneMember, or (more than
            // one node is checked and the first checked one is SceneMember). A single checked
            // SceneMember node alone does not satisfy the second part.
            if (e.KeyCode == Keys.Escape)
                if (YX.WP == VirtualNodeType.SceneMember || checkedTreeNodes.Count > 1
                    && checkedTreeNodes[0].J == VirtualNodeType.SceneMember)
                {
                    YX.VP(VirtualNodeType.Node, YX.UP);

                    e.Handled = true;
                    return;
                }

            // Shift is forwarded to the main panel on both press and release, so MainPanel
            // receives matching NAP and BAP calls for each Shift stroke.
            if (e.KeyCode == Keys.ShiftKey) MainPanel.NAP(sender, e);
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey) MainPanel.BAP(sender, e);
        }

        ~MainForm()
        {
            A.YI.N = false;
        }

        /// <summary>
        /// Blendet ein PopUp-Menü aus, wenn alle seine Einträge ausgeblendet sind; Untermenüs werden zuvor
        /// auf dieselbe Weise behandelt.
        /// </summary>
        private void HideEmptyPopupMenus(PopupMenuTool popupMenuTool)
        {
            // Hides a menu when every entry counts as hidden, checking submenus first. Only
            // InstanceProps.Visible == False counts, so a tool hidden through SharedProps, as in
            // HideUnusedTool, is not counted. An empty menu gives 0 == 0 and is hidden. Example:
            // three entries, two hidden and one submenu whose children are all hidden; the
            // recursion hides the submenu, the count reaches 3 of 3, and the menu is hidden too.
            int hiddenToolsCount = 0;

            foreach (ToolBase tool in popupMenuTool.Tools)
            {
                if (tool is PopupMenuTool)
                {
                    // The submenu with this key is neither recursed into nor counted. A menu that
                    // contains it can therefore never reach the full hidden count.
                    if (tool.Key == A.CA.P(85050))
                    {
                        continue;
                    }

                    HideEmptyPopupMenus(tool as PopupMenuTool);
                }

                if (tool.InstanceProps.Visible == DefaultableBoolean.False)
                {
                    hiddenToolsCount++;
                }
            }

            if (hiddenToolsCount == popupMenuTool.Tools.Count)
            {
                popupMenuTool.InstanceProps.Visible = DefaultableBoolean.False;
            }
        }

        /// <summary>
        /// Blendet ein nicht genutztes Werkzeug aus.
        /// </summary>
        private void HideUnusedTool()
        {
            // SharedProps hides the tool in every toolbar and menu that places it. The
            // InstanceProps settings elsewhere affect only one placement.
            UltraToolbarsManager.Tools[A.CA.P(15612)].SharedProps.Visible = false;
        }

        /// <summary>
        /// Blendet nicht genutzte Werkzeuge aus.
        /// </summary>
        private void HideUnusedQueueToolbars()
        {
            UltraToolbarsManager.Tools[A.CA.P(85081)].SharedProps.Visible = false;
            UltraToolbarsManager.Tools[A.CA.P(85110)].SharedProps.Visible = false;
            UltraToolbarsManager.Tools[A.CA.P(85165)].SharedProps.Visible = false;
        }

        /// <summary>
        /// Setzt die Sichtbarkeit einiger PopUp-ToolbarTools auf den Standardwert zurück.
        /// </summary>
        private void ResetPopUpToolbarToolVisibility()
        {
            var visible = DefaultableBoolean.Default;

            var popupMenuTool =
                (UltraToolbarsManager.Toolbars[A.CA.P(85224)].Tools[A.CA.P(85241)] as PopupMenuTool)
                    .Tools[A.CA.P(85250)] as PopupMenuTool;

            popupMenuTool.Tools[A.CA.P(85263)].InstanceProps.Visible = visible;
            (UltraToolbarsManager.Toolbars[A.CA.P(85224)].Tools[A.CA.P(85241)] as PopupMenuTool)
                .Tools[A.CA.P(79015)].InstanceProps.Visible = visible;
            UltraToolbarsManager.Toolbars[A.CA.P(85286)].Tools[A.CA.P(85263)].InstanceProps.Visible = visible;
            UltraToolbarsManager.Toolbars[A.CA.P(85286)].Tools[A.CA.P(79015)].InstanceProps.Visible = visible;

            var popupMenuTool2 =
                UltraToolbarsManager.Toolbars[A.CA.P(85224)].Tools[A.CA.P(85311)] as PopupMenuTool;
            var popupMenuTool3 = popupMenuTool2.Tools[A.CA.P(85324)] as PopupMenuTool;
            popupMenuTool3.Tools[A.CA.P(52645)].InstanceProps.Visible = visible;
        }

        /// <summary>
        /// Blendet nicht genutzte Einträge der PopUp-Menüs aus.
        /// </summary>
        private void HideUnusedPopUpMenuItems()
        {
            // Each assignment here sets visibility for only the single placement reached through
            // that chain of toolbar and menu keys. The as casts assume each intermediate tool is a
            // PopupMenuTool.
            var visible = DefaultableBoolean.False;

            var popupMenuTool =
                (UltraToolbarsManager.Toolbars[A.CA.P(85224)].Tools[A.CA.P(85241)] as PopupMenuTool)
                    .Tools[A.CA.P(85250)] as PopupMenuTool;
            popupMenuTool.Tools[A.CA.P(85351)].InstanceProps.Visible = visible;
            popupMenuTool.Tools[A.CA.P(85398)].InstanceProps.Visible = visible;
            popupMenuTool.Tools[A.CA.P(85437)].InstanceProps.Visible = visible;

            var popupMenuTool2 =
                (UltraToolbarsManager.Toolbars[A.CA.P(85224)].Tools[A.CA.P(85241)] as PopupMenuTool)
                    .Tools[A.CA.P(7790)] as PopupMenuTool;
            popupMenuTool2.Tools[A.CA.P(85486)].InstanceProps.Visible = visible;

            var popupMenuTool3 =
                UltraToolbarsManager.Toolbars[A.CA.P(85224)].Tools[A.CA.P(85311)] as PopupMenuTool;
            (popupMenuTool3.Tools[A.CA.P(85533)] as PopupMenuTool)
                .Tools[A.CA.P(85590)].InstanceProps.Visible = visible;

            var popupMenuTool4 = popupMenuTool3.Tools[A.CA.P(85324)] as PopupMenuTool;
            popupMenuTool4.Tools[A.CA.P(85629)].InstanceProps.Visible = visible;
            popupMenuTool4.Tools[A.CA.P(85684)].InstanceProps.Visible = visible;
            popupMenuTool4.Tools[A.CA.P(85713)].InstanceProps.Visible = visible;
            popupMenuTool4.Tools[A.CA.P(85742)].InstanceProps.Visible = visible;

            UltraToolbarsManager.Toolbars[A.CA.P(85286)].Tools[A.CA.P(85590)].InstanceProps.Visible = visible;
        }

        /// <summary>
        /// Blendet nicht genutzte PopUp-Elemente aus.
        /// </summary>
        private void HideUnusedDebugPopupElements()
        {
            var visible = DefaultableBoolean.False;

            var popupMenuTool =
                UltraToolbarsManager.Toolbars[A.CA.P(85224)].Tools[A.CA.P(85781)] as PopupMenuTool;
            popupMenuTool.Tools[A.CA.P(85814)].InstanceProps.Visible = visible;

            var popupMenuTool2 =
                UltraToolbarsManager.Toolbars[A.CA.P(85224)].Tools[A.CA.P(85241)] as PopupMenuTool;
            popupMenuTool2.Tools[A.CA.P(85845)].InstanceProps.Visible = visible;
            popupMenuTool2.Tools[A.CA.P(85886)].InstanceProps.Visible = visible;

            UltraToolbarsManager.Toolbars[A.CA.P(85286)].Tools[A.CA.P(85941)].InstanceProps.Visible = visible;
        }

        /// <summary>
        /// Blendet die Debug-Werkzeuge ein.
        /// </summary>
        private void ShowDebugTools()
        {
            UltraToolbarsManager.Tools[A.CA.P(17915)].SharedProps.Visible = true;
            UltraToolbarsManager.Tools[A.CA.P(85974)].SharedProps.Visible = true;
            UltraToolbarsManager.Tools[A.CA.P(86001)].SharedProps.Visible = true;
        }

        /// <summary>
        /// Blendet ein nicht genutztes Kontextmenü-Werkzeug aus.
        /// </summary>
        private void HideUnusedContextMenuTool()
        {
            bool showTool = false;

            InstanceProps instanceProps =
                UltraToolbarsManager.Toolbars[A.CA.P(85286)].Tools[A.CA.P(86032)].InstanceProps;
            // showTool is always false, so this placement is always set to
            // DefaultableBoolean.False.
            instanceProps.Visible = !showTool ? DefaultableBoolean.False : DefaultableBoolean.True;
        }

        private void DisableTrialOnlyElements()
        {
        }

        public bool EnableVerificationMode(bool disableOtherControls = true)
        {
            return true;
        }

        /// <summary>
        /// Gibt das über dem Formular liegende Overlay-Panel zurück; es wird beim ersten Zugriff erstellt.
        /// </summary>
        public Panel OPan
        {
            get
            {
                // Created once on first access with the form's size at that moment. Anchoring on
                // all four sides then keeps it matched to later resizes. It starts hidden, and
                // because it is added to Controls it is included in the loops of EnableWorkingArea
                // and DisableWorkingArea.
                if (panel == null)
                {
                    panel = new Panel
                    {
                        Anchor =
                            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                        Left = 0,
                        Width = Width,
                        Top = 0,
                        Height = Height,
                        BackColor = Color.FromArgb(128, 128, 128),
                        UseWaitCursor = true,
                        Visible = false
                    };

                    Controls.Add(panel);
                }

                return panel;
            }
        }

        /// <summary>
        /// Blendet das Overlay-Panel unterhalb der Toolbar ein.
        /// </summary>
        private void EnablePaintStub()
        {
            // Starting at 48 pixels leaves the top band of the form uncovered. The height is not
            // reduced, so the panel reaches 48 pixels past the bottom edge, where it is clipped.
            OPan.Top = 48;
            OPan.Visible = true;
        }

        /// <summary>
        /// Blendet das Overlay-Panel über das ganze Formular ein.
        /// </summary>
        private void EnableStartupPaintStub()
        {
            OPan.Top = 0;
            OPan.Visible = true;
            paintStubLabel.Visible = false;
        }

        /// <summary>
        /// The label is shown again and invalidated so that PaintStubLabel_Paint redraws it with
        /// the current toolbar image.
        /// </summary>
        private void DisablePaintStub()
        {
            OPan.Visible = false;
            paintStubLabel.Visible = true;
            paintStubLabel.Invalidate();
        }

        /// <summary>
        /// Gibt die Fileversion zurück.
        /// </summary>
        public string FileVersion => fileDescription;

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob bei Bildern die automatische Entfernung von Leerrändern zugelassen ist, oder legt diesen fest.
        /// </summary>
        public bool EliminateMargins
        {
            get => eliminateMargins;
            set
            {
                eliminateMargins = value;
                // Every assignment is passed on to the timeline panel, even when the value has not
                // changed.
                timelinePanel.JP(eliminateMargins);
            }
        }

        /// <summary>
        /// Gibt den DisplayMode zurück oder legt diesen fest.
        /// </summary>
        public DisplayMode DisplayMode
        {
            get => _displayMode;
            set => _displayMode = value;
        }

        /// <summary>
        /// Gibt den Toolbar-Manager des Hauptformulars zurück.
        /// </summary>
        public UltraToolbarsManager UltraToolbarsManager => toolbarsManager;

        /// <summary>
        /// Gibt den DockManager des Hauptformulars zurück.
        /// </summary>
        public UltraDockManager UltraDockManager => dockManager;

        public MainPanel MainPanel => mainPanel;

        /// <summary>
        /// Completion and cancellation are handled the same way: all areas are re-enabled, then the
        /// tree selection is restored.
        /// </summary>
        private void OnWorkingAreaCompleted(object sender, System.EventArgs e)
        {
            DisableWorkingArea();
            ReselectTreeNode();
        }

        private void OnWorkingAreaCancelled(object sender, System.EventArgs e)
        {
            DisableWorkingArea();
            ReselectTreeNode();
        }

        /// <summary>
        /// Wählt den zum ausgewählten Knoten gehörenden Knoten im Baum erneut aus.
        /// </summary>
        private void ReselectTreeNode()
        {
            int selectedNodeId = treePanel.TP;
            // The id comes from the tree panel. Nothing is reselected when NM finds no node for
            // it, so XM is only called for ids that NM resolves.
            A.LS node = A.PP.JM.NM(selectedNodeId);

            if (node != null)
            {
                A.KL hierarchyNode = A.PP.JM.XM(selectedNodeId);
                treePanel.VP(VirtualNodeType.Node, hierarchyNode.Q);
            }
        }

        private void OnRoomWorkingAreaRequested(object sender, A.CS e)
        {
            EnableWorkingArea(NodeType.Room);
        }

        /// <summary>
        /// Aktiviert den Arbeitsbereich; alle übrigen Bereiche werden deaktiviert.
        /// </summary>
        private void EnableWorkingArea(NodeType nodeType)
        {
            // Walks up until the control's parent is this form, giving the top-level area that
            // holds mainPanel. It ends as null if mainPanel is not inside this form.
            Control mainWorkingArea = mainPanel.Parent;
            while (mainWorkingArea != null && mainWorkingArea.Parent != this)
                mainWorkingArea = mainWorkingArea.Parent;

            Control treeWorkingArea = treePanel.Parent;
            // Stops at a direct child of this form or at a control whose grandparent is null, for
            // example when the tree pane sits in a separate top-level window. treePanel.Parent and
            // its parent must not be null.
            while (treeWorkingArea.Parent.Parent != null && treeWorkingArea.Parent != this)
                treeWorkingArea = treeWorkingArea.Parent;

            // Layout is suspended so that the many Enabled and pane-setting changes below do not
            // each trigger a layout pass. ResumeLayout at the end applies them at once.
            SuspendLayout();

            if (treeWorkingArea is WindowDockingArea)
            {
                var dockingArea = treeWorkingArea as WindowDockingArea;
                foreach (Control control in dockingArea.Controls)
                {
                    var dockableWindow = control as DockableWindow;
                    // This is an assignment, not a comparison: it enables only the window whose
                    // pane shows treePanel and disables its siblings in the same docking area,
                    // then locks that one window. Each child of the docking area is treated as a
                    // DockableWindow.
                    if (dockableWindow.Enabled = dockableWindow.Pane.Control == treePanel)
                    {
                        dockableWindow.Pane.Settings.AllowClose = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowDockAsTab = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowDockBottom = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowDockLeft = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowDockRight = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowDockTop = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowDragging = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowFloating = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowMaximize = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowMinimize = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowPin = DefaultableBoolean.False;
                        dockableWindow.Pane.Settings.AllowResize = DefaultableBoolean.False;
                    }
                }
            }

            // Called with false and the requested node type here. DisableWorkingArea later calls
            // CM with true and NodeType.None.
            treePanel.CM(false, nodeType);

            // alle nicht ausgewählten Bereiche deaktivieren
            foreach (Control c in Controls)
            {
                // Only the two areas found above stay enabled. Every other top-level control,
                // including the overlay panel and the toolbar dock areas, is disabled.
                if (c == treeWorkingArea || c == mainWorkingArea) continue;
                c.Enabled = false;
            }

            ResumeLayout();
        }

        /// <summary>
        /// Reverses EnableWorkingArea using the same Parent-chain walk. It re-enables every window
        /// in the tree's docking area and every top-level control, then restores all the pane
        /// permissions that were set to False.
        /// </summary>
        public void DisableWorkingArea()
        {
            Control mainWorkingArea = mainPanel.Parent;
            while (mainWorkingArea != null && mainWorkingArea.Parent != this)
                mainWorkingArea = mainWorkingArea.Parent;

            Control treeWorkingArea = treePanel.Parent;
            while (treeWorkingArea.Parent.Parent != null && treeWorkingArea.Parent != this)
                treeWorkingArea = treeWorkingArea.Parent;

            // alle Bereiche aktivieren
            if (treeWorkingArea is WindowDockingArea)
            {
                var dockingArea = treeWorkingArea as WindowDockingArea;

                foreach (Control control in dockingArea.Controls)
                {
                    var dockableWindow = control as DockableWindow;
                    dockableWindow.Enabled = true;
                    if (dockableWindow.Pane.Control == treePanel)
                    {
                        dockableWindow.Pane.Settings.AllowPin = DefaultableBoolean.True;
                        dockableWindow.Pane.Settings.AllowClose = DefaultableBoolean.True;
                        dockableWindow.Pane.Settings.AllowDockAsTab = DefaultableBoolean.True;
                        dockableWindow.Pane.Settings.AllowFloating = DefaultableBoolean.True;
                        dockableWindow.Pane.Settings.AllowResize = DefaultableBoolean.True;
                        dockableWindow.Pane.Settings.AllowMinimize = DefaultableBoolean.True;
                        dockableWindow.Pane.Settings.AllowMaximize = DefaultableBoolean.True;
                        dockableWindow.Pane.Settings.AllowDockTop = DefaultableBoolean.True;
                        dockableWindow.Pane.Settings.AllowDockRight = DefaultableBoolean.True;
                        dockableWindow.Pane.Settings.AllowDockLeft = DefaultableBoolean.True;
                        dockableWindow.Pane.Settings.AllowDockBottom = DefaultableBoolean.True;
                    }
                }
            }

            foreach (Control c in Controls)
            {
                c.Enabled = true;
            }

            treePanel.CM(true, NodeType.None);
        }

        /// <summary>
        /// Zeichnet den Platzhalter mit dem Abbild der Toolbar und dem Hintergrundbild.
        /// </summary>
        private void PaintStubLabel_Paint(object sender, PaintEventArgs e)
        {
            // Shifting by the label's negative position maps the form origin onto the label.
            // Example: with the label at (10, 20), the toolbar area's pixel (0, 0) is drawn at
            // label point (-10, -20), so the image lines up with where the toolbar sits on the
            // form.
            e.Graphics.TranslateTransform(-paintStubLabel.Left, -paintStubLabel.Top);

            var toolbarPaintEventArgs = new PaintEventArgs(e.Graphics, toolbarsDockArea3.ClientRectangle);

            // InvokePaintBackground and InvokePaint run the toolbar dock area's own painting into
            // the label's Graphics through the given PaintEventArgs.
            InvokePaintBackground(toolbarsDockArea3, toolbarPaintEventArgs);
            InvokePaint(toolbarsDockArea3, toolbarPaintEventArgs);

            toolbarPaintEventArgs.Dispose();
            // The transform is reset so the bitmap below is placed at the label's own origin, not
            // at the shifted one.
            e.Graphics.ResetTransform();

            Bitmap bitmap = A.MG.P();

            // The source and destination rectangles both have the bitmap's size, so it is drawn
            // one-to-one in pixels with no scaling.
            e.Graphics.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Speichert Position, Größe und Zustand des Fensters in den Einstellungen.
        /// </summary>
        public void SaveWindowPlacement()
        {
            WINDOWPLACEMENT placement = default(WINDOWPLACEMENT);
            // Win32 requires length to hold the structure size before GetWindowPlacement is
            // called.
            placement.length = Marshal.SizeOf(placement);

            GetWindowPlacement(Handle, ref placement);

            // rcNormalPosition holds the restored bounds even when the window is maximized or
            // minimized, so reopening restores a normal-size window. The actual state is kept
            // separately in TL.
            A.HD.W.H.SL = placement.rcNormalPosition.left;
            A.HD.W.H.IL = placement.rcNormalPosition.top;
            // Width and height come from the edge differences. Example: left 100 and right 900
            // give a width of 800.
            A.HD.W.H.AL = placement.rcNormalPosition.right - placement.rcNormalPosition.left;
            A.HD.W.H.RL = placement.rcNormalPosition.bottom - placement.rcNormalPosition.top;
            A.HD.W.H.TL = WindowState;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The placeholder's painted content depends on the toolbar image and the label's
            // position, so it is repainted after every size change.
            paintStubLabel.Invalidate();
        }

        /// <summary>
        /// Sequential layout of int fields and POINT (two ints)/RECT (four ints) matches the
        /// native WINDOWPLACEMENT, so Marshal.SizeOf gives the size Win32 expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct WINDOWPLACEMENT
        {
            public int length; // Länge der Struktur

            public int Flags; // Flags: WPF_SETMINPOSITION, WPF_RESTORETOMAXIMIZED

            public int showCmd; // Zustand des Fensters

            public POINT ptMinPosition; // Minimalposition

            public POINT ptMaxPosition; // Maximalposition

            public RECT rcNormalPosition; // Koordinaten im normalen Zustand
        }

        /// <summary>
        /// The four ints follow the native RECT order: left, top, right and bottom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
    }
}
