using System.Collections.Generic;
using System.Drawing;

namespace A
{
    // The readable names the view (SelbeZo.UI.MainPanel, MappingProperties) uses for the core's
    // regions, scenes and their event data: each hands on to the core member it stands for.

    /// <summary>RegionShape: a room's or calculation plane's region.</summary>
    public sealed partial class IM
    {
        public Rectangle Rectangle { get { return Bounds; } set { Bounds = value; } }
    }

    /// <summary>NodeEventArgs of the view.</summary>
    public sealed partial class CS
    {
        public int NodeId { get { return P; } }
    }

    /// <summary>A node dragged from the tree (DragNodeData.Items).</summary>
    public sealed partial class PX
    {
        public int Id { get { return Index; } }
    }

    /// <summary>SceneEntry: a member of a scene.</summary>
    public partial class PJ
    {
        public int NodeId { get { return QP; } }
    }

    /// <summary>Scene: its members and the luminance calibration factor (KP scales the luminance range).</summary>
    public sealed partial class UC
    {
        public IEnumerable<PJ> Members { get { return LP; } }
        public float LuminanceFactor { get { return KP > 0f ? KP : 1f; } set { KP = value; } }
    }

    /// <summary>
    /// The scroll manager under the names of the mapping panel (ExtraAbsoluteLuminanceControls)
    /// and the facade background panel (UIAreaPositioner).
    /// </summary>
    public sealed partial class PM
    {
        public int ScrollIncrement
        {
            get { return VerticalScrollBar == null ? 0 : VerticalScrollBar.SmallChange; }
            set
            {
                if (VerticalScrollBar != null) VerticalScrollBar.SmallChange = value;
                if (HorizontalScrollBar != null) HorizontalScrollBar.SmallChange = value;
            }
        }

        public int ScrollPanelLeft
        {
            get { return HorizontalScrollBar == null ? 0 : HorizontalScrollBar.Value; }
            set { if (HorizontalScrollBar != null) HorizontalScrollBar.Value = System.Math.Max(HorizontalScrollBar.Minimum, System.Math.Min(HorizontalScrollBar.Maximum, value)); }
        }

        public void SetScaleFactor(int top, bool refresh) { ScrollPanelTop(top, refresh); }

        public void ScrollPanelTop(int top, bool refresh)
        {
            if (VerticalScrollBar != null)
            {
                VerticalScrollBar.Value = System.Math.Max(VerticalScrollBar.Minimum, System.Math.Min(VerticalScrollBar.Maximum, top));
            }
            if (refresh && Panel != null)
            {
                Panel.Invalidate();
            }
        }
    }

    /// <summary>
    /// The scene member of a facade background (VividAreaObject of the facade background
    /// instance panel): its time of day.
    /// </summary>
    internal sealed partial class AD
    {
        public System.TimeSpan Rotation { get { return Duration; } set { Duration = value; } }
    }
}
