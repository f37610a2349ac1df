using SelbeZo.UI.Dialogs;

namespace SelbeZo.UI
{
    /// <summary>
    /// RecordManager.Instance: MainForm.Dispatch's recording of the lights (from the light controller)
    /// into a new dynamic scene of the room (A.PP).
    /// </summary>
    internal sealed class RecordManager
    {
        public static readonly RecordManager Instance = new RecordManager();

        /// <summary>A new dynamic scene of the scene's room with the scene's luminaires (A.CC.JX), to record into.</summary>
        public int CreateRecordScene(int sceneId)
        {
            return A.CC.RP.JX(sceneId);
        }

        /// <summary>A scene belongs to the one open project already.</summary>
        public void AssignProject(int projectId, int sceneId)
        {
        }
    }

    internal static class RecordFromLxFormFactory
    {
        public static RecordFromLxForm Create(int sceneId)
        {
            return new RecordFromLxForm(sceneId);
        }
    }

    internal static class DataSheetFactory
    {
        public static EliLeniDataSheet Create(int nodeId)
        {
            return new EliLeniDataSheet(nodeId);
        }
    }
}
