namespace SelbeZo.UI
{
    /// <summary>
    /// AppSettings.Instance: MainForm.Dispatch's names for the settings (A.HD): the recent projects, the
    /// first of which is the last one.
    /// </summary>
    internal sealed partial class AppSettings
    {
        public readonly OptionsData Options = new OptionsData();

        public void RemoveRecentProject(string fileName)
        {
            A.HD.W.H.MX.RemoveAll(file => string.Equals(file, fileName, System.StringComparison.OrdinalIgnoreCase));
            A.HD.W.N();
        }

        /// <summary>The window state of the settings, applied to the main window.</summary>
        public void ApplyState(ApplicationState state)
        {
            MainForm.LM.WindowState = A.HD.W.H.TL;
        }

        internal sealed class OptionsData
        {
            public string LastProject
            {
                get { return A.HD.W.H.MX.Count > 0 ? A.HD.W.H.MX[0] : null; }
            }
        }
    }

    internal enum ApplicationState
    {
        Current
    }
}
