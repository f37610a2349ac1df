/*
 * Each of the three classes wraps one PM scrolling manager, built by the FilteredScrollManager
 * constructor from the owner control, panel, both scroll bars and the corner label, and shows its
 * members under other names. The subclasses reach that same manager through the protected field.
 * Minimum, SmallestWidth and MinimumWidth all read and write FixedPanelWidth, and AdjustButtonPosY
 * and the one-argument UpdateLayout both end in FitHeightToContent. MaxValue is only stored here;
 * none of these classes passes it to the manager.
 */
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;
using A;

namespace SelbeZo.UI
{
  /// <summary>
  /// The timeline panels' names for the program's scrolling panel manager (A.PM): the panel
  /// scrolls when its content is larger than the control.
  /// </summary>
  public class FilteredScrollManager
  {
    /// <summary>
    /// Protected so the subclasses can call manager members, such as FitHeightToContent with a
    /// second argument, that the base class does not expose.
    /// </summary>
    protected readonly PM manager;

    public FilteredScrollManager(Control owner, Panel panel, UltraScrollBar horizontal, UltraScrollBar vertical, UltraLabel corner)
    {
      this.manager = new PM(owner, panel, horizontal, vertical, corner);
    }

    public int Minimum
    {
      get { return this.manager.FixedPanelWidth; }
      set { this.manager.FixedPanelWidth = value; }
    }

    /// <summary>The scene's length in seconds, the horizontal range of the timelines.</summary>
    public int MaxValue { get; set; }

    /// <summary>
    /// Reads only the vertical bar, so a visible horizontal bar on its own still leaves this false.
    /// </summary>
    public bool Enabled
    {
      get { return this.manager.VerticalScrollBarVisible; }
    }

    public int ScrollBarWidth
    {
      get { return this.manager.ScrollBarSize; }
    }

    /// <summary>
    /// The margin goes to the manager unchanged; the manager decides how the height follows the
    /// content.
    /// </summary>
    public void SetVerticalScrollBottom(int margin)
    {
      this.manager.FitHeightToContent(margin);
    }

    public void SetHorizontalScrollBottom(int margin)
    {
      this.manager.FitWidthToContent(margin);
    }
  }

  public class ThemeManager : FilteredScrollManager
  {
    public ThemeManager(Control owner, Panel panel, UltraScrollBar horizontal, UltraScrollBar vertical, UltraLabel corner)
      : base(owner, panel, horizontal, vertical, corner)
    {
    }

    public int SmallestWidth
    {
      get { return this.Minimum; }
      set { this.Minimum = value; }
    }

    public bool VisibleScrollbar
    {
      get { return this.Enabled; }
    }

    /// <summary>
    /// Despite the name, this does the same as SetVerticalScrollBottom: it fits the panel height to
    /// its content with the given margin.
    /// </summary>
    public void AdjustButtonPosY(int margin)
    {
      this.manager.FitHeightToContent(margin);
    }
  }

  public class ScrollableContentHelper : FilteredScrollManager
  {
    public ScrollableContentHelper(Control owner, Panel panel, UltraScrollBar horizontal, UltraScrollBar vertical, UltraLabel corner)
      : base(owner, panel, horizontal, vertical, corner)
    {
    }

    public int MinimumWidth
    {
      get { return this.Minimum; }
      set { this.Minimum = value; }
    }

    public void UpdateLayout(int margin)
    {
      this.manager.FitHeightToContent(margin);
    }

    /// <summary>
    /// visibleOnly is passed through as given; what it selects is up to the manager.
    /// </summary>
    public void UpdateLayout(int margin, bool visibleOnly)
    {
      this.manager.FitHeightToContent(margin, visibleOnly);
    }
  }
}
