using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace SelbeZo.UI
{
    /// <summary>WindowLayout: the main window's last placement, from the settings (A.HD).</summary>
    internal static class WindowLayout
    {
        public static void ShowLastWindowState(Form form, UltraToolbarsManager toolbars)
        {
            form.WindowState = A.HD.W.H.TL;
        }
    }

    /// <summary>The user's role of MainForm.Dispatch: editing the project, or only showing it.</summary>
    internal enum UserStates
    {
        User,
        Management
    }

    /// <summary>
    /// MainForm.Dispatch's local databases (luminaire records, spectra): the core keeps all of its data in
    /// the project and the settings, so there is nothing to set up or to update.
    /// </summary>
    internal static class LocalDatabase
    {
        public static void InitDataBase()
        {
        }
    }

    internal static class Spectrum
    {
        public static bool UpdateLocalSpectrumLibraryIfRequired()
        {
            return true;
        }
    }

    /// <summary>HelpViewer.Instance: the help, which the main window's help command opens.</summary>
    internal sealed class HelpViewer
    {
        public static readonly HelpViewer Instance = new HelpViewer();

        public void Show()
        {
            MainForm.LM.ShowHelpViewer();
        }
    }
}
