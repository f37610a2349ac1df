using System.IO;

namespace SelbeZo
{
    /// <summary>
    /// HelpClass: MainForm.ProjectFile's names for the entries of the project archive and for the folder of
    /// the last project, which it keeps in the recent-files list of the settings (A.HD).
    /// </summary>
    internal sealed class HelpClass
    {
        public static readonly HelpClass Instance = new HelpClass();

        public const string M_VIVRESOURCE = "project.xml";
        public const string M_VIVSAVING = "project_structure.xml";
        public const string M_SETTINGS = "settings.xml";
        public const string M_LAYOUT = "layout.xml";
        /// <summary>The output panel's pane in a saved dock layout.</summary>
        public const string M_LAYOUTKEY = "\"outputPanel\"";
        public const string M_XMLMAIN = "settings";
        public const string M_WINDOW = "window";
        public const string M_VIEWERWINDOW = "tree";
        public const string M_APPLICATION = "files";

        private readonly Config config = new Config();

        public Config M_Config
        {
            get { return config; }
        }

        public void AddNewDir(string fileName)
        {
            A.HD.W.AddRecentFile(fileName);
        }

        internal sealed class Config
        {
            /// <summary>The folder of the last project.</summary>
            public string Dir
            {
                get { return A.HD.W.H.MX.Count > 0 ? Path.GetDirectoryName(A.HD.W.H.MX[0]) : null; }
            }
        }
    }
}
