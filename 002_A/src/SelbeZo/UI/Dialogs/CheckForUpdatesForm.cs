/*
 * Defines a fixed-size dialog that shows formatted text taken from resources, together with an OK
 * button whose DialogResult.OK closes the form when it is shown with ShowDialog.
 */
namespace SelbeZo.UI.Dialogs
{
    using System;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;
    using Infragistics.Win.FormattedLinkLabel;

    /// <summary>
    /// Its text, images and layout all come from the designer resources, and it holds no logic
    /// beyond construction.
    /// </summary>
    public class CheckForUpdatesForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UltraButton ultraButton1;
        private UltraFormattedLinkLabel ultraFormattedTextEditor1;

        /// <summary>
        /// Creates a SelbeZo.UI.Dialogs.CheckForUpdatesForm.
        /// </summary>
        public CheckForUpdatesForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckForUpdatesForm));
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.ultraFormattedTextEditor1 = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.SuspendLayout();
            // 
            // ultraButton1
            // 
            this.ultraButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            appearance24.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance24.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance24.ImageBackground")));
            appearance24.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraButton1.Appearance = appearance24;
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.ultraButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ultraButton1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            appearance21.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance21.ImageBackground")));
            this.ultraButton1.HotTrackAppearance = appearance21;
            this.ultraButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraButton1.Location = new System.Drawing.Point(449, 134);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.ShowFocusRect = false;
            this.ultraButton1.ShowOutline = false;
            this.ultraButton1.Size = new System.Drawing.Size(29, 16);
            this.ultraButton1.TabIndex = 13;
            this.ultraButton1.Text = "OK";
            this.ultraButton1.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            this.ultraButton1.UseAppStyling = false;
            this.ultraButton1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraFormattedTextEditor1
            // 
            appearance23.BackColor = System.Drawing.Color.Transparent;
            appearance23.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance23.FontData.Name = "Segoe UI";
            appearance23.FontData.SizeInPoints = 8.25F;
            this.ultraFormattedTextEditor1.Appearance = appearance23;
            this.ultraFormattedTextEditor1.Location = new System.Drawing.Point(12, 70);
            this.ultraFormattedTextEditor1.Name = "ultraFormattedTextEditor1";
            this.ultraFormattedTextEditor1.Size = new System.Drawing.Size(470, 81);
            this.ultraFormattedTextEditor1.TabIndex = 14;
            this.ultraFormattedTextEditor1.TabStop = true;
            this.ultraFormattedTextEditor1.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            this.ultraFormattedTextEditor1.Value = resources.GetString("ultraFormattedTextEditor1.Value");
            // 
            // CheckForUpdatesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(494, 163);
            this.Controls.Add(this.ultraButton1);
            this.Controls.Add(this.ultraFormattedTextEditor1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckForUpdatesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check for updates";
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Only forwards to the base class, so loading adds nothing to the standard Form behaviour.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
    }
}
