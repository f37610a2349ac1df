// MainForm.2's OnProjectControl for the panels that show the selected scene (timeline, player bar).
using System;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    public partial class MainForm
    {
        /// <summary>
        /// Hands the tree's selection to the timeline and the view: the scene itself, or the scene whose
        /// member or daylight is selected. OnProjectControl's InitProjectWthRoom makes the same panel calls
        /// but also reselects and rebuilds the tree, so it is not run on each selection.
        /// </summary>
        private void ShowSelectedScene(object sender, EventArgs e)
        {
            int node = treePanel.SelectedVirtualNodeType == VirtualNodeType.Node ? treePanel.SelectedNodeID : treePanel.UP;
            scenePanel.SetScene(node);
            lightTransportPanel.SetScene(node);
        }
    }
}
