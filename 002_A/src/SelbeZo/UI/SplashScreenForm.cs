/*
 * Splash form that shows a background image with product text painted over it. Pixels matching the
 * back color become transparent through TransparencyKey, so only the image and the text appear.
 */
namespace SelbeZo.UI
{
    using A;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class SplashScreenForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        public SplashScreenForm()
        {
            this.InitializeComponent();

            this.SetStyle(ControlStyles.ResizeRedraw, true); 
        }

        /// <summary>
        /// Draws three strings at fixed pixel coordinates on each paint, the first followed by
        /// ProductInfo.Version. The fonts are sized in pixels, so the text does not scale with the
        /// form's font.
        /// </summary>
        private void SplashScreenForm_Paint(object sender, PaintEventArgs e)
        {
            Brush textbrush = new SolidBrush(Color.FromArgb(115, 115, 115));
            Font font_small = new Font("Segoe UI", 11, GraphicsUnit.Pixel);
            Font font_big = new Font("Segoe UI", 11, FontStyle.Bold, GraphicsUnit.Pixel);
            e.Graphics.DrawString(StringTable.Get(83210) + ProductInfo.Version, font_small, textbrush, 148, 164);
            e.Graphics.DrawString(StringTable.Get(83227), font_small, textbrush, 147, 177);
            e.Graphics.DrawString(StringTable.Get(83310), font_big, textbrush, 227, 164);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreenForm));
            this.SuspendLayout();
            // 
            // SplashScreenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(251)))));
            this.BackgroundImage = global::Vivaldi.Studio.Resources.SelbeZo_Splash;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SplashScreenForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(251)))));
            this.UseWaitCursor = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SplashScreenForm_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
