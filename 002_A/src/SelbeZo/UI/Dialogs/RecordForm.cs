/*
 * Captures a studio scene from startTime to its stop time as a sequence of frames, either passed
 * to an A.GP writer in video mode or saved as numbered image files, with a progress bar and Stop
 * and Cancel buttons. The constructor derives the number of frames and the scene-time step between
 * them. OnLoad checks the settings and the output folder, picks the first unused file number,
 * prepares the writer or the image-name prefix, and starts the timer. Each Timer_Tick moves the
 * scene to the next time, renders one image and stores it, until the time passes stopTime. At that
 * point it calls DP on the writer and puts the scene back at studio.W.WP. Stop keeps what was
 * written, Cancel deletes it, and every close calls MainForm.LM.CX.FTP(true).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using A;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinProgressBar;

using SelbeZo.Data;
using System.Runtime.InteropServices;

namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// ビデオの記録を作成するプログレスフォーム クラスです。
    /// </summary>
    public class RecordForm : Form
    {
        private IContainer components = null;
        private UltraLabel label;
        private UltraProgressBar progressBar;

        private UltraButton stopButton;
        private UltraButton cancelButton;

        /// <summary>
        /// The timer ticks every 1 ms, so frames are taken as fast as the message loop allows, one
        /// frame per tick.
        /// </summary>
        private Timer timer;
		private int studioId;				// 編集グループの番号
        private TimeSpan startTime;         // インターバルの開始時刻
        private TimeSpan stopTime;			// インターバルの終了時刻
        private int frameRate;				// フレームレート
        private int frameCount;				// 撮影した枚数（プログレスバーに使用する）

		private int totalFrames;				// 全部で撮影すべき画像の枚数
        private double interval;           // 撮影の時間間隔（秒）
        private string fileName;			// ファイル名
        private string folder;			// 記録ファイルの接頭辞
        private string extension;          // ファイル拡張子

        private bool isVideo;

        /// <summary>
        /// The writer is created only in OnLoad's video branch, so it stays null in image mode or
        /// when OnLoad returns early.
        /// </summary>
        private A.GP writer;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="studioId"></param>
        /// <param name="startTime"></param>
        public RecordForm(int studioId, TimeSpan startTime)
        {
            InitializeComponent();

            this.studioId = studioId;
            this.startTime = startTime;
            var studio = A.PP.JM.BM(studioId);
            stopTime = studio.W.QP;
            frameRate = A.HD.W.H.NM;

            //
            // 開始時刻から終了時刻までが再生時間である。
            // 時間間隔は、タイムラプス撮影のごとく、経過時刻を撮影枚数で等分割する。
            //
            double range = studio.W.QP.Subtract(studio.W.WP).TotalSeconds;
            // d / range is the share of the full range still ahead of startTime, and s scales u by
            // that share. Example: range 100 s, u 10 s and startTime 50 s before stopTime give s =
            // 50 * 10 / 100 = 5 s of output.
            double u = studio.W.TP.TotalSeconds;
            double d = (stopTime.Subtract(startTime)).TotalSeconds;
            double s = d * u / range;

            frameCount = 0;
            // The frame count is output seconds times frames per second, truncated: s = 5 at 30
            // fps gives 150 frames. Anything under one frame is raised to 1.
            totalFrames = (int)(s * frameRate);
            if (totalFrames <= 0)
                totalFrames = 1;

            // The step spreads the frames so the first lands on startTime and the last on
            // stopTime: d = 50 s over 150 frames gives 50 / 149 ≈ 0.336 s. With a single frame the
            // division by zero gives infinity, or NaN when d is 0, and the step then falls back to
            // the whole range.
            interval = d / (totalFrames - 1);
            if (double.IsInfinity(interval) || double.IsNaN(interval))
                interval = range;

            // A zero step would keep every tick at startTime, so time would never pass stopTime.
            // Using 0.001 seconds keeps the time moving.
            if (interval == 0)
                interval = 0.001f;

            // Progress is counted in frames. Timer_Tick clamps to this maximum because the
            // fallback step can yield one frame more than planned: with one planned frame and
            // startTime at WP, frames are taken at WP and at WP + range, and neither is past
            // stopTime.
            progressBar.Maximum = totalFrames;
        }

        /// <summary>
        /// <see cref="System.Windows.Forms.Form.Dispose" />
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))  components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// このメソッドはデザイナのサポートに必要です。
        /// コード ファイルを修正しないで、このメソッドを 
        /// 常にコード エディタで変更してください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordForm));
            this.label = new UltraLabel();
            this.progressBar = new UltraProgressBar();
            this.stopButton = new UltraButton();
            this.cancelButton = new UltraButton();
            this.timer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // label
            // 
            resources.ApplyResources(this.label, "Label");
            this.label.Name = "Label";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "ProgressBar");
            this.progressBar.Name = "ProgressBar";
            // 
            // stopButton
            // 
            resources.ApplyResources(this.stopButton, A.CA.P(62897));
            this.stopButton.Name = A.CA.P(62897);
            this.stopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "Cancel");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1;
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // RecordForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecordForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// <see cref="Form.OnClosing" />
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Stopping the timer here covers every path that calls Close, so no further tick
            // renders once the form begins closing.
            timer.Stop();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            isVideo = A.HD.W.H.BM == SelbeZo.Data.RenderMode.Video;

            folder = A.HD.W.H.FX;

            try
            {
                //
                // 必要な入力設定がないとき
                //
                if (string.IsNullOrEmpty(A.HD.W.H.PX))
                {
                    // Without the PX name setting no file name can be built. The form closes and
                    // the options dialog is shown instead, and the timer is never started on this
                    // path.
                    string caption = A.CA.P(63023);
                    string message = "ビッスの記録ファイル名が入力されていない。オプションから記録のビッスを入力してください。";

                    DialogResult dr = MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();

                    //
                    // オプションダイアログを開く
                    //
                    OptionsForm op = A.QV.P();
                    op.NP();
                    op.UP();
                    dr = op.ShowDialog();
                    return;
                }

                //
                // 記録するフォルダが無いとき
                //
                if (!Directory.Exists(folder))
                {
                    string message = "記憶ディレクトリが選択されていない。WindowsのPicturesフォルダを作業フォルダにしていいか。";
                    string caption = A.CA.P(63023);

                    if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        Close();
                        return;
                    }
                    // Answering Yes records into the Personal special folder; answering No closes
                    // the form without starting the timer.
                    folder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                }

                //
                // ビデオかイメージか
                //
                if (isVideo)
                    extension = A.CA.P(63250); // VideoExtension
                else
                    extension = "." + A.HD.W.H.DM;

                //
                // 記録ファイル名を作る
                //
                int filecnt = A.HD.W.H.JX;
                string[] files;
                do
                {
                    // The counter is incremented before the first check, so numbering resumes one
                    // past the stored JX. It keeps rising while any file in the folder matches
                    // that numbered name with the A.CA.P(3292) pattern. Example: JX is 4 and files
                    // for 5 exist but none for 6, so 6 is used.
                    filecnt++;
                    string suf = A.HD.W.H.PX + "_" + RecordNumbers.Format(filecnt, A.CA.P(63259));
                    files = Directory.GetFiles(folder, suf + A.CA.P(3292));
                }while(files.Length > 0);
                // Storing the chosen number back means the next recording starts its search after
                // it.
                A.HD.W.H.JX = filecnt;

                if (isVideo)
                {
                    //
                    // 映像を作る
                    //
                    int quality = A.HD.W.H.WX;
                    // Width and height are read once here for the writer; Timer_Tick reads them
                    // again for each rendered image.
                    int width = GetVideoWidth();
                    int height = GetVideoHeight();
                    fileName = Path.Combine(folder, A.HD.W.H.PX);
                    fileName = fileName + "_" + RecordNumbers.Format(filecnt, A.CA.P(63259)) + extension;
                    writer = new A.GP(fileName, frameRate, quality, width, height);

                }
                else
                {
                    //
                    // 画像ファイル名の接頭辞を作る
                    //
                    folder = Path.Combine(folder, A.HD.W.H.PX);
                    // In image mode folder becomes a path prefix. Timer_Tick appends the frame
                    // number and extension to it, and CancelButton_Click splits it back into
                    // directory and name to find those files.
                    folder = folder + "_" + RecordNumbers.Format(filecnt, A.CA.P(63259)) + A.CA.P(41089);
                }

                // The timer starts only after every check above has passed, so no frame is taken
                // when a setting is missing or the folder was declined.
                timer.Start();

            }
            catch (A.HS ex)
            {
                DialogResult dr = MessageBox.Show(ex.Message, A.UA.P(A.CA.P(1846)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
            }
            catch (A.QS ex)
            {
                DialogResult dr = MessageBox.Show(ex.Message, A.UA.P(A.CA.P(1846)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
            }
            catch (Exception ex)
            {
                timer.Stop();
                MessageBox.Show(ex.Message, A.CA.P(63266), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
            }
        }

        /// <summary>
        /// 映像の高さを取得する。
        /// </summary>
        private int GetVideoHeight()
        {
            A.W camera = A.PP.JM.AM(A.PP.JM.CM(studioId, SelbeZo.Data.NodeType.Room));
            if (camera.TJ)
            {
                Size size = GetCameraSize();
                // Masking with -4 clears the two low bits, which rounds the height down to a
                // multiple of 4: 1083 becomes 1080. The size comes from GetCameraSize when
                // camera.TJ is set, otherwise from camera.RJ.
                return size.Height & -4;
            }
            else return camera.RJ & -4;
        }

        /// <summary>
        /// 映像の幅を取得する。
        /// </summary>
        private int GetVideoWidth()
        {
            A.W camera = A.PP.JM.AM(A.PP.JM.CM(studioId, SelbeZo.Data.NodeType.Room));
            if (camera.TJ)
            {
                Size size = GetCameraSize();
                // The width is rounded down to a multiple of 4 the same way: 1922 becomes 1920. It
                // comes from camera.AJ when camera.TJ is not set.
                return size.Width & -4;
            }
            else return camera.AJ & -4;
        }

        /// <summary>
        /// カメラの撮影の大きさを取得する。
        /// </summary>
        Size GetCameraSize()
        {
            // This looks up the same camera node as GetVideoWidth and GetVideoHeight, through CM
            // with NodeType.Room, and returns its UP size without rounding.
            int num = A.PP.JM.CM(studioId, SelbeZo.Data.NodeType.Room);
            A.W camera = A.PP.JM.AM(num);
            return camera.UP;
        }

        /// <summary>
        /// <see cref="System.Windows.Forms.Timer.Tick"/> イベント。
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Frame k is taken at startTime + k * interval. With an interval of 0.336 s, frame 3
            // is at startTime + 1.008 s.
            TimeSpan timeSpan = startTime.Add(TimeSpan.FromSeconds((double)frameCount * interval));
            // The first tick past stopTime ends the recording without taking a frame, so the last
            // frame is the one at or just before stopTime.
            if (timeSpan > stopTime)
            {

                //
                // ストップタイムまで記録したら終わる
                //
                timer.Stop();

                A.ZM.VJ.MM(1);

                if (isVideo)
                {
                    // DP is called only in video mode, because only there was writer created in
                    // OnLoad.
                    writer.DP();
                }
                Close();

                //
                // 開始時刻に戻す
                //
                var studio = A.PP.JM.BM(studioId);
                A.CC.RP.ZJ(studioId, studio.W.WP);


                return;
            }

            //
            // 現在時刻を変更して、
            // それを撮影。プログレスバーを進める。
            try
            {
                // The scene time is set before rendering so the image shows the state at timeSpan.
                // The same time is passed to A.ZM.VJ.EX together with the image.
                A.CC.RP.ZJ(studioId, timeSpan);
                Bitmap image = MainForm.LM.CX.URP(GetVideoWidth(), GetVideoHeight());
                A.ZM.VJ.EX(image, timeSpan);
                if (isVideo)
                {
                    writer.MP(image);
                }
                else
                {
                    string number;

                    // The number format depends on the planned total, which stays fixed for the
                    // whole recording, so every file name of one recording uses the same format.
                    // Numbering starts at 1 because of frameCount + 1.
                    if (totalFrames >= 1000)
                    {
                        number = RecordNumbers.Format(frameCount + 1, A.CA.P(63277));
                    }
                    else
                    {
                        number = RecordNumbers.Format(frameCount + 1, A.CA.P(63259));
                    }

                    fileName = folder + number + extension;

                    A.ZM.VJ.CX(image, fileName, A.HD.W.H.DM);
                }
                image.Dispose();

                // The count advances only after the frame has been stored, so a frame that throws
                // is not counted.
                frameCount++;
                progressBar.Value = Math.Min(frameCount, progressBar.Maximum);
            }
            catch (A.HS ex)
            {
                timer.Stop();
                DialogResult dr = MessageBox.Show(ex.Message, A.UA.P(A.CA.P(1846)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
            }
            catch (A.QS ex)
            {
                timer.Stop();
                DialogResult dr = MessageBox.Show(ex.Message, A.UA.P(A.CA.P(1846)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
            }
            catch (System.Exception ex)
            {
                // Any exception stops recording. An exception of exactly type ExternalException
                // is reported with its own message, any other with the exception message.
                timer.Stop();
                MessageBox.Show(ex.GetType() == typeof(ExternalException) ? A.CA.P(63286) : ex.Message, A.UA.P(A.CA.P(1846)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
            }
        }

        /// <summary>
        /// 記録停止ボタンを押した。
        /// </summary>
        private void StopButton_Click(object sender, EventArgs e)
        {
            // Stop keeps the frames already written. The null check covers a writer that OnLoad
            // never created.
            timer.Stop();

            if (isVideo)
            {
                if (writer != null)
                {
                    writer.DP();
                }
            }
            Close();
        }

        /// <summary>
        /// 記録を中止するボタンを押した。
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            timer.Stop();

            if (isVideo)
            {
                // In video mode, DP is called on the writer before the video file is deleted.
                writer.DP();
                System.IO.File.Delete(fileName);
            }
            else
            {
                //
                // 記録途上のファイルを削除
                //
                foreach (string file in Directory.GetFiles(Path.GetDirectoryName(folder), 
                    Path.GetFileName(folder) + A.CA.P(3292)))
                {
                    // This deletes each file that Directory.GetFiles matches in the prefix's
                    // directory against the prefix name followed by the A.CA.P(3292) pattern.
                    System.IO.File.Delete(file);
                }
            }
            Close();
        }

        private void RecordForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This handler runs on every close path, including the early closes in OnLoad and the
            // end of recording in Timer_Tick.
            MainForm.LM.CX.FTP(true);
        }
    }
}
