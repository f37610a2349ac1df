// MainForm.Dispatch's OnProjectControl for the panels that show the selected scene (timeline, player bar, evaluation, chart), and
// its add-dynamic-scene tool for static scenes selected in the tree (the inspector's creator).
using System;
using System.Collections.Generic;
using System.Linq;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    public partial class MainForm
    {
        /// <summary>
        /// Hands the tree's selection to the timeline and the view: the scene itself, or the scene whose
        /// member or daylight is selected. OnProjectControl's InitProjectWthRoom makes the same panel calls
        /// but also reselects and rebuilds the tree, so it is not run on each selection; a selected scene
        /// becomes the window's current scene as InitProjectWthRoom sets it (recording from lux starts from it),
        /// and the scene of the evaluation and chart panels.
        /// </summary>
        private void ShowSelectedScene(object sender, EventArgs e)
        {
            int node = treePanel.SelectedVirtualNodeType == VirtualNodeType.Node ? treePanel.SelectedNodeID : treePanel.UP;
            NodeType type = ProjectManager.Instance.GetNodeType(node);
            if (type == NodeType.StaticScene || type == NodeType.DynamicScene)
            {
                actual_room_ID = treePanel.ActSelectedRoom_ID = node;
                resultsPanel.SetScene(node);
                spectrumPanel.SetScene(node);
            }
            scenePanel.SetScene(node);
            lightTransportPanel.SetScene(node);
            luminairePanel.SetScene(node);
            energyPanel.KeySetzen(node);
        }

        /// <summary>
        /// With several static scenes selected the inspector shows the creator that makes a dynamic scene
        /// of them (CreateDynamicSceneProperties); otherwise an empty dynamic scene is added.
        /// </summary>
        private void AddDynamicScene()
        {
            List<int> scenes = treePanel.GetSelection().Where(node => node.Type == VirtualNodeType.Node
                && ProjectManager.Instance.GetNodeType(node.ID) == NodeType.StaticScene).Select(node => node.ID).ToList();
            if (scenes.Count > 1)
                treePanel.ShowDynamicSceneCreator(scenes);
            else
                AddNode(NodeType.DynamicScene);
        }
    }

    public partial class TreePanel
    {
        /// <summary>The inspector's creator of a dynamic scene from the static scenes.</summary>
        internal void ShowDynamicSceneCreator(List<int> staticScenes)
        {
            inspectorControl.ShowVirtualDynamicSceneFolder(staticScenes);
        }
    }
}
