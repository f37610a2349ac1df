namespace SelbeZo.UI {
    partial class AddressProperties {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressProperties));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.LuminaireType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.NodeType = new Infragistics.Win.Misc.UltraLabel();
            this.labelPatchOutChannels = new Infragistics.Win.Misc.UltraLabel();
            this.PatchOutChannels = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.labelNumChannel = new Infragistics.Win.Misc.UltraLabel();
            this.NumChannel = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ChannelCount = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.labelChannelCount = new Infragistics.Win.Misc.UltraLabel();
            this.AddressPanel = new System.Windows.Forms.Panel();
            this.labelAddress = new Infragistics.Win.Misc.UltraLabel();
            this.PanelDmxAddress = new System.Windows.Forms.Panel();
            this.labelDmxAddress = new Infragistics.Win.Misc.UltraLabel();
            this.scrollProperties = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.scrollPropertiesBack = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.PropertiesWindow = new System.Windows.Forms.Panel();
            this.titleProperty = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.LuminaireType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatchOutChannels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelCount)).BeginInit();
            this.AddressPanel.SuspendLayout();
            this.PanelDmxAddress.SuspendLayout();
            this.PropertiesWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // LuminaireType
            // 
            resources.ApplyResources(this.LuminaireType, "LuminaireType");
            appearance1.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance1.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance1, "appearance1");
            this.LuminaireType.Appearance = appearance1;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.ImageBackground = global::SelbeZo.Properties.Resources.ComboButton;
            resources.ApplyResources(appearance2, "appearance2");
            this.LuminaireType.ButtonAppearance = appearance2;
            this.LuminaireType.Name = "LuminaireType";
            this.LuminaireType.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.LuminaireType.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // NodeType
            // 
            resources.ApplyResources(this.NodeType, "NodeType");
            this.NodeType.Name = "NodeType";
            // 
            // labelPatchOutChannels
            // 
            resources.ApplyResources(this.labelPatchOutChannels, "labelPatchOutChannels");
            this.labelPatchOutChannels.Name = "labelPatchOutChannels";
            // 
            // PatchOutChannels
            // 
            resources.ApplyResources(this.PatchOutChannels, "PatchOutChannels");
            appearance3.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance3.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance3, "appearance3");
            this.PatchOutChannels.Appearance = appearance3;
            this.PatchOutChannels.MaskInput = "nnn";
            this.PatchOutChannels.MaxValue = 15;
            this.PatchOutChannels.MinValue = -1;
            this.PatchOutChannels.Name = "PatchOutChannels";
            this.PatchOutChannels.PromptChar = ' ';
            this.PatchOutChannels.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.PatchOutChannels.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.PatchOutChannels.Leave += new System.EventHandler(this.AddressValueBox_Leave);
            // 
            // labelNumChannel
            // 
            resources.ApplyResources(this.labelNumChannel, "labelNumChannel");
            this.labelNumChannel.Name = "labelNumChannel";
            // 
            // NumChannel
            // 
            resources.ApplyResources(this.NumChannel, "NumChannel");
            appearance4.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance4.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance4, "appearance4");
            this.NumChannel.Appearance = appearance4;
            this.NumChannel.MaskInput = "nnn";
            this.NumChannel.MaxValue = 64;
            this.NumChannel.MinValue = 0;
            this.NumChannel.Name = "NumChannel";
            this.NumChannel.PromptChar = ' ';
            this.NumChannel.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.NumChannel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.NumChannel.Leave += new System.EventHandler(this.AddressValue_ValueChanged);
            // 
            // ChannelCount
            // 
            resources.ApplyResources(this.ChannelCount, "ChannelCount");
            appearance5.BackColorDisabled = System.Drawing.Color.LightGray;
            appearance5.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance5, "appearance5");
            this.ChannelCount.Appearance = appearance5;
            this.ChannelCount.MaskInput = "nnn";
            this.ChannelCount.MaxValue = 999;
            this.ChannelCount.MinValue = 0;
            this.ChannelCount.Name = "ChannelCount";
            this.ChannelCount.PromptChar = ' ';
            this.ChannelCount.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ChannelCount.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // labelChannelCount
            // 
            resources.ApplyResources(this.labelChannelCount, "labelChannelCount");
            this.labelChannelCount.Name = "labelChannelCount";
            // 
            // AddressPanel
            // 
            resources.ApplyResources(this.AddressPanel, "AddressPanel");
            this.AddressPanel.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
            this.AddressPanel.Controls.Add(this.labelAddress);
            this.AddressPanel.Name = "AddressPanel";
            // 
            // labelAddress
            // 
            resources.ApplyResources(this.labelAddress, "labelAddress");
            this.labelAddress.Name = "labelAddress";
            // 
            // PanelDmxAddress
            // 
            resources.ApplyResources(this.PanelDmxAddress, "PanelDmxAddress");
            this.PanelDmxAddress.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
            this.PanelDmxAddress.Controls.Add(this.labelDmxAddress);
            this.PanelDmxAddress.Name = "PanelDmxAddress";
            // 
            // labelDmxAddress
            // 
            resources.ApplyResources(this.labelDmxAddress, "labelDmxAddress");
            this.labelDmxAddress.Name = "labelDmxAddress";
            // 
            // scrollProperties
            // 
            resources.ApplyResources(this.scrollProperties, "scrollProperties");
            this.scrollProperties.Name = "scrollProperties";
            this.scrollProperties.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // scrollPropertiesBack
            // 
            resources.ApplyResources(this.scrollPropertiesBack, "scrollPropertiesBack");
            this.scrollPropertiesBack.Name = "scrollPropertiesBack";
            this.scrollPropertiesBack.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // PropertiesWindow
            // 
            resources.ApplyResources(this.PropertiesWindow, "PropertiesWindow");
            this.PropertiesWindow.BackColor = System.Drawing.Color.LightGray;
            this.PropertiesWindow.Controls.Add(this.NodeType);
            this.PropertiesWindow.Controls.Add(this.LuminaireType);
            this.PropertiesWindow.Controls.Add(this.labelPatchOutChannels);
            this.PropertiesWindow.Controls.Add(this.PanelDmxAddress);
            this.PropertiesWindow.Controls.Add(this.PatchOutChannels);
            this.PropertiesWindow.Controls.Add(this.AddressPanel);
            this.PropertiesWindow.Controls.Add(this.labelNumChannel);
            this.PropertiesWindow.Controls.Add(this.labelChannelCount);
            this.PropertiesWindow.Controls.Add(this.NumChannel);
            this.PropertiesWindow.Controls.Add(this.ChannelCount);
            this.PropertiesWindow.Name = "PropertiesWindow";
            // 
            // titleProperty
            // 
            resources.ApplyResources(this.titleProperty, "titleProperty");
            this.titleProperty.Name = "titleProperty";
            // 
            // AddressProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.titleProperty);
            this.Controls.Add(this.PropertiesWindow);
            this.Controls.Add(this.scrollPropertiesBack);
            this.Controls.Add(this.scrollProperties);
            this.Name = "AddressProperties";
            ((System.ComponentModel.ISupportInitialize)(this.LuminaireType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatchOutChannels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelCount)).EndInit();
            this.AddressPanel.ResumeLayout(false);
            this.PanelDmxAddress.ResumeLayout(false);
            this.PanelDmxAddress.PerformLayout();
            this.PropertiesWindow.ResumeLayout(false);
            this.PropertiesWindow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Infragistics.Win.UltraWinEditors.UltraComboEditor LuminaireType;
        private Infragistics.Win.Misc.UltraLabel NodeType;
        private Infragistics.Win.Misc.UltraLabel labelPatchOutChannels;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor PatchOutChannels;
        private Infragistics.Win.Misc.UltraLabel labelNumChannel;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor NumChannel;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ChannelCount;
        private Infragistics.Win.Misc.UltraLabel labelChannelCount;
        private System.Windows.Forms.Panel AddressPanel;
        private System.Windows.Forms.Panel PanelDmxAddress;
        private Infragistics.Win.Misc.UltraLabel labelAddress;
        private Infragistics.Win.Misc.UltraLabel labelDmxAddress;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar scrollProperties;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar scrollPropertiesBack;
        private System.Windows.Forms.Panel PropertiesWindow;
        private Infragistics.Win.Misc.UltraLabel titleProperty;
    }
}
