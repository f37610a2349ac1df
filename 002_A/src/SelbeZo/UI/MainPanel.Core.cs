using System.Collections.Generic;
using System.Drawing;
using A;

namespace SelbeZo.UI
{
    /// <summary>
    /// The view under the names the core calls it by (MainForm.LM.CX: PP, RL, RecordForm) and the
    /// light distribution panel's (MainForm.SceneView).
    /// </summary>
    public partial class MainPanel
    {
        private SelectedLuminaires selectedLuminaires;

        /// <summary>Shows the view again; render composes it anew.</summary>
        public void FTP(bool render) { UpdateImage(render); }

        /// <summary>Holds back refreshes while a batch of changes is made.</summary>
        public void BRP() { SuspendRefresh(); }

        public void NRP() { ResumeRefresh(); }

        /// <summary>Reads the placements of the scene's members again.</summary>
        public void PTP() { UpdateSceneMembers(); }

        /// <summary>The view rendered at the given size (a frame of a recording).</summary>
        public Bitmap URP(int width, int height)
        {
            ResultRenderer.Current.PadToFixedSize = true;
            try
            {
                return RenderImage(width, height);
            }
            finally
            {
                ResultRenderer.Current.PadToFixedSize = false;
            }
        }

        /// <summary>The selected facade luminaire.</summary>
        public OS AWP
        {
            get { return SelectedMember == null ? null : SelectedMember.Luminaire; }
            set { SelectedMember = Presenter.Current.GetPlacement(value); }
        }

        /// <summary>The selected facade luminaires.</summary>
        public SelectedLuminaires IWP
        {
            get
            {
                if (selectedLuminaires == null)
                {
                    selectedLuminaires = new SelectedLuminaires(this);
                }
                return selectedLuminaires;
            }
        }

        public void QueuePaintEvent(bool render) { UpdateImage(render); }

        public void UpdateRender() { UpdateImage(true); }

        /// <summary>The view's selection as a list of the core's facade luminaires.</summary>
        public sealed class SelectedLuminaires
        {
            private readonly MainPanel panel;

            internal SelectedLuminaires(MainPanel panel) { this.panel = panel; }

            public int Count { get { return panel.SelectedMembers.Count; } }

            public void Clear() { panel.SelectedMembers.Clear(); }

            public void Add(OS luminaire)
            {
                ScenePlacement placement = Presenter.Current.GetPlacement(luminaire);
                if (placement != null && !panel.SelectedMembers.Contains(placement))
                {
                    panel.SelectedMembers.Add(placement);
                }
            }
        }
    }

    /// <summary>
    /// MainForm.Selection of the light distribution panel: the facade luminaires selected in the
    /// tree and the facade they are in.
    /// </summary>
    internal sealed class SceneSelection
    {
        private static readonly SceneSelection current = new SceneSelection();

        public static SceneSelection Current { get { return current; } }

        public List<Node> GetSelectedNodes()
        {
            List<Node> nodes = new List<Node>();
            MainForm form = MainForm.Instance;
            if (form != null && form.MainPanel != null)
            {
                foreach (ScenePlacement member in form.MainPanel.SelectedMembers)
                {
                    foreach (KeyValuePair<int, ScenePlacement> entry in form.MainPanel.SceneMembers)
                    {
                        if (entry.Value == member)
                        {
                            Node node = Node.Find(entry.Key);
                            if (node != null)
                            {
                                nodes.Add(node);
                            }
                        }
                    }
                }
            }
            if (nodes.Count == 0 && form != null)
            {
                Node selected = Node.Find(form.Tree.SelectedNodeId);
                if (selected != null)
                {
                    nodes.Add(selected);
                }
            }
            return nodes;
        }

        public int SelectedFacade
        {
            get
            {
                MainForm form = MainForm.Instance;
                return form == null ? 0 : PP.JM.CM(form.Tree.SelectedNodeId, SelbeZo.Data.NodeType.Facade);
            }
        }
    }
}
