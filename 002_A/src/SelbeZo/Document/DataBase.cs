using System.Collections.Generic;
using A;
using SelbeZo.Data;

namespace SelbeZo.Document
{
    /// <summary>
    /// DataBase.Modell.Instance: MainForm.ProjectFile's names for the project's node tables (A.PP.JM).
    /// </summary>
    internal static class DataBase
    {
        internal enum UnitSystem
        {
            Default
        }

        internal sealed class Modell
        {
            public static readonly Modell Instance = new Modell();

            private readonly ModelSettings settings = new ModelSettings();

            public ModelSettings Settings
            {
                get { return settings; }
            }

            /// <summary>The tree shows the project's own nodes; there is no variants view.</summary>
            public ViewMode ViewMode
            {
                get { return ViewMode.Document; }
            }

            public int GetTreeNodeFromNode(int nodeId, NodeType type)
            {
                return PP.JM.CM(nodeId, type);
            }

            public Room GetRoom(int roomId)
            {
                W room = PP.JM.AM(roomId);
                return room == null ? null : new Room { m_image_path = room.FileName, m_image_mode = room.ImageMode };
            }

            public List<Node> GetNodesForType(int parentId, NodeType type)
            {
                return PP.JM.SM(parentId, type).ConvertAll(node => new Node(node));
            }

            public Node GetNode(int nodeId)
            {
                KL node = PP.JM.XM(nodeId);
                return node == null ? null : new Node(node);
            }

            /// <summary>The core has no luminaire arrays on planes (no room is an LA room).</summary>
            public PlaneAssembly GetPlaneAssembly(int nodeId)
            {
                return new PlaneAssembly();
            }

            public LuminaireFile GetLuminaireFile(int nodeId)
            {
                MJ luminaire = PP.JM.TM(nodeId);
                return luminaire == null ? null : new LuminaireFile { m_type = luminaire.WJ };
            }

            /// <summary>A group fits a node of the same room.</summary>
            public bool CheckGroupMatch(int groupId, int nodeId)
            {
                int room = PP.JM.CM(nodeId, NodeType.Room);
                return room == 0 || room == PP.JM.CM(groupId, NodeType.Room);
            }

            /// <summary>A new project (a room or a facade, by the settings), announced as loaded.</summary>
            public void Clean()
            {
                PP.JM.TX();
                PP.JM.BI();
            }

            /// <summary>Completes a loaded project (a room if it has none, the active scene).</summary>
            public void BuildTree()
            {
                PP.JM.ND();
            }

            /// <summary>Names the folders in the current language and tells the panels the project is loaded.</summary>
            public void UpdateAll()
            {
                PP.JM.SI();
                PP.JM.BI();
            }

            /// <summary>The model is written when it is saved (FileIO.ZipFile.Save), so nothing is kept apart.</summary>
            public void WriteXml()
            {
            }
        }

        internal sealed class ModelSettings
        {
            public UnitSystem Units { get; set; }
        }

        internal sealed class Node
        {
            public static readonly int RootIndex = KL.F;

            public readonly int m_id;
            public readonly string m_name;

            public Node(KL node)
            {
                m_id = node.W;
                m_name = node.O;
            }
        }

        internal sealed class Room
        {
            public bool m_isLA;
            public string m_image_path;
            public ImageMode m_image_mode;
        }

        internal sealed class PlaneAssembly
        {
            public readonly List<PlaneLuminaire> m_planelums = new List<PlaneLuminaire>();
        }

        internal class PlaneLuminaire
        {
            public int m_luminaireId;
        }

        internal sealed class PlaneLuminaireArray : PlaneLuminaire
        {
        }

        internal sealed class LuminaireFile
        {
            public LuminaireType m_type;
        }
    }

    internal enum ViewMode
    {
        Document,
        Variants
    }
}

namespace SelbeZo.Document.Undo
{
}
