namespace SelbeZo.Data
{
    /// <summary>MainForm.Dispatch's record of a project node: its id (the project's own node is A.KL.F).</summary>
    internal sealed class TreeNode
    {
        public static readonly int RootID = A.KL.F;

        public TreeNode(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }
    }
}
