namespace SelbeZo.UI
{
    /// <summary>
    /// LanguageManager: applies the current language to a control through the core's localiser (A.JS).
    /// </summary>
    internal static class LanguageManager
    {
        public static void Apply(System.Windows.Forms.Control control)
        {
            A.JS.LocalizeControl(control);
        }

        public static void ApplyLanguage(System.Windows.Forms.Control control, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbars)
        {
            A.JS.LocalizeControl(control);
        }
    }
}
