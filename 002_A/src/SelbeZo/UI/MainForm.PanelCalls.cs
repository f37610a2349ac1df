using System.Windows.Forms;

namespace SelbeZo.UI
{
    /// <summary>
    /// The names MainForm.cs and MainForm.Setup call the main panel and the timeline by (KP and QP in
    /// MainForm.XS, the Shift forwarding of the form's key handlers), handed on to their members.
    /// </summary>
    internal static class MainFormPanelCalls
    {
        public static void NAP(this MainPanel panel, object sender, KeyEventArgs e) { panel.picBox_KeyDown(sender, e); }
        public static void BAP(this MainPanel panel, object sender, KeyEventArgs e) { panel.picBox_KeyUp(sender, e); }
        public static void PJP(this MainPanel panel) { panel.Localize(); }
        public static void TJ(this TimelinePanel panel) { panel.RefreshLanguageContent(); }

        /// <summary>MainForm.EliminateMargins: the timeline keeps no margins of its own to drop.</summary>
        public static void JP(this TimelinePanel panel, bool eliminateMargins) { }
    }
}
