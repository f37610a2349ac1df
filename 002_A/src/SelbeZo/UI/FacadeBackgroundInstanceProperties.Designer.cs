namespace SelbeZo.UI
{
    partial class FacadeBackgroundInstanceProperties
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBarProperties;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBarPropertiesH;
		private System.Windows.Forms.Panel panelMainBackgroundProperties;
        private System.Windows.Forms.Panel panelBackgroundContent2;
		private System.Windows.Forms.Panel panelProps;
		private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager2;
        private Infragistics.Win.Misc.UltraLabel labelProperties;
		private System.Windows.Forms.TrackBar trackBarRotation;
		private System.Windows.Forms.Label labelRotation;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelBrightness;
		private System.Windows.Forms.Label label2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textEditorTime;
		private System.Windows.Forms.Label label3;


        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FacadeBackgroundInstanceProperties));
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.ultraScrollBarProperties = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.ultraScrollBarPropertiesH = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.panelMainBackgroundProperties = new System.Windows.Forms.Panel();
			this.panelBackgroundContent2 = new System.Windows.Forms.Panel();
			this.panelProps = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.textEditorTime = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelBrightness = new System.Windows.Forms.Label();
			this.trackBarRotation = new System.Windows.Forms.TrackBar();
			this.labelRotation = new System.Windows.Forms.Label();
			this.ultraFlowLayoutManager2 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
			this.labelProperties = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ultraScrollBarProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraScrollBarPropertiesH)).BeginInit();
			this.panelMainBackgroundProperties.SuspendLayout();
			this.panelBackgroundContent2.SuspendLayout();
			this.panelProps.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditorTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarRotation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager2)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraScrollBarProperties
			// 
			resources.ApplyResources(this.ultraScrollBarProperties, "ultraScrollBarProperties");
			this.ultraScrollBarProperties.Name = "ultraScrollBarProperties";
			this.ultraScrollBarProperties.NonAutoSize = new System.Drawing.Size(80, 17);
			// 
			// ultraScrollBarPropertiesH
			// 
			resources.ApplyResources(this.ultraScrollBarPropertiesH, "ultraScrollBarPropertiesH");
			this.ultraScrollBarPropertiesH.Name = "ultraScrollBarPropertiesH";
			this.ultraScrollBarPropertiesH.NonAutoSize = new System.Drawing.Size(80, 17);
			// 
			// panelMainBackgroundProperties
			// 
			resources.ApplyResources(this.panelMainBackgroundProperties, "panelMainBackgroundProperties");
			this.panelMainBackgroundProperties.Controls.Add(this.panelBackgroundContent2);
			this.panelMainBackgroundProperties.Name = "panelMainBackgroundProperties";
			// 
			// panelBackgroundContent2
			// 
			resources.ApplyResources(this.panelBackgroundContent2, "panelBackgroundContent2");
			this.panelBackgroundContent2.Controls.Add(this.panelProps);
			this.panelBackgroundContent2.Name = "panelBackgroundContent2";
			// 
			// panelProps
			// 
			resources.ApplyResources(this.panelProps, "panelProps");
			this.panelProps.Controls.Add(this.label3);
			this.panelProps.Controls.Add(this.textEditorTime);
			this.panelProps.Controls.Add(this.label2);
			this.panelProps.Controls.Add(this.label1);
			this.panelProps.Controls.Add(this.labelBrightness);
			this.panelProps.Controls.Add(this.trackBarRotation);
			this.panelProps.Controls.Add(this.labelRotation);
			this.panelProps.Name = "panelProps";
			// 
			// textEditorTime
			// 
			appearance5.BackColorDisabled = System.Drawing.Color.LightGray;
			appearance5.BorderColor = System.Drawing.Color.Gray;
			resources.ApplyResources(appearance5, "appearance5");
			resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
			appearance5.ForceApplyResources = "";
			this.textEditorTime.Appearance = appearance5;
			resources.ApplyResources(this.textEditorTime, "textEditorTime");
			this.textEditorTime.MaxLength = 100;
			this.textEditorTime.Name = "textEditorTime";
			this.textEditorTime.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.textEditorTime.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.textEditorTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditorTime_KeyDown);
			this.textEditorTime.Leave += new System.EventHandler(this.textEditorTime_Leave);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// labelBrightness
			// 
			resources.ApplyResources(this.labelBrightness, "labelBrightness");
			this.labelBrightness.Name = "labelBrightness";
			// 
			// trackBarRotation
			// 
			resources.ApplyResources(this.trackBarRotation, "trackBarRotation");
			this.trackBarRotation.LargeChange = 300;
			this.trackBarRotation.Maximum = 2400;
			this.trackBarRotation.Name = "trackBarRotation";
			this.trackBarRotation.SmallChange = 5;
			this.trackBarRotation.TickFrequency = 100;
			this.trackBarRotation.Value = 1200;
			this.trackBarRotation.Scroll += new System.EventHandler(this.trackBarRotation_Scroll);
			// 
			// labelRotation
			// 
			resources.ApplyResources(this.labelRotation, "labelRotation");
			this.labelRotation.Name = "labelRotation";
			// 
			// ultraFlowLayoutManager2
			// 
			this.ultraFlowLayoutManager2.ContainerControl = this.panelBackgroundContent2;
			this.ultraFlowLayoutManager2.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
			this.ultraFlowLayoutManager2.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.ultraFlowLayoutManager2.VerticalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
			this.ultraFlowLayoutManager2.WrapItems = false;
			// 
			// labelProperties
			// 
			resources.ApplyResources(this.labelProperties, "labelProperties");
			this.labelProperties.Name = "labelProperties";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// FacadeBackgroundInstanceProperties
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMainBackgroundProperties);
			this.Controls.Add(this.labelProperties);
			this.Controls.Add(this.ultraScrollBarPropertiesH);
			this.Controls.Add(this.ultraScrollBarProperties);
			this.Name = "FacadeBackgroundInstanceProperties";
			((System.ComponentModel.ISupportInitialize)(this.ultraScrollBarProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraScrollBarPropertiesH)).EndInit();
			this.panelMainBackgroundProperties.ResumeLayout(false);
			this.panelMainBackgroundProperties.PerformLayout();
			this.panelBackgroundContent2.ResumeLayout(false);
			this.panelProps.ResumeLayout(false);
			this.panelProps.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditorTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarRotation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager2)).EndInit();
			this.ResumeLayout(false);

		}

        #endregion
    }
}
