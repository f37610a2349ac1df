namespace SelbeZo.UI
{
    /// <summary>
    /// Core.Scene: the project's node tables (A.PP), under the name the tree panel uses.
    /// </summary>
    internal static class Core
    {
        public static A.PP Scene
        {
            get { return A.PP.JM; }
        }
    }
}
