using A;
using SelbeZo.Data;

namespace SelbeZo.Moduls
{
    /// <summary>
    /// Scene.Instance: MainForm.ProjectFile's names for the project's node states (A.PP.JM).
    /// </summary>
    internal sealed class Scene
    {
        public static readonly Scene Instance = new Scene();

        /// <summary>The core keeps no per-node change marks; a change is found by comparing the saved model.</summary>
        public void AllNodesClean()
        {
        }

        /// <summary>Names the folders of the project in the current language.</summary>
        public void RefreshDateiOrdner()
        {
            PP.JM.SI();
        }
    }

    /// <summary>
    /// TreeManager.Instance: whether a node belongs to the room of the selected path's node.
    /// </summary>
    internal sealed class TreeManager
    {
        public static readonly TreeManager Instance = new TreeManager();

        public bool PathMatch(int nodeId, int pathNodeId)
        {
            int room = PP.JM.CM(pathNodeId, NodeType.Room);
            return room == 0 || room == PP.JM.CM(nodeId, NodeType.Room);
        }
    }

    /// <summary>translate: MainForm.ProjectFile's translations (A.JS); a key without one shows as itself.</summary>
    internal static class translate
    {
        public static string GetLocTranslation(string key)
        {
            return JS.GetLocalizedText(key) ?? key;
        }
    }
}

namespace SelbeZoUI.UI.Viewer
{
}
