using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System.Drawing;
using System.Windows.Forms;

namespace A
{
  /// <summary>
  /// Draw filter for an UltraTree that marks one node, either with a line along its top or bottom
  /// edge or with highlight colours on its text, depending on the bits in State.
  /// </summary>
  public sealed class TreeNodeHighlightDrawFilter : IUIElementDrawFilter
  {
    // Events
    public event System.EventHandler Activated;
    public event HighlightQueryEventHandler QueryState;

    // Variables defining our status
    private Infragistics.Win.UltraWinTree.UltraTreeNode node;
    private QX state;
    private int lineWidth;
    private Color backColor, foreColor, lineColor;
    private int warp;

    /// <summary>
    /// Constructor does initialization only
    /// </summary>
    public TreeNodeHighlightDrawFilter()
    {
      Initialize();
    }

    /// <summary>
    /// Sets up the inital state of the drawfilter to draw nothing. This method is called
    /// by the constructor.
    /// </summary>
    private void Initialize()
    {
      node = null;
      state = QX.F;
      backColor = SystemColors.Highlight;
      foreColor = SystemColors.HighlightText;
      lineColor = SystemColors.ControlText;
      warp = 0;
      lineWidth = 2;
    }

    /// <summary>
    /// This method causes the drawfilter to no longer draw.
    /// </summary>
    public void Clear()
    {
      // Unlike Deactivate, this raises no Activated event and leaves State unchanged.
      node = null;
    }

    /// <summary>
    /// Allows access to the current node being drawn. If you want to just change the node
    /// you may draw you should call Highlight. If you want to change the state of which side of
    /// the node you want to draw on use State.
    /// </summary>
    public Infragistics.Win.UltraWinTree.UltraTreeNode Node
    {
      get { return node; }
      set
      {
        // Assigning the current node does nothing. Any assignment while no node is set raises
        // Activated, even an assignment of null.
        if (node != null && node.Equals(value)) return;
        node = value;
        RaiseActivated();
      }
    }

    /// <summary>
    /// Allows access to the current sub-node draw state being displayed. If you want to cause
    /// the display to draw something at a place on the screen call Highlight with the node.
    /// </summary>
    public QX State
    {
      get { return state; }
      set
      {
        // Activated fires only when the state actually changes.
        if (state == value) return;
        state = value;
        RaiseActivated();
      }
    }

    /// <summary>
    /// The width in pixels of the highlight line.
    /// </summary>
    public int EpisodeWidth
    {
      get { return lineWidth; }
      // The width and colour setters do not raise Activated, so a change shows only on the next
      // redraw.
      set { lineWidth = value; }
    }

    /// <summary>
    /// An accessor for the back color of the highlighted node text
    /// </summary>
    public Color BackColor
    {
      get { return backColor; }
      set { backColor = value; }
    }

    /// <summary>
    /// An accessor for the color of text on the highlighted node
    /// </summary>
    public Color ForeColor
    {
      get { return foreColor; }
      set { foreColor = value; }
    }

    /// <summary>
    /// An accessor for the color of the highlight line
    /// </summary>
    public Color LineColor
    {
      get { return lineColor; }
      set { lineColor = value; }
    }

    /// <summary>
    /// An accessor for the distance in pixels from the top or bottom of a node within which the
    /// highlight is drawn above or below the node. Zero uses a third of the node height.
    /// </summary>
    public int WarpPercentage
    {
      get { return warp; }
      set { warp = value; }
    }

    /// <summary>
    /// Used internally as a way of transmitting updates to the draw status.
    /// </summary>
    private void RaiseActivated()
    {
      if (Activated == null) return;
      System.EventArgs oEvent = System.EventArgs.Empty;
      Activated(this, oEvent);
    }

    /// <summary>
    /// Completely remove the highlight
    /// </summary>
    public void Deactivate()
    {
      Highlight(null, QX.F);
    }

