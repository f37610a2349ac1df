namespace SelbeZo.UI
{
    /// <summary>
    /// Translated texts of the UI files, from the program's translation tables (A.JS); the key
    /// itself where there is no translation.
    /// </summary>
    internal static class Localizer
    {
        public static string GetString(string key)
        {
            return A.JS.GetLocalizedText(key) ?? key;
        }

        /// <summary>Sets the control's and its children's translated texts.</summary>
        public static void Process(System.Windows.Forms.Control control)
        {
            A.JS.LocalizeControl(control);
        }

        public static string _(string key)
        {
            return A.JS.GetLocalizedText(key) ?? key;
        }

        public static void Localize(System.Windows.Forms.Control control)
        {
            A.JS.LocalizeControl(control);
        }

        public static void Localize(System.Windows.Forms.Control control, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbars)
        {
            A.JS.LocalizeToolsCaptions(control, toolbars);
        }
    }
}
