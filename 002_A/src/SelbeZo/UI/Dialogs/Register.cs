/*
 * A fixed-size dialog of registration details, whose label texts, fonts and layout come from the
 * form's resources and whose two buttons use skinned background images. OK closes the form; the
 * Close button instead opens a product web page through Process.Start, handled by the shell's
 * default program, and leaves the form open.
 */
namespace SelbeZo.UI.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using SelbeZo.Properties;
    using Infragistics.Win.FormattedLinkLabel;
    using Infragistics.Win.Misc;

    public class Register : Form
    {
        private IContainer components;
        private UltraButton btOk;
        private UltraButton btClose;
        private UltraFormattedLinkLabel btBuyLicense;
        private UltraFormattedLinkLabel btLostLicense;
        private UltraFormattedLinkLabel btTutorials;
        private UltraLabel lbSerial;
        private UltraLabel lbSerialValue;
        private UltraLabel ultraLabel8;
        private UltraLabel ultraLabel7;
        private UltraLabel lbOwner;
        private UltraLabel ultraLabel3;
        private UltraLabel ultraLabel2;

        public Register()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each button gets three appearances: normal, stretched from ButtonNormal with 5-pixel
        /// margins, and hot-track and pressed, both from ButtonHighlight.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Register));
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            this.btOk = new UltraButton();
            this.btClose = new UltraButton();
            this.btBuyLicense = new UltraFormattedLinkLabel();
            this.btLostLicense = new UltraFormattedLinkLabel();
            this.btTutorials = new UltraFormattedLinkLabel();
            this.lbSerial = new UltraLabel();
            this.lbSerialValue = new UltraLabel();
            this.ultraLabel8 = new UltraLabel();
            this.ultraLabel7 = new UltraLabel();
            this.lbOwner = new UltraLabel();
            this.ultraLabel3 = new UltraLabel();
            this.ultraLabel2 = new UltraLabel();
            base.SuspendLayout();
            this.btOk.AccessibleDescription = null;
            this.btOk.AccessibleName = null;
            manager.ApplyResources(this.btOk, "btOk");
            appearance.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance.ImageBackground = Resources.ButtonNormal;
            appearance.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            appearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            manager.ApplyResources(appearance, "Appearance2");
            this.btOk.Appearance = appearance;
            this.btOk.BackgroundImage = null;
            this.btOk.Font = null;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ImageBackground = Resources.ButtonHighlight;
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            manager.ApplyResources(appearance2, "Appearance6");
            this.btOk.HotTrackAppearance = appearance2;
            this.btOk.Name = "btOk";
            this.btOk.Padding = new Size(5, 0);
            appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.ImageBackground = Resources.ButtonHighlight;
            appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            manager.ApplyResources(appearance3, "Appearance5");
            this.btOk.PressedAppearance = appearance3;
            this.btOk.ShowFocusRect = false;
            this.btOk.ShowOutline = false;
            this.btOk.UseAppStyling = false;
            this.btOk.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btOk.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.btClose.AccessibleDescription = null;
            this.btClose.AccessibleName = null;
            manager.ApplyResources(this.btClose, "btClose");
            appearance4.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance4.ImageBackground = Resources.ButtonNormal;
            appearance4.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            manager.ApplyResources(appearance4, "Appearance4");
            this.btClose.Appearance = appearance4;
            this.btClose.BackgroundImage = null;
            this.btClose.Font = null;
            appearance5.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance5.ImageBackground = Resources.ButtonHighlight;
            appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            manager.ApplyResources(appearance5, "Appearance3");
            this.btClose.HotTrackAppearance = appearance5;
            this.btClose.Name = "btClose";
            this.btClose.Padding = new Size(5, 0);
            appearance6.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance6.ImageBackground = Resources.ButtonHighlight;
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            manager.ApplyResources(appearance6, "Appearance1");
            this.btClose.PressedAppearance = appearance6;
            this.btClose.ShowFocusRect = false;
            this.btClose.ShowOutline = false;
            this.btClose.UseAppStyling = false;
            this.btClose.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btClose.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btClose.Click += new EventHandler(this.btClose_Click);
            this.btBuyLicense.AccessibleDescription = null;
            this.btBuyLicense.AccessibleName = null;
            manager.ApplyResources(this.btBuyLicense, "btBuyLicense");
            manager.ApplyResources(appearance7.FontData, "FontData");
            manager.ApplyResources(appearance7, "Appearance7");
            this.btBuyLicense.Appearance = appearance7;
            this.btBuyLicense.Name = "btBuyLicense";
            this.btBuyLicense.TabStop = true;
            this.btBuyLicense.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            this.btLostLicense.AccessibleDescription = null;
            this.btLostLicense.AccessibleName = null;
            manager.ApplyResources(this.btLostLicense, "btLostLicense");
            manager.ApplyResources(appearance8.FontData, "appearance8.FontData");
            manager.ApplyResources(appearance8, "appearance8");
            this.btLostLicense.Appearance = appearance8;
            this.btLostLicense.Name = "btLostLicense";
            this.btLostLicense.TabStop = true;
            this.btLostLicense.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            this.btTutorials.AccessibleDescription = null;
            this.btTutorials.AccessibleName = null;
            manager.ApplyResources(this.btTutorials, "btTutorials");
            manager.ApplyResources(appearance9.FontData, "appearance9.FontData");
            manager.ApplyResources(appearance9, "appearance9");
            this.btTutorials.Appearance = appearance9;
            this.btTutorials.Name = "btTutorials";
            this.btTutorials.TabStop = true;
            this.btTutorials.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            this.lbSerial.AccessibleDescription = null;
            this.lbSerial.AccessibleName = null;
            manager.ApplyResources(this.lbSerial, "lbSerial");
            manager.ApplyResources(appearance10.FontData, "FontData1");
            manager.ApplyResources(appearance10, "Appearance10");
            this.lbSerial.Appearance = appearance10;
            this.lbSerial.BackgroundImage = null;
            this.lbSerial.Font = null;
            this.lbSerial.Name = "lbSerial";
            this.lbSerialValue.AccessibleDescription = null;
            this.lbSerialValue.AccessibleName = null;
            manager.ApplyResources(this.lbSerialValue, "lbSerialValue");
            manager.ApplyResources(appearance11.FontData, "FontData2");
            manager.ApplyResources(appearance11, "Appearance11");
            this.lbSerialValue.Appearance = appearance11;
            this.lbSerialValue.BackgroundImage = null;
            this.lbSerialValue.Font = null;
            this.lbSerialValue.Name = "lbSerialValue";
            this.ultraLabel8.AccessibleDescription = null;
            this.ultraLabel8.AccessibleName = null;
            manager.ApplyResources(this.ultraLabel8, "UltraLabel8");
            manager.ApplyResources(appearance12.FontData, "appearance12.FontData");
            manager.ApplyResources(appearance12, "appearance12");
            this.ultraLabel8.Appearance = appearance12;
            this.ultraLabel8.BackgroundImage = null;
            this.ultraLabel8.Font = null;
            this.ultraLabel8.Name = "UltraLabel8";
            this.ultraLabel7.AccessibleDescription = null;
            this.ultraLabel7.AccessibleName = null;
            manager.ApplyResources(this.ultraLabel7, "ultraLabel7");
            manager.ApplyResources(appearance13.FontData, "appearance13.FontData");
            manager.ApplyResources(appearance13, "appearance13");
            this.ultraLabel7.Appearance = appearance13;
            this.ultraLabel7.BackgroundImage = null;
            this.ultraLabel7.Font = null;
            this.ultraLabel7.Name = "ultraLabel7";
            this.lbOwner.AccessibleDescription = null;
            this.lbOwner.AccessibleName = null;
            manager.ApplyResources(this.lbOwner, "lbOwner");
            manager.ApplyResources(appearance14.FontData, "FontData3");
            manager.ApplyResources(appearance14, "Appearance14");
            this.lbOwner.Appearance = appearance14;
            this.lbOwner.BackgroundImage = null;
            this.lbOwner.Font = null;
            this.lbOwner.Name = "lbOwner";
            this.ultraLabel3.AccessibleDescription = null;
            this.ultraLabel3.AccessibleName = null;
            manager.ApplyResources(this.ultraLabel3, "ultraLabel3");
            manager.ApplyResources(appearance15.FontData, "appearance15.FontData");
            manager.ApplyResources(appearance15, "appearance15");
            this.ultraLabel3.Appearance = appearance15;
            this.ultraLabel3.BackgroundImage = null;
            this.ultraLabel3.Font = null;
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel2.AccessibleDescription = null;
            this.ultraLabel2.AccessibleName = null;
            manager.ApplyResources(this.ultraLabel2, "ultraLabel2");
            manager.ApplyResources(appearance16.FontData, "FontData4");
            manager.ApplyResources(appearance16, "Appearance16");
            this.ultraLabel2.Appearance = appearance16;
            this.ultraLabel2.BackgroundImage = null;
            this.ultraLabel2.Font = null;
            this.ultraLabel2.Name = "ultraLabel2";
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImage = Resources.RegisterBackground;
            base.Controls.Add(this.ultraLabel2);
            base.Controls.Add(this.ultraLabel3);
            base.Controls.Add(this.lbOwner);
            base.Controls.Add(this.ultraLabel7);
            base.Controls.Add(this.ultraLabel8);
            base.Controls.Add(this.lbSerialValue);
            base.Controls.Add(this.lbSerial);
            base.Controls.Add(this.btTutorials);
            base.Controls.Add(this.btLostLicense);
            base.Controls.Add(this.btBuyLicense);
            base.Controls.Add(this.btClose);
            base.Controls.Add(this.btOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Register";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Process.Start("https://secure.shareit.com/shareit/product.html?productid=PRODUCT_ID&carttype=ec");
        }
    }
}
