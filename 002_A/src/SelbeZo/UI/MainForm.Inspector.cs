namespace SelbeZo.UI
{
    /// <summary>
    /// MainForm.Document: the open project's node tables, as the inspector panel asks for them.
    /// </summary>
    public partial class MainForm
    {
        internal A.PP Document
        {
            get { return A.PP.JM; }
        }
    }
}
