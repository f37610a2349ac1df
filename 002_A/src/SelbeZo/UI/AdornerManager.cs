using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace SelbeZo.UI
{
    /// <summary>
    /// Where the insertion mark is drawn: above the node (A.QX.J) or below it (A.QX.L).
    /// </summary>
    [Flags]
    public enum AdornerPosition
    {
        None = 0,
        Previous = 1,
        Next = 2
    }

    /// <summary>
    /// The insertion marks drawn on the tree while nodes are dragged to a new place; the marks
    /// are drawn by the core's tree highlight filter.
    /// </summary>
    public class AdornerManager : IUIElementDrawFilter
    {
        A.TreeNodeHighlightDrawFilter filter = new A.TreeNodeHighlightDrawFilter();

        public AdornerManager()
        {
            filter.QueryState += OnQueryState;
        }

        public event EventHandler PaintAdorners
        {
            add { filter.Activated += value; }
            remove { filter.Activated -= value; }
        }

        public event EventHandler<AdornerEventArgs> CustomCalcAdorners;

        public UltraTreeNode Node
        {
            get { return filter.Node; }
        }

        public AdornerPosition Position
        {
            get { return (AdornerPosition)(filter.State & (A.QX.J | A.QX.L)); }
        }

        public void Reset()
        {
            filter.Deactivate();
        }

        /// <summary>
        /// Marks the upper or the lower edge of the node, whichever half the point is in.
        /// </summary>
        public void UpdateMovingFlag(UltraTreeNode node, Point point)
        {
            filter.WarpPercentage = node.Bounds.Height / 2 + 1;
            filter.Highlight(node, point);
        }

        void OnQueryState(object sender, A.TreeNodeHighlightDrawFilter.HighlightQueryEventArgs e)
        {
            if (CustomCalcAdorners != null)
            {
                AdornerEventArgs args = new AdornerEventArgs(e.Node, (AdornerPosition)e.AllowedState);
                CustomCalcAdorners(this, args);
                e.AllowedState = (A.QX)args.Area;
            }
        }

        DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            return ((IUIElementDrawFilter)filter).GetPhasesToFilter(ref drawParams);
        }

        bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            return ((IUIElementDrawFilter)filter).DrawElement(drawPhase, ref drawParams);
        }

        public class AdornerEventArgs : EventArgs
        {
            public AdornerEventArgs(UltraTreeNode node, AdornerPosition area)
            {
                Node = node;
                Area = area;
            }

            public UltraTreeNode Node { get; private set; }

            public AdornerPosition Area { get; set; }
        }
    }
}
