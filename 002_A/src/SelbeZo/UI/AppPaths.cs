namespace SelbeZo.UI
{
    /// <summary>
    /// Folders of the program: CachePath is its folder in the temporary files (A.YI.MP).
    /// </summary>
    internal static class AppPaths
    {
        public static string CachePath
        {
            get { return A.YI.MP; }
        }

        public static string TempFolder
        {
            get { return System.IO.Path.GetTempPath(); }
        }
    }
}
