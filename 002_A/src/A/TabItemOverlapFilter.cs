/*
 * Acts as an Infragistics creation filter for tab rows, used through one shared instance. After a
 * tab row has built its tab item elements, the filter shifts each tab to the right. Tabs further
 * right are shifted by larger amounts, so the spacing grows by Overlap pixels per tab.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win;
using System.Collections.Generic;

namespace A
{
  internal sealed class TabItemOverlapFilter : IUIElementCreationFilter
  {
    private static TabItemOverlapFilter instance;
    private int overlap = 3;


    public TabItemOverlapFilter()
    {
    }

    static TabItemOverlapFilter()
    {
    }

    public static TabItemOverlapFilter Instance
    {
      get
      {
        // The instance is created on first access and returned on every later call.
        if (instance == null)
        {
          instance = new TabItemOverlapFilter();
        }

        return instance;
      }
    }

    protected int Overlap
    {
      get { return overlap; }
      set { overlap = value; }
    }

    public void AfterCreateChildElements(UIElement parent)
    {
      if (parent is TabRowUIElement)
      {
        List<TabItemUIElement> tabItemUIElements = new List<TabItemUIElement>();
        // The children are copied into a list so they can be sorted without reordering the
        // parent's own collection.
        foreach (TabItemUIElement uIElement in parent.ChildElements)
        {
          tabItemUIElements.Add(uIElement);
        }

        tabItemUIElements.Sort(CompareByXDescending);
        // The rightmost tab moves furthest. With Overlap 3 and four tabs, the shifts are 9, 6, 3
        // and 0 from right to left.
        int num1 = Overlap * (parent.ChildElements.Count - 1);
        foreach (TabItemUIElement uIElement in tabItemUIElements)
        {
          uIElement.Rect =
            new System.Drawing.Rectangle(
              new System.Drawing.Point(uIElement.Rect.Location.X + num1, uIElement.Rect.Location.Y),
              uIElement.Rect.Size);
          num1 -= Overlap;
        }
      }
    }

    public bool BeforeCreateChildElements(UIElement parent)
    {
      // Returning false lets the default child elements be created, and AfterCreateChildElements
      // then moves them.
      return false;
    }

    private static int CompareByXDescending(TabItemUIElement first, TabItemUIElement second)
    {
      if (first.Rect.X > second.Rect.X)
      {
        return -1;
      }

      if (first.Rect.X < second.Rect.X)
      {
        return 1;
      }

      return 0;
    }
  }
}
