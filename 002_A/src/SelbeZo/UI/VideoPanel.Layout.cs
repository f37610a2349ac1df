// The recording settings' layout: its designer resources are absent, so the settings RecordForm reads
// (render mode, output folder and browse, file name, image format, frames per second, length) come
// first, each under its designer name, and the other controls follow in a grid; it fills its page and scrolls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace SelbeZo.UI
{
    public partial class VideoPanel
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            AutoScroll = true;
            Dock = DockStyle.Fill;
            Control[][] recording =
            {
                new Control[] { cboxRenderMode }, new Control[] { txtOutputFolder, cmdBrowse },
                new Control[] { txtBackgroundVideoFilePath }, new Control[] { cboxArrowAniEffect },
                new Control[] { nedArrowAniDuration }, new Control[] { dtpVideoDuration },
            };
            int column = ((Parent != null ? Parent.ClientSize.Width : Width) - 30) / 3, top = 4;
            List<Control> placed = new List<Control>();
            foreach (Control[] row in recording)
            {
                UltraLabel name = new UltraLabel();
                name.Text = row[0].Name;
                name.SetBounds(4, top + 3, column, 20);
                Controls.Add(name);
                placed.Add(name);
                for (int i = 0; i < row.Length; i++)
                {
                    row[i].SetBounds(8 + column * (i + 1), top, column - 4, 22);
                    placed.Add(row[i]);
                }
                top += 26;
            }
            int cell = 0;
            foreach (Control control in new List<Control>(ControlsInOrder()))
            {
                if (placed.Contains(control))
                    continue;
                control.SetBounds(4 + column * (cell % 3), top + 6 + 26 * (cell / 3), column - 4, 22);
                cell++;
            }
        }

        private IEnumerable<Control> ControlsInOrder()
        {
            for (int i = Controls.Count - 1; i >= 0; i--)
                yield return Controls[i];
        }
    }
}
