namespace SelbeZo.Core
{
    /// <summary>
    /// The program's configuration as the About dialog reads it: its version (A.FX) and the
    /// processor type it runs as.
    /// </summary>
    internal static class Global
    {
        internal static readonly GlobalConfiguration Configuration = new GlobalConfiguration();
    }

    internal sealed class GlobalConfiguration
    {
        internal string ProcessorType
        {
            get { return System.Environment.Is64BitProcess ? "x64" : "x86"; }
        }

        internal string CurrentVersion
        {
            get { return A.FX.P; }
        }
    }
}
