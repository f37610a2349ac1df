namespace SelbeZo.UI
{
    /// <summary>
    /// App: the program's model under the name the property panels use (Model.Catalog: the node
    /// tables A.PP; Model.RelationCache: the scenes' lights A.CC). Other panels add their own
    /// members in their own part.
    /// </summary>
    internal static partial class App
    {
        public static readonly AppModel Model = new AppModel();

        internal sealed class AppModel
        {
            public A.PP Catalog { get { return A.PP.JM; } }
            public A.CC RelationCache { get { return A.CC.RP; } }
        }
    }
}
