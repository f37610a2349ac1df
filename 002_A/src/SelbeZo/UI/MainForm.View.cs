namespace SelbeZo.UI
{
    public partial class MainForm
    {
        // The light distribution and facade background panels' names for the view, its selection and edits.
        public MainPanel SceneView => mainPanel;
        internal SceneSelection Selection => SceneSelection.Current;
        internal ViewActions ActionManager => ViewActions.Current;
    }
}
