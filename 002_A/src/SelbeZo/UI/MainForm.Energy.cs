namespace SelbeZo.UI
{
    public partial class MainForm
    {
        /// <summary>The core calculates each value on demand, so no calculation runs in the background.</summary>
        internal bool IsCalculationRunning { get { return false; } }

        /// <summary>The help texts of the panels (the help file is not in the tree).</summary>
        internal static HelpController InstanceHelpController { get { return HelpController.Instance; } }

        internal sealed class HelpController
        {
            public static readonly HelpController Instance = new HelpController();
            public void SetWindowsHelpString(System.Windows.Forms.Control control) { }
        }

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
