// Stand-in for the Infragistics control library: namespaces the code imports without using anything from them.

namespace Infragistics.Win.UltraWinStatusBar
{
    public sealed class NamespacePlaceholder { NamespacePlaceholder() { } }
}

namespace Infragistics.Win.DataVisualization
{
    public sealed class NamespacePlaceholder { NamespacePlaceholder() { } }
}
