/*
 * A fixed dialog built in code that asks whether to keep a live recording; nothing changes while
 * it is open, and the choice is applied only when the form closes, from its DialogResult, to the
 * set looked up by studioId.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// Ends a live recording: OK keeps the recorded steps in the scene's timeline and sets the
    /// scene's length to the recorded duration; Cancel removes the recorded steps again.
    /// </summary>
    public class DynamicSceneStoreForm : Form
    {
        private readonly int studioId;
        private readonly TimeSpan duration;

        public DynamicSceneStoreForm(int studioId, TimeSpan duration)
        {
            this.studioId = studioId;
            this.duration = duration;

            UltraLabel label = new UltraLabel();
            // The colons are escaped because TimeSpan custom formats take them literally only that
            // way; a duration of 1 h 2 min 3 s shows as 01:02:03.
            label.Text = string.Format("{0} {1:hh\\:mm\\:ss}", Localizer.GetString("Store the recording as dynamic scene?"), duration);
            label.SetBounds(12, 12, 300, 40);
            UltraButton ok = new UltraButton();
            ok.Text = Localizer.GetString("OK");
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(136, 60, 80, 24);
            UltraButton cancel = new UltraButton();
            cancel.Text = Localizer.GetString("Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(224, 60, 80, 24);

            this.Controls.AddRange(new Control[] { label, ok, cancel });
            // Enter and Esc press these buttons, whose DialogResult values close the form with OK
            // or Cancel.
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.ClientSize = new System.Drawing.Size(320, 96);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            A.XS set = A.PP.JM.BM(this.studioId);
            if (set == null)
            {
                return;
            }
            // Any result other than OK, including closing the window, goes to the removal branch.
            if (this.DialogResult == DialogResult.OK)
            {
                set.W.VP = this.duration;
                A.PP.JM.MS(this.studioId);
            }
            else
            {
                // The tracks are copied first, so the loop walks a fixed list even if removing a
                // track changes set.Q.
                foreach (A.MI track in set.Q.ToArray())
                {
                    A.CC.RP.CM(this.studioId, track.C);
                }
            }
        }
    }
}
