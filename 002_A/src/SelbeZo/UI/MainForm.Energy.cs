namespace SelbeZo.UI
{
    public partial class MainForm
    {
        /// <summary>Brings the energy chart's pane to the front (the energy panel's footer button).</summary>
        internal void ShowEnergyBalance()
        {
            foreach (Infragistics.Win.UltraWinDock.DockableControlPane pane in DX.ControlPanes)
                if (pane.Control is ChartPanel)
                    pane.Activate();
        }

        /// <summary>
        /// The ELI/LENI calculation object of a room, which the ELI/LENI properties add and remove:
        /// the core has no such object, so the calls change nothing.
        /// </summary>
        internal static class DelegateList
        {
            public static void AddObject_ELILENI() { }
            public static void SubtractionObject_ELILENI() { }
        }
    }
}