    /// <summary>
    /// A custom highlighter for the case where the user enters a node from outside normally. In this case we want to
    /// draw on top or bottom depending on the height of the node and the height of the warp region.
    /// </summary>
    /// <param name="oNode">The node they entered</param>
    /// <param name="oPoint">The point at which they entered.</param>
    public void Highlight(UltraTreeNode oNode,Point oPoint)
    {
      // Figure out which highlight state we need to go into based on the warp settings.
      int iWarp = warp;
      // oNode must not be null. With warp 0 the zone is a third of the node height. Example: Top
      // 100 and height 18 give 6; Y below 106 marks the top edge, Y from 112 marks the bottom
      // edge, and 106 to 111 marks the text.
      if (iWarp == 0)
      {
        iWarp = oNode.Bounds.Height / 3;
      }
      QX eState;
      if (oPoint.Y < oNode.Bounds.Top + iWarp)
      {
        eState = QX.J;
      }
      else if (oPoint.Y > oNode.Bounds.Bottom - iWarp - 1)
      {
        eState = QX.L;
      }
      else eState = QX.P;
      Highlight(oNode, eState);
    }

    /// <summary>
    /// This method updates the draw state and signals the change so that it is drawn again.
    /// </summary>
    /// <param name="oNode">The node to draw above, below or on.</param>
    /// <param name="eState">Where to draw on the node</param>
    private void Highlight(UltraTreeNode oNode, QX eState)
    {
      // Activated is raised when the node or state differs, or when no node was set before, so
      // Deactivate with nothing set still raises it. If Equals throws while a node is set, the new
      // values are stored but no event is raised.
      bool bSignalChanged = false;
      try
      {
        if (node != null)
        {

          if (node.Equals(oNode) && state == eState)
          {
            bSignalChanged = false;
          }
          else bSignalChanged = true;
        }
        else bSignalChanged = true;
      }
      catch
      {
        if (node == null)
          bSignalChanged = (oNode != null);
      }
      node = oNode;
      state = eState;
      if (bSignalChanged) RaiseActivated();
    }

    #region IUIElementDrawFilter Members

    #region DrawToSpec

    /// <summary>
    /// An overrided IUIElementDrawFilter method used internally by infragistics to determine in which
    /// phases it should call the filter. In this case, before and after an element is drawn.
    /// </summary>
    /// <param name="oElement">Unused parameter within this override of the function.</param>
    /// <returns>Which phases to call the filter for.</returns>
    DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams oElement)
    {
      return DrawPhase.BeforeDrawElement | DrawPhase.AfterDrawElement;
    }
    

