using System.Collections.Generic;
using A;
using SelbeZo.Data;

namespace SelbeZo.UICache3D
{
    /// <summary>
    /// UICache3D.Instance: MainForm.CustomCode's cache of the 3D view. The core has no 3D model;
    /// scene membership goes to the scenes (A.CC), and nothing can be exported as 3D material.
    /// </summary>
    internal sealed class UICache3D
    {
        public static readonly UICache3D Instance = new UICache3D();

        /// <summary>Whether the node is a luminaire in the room of the scene or group.</summary>
        public bool IsLuminaireID(int groupId, int nodeId)
        {
            return PP.JM.TM(nodeId) != null && PP.JM.CM(nodeId, NodeType.Room) == PP.JM.CM(groupId, NodeType.Room);
        }

        /// <summary>The luminaire's node; with create, it is added to the scene where the core allows it.</summary>
        public KL GetDaylightElement(int sceneId, int nodeId, bool create)
        {
            if (create && PP.JM.KM(sceneId) != null && CC.RP.EP(sceneId, nodeId))
                CC.RP.WP(sceneId, nodeId);
            return PP.JM.XM(nodeId);
        }

        /// <summary>Taking the luminaire out of the group removes it from the scene.</summary>
        public void SetLuminareInGroup(int sceneId, int nodeId, bool inGroup)
        {
            if (!inGroup && PP.JM.KM(sceneId) != null)
                CC.RP.VP(sceneId, nodeId, false);
        }

        /// <summary>Tells the project that the scene changed, so its views recalculate (A.PP.MS).</summary>
        public void calculate_changed_dyn_scene(int sceneId, XS state)
        {
            PP.JM.MS(sceneId);
        }

        public bool AreElementsAutoExportable(List<int> ids, out string message)
        {
            message = "No 3D model.";
            return false;
        }
    }
}
