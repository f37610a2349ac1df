namespace SelbeZo.UI
{
    /// <summary>
    /// The licence check of MainForm.Dispatch's load. The licence library's stand-in never validates a
    /// licence, so this answers as an unlicensed copy: OnStart is true and that load stops there.
    /// </summary>
    internal static class LicenseHandler
    {
        public static bool OnStart()
        {
            return !IsLicensed();
        }

        private static bool IsLicensed()
        {
            return false;
        }
    }
}
