// Creation calls the panels use for the project's own controls.
namespace SelbeZo
{
    using SelbeZo.Controls;

    internal static class TimeSpanPickerFactory
    {
        internal static TimeSpanPicker24h Create()
        {
            return TimeSpanPicker24h.Create();
        }
    }

    internal static class RulerFactory
    {
        internal static Ruler Create()
        {
            return new Ruler();
        }
    }
}
