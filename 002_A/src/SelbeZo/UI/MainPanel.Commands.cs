namespace SelbeZo.UI
{
    /// <summary>MainForm.Dispatch's view commands (its sceneEditorPanel.Commands).</summary>
    public partial class MainPanel
    {
        internal ViewCommands Commands
        {
            get { return new ViewCommands(this); }
        }

        internal sealed class ViewCommands
        {
            private readonly MainPanel panel;

            public ViewCommands(MainPanel panel)
            {
                this.panel = panel;
            }

            public void ZoomIn() { panel.SetZoom(panel.zoomPercent + 25); }
            public void ZoomOut() { panel.SetZoom(panel.zoomPercent - 25); }
            public void ZoomAll() { panel.SetZoom(0); }

            // The view is a picture of the room seen from its camera: it has no camera to move.
            public void Pan() { }
            public void Rotate() { }
            public void ViewTop() { }
            public void ViewFront() { }
            public void ViewSide() { }
            public void ViewPerspective() { }
        }
    }
}
