// Stand-in for the Infragistics control library: application styling (style libraries are not applied).
namespace Infragistics.Win.AppStyling
{
    public static class StyleManager
    {
        public static string FileName { get; private set; }
        public static bool Load(string fileName) { FileName = fileName; return false; }
    }
}
