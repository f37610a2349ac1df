using A;

namespace SelbeZo.UI
{
    /// <summary>
    /// A node that can be put into a scene (a facade luminaire or group): adding it goes through
    /// the scene controller A.CC.
    /// </summary>
    internal sealed class SceneItem
    {
        public SceneItem(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }

        public string Text
        {
            get
            {
                KL node = PP.JM.XM(Id);
                return node == null ? string.Empty : node.Name;
            }
        }

        /// <summary>
        /// Adds the node to the scene where the drop's placement shows it. Placed while the drag
        /// goes on (by the view's drop timer), the drag goes on with the new luminaire, which the
        /// scene controller has selected in the view.
        /// </summary>
        public void AddToScene(int sceneId, int nodeId, bool placed, ScenePlacement placement)
        {
            // A library entry comes back as a new facade luminaire, whose id the member holds.
            PJ member = CC.RP.WP(sceneId, nodeId, true);
            OS luminaire = member == null ? null : PP.JM.EM(member.QP);
            if (placement != null && luminaire != null)
            {
                luminaire.RX = placement.PixelPosition;
                if (placed)
                {
                    MainForm.Instance.MainPanel.BeginDrag();
                }
            }
        }
    }
}
