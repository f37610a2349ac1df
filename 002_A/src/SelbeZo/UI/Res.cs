namespace SelbeZo.UI
{
    /// <summary>The About dialog's texts, looked up by key through the program's localiser (A.UA).</summary>
    internal static class Res
    {
        internal static class Application
        {
            internal static string GetString(string key)
            {
                return A.UA.P(key);
            }
        }
    }
}
