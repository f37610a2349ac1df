namespace SelbeZo.UI.Dialogs
{
    partial class About
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            this.ultraButton_OK = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel_ApplicationName = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel_Version = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel_Copyright07_08 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel_Copyright1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraFormattedLinkLabel_EMailAddress = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.ultraFormattedLinkLabel_Url = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.ultraLabel_Contact = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel_Company = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel_DataCapture = new Infragistics.Win.Misc.UltraPanel();
            this.ultraLabel_CuddlyCode = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel_EmptySpace = new Infragistics.Win.Misc.UltraPanel();
            this.ultraButton_DataToSave = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel_StandardDisclaimer = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel_Trail = new Infragistics.Win.Misc.UltraPanel();
            this.ultraPanel_LogoAndDetail = new Infragistics.Win.Misc.UltraPanel();
            this.ultraFlowLayoutManager = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.ultraPanel_DataCapture.ClientArea.SuspendLayout();
            this.ultraPanel_DataCapture.SuspendLayout();
            this.ultraPanel_EmptySpace.ClientArea.SuspendLayout();
            this.ultraPanel_EmptySpace.SuspendLayout();
            this.ultraPanel_Trail.ClientArea.SuspendLayout();
            this.ultraPanel_Trail.SuspendLayout();
            this.ultraPanel_LogoAndDetail.ClientArea.SuspendLayout();
            this.ultraPanel_LogoAndDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraButton_OK
            // 
            resources.ApplyResources(this.ultraButton_OK, "ultraButton_OK");
            appearance1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance1.ImageBackground = global::SelbeZo.UI.EncryptionManager.LicenseReissueNotification.Properties.Resources.H_Back_1x16_OUT;
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.ultraButton_OK.Appearance = appearance1;
            this.ultraButton_OK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.ultraButton_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            appearance6.ImageBackground = global::SelbeZo.UI.EncryptionManager.LicenseReissueNotification.Properties.Resources.H_Out_1x16_OUT;
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "";
            this.ultraButton_OK.HotTrackAppearance = appearance6;
            this.ultraButton_OK.Name = "ultraButton_OK";
            this.ultraButton_OK.ShowFocusRect = false;
            this.ultraButton_OK.ShowOutline = false;
            this.ultraButton_OK.UseAppStyling = false;
            this.ultraButton_OK.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton_OK.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton_OK.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraLabel_ApplicationName
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel_ApplicationName.Appearance = appearance7;
            resources.ApplyResources(this.ultraLabel_ApplicationName, "ultraLabel_ApplicationName");
            this.ultraLabel_ApplicationName.Name = "ultraLabel_ApplicationName";
            this.ultraLabel_ApplicationName.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // ultraLabel_Version
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "";
            this.ultraLabel_Version.Appearance = appearance13;
            resources.ApplyResources(this.ultraLabel_Version, "ultraLabel_Version");
            this.ultraLabel_Version.Name = "ultraLabel_Version";
            this.ultraLabel_Version.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // ultraLabel_Copyright07_08
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel_Copyright07_08.Appearance = appearance14;
            resources.ApplyResources(this.ultraLabel_Copyright07_08, "ultraLabel_Copyright07_08");
            this.ultraLabel_Copyright07_08.Name = "ultraLabel_Copyright07_08";
            this.ultraLabel_Copyright07_08.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            this.ultraLabel_Copyright07_08.WrapText = false;
            // 
            // ultraLabel_Copyright1
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel_Copyright1.Appearance = appearance21;
            resources.ApplyResources(this.ultraLabel_Copyright1, "ultraLabel_Copyright1");
            this.ultraLabel_Copyright1.Name = "ultraLabel_Copyright1";
            this.ultraLabel_Copyright1.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // ultraFormattedLinkLabel_EMailAddress
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.FontData.Name = resources.GetString("appearance22.FontData.Name");
            appearance22.FontData.SizeInPoints = ((float)(resources.GetObject("appearance22.FontData.SizeInPoints")));
            appearance22.FontData.UnderlineAsString = resources.GetString("appearance22.FontData.UnderlineAsString");
            resources.ApplyResources(appearance22, "appearance22");
            appearance22.ForceApplyResources = "";
            this.ultraFormattedLinkLabel_EMailAddress.Appearance = appearance22;
            resources.ApplyResources(this.ultraFormattedLinkLabel_EMailAddress, "ultraFormattedLinkLabel_EMailAddress");
            this.ultraFormattedLinkLabel_EMailAddress.BaseURL = "mailto:";
            appearance28.FontData.UnderlineAsString = resources.GetString("appearance28.FontData.UnderlineAsString");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "";
            this.ultraFormattedLinkLabel_EMailAddress.HotTrackLinkAppearance = appearance28;
            appearance29.FontData.Name = resources.GetString("appearance29.FontData.Name");
            appearance29.FontData.SizeInPoints = ((float)(resources.GetObject("appearance29.FontData.SizeInPoints")));
            appearance29.ForeColor = System.Drawing.Color.Black;
            appearance29.ForeColorDisabled = System.Drawing.Color.Black;
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "";
            this.ultraFormattedLinkLabel_EMailAddress.LinkAppearance = appearance29;
            this.ultraFormattedLinkLabel_EMailAddress.Name = "ultraFormattedLinkLabel_EMailAddress";
            this.ultraFormattedLinkLabel_EMailAddress.TabStop = true;
            this.ultraFormattedLinkLabel_EMailAddress.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            this.ultraFormattedLinkLabel_EMailAddress.TreatValueAs = Infragistics.Win.FormattedLinkLabel.TreatValueAs.Text;
            this.ultraFormattedLinkLabel_EMailAddress.UseAppStyling = false;
            this.ultraFormattedLinkLabel_EMailAddress.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            appearance35.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(appearance35.FontData, "appearance35.FontData");
            resources.ApplyResources(appearance35, "appearance35");
            appearance35.ForceApplyResources = "";
            this.ultraFormattedLinkLabel_EMailAddress.VisitedLinkAppearance = appearance35;
            this.ultraFormattedLinkLabel_EMailAddress.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(this.ultraFormattedLinkLabel_EMailAddress_LinkClicked);
            // 
            // ultraFormattedLinkLabel_Url
            // 
            appearance36.BackColor = System.Drawing.Color.Transparent;
            appearance36.FontData.Name = resources.GetString("appearance36.FontData.Name");
            appearance36.FontData.SizeInPoints = ((float)(resources.GetObject("appearance36.FontData.SizeInPoints")));
            appearance36.FontData.UnderlineAsString = resources.GetString("appearance36.FontData.UnderlineAsString");
            resources.ApplyResources(appearance36, "appearance36");
            appearance36.ForceApplyResources = "";
            this.ultraFormattedLinkLabel_Url.Appearance = appearance36;
            resources.ApplyResources(this.ultraFormattedLinkLabel_Url, "ultraFormattedLinkLabel_Url");
            this.ultraFormattedLinkLabel_Url.BaseURL = "http://";
            appearance37.FontData.UnderlineAsString = resources.GetString("appearance37.FontData.UnderlineAsString");
            resources.ApplyResources(appearance37, "appearance37");
            appearance37.ForceApplyResources = "";
            this.ultraFormattedLinkLabel_Url.HotTrackLinkAppearance = appearance37;
            appearance38.FontData.Name = resources.GetString("appearance38.FontData.Name");
            appearance38.FontData.SizeInPoints = ((float)(resources.GetObject("appearance38.FontData.SizeInPoints")));
            appearance38.ForeColor = System.Drawing.Color.Black;
            appearance38.ForeColorDisabled = System.Drawing.Color.Black;
            resources.ApplyResources(appearance38, "appearance38");
            appearance38.ForceApplyResources = "";
            this.ultraFormattedLinkLabel_Url.LinkAppearance = appearance38;
            this.ultraFormattedLinkLabel_Url.Name = "ultraFormattedLinkLabel_Url";
            this.ultraFormattedLinkLabel_Url.TabStop = true;
            this.ultraFormattedLinkLabel_Url.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            this.ultraFormattedLinkLabel_Url.TreatValueAs = Infragistics.Win.FormattedLinkLabel.TreatValueAs.Text;
            this.ultraFormattedLinkLabel_Url.UseAppStyling = false;
            this.ultraFormattedLinkLabel_Url.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            appearance39.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(appearance39.FontData, "appearance39.FontData");
            resources.ApplyResources(appearance39, "appearance39");
            appearance39.ForceApplyResources = "";
            this.ultraFormattedLinkLabel_Url.VisitedLinkAppearance = appearance39;
            this.ultraFormattedLinkLabel_Url.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(this.ultraFormattedLinkLabel_Url_LinkClicked);
            // 
            // ultraLabel_Contact
            // 
            appearance40.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel_Contact.Appearance = appearance40;
            resources.ApplyResources(this.ultraLabel_Contact, "ultraLabel_Contact");
            this.ultraLabel_Contact.Name = "ultraLabel_Contact";
            this.ultraLabel_Contact.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // ultraLabel_Company
            // 
            appearance41.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel_Company.Appearance = appearance41;
            resources.ApplyResources(this.ultraLabel_Company, "ultraLabel_Company");
            this.ultraLabel_Company.Name = "ultraLabel_Company";
            this.ultraLabel_Company.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // ultraPanel_DataCapture
            // 
            appearance42.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            resources.ApplyResources(appearance42.FontData, "appearance42.FontData");
            resources.ApplyResources(appearance42, "appearance42");
            appearance42.ForceApplyResources = "";
            this.ultraPanel_DataCapture.Appearance = appearance42;
            resources.ApplyResources(this.ultraPanel_DataCapture, "ultraPanel_DataCapture");
            this.ultraPanel_DataCapture.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // ultraPanel_DataCapture.ClientArea
            // 
            this.ultraPanel_DataCapture.ClientArea.Controls.Add(this.ultraFormattedLinkLabel_EMailAddress);
            this.ultraPanel_DataCapture.ClientArea.Controls.Add(this.ultraLabel_Contact);
            this.ultraPanel_DataCapture.ClientArea.Controls.Add(this.ultraLabel_Company);
            this.ultraPanel_DataCapture.ClientArea.Controls.Add(this.ultraFormattedLinkLabel_Url);
            this.ultraPanel_DataCapture.Name = "ultraPanel_DataCapture";
            // 
            // ultraLabel_CuddlyCode
            // 
            appearance43.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance43.FontData, "appearance43.FontData");
            resources.ApplyResources(appearance43, "appearance43");
            appearance43.ForceApplyResources = "";
            this.ultraLabel_CuddlyCode.Appearance = appearance43;
            resources.ApplyResources(this.ultraLabel_CuddlyCode, "ultraLabel_CuddlyCode");
            this.ultraLabel_CuddlyCode.Name = "ultraLabel_CuddlyCode";
            this.ultraLabel_CuddlyCode.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // ultraPanel_EmptySpace
            // 
            appearance46.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
            resources.ApplyResources(appearance46, "appearance46");
            appearance46.ForceApplyResources = "";
            this.ultraPanel_EmptySpace.Appearance = appearance46;
            // 
            // ultraPanel_EmptySpace.ClientArea
            // 
            this.ultraPanel_EmptySpace.ClientArea.Controls.Add(this.ultraButton_DataToSave);
            this.ultraPanel_EmptySpace.ClientArea.Controls.Add(this.ultraLabel_StandardDisclaimer);
            this.ultraPanel_EmptySpace.ClientArea.Controls.Add(this.ultraLabel_CuddlyCode);
            resources.ApplyResources(this.ultraPanel_EmptySpace, "ultraPanel_EmptySpace");
            this.ultraPanel_EmptySpace.Name = "ultraPanel_EmptySpace";
            // 
            // ultraButton_DataToSave
            // 
            resources.ApplyResources(this.ultraButton_DataToSave, "ultraButton_DataToSave");
            appearance47.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance47.ImageBackground = global::SelbeZo.UI.EncryptionManager.LicenseReissueNotification.Properties.Resources.H_Back_1x16_OUT;
            appearance47.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance47, "appearance47");
            resources.ApplyResources(appearance47.FontData, "appearance47.FontData");
            appearance47.ForceApplyResources = "{$DefaultableBoolean}";
            this.ultraButton_DataToSave.Appearance = appearance47;
            this.ultraButton_DataToSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance48.ImageBackground = global::SelbeZo.UI.EncryptionManager.LicenseReissueNotification.Properties.Resources.H_Out_1x16_OUT;
            resources.ApplyResources(appearance48, "appearance48");
            resources.ApplyResources(appearance48.FontData, "appearance48.FontData");
            appearance48.ForceApplyResources = "";
            this.ultraButton_DataToSave.HotTrackAppearance = appearance48;
            this.ultraButton_DataToSave.Name = "ultraButton_DataToSave";
            this.ultraButton_DataToSave.ShowFocusRect = false;
            this.ultraButton_DataToSave.ShowOutline = false;
            this.ultraButton_DataToSave.UseAppStyling = false;
            this.ultraButton_DataToSave.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton_DataToSave.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton_DataToSave.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButton_DataToSave.Click += new System.EventHandler(this.ultraButton_DataToSave_Click);
            // 
            // ultraLabel_StandardDisclaimer
            // 
            appearance49.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance49.FontData, "appearance49.FontData");
            resources.ApplyResources(appearance49, "appearance49");
            appearance49.ForceApplyResources = "";
            this.ultraLabel_StandardDisclaimer.Appearance = appearance49;
            resources.ApplyResources(this.ultraLabel_StandardDisclaimer, "ultraLabel_StandardDisclaimer");
            this.ultraLabel_StandardDisclaimer.Name = "ultraLabel_StandardDisclaimer";
            this.ultraLabel_StandardDisclaimer.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // ultraPanel_Trail
            // 
            resources.ApplyResources(this.ultraPanel_Trail, "ultraPanel_Trail");
            this.ultraPanel_Trail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // ultraPanel_Trail.ClientArea
            // 
            this.ultraPanel_Trail.ClientArea.Controls.Add(this.ultraPanel_EmptySpace);
            this.ultraPanel_Trail.ClientArea.Controls.Add(this.ultraPanel_DataCapture);
            this.ultraPanel_Trail.ClientArea.Controls.Add(this.ultraPanel_LogoAndDetail);
            this.ultraPanel_Trail.Name = "ultraPanel_Trail";
            // 
            // ultraPanel_LogoAndDetail
            // 
            resources.ApplyResources(this.ultraPanel_LogoAndDetail, "ultraPanel_LogoAndDetail");
            this.ultraPanel_LogoAndDetail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ultraPanel_LogoAndDetail.ClientArea.Controls.Add(this.ultraLabel_Copyright1);
            this.ultraPanel_LogoAndDetail.ClientArea.Controls.Add(this.ultraLabel_Version);
            this.ultraPanel_LogoAndDetail.Name = "ultraPanel_LogoAndDetail";
            // 
            // ultraFlowLayoutManager
            // 
            this.ultraFlowLayoutManager.ContainerControl = this.ultraPanel_Trail.ClientArea;
            this.ultraFlowLayoutManager.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Center;
            this.ultraFlowLayoutManager.HorizontalGap = 1;
            this.ultraFlowLayoutManager.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.ultraFlowLayoutManager.VerticalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Center;
            this.ultraFlowLayoutManager.VerticalGap = 7;
            this.ultraFlowLayoutManager.WrapItems = false;
            // 
            // About
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::SelbeZo.UI.EncryptionManager.LicenseReissueNotification.Properties.Resources.V_Boxout_Background;
            this.Controls.Add(this.ultraPanel_Trail);
            this.Controls.Add(this.ultraLabel_Copyright07_08);
            this.Controls.Add(this.ultraLabel_ApplicationName);
            this.Controls.Add(this.ultraButton_OK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ultraPanel_DataCapture.ClientArea.ResumeLayout(false);
            this.ultraPanel_DataCapture.ClientArea.PerformLayout();
            this.ultraPanel_DataCapture.ResumeLayout(false);
            this.ultraPanel_DataCapture.PerformLayout();
            this.ultraPanel_EmptySpace.ClientArea.ResumeLayout(false);
            this.ultraPanel_EmptySpace.ResumeLayout(false);
            this.ultraPanel_Trail.ClientArea.ResumeLayout(false);
            this.ultraPanel_Trail.ClientArea.PerformLayout();
            this.ultraPanel_Trail.ResumeLayout(false);
            this.ultraPanel_Trail.PerformLayout();
            this.ultraPanel_LogoAndDetail.ClientArea.ResumeLayout(false);
            this.ultraPanel_LogoAndDetail.ClientArea.PerformLayout();
            this.ultraPanel_LogoAndDetail.ResumeLayout(false);
            this.ultraPanel_LogoAndDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton ultraButton_OK;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel ultraFormattedLinkLabel_Url;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel ultraFormattedLinkLabel_EMailAddress;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_Contact;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_Copyright07_08;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_Copyright1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_ApplicationName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_Version;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_Company;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_CuddlyCode;
        private Infragistics.Win.Misc.UltraPanel ultraPanel_DataCapture;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_StandardDisclaimer;
        private Infragistics.Win.Misc.UltraPanel ultraPanel_EmptySpace;
        private Infragistics.Win.Misc.UltraButton ultraButton_DataToSave;
        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager;
        private Infragistics.Win.Misc.UltraPanel ultraPanel_Trail;
        private Infragistics.Win.Misc.UltraPanel ultraPanel_LogoAndDetail;
    }
}
