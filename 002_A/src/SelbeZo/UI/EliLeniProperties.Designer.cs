using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;
using SelbeZo.Data;


namespace SelbeZo.UI
{
    partial class EliLeniProperties
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel contentPanel;
        private Infragistics.Win.Misc.UltraLabel scrollCornerLabel;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar horizontalScrollBar;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar verticalScrollBar;
        private Panel scenePanel;
        private UltraLabel sceneLabel1;
        private UltraLabel sceneLabel2;
        private Panel roomPanel;
        private UltraLabel roomLabel1;
        private UltraLabel roomLabel2;
        private Panel headerPanel;
        private UltraButton modelButton;
        private UltraLabel titleLabel;
        private UltraCheckEditor diffusionCheck;
        private UltraCheckEditor focusCheck;
        private UltraComboEditor focusSceneCombo;
        private UltraComboEditor diffusionSceneCombo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EliLeniProperties));
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.scenePanel = new System.Windows.Forms.Panel();
            this.diffusionCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.focusCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.sceneLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.sceneLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.roomPanel = new System.Windows.Forms.Panel();
            this.focusSceneCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.diffusionSceneCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.roomLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.roomLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.modelButton = new Infragistics.Win.Misc.UltraButton();
            this.titleLabel = new Infragistics.Win.Misc.UltraLabel();
            this.scrollCornerLabel = new Infragistics.Win.Misc.UltraLabel();
            this.horizontalScrollBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.verticalScrollBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.contentPanel.SuspendLayout();
            this.scenePanel.SuspendLayout();
            this.roomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.focusSceneCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diffusionSceneCombo)).BeginInit();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.AccessibleDescription = null;
            this.contentPanel.AccessibleName = null;
            resources.ApplyResources(this.contentPanel, "DP");
            this.contentPanel.BackgroundImage = null;
            this.contentPanel.Controls.Add(this.scenePanel);
            this.contentPanel.Controls.Add(this.roomPanel);
            this.contentPanel.Controls.Add(this.headerPanel);
            this.contentPanel.Font = null;
            this.contentPanel.Name = "DP";
            // 
            // scenePanel
            // 
            this.scenePanel.AccessibleDescription = null;
            this.scenePanel.AccessibleName = null;
            resources.ApplyResources(this.scenePanel, "JL");
            this.scenePanel.BackgroundImage = null;
            this.scenePanel.Controls.Add(this.diffusionCheck);
            this.scenePanel.Controls.Add(this.focusCheck);
            this.scenePanel.Controls.Add(this.sceneLabel1);
            this.scenePanel.Controls.Add(this.sceneLabel2);
            this.scenePanel.Font = null;
            this.scenePanel.Name = "JL";
            // 
            // diffusionCheck
            // 
            this.diffusionCheck.AccessibleDescription = null;
            this.diffusionCheck.AccessibleName = null;
            resources.ApplyResources(this.diffusionCheck, "CL");
            appearance74.Image = resources.GetObject("appearance74.Image");
            appearance74.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance74.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance74, "appearance74");
            this.diffusionCheck.Appearance = appearance74;
            this.diffusionCheck.BackgroundImage = null;
            this.diffusionCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            appearance75.Image = resources.GetObject("appearance75.Image");
            resources.ApplyResources(appearance75, "appearance75");
            this.diffusionCheck.CheckedAppearance = appearance75;
            this.diffusionCheck.Font = null;
            this.diffusionCheck.Name = "CL";
            this.diffusionCheck.Style = Infragistics.Win.EditCheckStyle.CheckBox;
            this.diffusionCheck.UseAppStyling = false;
            this.diffusionCheck.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.diffusionCheck.UseOsThemes = DefaultableBoolean.False;
            this.diffusionCheck.CheckedChanged += new System.EventHandler(this.ChangeStaticSceneDiffusion);
            // 
            // focusCheck
            // 
            this.focusCheck.AccessibleDescription = null;
            this.focusCheck.AccessibleName = null;
            resources.ApplyResources(this.focusCheck, "SL");
            appearance12.Image = resources.GetObject("appearance12.Image");
            appearance12.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance12.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance12, "appearance12");
            this.focusCheck.Appearance = appearance12;
            this.focusCheck.BackgroundImage = null;
            this.focusCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            appearance76.Image = resources.GetObject("appearance76.Image");
            resources.ApplyResources(appearance76, "appearance76");
            this.focusCheck.CheckedAppearance = appearance76;
            this.focusCheck.Font = null;
            this.focusCheck.Name = "SL";
            this.focusCheck.Style = Infragistics.Win.EditCheckStyle.CheckBox;
            this.focusCheck.UseAppStyling = false;
            this.focusCheck.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.focusCheck.UseOsThemes = DefaultableBoolean.False;
            this.focusCheck.CheckedChanged += new System.EventHandler(this.ChangeStaticSceneFocus);
            // 
            // sceneLabel1
            // 
            this.sceneLabel1.AccessibleDescription = null;
            this.sceneLabel1.AccessibleName = null;
            resources.ApplyResources(this.sceneLabel1, "ML");
            this.sceneLabel1.BackgroundImage = null;
            this.sceneLabel1.Font = null;
            this.sceneLabel1.Name = "ML";
            // 
            // sceneLabel2
            // 
            this.sceneLabel2.AccessibleDescription = null;
            this.sceneLabel2.AccessibleName = null;
            resources.ApplyResources(this.sceneLabel2, "XL");
            this.sceneLabel2.BackgroundImage = null;
            this.sceneLabel2.Font = null;
            this.sceneLabel2.Name = "XL";
            // 
            // roomPanel
            // 
            this.roomPanel.AccessibleDescription = null;
            this.roomPanel.AccessibleName = null;
            resources.ApplyResources(this.roomPanel, "LL");
            this.roomPanel.BackgroundImage = null;
            this.roomPanel.Controls.Add(this.focusSceneCombo);
            this.roomPanel.Controls.Add(this.diffusionSceneCombo);
            this.roomPanel.Controls.Add(this.roomLabel1);
            this.roomPanel.Controls.Add(this.roomLabel2);
            this.roomPanel.Font = null;
            this.roomPanel.Name = "LL";
            // 
            // focusSceneCombo
            // 
            this.focusSceneCombo.AccessibleDescription = null;
            this.focusSceneCombo.AccessibleName = null;
            resources.ApplyResources(this.focusSceneCombo, "IL");
            this.focusSceneCombo.BackgroundImage = null;
            appearance73.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance73.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance73.ImageAlpha = Infragistics.Win.Alpha.Transparent;
            appearance73.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance73.ImageBackground")));
            resources.ApplyResources(appearance73, "appearance73");
            this.focusSceneCombo.ButtonAppearance = appearance73;
            this.focusSceneCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.focusSceneCombo.Font = null;
            this.focusSceneCombo.Name = "IL";
            this.focusSceneCombo.UseAppStyling = false;
            this.focusSceneCombo.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.focusSceneCombo.UseOsThemes = DefaultableBoolean.False;
            this.focusSceneCombo.ValueChanged += new System.EventHandler(this.OnFocusSceneChanged);
            // 
            // diffusionSceneCombo
            // 
            this.diffusionSceneCombo.AccessibleDescription = null;
            this.diffusionSceneCombo.AccessibleName = null;
            resources.ApplyResources(this.diffusionSceneCombo, "AL");
            this.diffusionSceneCombo.BackgroundImage = null;
            appearance38.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance38.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance38.ImageAlpha = Infragistics.Win.Alpha.Transparent;
            appearance38.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance38.ImageBackground")));
            resources.ApplyResources(appearance38, "appearance38");
            this.diffusionSceneCombo.ButtonAppearance = appearance38;
            this.diffusionSceneCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.diffusionSceneCombo.Font = null;
            this.diffusionSceneCombo.Name = "AL";
            this.diffusionSceneCombo.UseAppStyling = false;
            this.diffusionSceneCombo.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.diffusionSceneCombo.UseOsThemes = DefaultableBoolean.False;
            this.diffusionSceneCombo.ValueChanged += new System.EventHandler(this.OnDiffusionSceneChanged);
            // 
            // roomLabel1
            // 
            this.roomLabel1.AccessibleDescription = null;
            this.roomLabel1.AccessibleName = null;
            resources.ApplyResources(this.roomLabel1, "UX");
            this.roomLabel1.BackgroundImage = null;
            this.roomLabel1.Font = null;
            this.roomLabel1.Name = "UX";
            // 
            // roomLabel2
            // 
            this.roomLabel2.AccessibleDescription = null;
            this.roomLabel2.AccessibleName = null;
            resources.ApplyResources(this.roomLabel2, "NX");
            this.roomLabel2.BackgroundImage = null;
            this.roomLabel2.Font = null;
            this.roomLabel2.Name = "NX";
            // 
            // headerPanel
            // 
            this.headerPanel.AccessibleDescription = null;
            this.headerPanel.AccessibleName = null;
            resources.ApplyResources(this.headerPanel, "DL");
            this.headerPanel.BackgroundImage = null;
            this.headerPanel.Controls.Add(this.modelButton);
            this.headerPanel.Controls.Add(this.titleLabel);
            this.headerPanel.Font = null;
            this.headerPanel.Name = "DL";
            // 
            // modelButton
            // 
            this.modelButton.AccessibleDescription = null;
            this.modelButton.AccessibleName = null;
            resources.ApplyResources(this.modelButton, "FL");
            appearance15.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance15.ImageBackground = NormalButtonImage.Create();
            appearance15.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            appearance15.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            resources.ApplyResources(appearance15, "appearance15");
            this.modelButton.Appearance = appearance15;
            this.modelButton.BackgroundImage = null;
            this.modelButton.Font = null;
            appearance101.ImageBackground = HotButtonImage.Create();
            resources.ApplyResources(appearance101, "appearance101");
            this.modelButton.HotTrackAppearance = appearance101;
            this.modelButton.Name = "FL";
            this.modelButton.ShowFocusRect = false;
            this.modelButton.ShowOutline = false;
            this.modelButton.UseAppStyling = false;
            this.modelButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.modelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.modelButton.UseOsThemes = DefaultableBoolean.False;
            this.modelButton.Click += new System.EventHandler(this.OnModelButtonClick);
            // 
            // titleLabel
            // 
            this.titleLabel.AccessibleDescription = null;
            this.titleLabel.AccessibleName = null;
            resources.ApplyResources(this.titleLabel, "PL");
            this.titleLabel.BackgroundImage = null;
            this.titleLabel.Font = null;
            this.titleLabel.Name = "PL";
            // 
            // scrollCornerLabel
            // 
            this.scrollCornerLabel.AccessibleDescription = null;
            this.scrollCornerLabel.AccessibleName = null;
            resources.ApplyResources(this.scrollCornerLabel, "FP");
            this.scrollCornerLabel.BackgroundImage = null;
            this.scrollCornerLabel.Font = null;
            this.scrollCornerLabel.Name = "FP";
            // 
            // horizontalScrollBar
            // 
            this.horizontalScrollBar.AccessibleDescription = null;
            this.horizontalScrollBar.AccessibleName = null;
            resources.ApplyResources(this.horizontalScrollBar, "U");
            this.horizontalScrollBar.BackgroundImage = null;
            this.horizontalScrollBar.Font = null;
            this.horizontalScrollBar.Name = "U";
            this.horizontalScrollBar.NonAutoSize = new System.Drawing.Size(80, 17);
            // 
            // verticalScrollBar
            // 
            this.verticalScrollBar.AccessibleDescription = null;
            this.verticalScrollBar.AccessibleName = null;
            resources.ApplyResources(this.verticalScrollBar, "N");
            this.verticalScrollBar.BackgroundImage = null;
            this.verticalScrollBar.Font = null;
            this.verticalScrollBar.Name = "N";
            this.verticalScrollBar.NonAutoSize = new System.Drawing.Size(80, 17);
            // 
            // EliLeniProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.verticalScrollBar);
            this.Controls.Add(this.horizontalScrollBar);
            this.Controls.Add(this.scrollCornerLabel);
            this.Controls.Add(this.contentPanel);
            this.Font = null;
            this.Name = "EliLeniProperties";
            this.contentPanel.ResumeLayout(false);
            this.scenePanel.ResumeLayout(false);
            this.scenePanel.PerformLayout();
            this.roomPanel.ResumeLayout(false);
            this.roomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.focusSceneCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diffusionSceneCombo)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
