namespace SelbeZo.UI
{
    /// <summary>
    /// General: the licence check of the evaluation panels and the shared click handler of their editors.
    /// </summary>
    internal static class General
    {
        /// <summary>The licence stand-in never validates, so this answers as an unlicensed copy.</summary>
        public static bool LicenseIsValid()
        {
            return false;
        }

        /// <summary>Selects the whole text of a clicked or entered editor.</summary>
        public static void OnEditControlClick(object sender, System.EventArgs e)
        {
            System.Windows.Forms.TextBoxBase editor = sender as System.Windows.Forms.TextBoxBase;
            if (editor != null)
                editor.SelectAll();
        }
    }
}
