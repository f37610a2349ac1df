using A;

namespace VividConfig
{
    internal static partial class ConfigManager
    {
        /// <summary>The facade background instance panel's look-ups: a scene and a facade background (A.DC).</summary>
        internal sealed partial class ProjectConfig
        {
            public UC GetFloorBackgroundByFloorIndex(int sceneId) { return PP.JM.KM(sceneId); }
            public DC GetBackground(int backgroundId) { return PP.JM.QM(backgroundId); }
        }
    }
}

namespace SelbeZo.UI
{
    /// <summary>ProjectAreaManager.CurrentProjectArea: the members of the project's scenes.</summary>
    internal sealed class ProjectAreaManager
    {
        private static readonly ProjectAreaManager current = new ProjectAreaManager();

        public static ProjectAreaManager CurrentProjectArea { get { return current; } }

        /// <summary>The member of a scene that stands for the node, or null.</summary>
        public object GetObject(int sceneId, int nodeId)
        {
            UC scene = PP.JM.KM(sceneId);
            if (scene != null)
            {
                foreach (PJ member in scene.LP)
                {
                    if (member.QP == nodeId)
                    {
                        return member;
                    }
                }
            }
            return null;
        }
    }

    internal static class LicenceMan
    {
        /// <summary>No licence validates in this build (the licence library's stand-in never does).</summary>
        public static bool CheckLicence() { return false; }
    }

    /// <summary>MainForm.ActionManager: applies an edit of the view's objects.</summary>
    internal sealed class ViewActions
    {
        private static readonly ViewActions current = new ViewActions();

        public static ViewActions Current { get { return current; } }

        /// <summary>Stores the edit in the project and shows the view again.</summary>
        public void InVM_Coordinates_StorePoints(bool render)
        {
            PP.JM.SetChanged();
            MainForm form = MainForm.Instance;
            if (form != null && form.MainPanel != null)
            {
                form.MainPanel.UpdateImage(render);
            }
        }
    }
}
