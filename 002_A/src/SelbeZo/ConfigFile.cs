using System.Windows.Forms;

namespace SelbeZo
{
    /// <summary>
    /// ConfigFile: MainForm.ProjectFile's owner of its message boxes, and the state of the picture being drawn.
    /// </summary>
    internal static class ConfigFile
    {
        public static bool RenderingFinished { get; set; }

        public static IWin32Window CanSwitch
        {
            get { return SelbeZo.UI.MainForm.LM; }
        }

        /// <summary>The core draws each picture on demand, so no drawing is left running.</summary>
        public static bool CheckRenderingFinished()
        {
            return !SelbeZo.UI.MainForm.LM.IsCalculationRunning;
        }
    }
}
