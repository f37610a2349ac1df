using System.Collections.Generic;

namespace SelbeZo
{
    // In namespace SelbeZo (not SelbeZo.UI), so that it does not clash with the report's SceneData where both are imported.
    /// <summary>
    /// SceneData: what the panels keep per scene beside the core's scene (A.UC): the ELI/LENI
    /// choice of the scene, which the core does not hold.
    /// </summary>
    public class SceneData
    {
        private static readonly Dictionary<int, SceneData> scenes = new Dictionary<int, SceneData>();

        public readonly EliLeniFlags EliLeni = new EliLeniFlags();

        /// <summary>The data of a scene node, made on first use; null when the node is not a scene.</summary>
        public static SceneData Of(int id)
        {
            Data.NodeType type = A.PP.JM.LM(id);
            if (type != Data.NodeType.StaticScene && type != Data.NodeType.DynamicScene)
                return null;
            SceneData data;
            if (!scenes.TryGetValue(id, out data))
                scenes[id] = data = new SceneData();
            return data;
        }

        public class EliLeniFlags
        {
            public bool IsFocus;
            public bool IsDiffusion;
        }
    }
}
