// The layout the times panel's designer resources held: rows of 22 pixels (header, start, the
// points RefreshContent adds, end), the override box under them.
using System;
using System.Windows.Forms;
using static SelbeZo.UI.PageLayout;

namespace SelbeZo.UI
{
  public partial class TimesProperties
  {
    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      Follow(m_pnlContent, m_pnlContentHolder, LayOutRows);
    }

    /// <summary>
    /// Each added row i sits at 44 + 22 * i, below the header at 0 and the start row at 22; with
    /// three added rows they sit at 44, 66 and 88, and the end row at 110.
    /// </summary>
    private void LayOutRows()
    {
      int width = m_pnlContentHolder.ClientSize.Width;
      Row(lblHeaderName, lblHeaderTime, 0, width);
      Row(lblTimeStart, m_pnlTimesIndicator, 22, width);
      for (int i = 0; i < m_rows.Count; i++)
      {
        Row(m_rows[i].Label, m_rows[i].Panel, 44 + 22 * i, width);
        // Each added row's picker gets the same offset and size as the start and end pickers.
        Place(m_rows[i].Picker, 3, 0, 60, 21);
      }
      int end = 44 + 22 * m_rows.Count;
      Row(lblTimeEnd, m_pnlTimeEnd, end, width);
      Place(m_lblRemains, 2, end + 22, width - 4, 21);
      Place(m_dtpTimeStart, 3, 0, 60, 21);
      Place(m_dtpTimeEnd, 3, 0, 60, 21);
      // The content is one row taller when the remains label shows: with two added rows, end is
      // 88, so the height is 132 with the label and 110 without.
      Place(m_pnlContent, 0, 0, width, end + (m_lblRemains.Visible ? 44 : 22));
      // Placed after the content, because it is set 4 pixels below the content's new bottom.
      Place(m_pnlOverride, 0, m_pnlContent.Bottom + 4, width, 52);
      Place(chkOverride, 2, 2, width - 4, 24);
      Place(lblOV, 2, 28, 142, 21);
      Place(lblEventTime, 146, 28, width - 148, 21);
      m_scrollHelper.UpdateLayout(m_pnlContentHolder.Margin.Bottom);
    }
  }
}
