using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;

namespace SelbeZo.UI
{
  /// <summary>
  /// The scrolling panel manager (A.PM) under the name the settings panels use.
  /// </summary>
  public class PanelScroller : ScrollableContentHelper
  {
    public PanelScroller(Control owner, Panel panel, UltraScrollBar horizontal, UltraScrollBar vertical, UltraLabel corner)
      : base(owner, panel, horizontal, vertical, corner)
    {
    }

    /// <summary>The height above which the control panel stretches its controllers.</summary>
    public int StretchThreshold { get; set; }
  }
}
