namespace SelbeZo.UI
{
    using Infragistics.Win.UltraWinDock;
    using System;
    using System.Windows.Forms;
    using SelbeZo.Data;

    /// <summary>
    /// Provides evaluation data on the selected luminaire.
    /// </summary>
    public class EliEvaluationPanel : UserControl, INodeView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The selected graph node ...
        /// </summary>
        private int nodeid;

        /// <summary>
        /// A flag which signs whether the events should be ignored ...
        /// </summary>
        private bool bLocked = false;

        /// <summary>
        /// Creates ...
        /// </summary>
        public EliEvaluationPanel()
        {
            // The panel's title is set later by SetTitle, from the selected node and its room.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EliEvaluationPanel));
            this.SuspendLayout();
            // 
            // EliEvaluationPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.Name = "EliEvaluationPanel";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Subscribes to the graph manager's selection events on load. Both handlers re-run
        /// ChangeNode with the stored node id.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            if (!General.LicenseIsValid())
            {
                Graph.GraphManager.SelectionChanged += new EventHandler<System.EventArgs>(GraphManager_SelectionChanged);
                Graph.GraphManager.SelectedNode += new EventHandler<SelectedNodeEventArgs>(GraphManager_SelectedNode);
            }
        }

        private void GraphManager_SelectedNode(object sender, SelectedNodeEventArgs e)
        {
            ChangeNode(nodeid);
        }

        private void GraphManager_SelectionChanged(object sender, System.EventArgs e)
        {
            ChangeNode(nodeid);
        }

        /// <summary>
        /// Stores the node id and refreshes the title. bLocked stays set during the update so that
        /// handlers checking it ignore changes raised meanwhile.
        /// </summary>
        public void ChangeNode(int nodeid)
        {
            bLocked = true;
            this.nodeid = nodeid;

            Graph.GraphManager.FindNode(nodeid, NodeType.Room);

            SetTitle();

            bLocked = false;
        }

        /// <summary>
        /// Builds the pane caption as the localized prefix, the room name and the node name,
        /// separated by spaces. It leaves the caption as it was when the node or its room cannot be
        /// found, or when this control is not docked in the main dock manager.
        /// </summary>
        private void SetTitle()
        {
            Graph.Node node = Graph.GraphManager.GetNode(nodeid);
            if (node == null)
                return;

            Graph.Node node_room = Graph.GraphManager.GetNode(Graph.GraphManager.FindNode(nodeid, NodeType.Room));
            if (node_room == null)
                return;

            string text = Loc.Instance.GetString("Str2498") + " " + node_room.Name + " " + node.Name;

            DockableControlPane pane = MainForm.LM.DX.PaneFromControl(this);
            if (pane != null)
            {
                pane.Text = text;
                // The tab shows only the localized prefix, while the pane header carries the full
                // text.
                pane.TextTab = Loc.Instance.GetString("Str2498");
            }
        }

        /// <summary>
        /// Redraws the graph view unless a ChangeNode update is in progress.
        /// </summary>
        private void LocationLeniTest_Changed()
        {
            if (bLocked)
                return;

            Graph.GraphManager.InvalidateView();
        }

        /// <summary>
        /// Reapplies localized resources, then rebuilds the title so the prefix follows the current
        /// language.
        /// </summary>
        public void PJP() { TranslateStrings(); }

        public void TranslateStrings()
        {
            this.SuspendLayout();
            // 
            // Since we are a UserControl, we have to set our own resources back onto ourselves.
            // 
            ResourcesEx.ResourcesEx.ApplyResources(this, this);

            SetTitle();

            this.ResumeLayout();
        }
    }
}
