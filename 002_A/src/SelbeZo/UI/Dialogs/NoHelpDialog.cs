/*
 * Shows a fixed, non-resizable information dialog with labels, a close button that returns OK, and
 * a website link. Clicking the link starts its link text as a process. After the designer builds
 * the controls, the constructor passes the form to IR.P with layout suspended.
 */
using A;

using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;

namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// Summary description for NoHelpDialog.
    /// </summary>
    public class NoHelpDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraButton ultraButtonClose;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel ultraFormattedLinkLabelWebsite;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;

        public NoHelpDialog()
        {
            InitializeComponent();
            // Must follow InitializeComponent so that IR.P receives the form with all its controls
            // already created and added.
            LocalizeTexts();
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoHelpDialog));
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraButtonClose = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraFormattedLinkLabelWebsite = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.ultraLabel1.Appearance = appearance1;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // ultraLabel2
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "";
            this.ultraLabel2.Appearance = appearance6;
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // ultraButtonClose
            // 
            this.ultraButtonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ImageBackground = global::A.DQ.P();
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraButtonClose.Appearance = appearance2;
            this.ultraButtonClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ultraButtonClose, "ultraButtonClose");
            appearance3.ImageBackground = global::A.LQ.P();
            this.ultraButtonClose.HotTrackAppearance = appearance3;
            this.ultraButtonClose.Name = "ultraButtonClose";
            this.ultraButtonClose.ShowFocusRect = false;
            this.ultraButtonClose.ShowOutline = false;
            this.ultraButtonClose.UseAppStyling = false;
            this.ultraButtonClose.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonClose.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonClose.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraLabel6
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "";
            this.ultraLabel6.Appearance = appearance7;
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // ultraLabel7
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "";
            this.ultraLabel7.Appearance = appearance10;
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // ultraFormattedLinkLabelWebsite
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance13.FontData.Name = resources.GetString("appearance13.FontData.Name");
            appearance13.FontData.SizeInPoints = ((float)(resources.GetObject("appearance13.FontData.SizeInPoints")));
            appearance13.FontData.UnderlineAsString = resources.GetString("appearance13.FontData.UnderlineAsString");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "";
            this.ultraFormattedLinkLabelWebsite.Appearance = appearance13;
            resources.ApplyResources(this.ultraFormattedLinkLabelWebsite, "ultraFormattedLinkLabelWebsite");
            this.ultraFormattedLinkLabelWebsite.BaseURL = "http://www.product.example";
            appearance14.FontData.UnderlineAsString = resources.GetString("appearance14.FontData.UnderlineAsString");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "";
            this.ultraFormattedLinkLabelWebsite.HotTrackLinkAppearance = appearance14;
            appearance17.FontData.Name = resources.GetString("appearance17.FontData.Name");
            appearance17.FontData.SizeInPoints = ((float)(resources.GetObject("appearance17.FontData.SizeInPoints")));
            appearance17.FontData.UnderlineAsString = resources.GetString("appearance17.FontData.UnderlineAsString");
            appearance17.ForeColor = System.Drawing.Color.Black;
            appearance17.ForeColorDisabled = System.Drawing.Color.Black;
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "";
            this.ultraFormattedLinkLabelWebsite.LinkAppearance = appearance17;
            this.ultraFormattedLinkLabelWebsite.Name = "ultraFormattedLinkLabelWebsite";
            this.ultraFormattedLinkLabelWebsite.TabStop = true;
            this.ultraFormattedLinkLabelWebsite.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            this.ultraFormattedLinkLabelWebsite.TreatValueAs = Infragistics.Win.FormattedLinkLabel.TreatValueAs.URL;
            this.ultraFormattedLinkLabelWebsite.UseAppStyling = false;
            this.ultraFormattedLinkLabelWebsite.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            appearance15.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "";
            this.ultraFormattedLinkLabelWebsite.VisitedLinkAppearance = appearance15;
            this.ultraFormattedLinkLabelWebsite.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(this.ultraFormattedLinkLabelWebsite_LinkClicked);
            // 
            // ultraLabel8
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "";
            this.ultraLabel8.Appearance = appearance16;
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // NoHelpDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::A.OH.P();
            this.Controls.Add(this.ultraLabel8);
            this.Controls.Add(this.ultraFormattedLinkLabelWebsite);
            this.Controls.Add(this.ultraLabel7);
            this.Controls.Add(this.ultraLabel6);
            this.Controls.Add(this.ultraButtonClose);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoHelpDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void ultraFormattedLinkLabelWebsite_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e)
        {
            // Starts whatever text the clicked link carries; nothing here catches a failure to
            // start it.
            Process.Start(e.LinkText);
        }

        private void LocalizeTexts()
        {
            // Suspending layout around the call defers layout work from any control changes until
            // ResumeLayout, which then lays out once.
            this.SuspendLayout();
            IR.P(this);
            this.ResumeLayout();
        }
    }
}
