using System;
using System.Collections.Generic;
using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>
    /// The names MainForm.Dispatch uses for the project's node tables (A.PP).
    /// </summary>
    internal sealed partial class ProjectManager
    {
        public event EventHandler<SelectionEventArgs> OnOpen { add { PP.JM.RJ += (s, e) => value(s, new SelectionEventArgs(KL.F)); } remove { } }
        public event EventHandler<EventArgs> OnClose { add { PP.JM.QP += (s, e) => value(s, e); } remove { } }
        public event EventHandler<EventArgs> OnRefresh { add { PP.JM.TJ += value; } remove { PP.JM.TJ -= value; } }

        /// <summary>Editing the project, unless the window presents it.</summary>
        public UserStates UserState
        {
            get { return MainForm.LM.IsPresenting ? UserStates.User : UserStates.Management; }
        }

        /// <summary>The project's changes are written into it at once, so none wait to be applied.</summary>
        public bool HasPendingChanges
        {
            get { return false; }
        }

        public int GetProjectID()
        {
            return KL.F;
        }

        /// <summary>The room (or facade) of a node, else the project's first one.</summary>
        public int RoomOf(int nodeId)
        {
            int room = PP.JM.CM(nodeId, NodeType.Room);
            if (room == 0)
            {
                List<KL> rooms = PP.JM.SM(KL.F, NodeType.Room);
                room = rooms.Count > 0 ? rooms[0].W : PP.JM.KX();
            }
            return room;
        }

        public int GetRelatedNodeID(int nodeId, NodeType type)
        {
            return PP.JM.CM(nodeId, type);
        }

        public List<TreeNode> SelectFromNodeManager(int parentId, NodeType type)
        {
            return PP.JM.SM(parentId, type).ConvertAll(node => new TreeNode(node.W));
        }

        public List<TreeNode> SelectFolderContent(int folderId)
        {
            return PP.JM.DM(folderId).ConvertAll(node => new TreeNode(node.W));
        }

        public List<int> SelectChildRelations(int nodeId)
        {
            return PP.JM.DM(nodeId).ConvertAll(node => node.W);
        }

        public List<int> GetRoomIDs()
        {
            return PP.JM.SM(KL.F, NodeType.Room).ConvertAll(node => node.W);
        }

        /// <summary>The scene, whose members link it to its room.</summary>
        public UC GetDefaultRoomLinks(int sceneId)
        {
            return PP.JM.KM(sceneId);
        }

        public void SelectScene(int sceneId)
        {
            MainForm.LM.SynchronizeSelection(VirtualNodeType.Node, sceneId);
        }

        /// <summary>Sets the lights to the scene's state (A.CC).</summary>
        public void LoadSceneState(int sceneId)
        {
            CC.RP.EJ(sceneId);
        }

        /// <summary>The core calculates on demand: the room's views are told that it changed.</summary>
        public void RecalculateRoom(int roomId)
        {
            PP.JM.MS(roomId);
        }

        public MainLuminaireData GetMainLuminaire(int nodeId)
        {
            MJ luminaire = PP.JM.TM(nodeId);
            return luminaire == null ? null : new MainLuminaireData(luminaire);
        }

        public List<MainLuminaireData> GetMainLuminairesMP(int roomId)
        {
            return GetMainLuminaires(roomId, NodeType.SingleLuminaire);
        }

        public List<MainLuminaireData> GetMainLuminairesLP(int roomId)
        {
            return GetMainLuminaires(roomId, NodeType.LuminaireGroup);
        }

        private List<MainLuminaireData> GetMainLuminaires(int roomId, NodeType type)
        {
            List<MainLuminaireData> list = new List<MainLuminaireData>();
            foreach (KL node in PP.JM.SM(roomId, type))
            {
                MainLuminaireData data = GetMainLuminaire(node.W);
                if (data != null)
                    list.Add(data);
            }
            return list;
        }
    }

    /// <summary>A luminaire with its records (the files of its light, A.LI).</summary>
    internal sealed class MainLuminaireData
    {
        private readonly MJ luminaire;

        public MainLuminaireData(MJ luminaire)
        {
            this.luminaire = luminaire;
        }

        /// <summary>Changes are written into the project at once.</summary>
        public bool Dirty
        {
            get { return false; }
        }

        public List<LI> Records
        {
            get { return luminaire.NJ; }
        }
    }
}
