// The layout the times panel's designer resources held: rows of 22 pixels (header, start, the
// points RefreshContent adds, end), the override box under them.
using System;
using System.Windows.Forms;

namespace SelbeZo.UI
{
  public partial class TimesProperties
  {
    private bool layingOut;

    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      m_pnlContent.Layout += (s, a) => LayOutRows();
      m_pnlContentHolder.Resize += (s, a) => LayOutRows();
      LayOutRows();
    }

    private void LayOutRows()
    {
      if (layingOut)
        return;
      layingOut = true;
      try
      {
        int width = m_pnlContentHolder.ClientSize.Width;
        TimesRow(lblHeaderName, lblHeaderTime, 0, width);
        TimesRow(lblTimeStart, m_pnlTimesIndicator, 22, width);
        for (int i = 0; i < m_rows.Count; i++)
        {
          TimesRow(m_rows[i].Label, m_rows[i].Panel, 44 + 22 * i, width);
          Place(m_rows[i].Picker, 3, 0, 60, 21);
        }
        int end = 44 + 22 * m_rows.Count;
        TimesRow(lblTimeEnd, m_pnlTimeEnd, end, width);
        Place(m_lblRemains, 2, end + 22, width - 4, 21);
        Place(m_dtpTimeStart, 3, 0, 60, 21);
        Place(m_dtpTimeEnd, 3, 0, 60, 21);
        Place(m_pnlContent, 0, 0, width, end + (m_lblRemains.Visible ? 44 : 22));
        Place(m_pnlOverride, 0, m_pnlContent.Bottom + 4, width, 52);
        Place(chkOverride, 2, 2, width - 4, 24);
        Place(lblOV, 2, 28, 142, 21);
        Place(lblEventTime, 146, 28, width - 148, 21);
        m_scrollHelper.UpdateLayout(m_pnlContentHolder.Margin.Bottom);
      }
      finally
      {
        layingOut = false;
      }
    }

    private static void TimesRow(Control label, Control value, int top, int width)
    {
      Place(label, 2, top, 142, 21);
      Place(value, 146, top, Math.Max(width - 148, 60), 21);
    }

    /// <summary>Places the control; the property pages' stacking (PageLayout) may have docked it.</summary>
    private static void Place(Control control, int x, int y, int width, int height)
    {
      control.Dock = DockStyle.None;
      control.SetBounds(x, y, width, height);
    }
  }
}
