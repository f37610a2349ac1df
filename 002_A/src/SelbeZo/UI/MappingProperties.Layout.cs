// The layout the mapping page's designer resources held (not in this build): the tone mapping
// rows on top (their panel's height is set by SwitchTonemappingControls), the metering choice
// with the manual luminance range under them, the colour temperature last.
using System;
using System.Windows.Forms;

namespace SelbeZo.UI
{
    public partial class MappingProperties
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            int w = Math.Max(240, ClientSize.Width - 20);
            panel1.Width = w;
            // Docked to the top in this order, so a lower tone mapping panel moves the rest up.
            foreach (Control panel in new Control[] { ultraPanel3, ultraPanel6, ultraPanel7 })
            {
                panel.Dock = DockStyle.Top;
                panel.BringToFront();
            }
            Row(ultraLabel2, ultraComboEditor1, null, 6, w);
            Row(ultraLabel3, trackBarEx1, ultraTextEditor1, 36, w);
            Row(ultraLabel9, trackBarEx2, ultraTextEditor2, 68, w);
            ultraPanel6.Height = 185;
            ultraLabel8.SetBounds(2, 2, w - 4, 21);
            ultraRadioButton1.SetBounds(2, 24, w - 4, 48);
            ultraPanel1.SetBounds(0, 74, w, 111);
            rangeBar1.SetBounds(0, 0, w, 43);
            ultraPanel2.SetBounds(0, 45, w / 2, 66);
            ultraPanel4.SetBounds(w / 2, 45, w - w / 2, 66);
            Column(ultraLabel6, ultraTextEditor6, ultraLabel14, ultraTextEditor7, ultraLabel11, w / 2);
            Column(ultraLabel5, ultraTextEditor4, ultraLabel10, ultraTextEditor5, ultraLabel13, w - w / 2);
            ultraPanel7.Height = 95;
            ultraLabel12.SetBounds(2, 2, w - 4, 21);
            temperatureBar1.SetBounds(2, 24, w - 4, 43);
            ultraPanel8.SetBounds(0, 69, w, 24);
            Row(ultraLabel7, ultraTextEditor8, ultraLabel15, 0, w);
        }

        // A label, its editor and an optional value or unit at its right, on one row.
        private static void Row(Control label, Control editor, Control right, int top, int w)
        {
            label.SetBounds(2, top + 2, 90, 21);
            editor.SetBounds(95, top, (right == null ? w - 4 : w - 66) - 95, right is TrackBar || editor is TrackBar ? 30 : 21);
            if (right != null)
            {
                right.SetBounds(w - 62, top + 2, 58, 21);
            }
        }

        // Two labelled editors and a note, in rows of 22 pixels.
        private static void Column(Control label1, Control editor1, Control label2, Control editor2, Control note, int w)
        {
            label1.SetBounds(4, 0, w / 2 - 4, 21);
            editor1.SetBounds(w / 2, 0, w / 2 - 4, 21);
            label2.SetBounds(4, 22, w / 2 - 4, 21);
            editor2.SetBounds(w / 2, 22, w / 2 - 4, 21);
            note.SetBounds(4, 44, w - 8, 21);
        }
    }
}
