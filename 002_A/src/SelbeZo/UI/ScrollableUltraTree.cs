using Infragistics.Win.UltraWinTree;

namespace SelbeZo.UI
{
    /// <summary>
    /// The tree control of the tree panel.
    /// </summary>
    public class ScrollableUltraTree : UltraTree
    {
    }
}
