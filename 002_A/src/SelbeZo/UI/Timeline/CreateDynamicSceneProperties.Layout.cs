// The layout the creator's designer resources held: rows of 22 pixels (header, start, a duration for
// each static scene as InitEntries adds them, end), the create and update buttons under them.
using System;
using System.Windows.Forms;
using static SelbeZo.UI.PageLayout;

namespace SelbeZo.UI
{
  public partial class CreateDynamicSceneProperties
  {
    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      Follow(PanelDimming, this, LayOutRows);
    }

    private void LayOutRows()
    {
      int width = ClientSize.Width - (ScheduleScrollBar.Visible ? ScheduleScrollBar.Width : 0);
      int count = m_PanelSceneEventDuration == null ? 0 : m_PanelSceneEventDuration.Count;
      Row(lbTiDimValue, H2, 0, width);
      Row(lbMinDimValue, m_pnlSeperator1, 22, width);
      for (int i = 0; i < count; i++)
      {
        Row(m_PanelSceneEventDuration[i].Label, m_PanelSceneEventDuration[i].DurationControl, 44 + 22 * i, width);
        Place(m_PanelSceneEventDuration[i].Duration, 3, 0, 60, 21);
      }
      Row(ultraLabel2, PanelDummy, 44 + 22 * count, width);
      Place(timeSpanPicker24h2, 3, 0, 60, 21);
      Place(timeSpanPicker24h1, 3, 0, 60, 21);
      // The buttons' images are not in the tree: they show their names.
      CreateButton.Text = CreateButton.Name;
      UpdateButton.Text = UpdateButton.Name;
      Place(CreateButton, 2, ultraLabel2.Bottom + 3, 110, 24);
      Place(UpdateButton, 116, ultraLabel2.Bottom + 3, 110, 24);
      Place(PanelDimming, 0, 0, width, CreateButton.Bottom + 3);
    }
  }
}
