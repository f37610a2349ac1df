using System.ComponentModel;

namespace SelbeZo.UI
{
    /// <summary>
    /// Tells whether the code runs inside a forms designer.
    /// </summary>
    internal static class DesignTime
    {
        public static bool IsVisualStudio()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }
    }
}
