namespace SelbeZo.UI
{
    partial class LeniProperties
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LeniProperties));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            this.panel = new System.Windows.Forms.Panel();
            this.pnlLimitPanel = new System.Windows.Forms.Panel();
            this.cmbLimitColorMode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbLimitBitDepth = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblLimitColorMode = new Infragistics.Win.Misc.UltraLabel();
            this.lblLimitBitDepth = new Infragistics.Win.Misc.UltraLabel();
            this.lblLimitSize = new Infragistics.Win.Misc.UltraLabel();
            this.numLimitSize = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numLimitWidth = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numLimitHeight = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.btnLimitApply = new Infragistics.Win.Misc.UltraButton();
            this.btnLimitReset = new Infragistics.Win.Misc.UltraButton();
            this.lblLimitWidth = new Infragistics.Win.Misc.UltraLabel();
            this.lblLimitHeight = new Infragistics.Win.Misc.UltraLabel();
            this.pnlGoboPanel = new System.Windows.Forms.Panel();
            this.cmbGoboSelect = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbGoboMode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblGoboMode = new Infragistics.Win.Misc.UltraLabel();
            this.rbGoboOption1 = new System.Windows.Forms.RadioButton();
            this.rbGoboOption2 = new System.Windows.Forms.RadioButton();
            this.rbGoboOption3 = new System.Windows.Forms.RadioButton();
            this.lblGoboOption = new Infragistics.Win.Misc.UltraLabel();
            this.numGoboParam1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numGoboParam2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numGoboParam3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblGoboParam1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblGoboParam2 = new Infragistics.Win.Misc.UltraLabel();
            this.lblGoboParam3 = new Infragistics.Win.Misc.UltraLabel();
            this.lblGoboTitle = new Infragistics.Win.Misc.UltraLabel();
            this.topLabel = new Infragistics.Win.Misc.UltraLabel();
            this.verScroll = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.horScroll = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.panel.SuspendLayout();
            this.pnlLimitPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLimitColorMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLimitBitDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLimitSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLimitWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLimitHeight)).BeginInit();
            this.pnlGoboPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGoboSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGoboMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGoboParam1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGoboParam2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGoboParam3)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.AccessibleDescription = null;
            this.panel.AccessibleName = null;
            resources.ApplyResources(this.panel, "panel");
            this.panel.BackgroundImage = null;
            this.panel.Controls.Add(this.pnlLimitPanel);
            this.panel.Controls.Add(this.pnlGoboPanel);
            this.panel.Font = null;
            this.panel.Name = "panel";
            // 
            // pnlLimitPanel
            // 
            this.pnlLimitPanel.AccessibleDescription = null;
            this.pnlLimitPanel.AccessibleName = null;
            resources.ApplyResources(this.pnlLimitPanel, "pnlLimitPanel");
            this.pnlLimitPanel.BackgroundImage = null;
            this.pnlLimitPanel.Controls.Add(this.cmbLimitColorMode);
            this.pnlLimitPanel.Controls.Add(this.cmbLimitBitDepth);
            this.pnlLimitPanel.Controls.Add(this.lblLimitColorMode);
            this.pnlLimitPanel.Controls.Add(this.lblLimitBitDepth);
            this.pnlLimitPanel.Controls.Add(this.lblLimitSize);
            this.pnlLimitPanel.Controls.Add(this.numLimitSize);
            this.pnlLimitPanel.Controls.Add(this.numLimitWidth);
            this.pnlLimitPanel.Controls.Add(this.numLimitHeight);
            this.pnlLimitPanel.Controls.Add(this.btnLimitApply);
            this.pnlLimitPanel.Controls.Add(this.btnLimitReset);
            this.pnlLimitPanel.Controls.Add(this.lblLimitWidth);
            this.pnlLimitPanel.Controls.Add(this.lblLimitHeight);
            this.pnlLimitPanel.Font = null;
            this.pnlLimitPanel.Name = "pnlLimitPanel";
            // 
            // cmbLimitColorMode
            // 
            this.cmbLimitColorMode.AccessibleDescription = null;
            this.cmbLimitColorMode.AccessibleName = null;
            resources.ApplyResources(this.cmbLimitColorMode, "cmbLimitColorMode");
            appearance1.BackColorDisabled = System.Drawing.Color.LightGray;
            resources.ApplyResources(appearance1, "appearance1");
            this.cmbLimitColorMode.Appearance = appearance1;
            this.cmbLimitColorMode.BackgroundImage = null;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ImageAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
            resources.ApplyResources(appearance2, "appearance2");
            this.cmbLimitColorMode.ButtonAppearance = appearance2;
            this.cmbLimitColorMode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbLimitColorMode.Font = null;
            this.cmbLimitColorMode.Name = "cmbLimitColorMode";
            this.cmbLimitColorMode.UseAppStyling = false;
            this.cmbLimitColorMode.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmbLimitColorMode.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cmbLimitColorMode.ValueChanged += new System.EventHandler(this.lpropMtikDirImgSeqColorMode_ValueChanged);
            // 
            // cmbLimitBitDepth
            // 
            this.cmbLimitBitDepth.AccessibleDescription = null;
            this.cmbLimitBitDepth.AccessibleName = null;
            resources.ApplyResources(this.cmbLimitBitDepth, "cmbLimitBitDepth");
            this.cmbLimitBitDepth.BackgroundImage = null;
            appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.ImageAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
            resources.ApplyResources(appearance3, "appearance3");
            this.cmbLimitBitDepth.ButtonAppearance = appearance3;
            this.cmbLimitBitDepth.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbLimitBitDepth.Font = null;
            this.cmbLimitBitDepth.Name = "cmbLimitBitDepth";
            this.cmbLimitBitDepth.UseAppStyling = false;
            this.cmbLimitBitDepth.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmbLimitBitDepth.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cmbLimitBitDepth.ValueChanged += new System.EventHandler(this.lpropMtikDirImgSeqBitDepth_ValueChanged);
            // 
            // lblLimitColorMode
            // 
            this.lblLimitColorMode.AccessibleDescription = null;
            this.lblLimitColorMode.AccessibleName = null;
            resources.ApplyResources(this.lblLimitColorMode, "lblLimitColorMode");
            this.lblLimitColorMode.BackgroundImage = null;
            this.lblLimitColorMode.Font = null;
            this.lblLimitColorMode.Name = "lblLimitColorMode";
            // 
            // lblLimitBitDepth
            // 
            this.lblLimitBitDepth.AccessibleDescription = null;
            this.lblLimitBitDepth.AccessibleName = null;
            resources.ApplyResources(this.lblLimitBitDepth, "lblLimitBitDepth");
            this.lblLimitBitDepth.BackgroundImage = null;
            this.lblLimitBitDepth.Font = null;
            this.lblLimitBitDepth.Name = "lblLimitBitDepth";
            // 
            // lblLimitSize
            // 
            this.lblLimitSize.AccessibleDescription = null;
            this.lblLimitSize.AccessibleName = null;
            resources.ApplyResources(this.lblLimitSize, "lblLimitSize");
            this.lblLimitSize.BackgroundImage = null;
            this.lblLimitSize.Font = null;
            this.lblLimitSize.Name = "lblLimitSize";
            // 
            // numLimitSize
            // 
            this.numLimitSize.AccessibleDescription = null;
            this.numLimitSize.AccessibleName = null;
            resources.ApplyResources(this.numLimitSize, "numLimitSize");
            appearance4.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance4.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance4, "appearance4");
            this.numLimitSize.Appearance = appearance4;
            this.numLimitSize.BackgroundImage = null;
            this.numLimitSize.Font = null;
            this.numLimitSize.FormatString = "";
            this.numLimitSize.MaskInput = "{double:1.2}";
            this.numLimitSize.MaxValue = 1;
            this.numLimitSize.MinValue = 0;
            this.numLimitSize.Name = "numLimitSize";
            this.numLimitSize.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numLimitSize.PromptChar = ' ';
            this.numLimitSize.TabStop = false;
            this.numLimitSize.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.numLimitSize.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.numLimitSize.Value = 1;
            // 
            // numLimitWidth
            // 
            this.numLimitWidth.AccessibleDescription = null;
            this.numLimitWidth.AccessibleName = null;
            resources.ApplyResources(this.numLimitWidth, "numLimitWidth");
            appearance5.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance5.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance5, "appearance5");
            this.numLimitWidth.Appearance = appearance5;
            this.numLimitWidth.BackgroundImage = null;
            this.numLimitWidth.Font = null;
            this.numLimitWidth.FormatString = "";
            this.numLimitWidth.MaskInput = "{double:1.2}";
            this.numLimitWidth.MaxValue = 1;
            this.numLimitWidth.MinValue = 0;
            this.numLimitWidth.Name = "numLimitWidth";
            this.numLimitWidth.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numLimitWidth.PromptChar = ' ';
            this.numLimitWidth.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.numLimitWidth.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.numLimitWidth.Value = 1;
            this.numLimitWidth.ValueChanged += new System.EventHandler(this.lpropMtikDirImgSeqWidth_ValueChanged);
            // 
            // numLimitHeight
            // 
            this.numLimitHeight.AccessibleDescription = null;
            this.numLimitHeight.AccessibleName = null;
            resources.ApplyResources(this.numLimitHeight, "numLimitHeight");
            appearance6.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance6.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance6, "appearance6");
            this.numLimitHeight.Appearance = appearance6;
            this.numLimitHeight.BackgroundImage = null;
            this.numLimitHeight.Font = null;
            this.numLimitHeight.FormatString = "";
            this.numLimitHeight.MaskInput = "{double:1.2}";
            this.numLimitHeight.MaxValue = 1;
            this.numLimitHeight.MinValue = 0;
            this.numLimitHeight.Name = "numLimitHeight";
            this.numLimitHeight.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numLimitHeight.PromptChar = ' ';
            this.numLimitHeight.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.numLimitHeight.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.numLimitHeight.Value = 1;
            this.numLimitHeight.ValueChanged += new System.EventHandler(this.lpropMtikDirImgSeqHeight_ValueChanged);
            // 
            // btnLimitApply
            // 
            this.btnLimitApply.AccessibleDescription = null;
            this.btnLimitApply.AccessibleName = null;
            resources.ApplyResources(this.btnLimitApply, "btnLimitApply");
            appearance7.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance7.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance7.ImageBackground")));
            appearance7.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance7, "appearance7");
            this.btnLimitApply.Appearance = appearance7;
            this.btnLimitApply.BackgroundImage = null;
            this.btnLimitApply.Font = null;
            appearance8.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance8.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance8.ImageBackground")));
            appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance8, "appearance8");
            this.btnLimitApply.HotTrackAppearance = appearance8;
            this.btnLimitApply.Name = "btnLimitApply";
            this.btnLimitApply.Padding = new System.Drawing.Size(5, 0);
            appearance9.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance9.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance9.ImageBackground")));
            appearance9.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance9, "appearance9");
            this.btnLimitApply.PressedAppearance = appearance9;
            this.btnLimitApply.ShowFocusRect = false;
            this.btnLimitApply.ShowOutline = false;
            this.btnLimitApply.UseAppStyling = false;
            this.btnLimitApply.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnLimitApply.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnLimitApply.Click += new System.EventHandler(this.btncImgSeqMtik_Click);
            // 
            // btnLimitReset
            // 
            this.btnLimitReset.AccessibleDescription = null;
            this.btnLimitReset.AccessibleName = null;
            resources.ApplyResources(this.btnLimitReset, "btnLimitReset");
            appearance10.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance10.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance10.ImageBackground")));
            appearance10.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance10, "appearance10");
            this.btnLimitReset.Appearance = appearance10;
            this.btnLimitReset.BackgroundImage = null;
            this.btnLimitReset.Font = null;
            appearance11.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance11.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance11.ImageBackground")));
            appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance11, "appearance11");
            this.btnLimitReset.HotTrackAppearance = appearance11;
            this.btnLimitReset.Name = "btnLimitReset";
            this.btnLimitReset.Padding = new System.Drawing.Size(5, 0);
            appearance12.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance12.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance12.ImageBackground")));
            appearance12.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance12, "appearance12");
            this.btnLimitReset.PressedAppearance = appearance12;
            this.btnLimitReset.ShowFocusRect = false;
            this.btnLimitReset.ShowOutline = false;
            this.btnLimitReset.UseAppStyling = false;
            this.btnLimitReset.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnLimitReset.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnLimitReset.Click += new System.EventHandler(this.btnLimitReset_Click);
            // 
            // lblLimitWidth
            // 
            this.lblLimitWidth.AccessibleDescription = null;
            this.lblLimitWidth.AccessibleName = null;
            resources.ApplyResources(this.lblLimitWidth, "lblLimitWidth");
            this.lblLimitWidth.BackgroundImage = null;
            this.lblLimitWidth.Font = null;
            this.lblLimitWidth.Name = "lblLimitWidth";
            // 
            // lblLimitHeight
            // 
            this.lblLimitHeight.AccessibleDescription = null;
            this.lblLimitHeight.AccessibleName = null;
            resources.ApplyResources(this.lblLimitHeight, "lblLimitHeight");
            this.lblLimitHeight.BackgroundImage = null;
            this.lblLimitHeight.Font = null;
            this.lblLimitHeight.Name = "lblLimitHeight";
            // 
            // pnlGoboPanel
            // 
            this.pnlGoboPanel.AccessibleDescription = null;
            this.pnlGoboPanel.AccessibleName = null;
            resources.ApplyResources(this.pnlGoboPanel, "pnlGoboPanel");
            this.pnlGoboPanel.BackgroundImage = null;
            this.pnlGoboPanel.Controls.Add(this.cmbGoboSelect);
            this.pnlGoboPanel.Controls.Add(this.cmbGoboMode);
            this.pnlGoboPanel.Controls.Add(this.lblGoboMode);
            this.pnlGoboPanel.Controls.Add(this.rbGoboOption1);
            this.pnlGoboPanel.Controls.Add(this.rbGoboOption2);
            this.pnlGoboPanel.Controls.Add(this.rbGoboOption3);
            this.pnlGoboPanel.Controls.Add(this.lblGoboOption);
            this.pnlGoboPanel.Controls.Add(this.numGoboParam1);
            this.pnlGoboPanel.Controls.Add(this.numGoboParam2);
            this.pnlGoboPanel.Controls.Add(this.numGoboParam3);
            this.pnlGoboPanel.Controls.Add(this.lblGoboParam1);
            this.pnlGoboPanel.Controls.Add(this.lblGoboParam2);
            this.pnlGoboPanel.Controls.Add(this.lblGoboParam3);
            this.pnlGoboPanel.Controls.Add(this.lblGoboTitle);
            this.pnlGoboPanel.Font = null;
            this.pnlGoboPanel.Name = "pnlGoboPanel";
            // 
            // cmbGoboSelect
            // 
            this.cmbGoboSelect.AccessibleDescription = null;
            this.cmbGoboSelect.AccessibleName = null;
            resources.ApplyResources(this.cmbGoboSelect, "cmbGoboSelect");
            this.cmbGoboSelect.BackgroundImage = null;
            appearance13.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance13.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance13.ImageAlpha = Infragistics.Win.Alpha.Transparent;
            appearance13.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance13.ImageBackground")));
            resources.ApplyResources(appearance13, "appearance13");
            this.cmbGoboSelect.ButtonAppearance = appearance13;
            this.cmbGoboSelect.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbGoboSelect.Font = null;
            this.cmbGoboSelect.Name = "cmbGoboSelect";
            this.cmbGoboSelect.UseAppStyling = false;
            this.cmbGoboSelect.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmbGoboSelect.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cmbGoboSelect.ValueChanged += new System.EventHandler(this.lpropMtikDirImgSeqName_ValueChanged);
            // 
            // cmbGoboMode
            // 
            this.cmbGoboMode.AccessibleDescription = null;
            this.cmbGoboMode.AccessibleName = null;
            resources.ApplyResources(this.cmbGoboMode, "cmbGoboMode");
            this.cmbGoboMode.BackgroundImage = null;
            appearance14.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance14.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance14.ImageAlpha = Infragistics.Win.Alpha.Transparent;
            appearance14.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance14.ImageBackground")));
            resources.ApplyResources(appearance14, "appearance14");
            this.cmbGoboMode.ButtonAppearance = appearance14;
            this.cmbGoboMode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbGoboMode.Font = null;
            this.cmbGoboMode.Name = "cmbGoboMode";
            this.cmbGoboMode.UseAppStyling = false;
            this.cmbGoboMode.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmbGoboMode.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cmbGoboMode.ValueChanged += new System.EventHandler(this.lpropMtikDirImgSeqMb_ValueChanged);
            // 
            // lblGoboMode
            // 
            this.lblGoboMode.AccessibleDescription = null;
            this.lblGoboMode.AccessibleName = null;
            resources.ApplyResources(this.lblGoboMode, "lblGoboMode");
            this.lblGoboMode.BackgroundImage = null;
            this.lblGoboMode.Font = null;
            this.lblGoboMode.Name = "lblGoboMode";
            // 
            // rbGoboOption1
            // 
            this.rbGoboOption1.AccessibleDescription = null;
            this.rbGoboOption1.AccessibleName = null;
            resources.ApplyResources(this.rbGoboOption1, "rbGoboOption1");
            this.rbGoboOption1.BackgroundImage = null;
            this.rbGoboOption1.Font = null;
            this.rbGoboOption1.Name = "rbGoboOption1";
            this.rbGoboOption1.UseVisualStyleBackColor = true;
            this.rbGoboOption1.CheckedChanged += new System.EventHandler(this.rbGoboOption_CheckedChanged);
            // 
            // rbGoboOption2
            // 
            this.rbGoboOption2.AccessibleDescription = null;
            this.rbGoboOption2.AccessibleName = null;
            resources.ApplyResources(this.rbGoboOption2, "rbGoboOption2");
            this.rbGoboOption2.BackgroundImage = null;
            this.rbGoboOption2.Checked = true;
            this.rbGoboOption2.Font = null;
            this.rbGoboOption2.Name = "rbGoboOption2";
            this.rbGoboOption2.TabStop = true;
            this.rbGoboOption2.UseVisualStyleBackColor = true;
            this.rbGoboOption2.CheckedChanged += new System.EventHandler(this.rbGoboOption_CheckedChanged);
            // 
            // rbGoboOption3
            // 
            this.rbGoboOption3.AccessibleDescription = null;
            this.rbGoboOption3.AccessibleName = null;
            resources.ApplyResources(this.rbGoboOption3, "rbGoboOption3");
            this.rbGoboOption3.BackgroundImage = null;
            this.rbGoboOption3.Font = null;
            this.rbGoboOption3.Name = "rbGoboOption3";
            this.rbGoboOption3.UseVisualStyleBackColor = true;
            this.rbGoboOption3.CheckedChanged += new System.EventHandler(this.rbGoboOption_CheckedChanged);
            // 
            // lblGoboOption
            // 
            this.lblGoboOption.AccessibleDescription = null;
            this.lblGoboOption.AccessibleName = null;
            resources.ApplyResources(this.lblGoboOption, "lblGoboOption");
            this.lblGoboOption.BackgroundImage = null;
            this.lblGoboOption.Font = null;
            this.lblGoboOption.Name = "lblGoboOption";
            // 
            // numGoboParam1
            // 
            this.numGoboParam1.AccessibleDescription = null;
            this.numGoboParam1.AccessibleName = null;
            resources.ApplyResources(this.numGoboParam1, "numGoboParam1");
            appearance15.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance15.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance15, "appearance15");
            this.numGoboParam1.Appearance = appearance15;
            this.numGoboParam1.BackgroundImage = null;
            this.numGoboParam1.Font = null;
            this.numGoboParam1.FormatString = "";
            this.numGoboParam1.MaskInput = "{double:1.2}";
            this.numGoboParam1.MaxValue = 1;
            this.numGoboParam1.MinValue = 0.01D;
            this.numGoboParam1.Name = "numGoboParam1";
            this.numGoboParam1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numGoboParam1.PromptChar = ' ';
            this.numGoboParam1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.numGoboParam1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.numGoboParam1.Value = 1;
            this.numGoboParam1.ValueChanged += new System.EventHandler(this.winspeedEditor_ValueChanged);
            // 
            // numGoboParam2
            // 
            this.numGoboParam2.AccessibleDescription = null;
            this.numGoboParam2.AccessibleName = null;
            resources.ApplyResources(this.numGoboParam2, "numGoboParam2");
            appearance16.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance16.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance16, "appearance16");
            this.numGoboParam2.Appearance = appearance16;
            this.numGoboParam2.BackgroundImage = null;
            this.numGoboParam2.Font = null;
            this.numGoboParam2.FormatString = "";
            this.numGoboParam2.MaskInput = "{double:1.2}";
            this.numGoboParam2.MaxValue = 1;
            this.numGoboParam2.MinValue = 0.01D;
            this.numGoboParam2.Name = "numGoboParam2";
            this.numGoboParam2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numGoboParam2.PromptChar = ' ';
            this.numGoboParam2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.numGoboParam2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.numGoboParam2.Value = 1;
            this.numGoboParam2.ValueChanged += new System.EventHandler(this.numGoboParam2_ValueChanged);
            // 
            // numGoboParam3
            // 
            this.numGoboParam3.AccessibleDescription = null;
            this.numGoboParam3.AccessibleName = null;
            resources.ApplyResources(this.numGoboParam3, "numGoboParam3");
            appearance17.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance17.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance17, "appearance17");
            this.numGoboParam3.Appearance = appearance17;
            this.numGoboParam3.BackgroundImage = null;
            this.numGoboParam3.Font = null;
            this.numGoboParam3.FormatString = "";
            this.numGoboParam3.MaskInput = "{double:1.2}";
            this.numGoboParam3.MaxValue = 1;
            this.numGoboParam3.MinValue = 0.01D;
            this.numGoboParam3.Name = "numGoboParam3";
            this.numGoboParam3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numGoboParam3.PromptChar = ' ';
            this.numGoboParam3.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.numGoboParam3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.numGoboParam3.ValueChanged += new System.EventHandler(this.numGoboParam3_ValueChanged);
            // 
            // lblGoboParam1
            // 
            this.lblGoboParam1.AccessibleDescription = null;
            this.lblGoboParam1.AccessibleName = null;
            resources.ApplyResources(this.lblGoboParam1, "lblGoboParam1");
            this.lblGoboParam1.BackgroundImage = null;
            this.lblGoboParam1.Font = null;
            this.lblGoboParam1.Name = "lblGoboParam1";
            // 
            // lblGoboParam2
            // 
            this.lblGoboParam2.AccessibleDescription = null;
            this.lblGoboParam2.AccessibleName = null;
            resources.ApplyResources(this.lblGoboParam2, "lblGoboParam2");
            this.lblGoboParam2.BackgroundImage = null;
            this.lblGoboParam2.Font = null;
            this.lblGoboParam2.Name = "lblGoboParam2";
            // 
            // lblGoboParam3
            // 
            this.lblGoboParam3.AccessibleDescription = null;
            this.lblGoboParam3.AccessibleName = null;
            resources.ApplyResources(this.lblGoboParam3, "lblGoboParam3");
            this.lblGoboParam3.BackgroundImage = null;
            this.lblGoboParam3.Font = null;
            this.lblGoboParam3.Name = "lblGoboParam3";
            // 
            // lblGoboTitle
            // 
            this.lblGoboTitle.AccessibleDescription = null;
            this.lblGoboTitle.AccessibleName = null;
            resources.ApplyResources(this.lblGoboTitle, "lblGoboTitle");
            this.lblGoboTitle.BackgroundImage = null;
            this.lblGoboTitle.Font = null;
            this.lblGoboTitle.Name = "lblGoboTitle";
            // 
            // topLabel
            // 
            this.topLabel.AccessibleDescription = null;
            this.topLabel.AccessibleName = null;
            resources.ApplyResources(this.topLabel, "topLabel");
            this.topLabel.BackgroundImage = null;
            this.topLabel.Font = null;
            this.topLabel.Name = "topLabel";
            // 
            // verScroll
            // 
            this.verScroll.AccessibleDescription = null;
            this.verScroll.AccessibleName = null;
            resources.ApplyResources(this.verScroll, "verScroll");
            this.verScroll.BackgroundImage = null;
            this.verScroll.Font = null;
            this.verScroll.Name = "verScroll";
            this.verScroll.NonAutoSize = new System.Drawing.Size(80, 17);
            // 
            // horScroll
            // 
            this.horScroll.AccessibleDescription = null;
            this.horScroll.AccessibleName = null;
            resources.ApplyResources(this.horScroll, "horScroll");
            this.horScroll.BackgroundImage = null;
            this.horScroll.Font = null;
            this.horScroll.Name = "horScroll";
            this.horScroll.NonAutoSize = new System.Drawing.Size(80, 17);
            // 
            // LeniProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.horScroll);
            this.Controls.Add(this.verScroll);
            this.Controls.Add(this.topLabel);
            this.Controls.Add(this.panel);
            this.Font = null;
            this.Name = "LeniProperties";
            this.panel.ResumeLayout(false);
            this.pnlLimitPanel.ResumeLayout(false);
            this.pnlLimitPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLimitColorMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLimitBitDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLimitSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLimitWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLimitHeight)).EndInit();
            this.pnlGoboPanel.ResumeLayout(false);
            this.pnlGoboPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGoboSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGoboMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGoboParam1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGoboParam2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGoboParam3)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel;
        private Infragistics.Win.Misc.UltraLabel topLabel;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar verScroll;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar horScroll;
        private System.Windows.Forms.Panel pnlLimitPanel;
        private System.Windows.Forms.Panel pnlGoboPanel;
        private Infragistics.Win.Misc.UltraLabel lblGoboTitle;
        private Infragistics.Win.Misc.UltraLabel lblGoboParam1;
        private Infragistics.Win.Misc.UltraLabel lblGoboParam2;
        private Infragistics.Win.Misc.UltraLabel lblGoboParam3;
        private System.Windows.Forms.RadioButton rbGoboOption1;
        private System.Windows.Forms.RadioButton rbGoboOption2;
        private System.Windows.Forms.RadioButton rbGoboOption3;
        private Infragistics.Win.Misc.UltraLabel lblGoboOption;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numGoboParam1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numGoboParam2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numGoboParam3;
        private Infragistics.Win.Misc.UltraLabel lblGoboMode;
        private Infragistics.Win.Misc.UltraLabel lblLimitWidth;
        private Infragistics.Win.Misc.UltraLabel lblLimitHeight;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numLimitWidth;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numLimitHeight;
        private Infragistics.Win.Misc.UltraButton btnLimitApply;
        private Infragistics.Win.Misc.UltraButton btnLimitReset;
        private Infragistics.Win.Misc.UltraLabel lblLimitSize;
        private Infragistics.Win.Misc.UltraLabel lblLimitColorMode;
        private Infragistics.Win.Misc.UltraLabel lblLimitBitDepth;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numLimitSize;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGoboMode;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbLimitColorMode;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbLimitBitDepth;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGoboSelect;
    }
}