    /// <summary>
    /// Called Internally by Infragistics to get color information about how it should draw the tree items.
    /// In this case, we will color the text on based upon color settings, and draw a color line where the
    /// nodes in question are.
    /// </summary>
    /// <param name="oPhase">Which phase the tree is currently drawing.</param>
    /// <param name="oDescriptions">These are the internal infragistics rendering parameters.</param>
    /// <returns>Always false, so the default drawing still takes place.</returns>
    bool IUIElementDrawFilter.DrawElement(DrawPhase oPhase, ref UIElementDrawParams oDescriptions)
    {
      // With no node, or a state of F, the filter changes nothing.
      if (node == null || state == QX.F) return false;// don't try to draw until we have a node and a state to draw in
      // Create test element, fill with our information, and allow the consumer to allow/disallow it for the drawing mode.
      HighlightQueryEventArgs ev = new HighlightQueryEventArgs();
      ev.Node = node;
      ev.State = state;
      ev.AllowedState = QX.D;
      if (QueryState != null) QueryState(this, ev);
      // AllowedState starts as QX.D, and a QueryState handler may narrow it. The highlight is
      // drawn only when every bit of State is also in AllowedState.
      if ((ev.AllowedState & state) != state) return false;
	    UIElement oElement = oDescriptions.Element;
	    switch(oPhase)
	    {
	      case DrawPhase.BeforeDrawElement:
	      // Text colours apply only when the P bit is set, and only to the text element of the
	      // highlighted node.
	      if( (state & QX.P) == QX.P )// only needs text color when we're drawing in place
	      {
          if( oElement.GetType() == typeof( NodeTextUIElement ) ) // if its the text
          {
            UltraTreeNode oNode = ( UltraTreeNode )oElement.GetContext( typeof( UltraTreeNode ) ); // get the node out of the text
            if( oNode.Equals( node ) ) // if its the selected one
            {
              oDescriptions.AppearanceData.BackColor = backColor;
              oDescriptions.AppearanceData.ForeColor = foreColor;
            }
          }
	      }
        break;
	      case DrawPhase.AfterDrawElement:
	      // Lines are drawn once, after the whole tree element has painted, so they lie on top of
	      // the nodes.
	      if( oElement.GetType() == typeof( UltraTreeUIElement ) ) // only needs drawing if its the tree in general
	      {
          // Create our pen
          Pen oPen = new Pen(lineColor,lineWidth);
          Graphics oGraphic = oDescriptions.Graphics;
          // Get the selectable area of the node, left and right
          NodeSelectableAreaUIElement oArea = (NodeSelectableAreaUIElement)oDescriptions.Element.GetDescendant(typeof(NodeSelectableAreaUIElement), node);
          if (oArea == null)
          {
            oPen.Dispose();
            break;
          }
          // The line runs from 4 pixels left of the node's selectable area to 4 pixels inside the
          // tree's display edge.
          int iMinX = oArea.Rect.Left - 4;
          UltraTree oTreeControl = (UltraTree)oArea.GetContext(typeof(UltraTree));
					int iMaxX = oTreeControl.DisplayRectangle.Right - 4;
          // Draw a line with end marks above and/or below the node
          if ((state & QX.J) == QX.J)
          {
            int iYValue = node.Bounds.Top;
            oGraphic.DrawLine(oPen, iMinX, iYValue, iMaxX, iYValue);
            // End marks are drawn 1 pixel wide. The outer tick runs from 3 above to 2 below the
            // line and the inner one from 2 above to 1 below; for a line at 100 that is 97 to 102
            // and 98 to 101.
            oPen.Width = 1;
            oGraphic.DrawLine(oPen, iMinX, iYValue - 3, iMinX, iYValue + 2);
            oGraphic.DrawLine(oPen, iMinX + 1, iYValue - 2, iMinX + 1, iYValue + 1);
            oGraphic.DrawLine(oPen, iMaxX, iYValue - 3, iMaxX, iYValue + 2);
            oGraphic.DrawLine(oPen, iMaxX - 1, iYValue - 2, iMaxX - 1, iYValue + 1);
          }
          if ((state & QX.L) == QX.L)
          {
            int iYValue = node.Bounds.Bottom;
            oGraphic.DrawLine(oPen, iMinX, iYValue, iMaxX, iYValue);
            oPen.Width = 1;
            oGraphic.DrawLine(oPen, iMinX, iYValue - 3, iMinX, iYValue + 2);
            oGraphic.DrawLine(oPen, iMinX + 1, iYValue - 2, iMinX + 1, iYValue + 1);
            oGraphic.DrawLine(oPen, iMaxX, iYValue - 3, iMaxX, iYValue + 2);
            oGraphic.DrawLine(oPen, iMaxX - 1, iYValue - 2, iMaxX - 1, iYValue + 1);
          }
	      }
        break;
	    }
      // Returning false lets the tree continue its own drawing in both phases.
      return false;
    }
    #endregion
    #endregion

    /// <summary>
    /// The fields are public so a QueryState handler can write AllowedState back to the filter.
    /// </summary>
    public sealed class HighlightQueryEventArgs : System.EventArgs
    {
      public Infragistics.Win.UltraWinTree.UltraTreeNode Node;
      public QX State;
      public QX AllowedState;
    }
    public delegate void HighlightQueryEventHandler( object sender, HighlightQueryEventArgs e );
  }
}
