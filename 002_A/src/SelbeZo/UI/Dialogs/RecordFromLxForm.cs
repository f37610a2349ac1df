/*
 * Drives a studio's instruction sets live against wall-clock time and ends by offering to store
 * the result. OnLoad starts the clock and the 1 ms timer and applies time zero. Timer_Tick then
 * runs at most about every 250 ms: it computes the elapsed time and, for each instruction set,
 * calls A.CC.RP.LM for that time. It applies the middle of the last three values when they are
 * evenly spaced and forwards the LM result through AM for RGBW luminaires. Every batch of calls is
 * wrapped by setting A.CC.RP.AP to true and then to false. Stop freezes the state at the last
 * processed time, applies that time once more and shows DynamicSceneStoreForm for that duration;
 * its result becomes this dialog's result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using SelbeZo.Data;

using A;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// Controller Record.
    /// </summary>
    public class RecordFromLxForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UltraLabel label;
        private UltraButton stopButton;
        private Timer timer;
        private int studioId;
        private UC studio;
        private DateTime startTime;
        private DateTime lastTickTime;

        // Timer間隔
        private TimeSpan tickInterval = new TimeSpan(0, 0, 0, 0, 250);
        // 等差とみなす許容値
        private float tolerance = 0.02f;

        public RecordFromLxForm(int studioId)
        {
            InitializeComponent();

            this.studioId = studioId;
            studio = A.PP.JM.KM(this.studioId);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordFromLxForm));
            this.label = new UltraLabel();
            this.stopButton = new UltraButton();
            this.timer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AccessibleDescription = null;
            this.label.AccessibleName = null;
            resources.ApplyResources(this.label, "Label");
            this.label.BackgroundImage = null;
            this.label.Font = null;
            this.label.Name = "Label";
            // 
            // stopButton
            // 
            this.stopButton.AccessibleDescription = null;
            this.stopButton.AccessibleName = null;
            resources.ApplyResources(this.stopButton, A.CA.P(62897));
            this.stopButton.BackgroundImage = null;
            this.stopButton.Font = null;
            this.stopButton.Name = A.CA.P(62897);
            this.stopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1;
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // RecordFromLxForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.label);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordFromLxForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            startTime = DateTime.Now;
            // No live source is attached to raise the start, so sampling begins when the dialog shows.
            OnRecordStarted(this, null);
        }

        /// <summary>
        /// 記録を開始する。
        /// </summary>
        private void OnRecordStarted(object sender, CX e)
        {
            startTime = DateTime.Now;
            // Resetting lastTickTime to the start makes the first processed tick come at least 250
            // ms after the start.
            lastTickTime = startTime;

            timer.Start();
            //
            // 開始時刻の状態にする
            ApplyTime(TimeSpan.FromSeconds(0));
        }

        /// <summary>
        /// 経過時刻に合わせて全ての照明を更新する
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // The 1 ms timer calls this handler far more often than needed. Only ticks at least
            // tickInterval after the last processed one continue, and lastTickTime moves only
            // then. Example: ticks at 100 ms and 200 ms are skipped, one at 260 ms is processed,
            // and the next must come at 510 ms or later.
            if (DateTime.Now - lastTickTime < tickInterval)
                return;

            TimeSpan timeSpan = DateTime.Now - startTime;
            lastTickTime = DateTime.Now;

            A.CC.RP.AP = true;
            foreach (var instructionSet in A.PP.JM.KM(studioId).LP)
            {
                MJ car = A.PP.JM.TM(instructionSet.QP);

                //
                // Instructionの時刻を調べる
                int lx;
                // Sets with DP pass their IP value to LM; all other sets pass 0.
                if (instructionSet.DP)
                {
                    lx = A.CC.RP.LM(studioId, instructionSet.QP, timeSpan, instructionSet.IP);
                }
                else
                {
                    lx = A.CC.RP.LM(studioId, instructionSet.QP, timeSpan, 0f);
                }

                // 直近の３つの値が等差であれば、中央の値を設定する
                List<JJ> list = A.CC.RP.XM(studioId, instructionSet.QP, 3);
                if (IsUniformSequence(list, tolerance))
                {
                    A.CC.RP.DM(studioId, instructionSet.QP, list[1].QP);
                }

                if (car.WJ == Data.LuminaireType.RGBW)
                {
                    A.CC.RP.AM(studioId, instructionSet.QP, lx);
                }
            }
            A.CC.RP.AP = false;
        }



        private void ApplyTime(TimeSpan time)
        {
            A.CC.RP.AP = true;

            foreach (var instructionSet in A.PP.JM.KM(studioId).LP)
            {
                MJ car = A.PP.JM.TM(instructionSet.QP);

                //
                // Instructionの時刻を調べる
                if (instructionSet.DP)
                {
                    // Unlike Timer_Tick, only sets with DP forward their LM result to AM here, and
                    // no even-spacing check is made.
                    int lx = A.CC.RP.LM(studioId, instructionSet.QP, time, instructionSet.IP);
                    if (car.WJ == Data.LuminaireType.RGBW)
                    {
                        A.CC.RP.AM(studioId, instructionSet.QP, lx);
                    }

                }
                else
                {
                    A.CC.RP.LM(studioId, instructionSet.QP, time, 0f);

                }
            }

            A.CC.RP.AP = false;
        }

        /// <summary>
        /// ライブ取り込みの継続は等差数列の場合のみ続ける
        /// </summary>
        private bool IsUniformSequence(List<JJ> values, float maxDifference)
        {
            if (values == null)
                return false;

            if (values.Count < 3)
                return false;

            // 差の差が許容値より小さければ等差とみなす
            if (Math.Abs((values[0].IP - values[1].IP) - (values[1].IP - values[2].IP)) < maxDifference)
                return true;

            return false;
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            timer.Stop();
            // The timer is stopped first so no tick changes the state afterwards. The state is
            // then set to the last processed elapsed time rather than the moment of the click, and
            // the store form receives the same duration.
            ApplyTime(lastTickTime - startTime);

            DynamicSceneStoreForm storeForm = A.WV.P(studioId, lastTickTime - startTime);
            // The store dialog's result is passed on as this dialog's result before it closes.
            DialogResult = storeForm.ShowDialog();

            Close();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }
    }
}
