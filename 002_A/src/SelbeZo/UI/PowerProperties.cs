/*
 * Shows and edits the power and dimming values of one node, reading them from and writing them
 * back through A.PP.JM. MJP loads a node into the editors and stores its id; every later edit is
 * sent to that id, so edits made before the first MJP call go to node id 0. While code fills the
 * editors, the updating flag is set so their ValueChanged handlers don't write the values straight
 * back. OnLoad subscribes to three A.PP.JM events, so changes made elsewhere refresh the editors
 * if they concern the node shown.
 */
#nullable enable
using System;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;

namespace SelbeZo.UI
{
    public class PowerProperties : UserControl, A.J
    {
        private System.ComponentModel.IContainer components;
        private UltraScrollBar horizontalScrollBar;
        private UltraScrollBar verticalScrollBar;
        private UltraLabel scrollCornerLabel;
        private Panel workAreaPanel;
        private Panel dcPanel;
        private UltraLabel dcModeLabel;
        private UltraLabel dcLabel18;
        private UltraLabel dcLabel16;
        private UltraLabel dcLabel13;
        private UltraLabel dcLabel12;
        private UltraNumericEditor lampFluxEditor;
        private UltraNumericEditor powerConsumptionEditor;
        private RadioButton directValuesRadioButton;
        private Panel lampPanel;
        private RadioButton minimumDimmerRadioButton;
        private RadioButton autoMaximumRadioButton;
        private RadioButton dimmingRadioButton;
        private UltraLabel dimmingLabel6;
        private UltraLabel dimmingLabel10;
        private UltraLabel lampLabel18;
        private UltraLabel dimmingLabel3;
        private UltraNumericEditor minimumDimmerEditor;
        private UltraNumericEditor autoMaximumDimmerEditor;
        private UltraLabel dimmingLabel1;
        private UltraLabel dimmingLabel7;
        private UltraNumericEditor externalDimmerEditor;
        private UltraLabel dimmingLabel8;
        private UltraLabel dimmingLabel11;
        private UltraLabel dimmingLabel9;
        private Panel autoDimmingPanel;
        private UltraNumericEditor fullNominalCurrentEditor;
        private UltraLabel dcLabel20;
        private UltraLabel dcLabel19;
        private UltraLabel dcLabel11;
        private UltraNumericEditor multiplierEditor;
        /// <summary>
        /// Id of the node on display. It is set only by MJP, and the event handlers compare each
        /// event's P against it.
        /// </summary>
        private int nodeId;
        private Data.NodeType nodeType;
        /// <summary>
        /// True while code, not the user, sets editor values. The editor ValueChanged handlers
        /// check it and skip their write-back calls.
        /// </summary>
        private bool updating;
        private A.PM scrollManager;

        public PowerProperties()
        {
            InitializeComponent();
            scrollManager = new A.PM(this, workAreaPanel, verticalScrollBar, horizontalScrollBar, scrollCornerLabel);
            scrollManager.QJ(this.Margin.Top, true);
            // Each numeric editor gets A.F.J on both Click and Enter, so it runs for mouse and
            // keyboard focus alike.
            multiplierEditor.Click += A.F.J;
            multiplierEditor.Enter += A.F.J;
            lampFluxEditor.Click += A.F.J;
            lampFluxEditor.Enter += A.F.J;
            fullNominalCurrentEditor.Click += A.F.J;
            fullNominalCurrentEditor.Enter += A.F.J;
            powerConsumptionEditor.Click += A.F.J;
            powerConsumptionEditor.Enter += A.F.J;
            autoMaximumDimmerEditor.Click += A.F.J;
            autoMaximumDimmerEditor.Enter += A.F.J;
            minimumDimmerEditor.Click += A.F.J;
            minimumDimmerEditor.Enter += A.F.J;
            externalDimmerEditor.Click += A.F.J;
            externalDimmerEditor.Enter += A.F.J;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PowerProperties));
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();

            horizontalScrollBar = new UltraScrollBar();
            verticalScrollBar = new UltraScrollBar();
            scrollCornerLabel = new UltraLabel();
            workAreaPanel = new System.Windows.Forms.Panel();
            lampPanel = new System.Windows.Forms.Panel();
            autoDimmingPanel = new System.Windows.Forms.Panel();
            dimmingLabel8 = new UltraLabel();
            autoMaximumRadioButton = new System.Windows.Forms.RadioButton();
            dimmingLabel11 = new UltraLabel();
            minimumDimmerRadioButton = new System.Windows.Forms.RadioButton();
            dimmingLabel9 = new UltraLabel();
            dimmingLabel10 = new UltraLabel();
            externalDimmerEditor = new UltraNumericEditor();
            dimmingLabel6 = new UltraLabel();
            dimmingLabel3 = new UltraLabel();
            dimmingLabel7 = new UltraLabel();
            minimumDimmerEditor = new UltraNumericEditor();
            dimmingLabel1 = new UltraLabel();
            autoMaximumDimmerEditor = new UltraNumericEditor();
            lampLabel18 = new UltraLabel();
            dimmingRadioButton = new System.Windows.Forms.RadioButton();
            dcPanel = new System.Windows.Forms.Panel();
            dcLabel11 = new UltraLabel();
            multiplierEditor = new UltraNumericEditor();
            fullNominalCurrentEditor = new UltraNumericEditor();
            dcLabel20 = new UltraLabel();
            dcLabel19 = new UltraLabel();
            directValuesRadioButton = new System.Windows.Forms.RadioButton();
            powerConsumptionEditor = new UltraNumericEditor();
            lampFluxEditor = new UltraNumericEditor();
            dcLabel18 = new UltraLabel();
            dcLabel16 = new UltraLabel();
            dcLabel13 = new UltraLabel();
            dcLabel12 = new UltraLabel();
            dcModeLabel = new UltraLabel();

            workAreaPanel.SuspendLayout();
            lampPanel.SuspendLayout();
            autoDimmingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)externalDimmerEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)minimumDimmerEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)autoMaximumDimmerEditor).BeginInit();
            dcPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)multiplierEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fullNominalCurrentEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)powerConsumptionEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lampFluxEditor).BeginInit();
            this.SuspendLayout();
            //
            // HScrollBar
            //
            horizontalScrollBar.AccessibleDescription = null;
            horizontalScrollBar.AccessibleName = null;
            resources.ApplyResources(horizontalScrollBar, "ch");
            horizontalScrollBar.BackgroundImage = null;
            horizontalScrollBar.Font = null;
            horizontalScrollBar.Name = "ch";
            horizontalScrollBar.NonAutoSize = new Size(80, 17);
            //
            // VScrollBar
            //
            verticalScrollBar.AccessibleDescription = null;
            verticalScrollBar.AccessibleName = null;
            resources.ApplyResources(verticalScrollBar, "QH");
            verticalScrollBar.BackgroundImage = null;
            verticalScrollBar.Font = null;
            verticalScrollBar.Name = "QH";
            verticalScrollBar.NonAutoSize = new Size(80, 17);
            //
            // SLWLabel
            //
            scrollCornerLabel.AccessibleDescription = null;
            scrollCornerLabel.AccessibleName = null;
            resources.ApplyResources(scrollCornerLabel, "label1");
            scrollCornerLabel.BackgroundImage = null;
            scrollCornerLabel.Font = null;
            scrollCornerLabel.Name = "label1";
            //
            // WorkAreaPanel
            //
            workAreaPanel.AccessibleDescription = null;
            workAreaPanel.AccessibleName = null;
            resources.ApplyResources(workAreaPanel, "WorkAreaPanel");
            workAreaPanel.BackgroundImage = null;
            workAreaPanel.Controls.Add(lampPanel);
            workAreaPanel.Controls.Add(dcPanel);
            workAreaPanel.Font = null;
            workAreaPanel.Name = "WorkAreaPanel";
            //
            // LampPanel
            //
            lampPanel.AccessibleDescription = null;
            lampPanel.AccessibleName = null;
            resources.ApplyResources(lampPanel, "LampPanel");
            lampPanel.BackgroundImage = null;
            lampPanel.Controls.Add(autoDimmingPanel);
            lampPanel.Controls.Add(lampLabel18);
            lampPanel.Controls.Add(dimmingRadioButton);
            lampPanel.Font = null;
            lampPanel.Name = "LampPanel";
            //
            // AutoDimmingPanel
            //
            autoDimmingPanel.AccessibleDescription = null;
            autoDimmingPanel.AccessibleName = null;
            resources.ApplyResources(autoDimmingPanel, "AutoDimmingPanel");
            autoDimmingPanel.BackgroundImage = null;
            autoDimmingPanel.Controls.Add(dimmingLabel8);
            autoDimmingPanel.Controls.Add(autoMaximumRadioButton);
            autoDimmingPanel.Controls.Add(dimmingLabel11);
            autoDimmingPanel.Controls.Add(minimumDimmerRadioButton);
            autoDimmingPanel.Controls.Add(dimmingLabel9);
            autoDimmingPanel.Controls.Add(dimmingLabel10);
            autoDimmingPanel.Controls.Add(externalDimmerEditor);
            autoDimmingPanel.Controls.Add(dimmingLabel6);
            autoDimmingPanel.Controls.Add(dimmingLabel3);
            autoDimmingPanel.Controls.Add(dimmingLabel7);
            autoDimmingPanel.Controls.Add(minimumDimmerEditor);
            autoDimmingPanel.Controls.Add(dimmingLabel1);
            autoDimmingPanel.Controls.Add(autoMaximumDimmerEditor);
            autoDimmingPanel.Font = null;
            autoDimmingPanel.Name = "AutoDimmingPanel";
            //
            // label8
            //
            dimmingLabel8.AccessibleDescription = null;
            dimmingLabel8.AccessibleName = null;
            resources.ApplyResources(dimmingLabel8, "label8");
            dimmingLabel8.BackgroundImage = null;
            dimmingLabel8.Font = null;
            dimmingLabel8.Name = "label8";
            //
            // radioButton3
            //
            autoMaximumRadioButton.AccessibleDescription = null;
            autoMaximumRadioButton.AccessibleName = null;
            resources.ApplyResources(autoMaximumRadioButton, "radioButton3");
            autoMaximumRadioButton.BackgroundImage = null;
            autoMaximumRadioButton.Font = null;
            autoMaximumRadioButton.Name = "radioButton3";
            autoMaximumRadioButton.TabStop = true;
            autoMaximumRadioButton.UseVisualStyleBackColor = true;
            autoMaximumRadioButton.CheckedChanged += DimmingOptionRadioButton_CheckedChanged;
            //
            // label11
            //
            dimmingLabel11.AccessibleDescription = null;
            dimmingLabel11.AccessibleName = null;
            resources.ApplyResources(dimmingLabel11, "label11");
            dimmingLabel11.BackgroundImage = null;
            dimmingLabel11.Font = null;
            dimmingLabel11.Name = "label11";
            //
            // radioButton4
            //
            minimumDimmerRadioButton.AccessibleDescription = null;
            minimumDimmerRadioButton.AccessibleName = null;
            resources.ApplyResources(minimumDimmerRadioButton, "radioButton4");
            minimumDimmerRadioButton.BackgroundImage = null;
            minimumDimmerRadioButton.Font = null;
            minimumDimmerRadioButton.Name = "radioButton4";
            minimumDimmerRadioButton.TabStop = true;
            minimumDimmerRadioButton.UseVisualStyleBackColor = true;
            minimumDimmerRadioButton.CheckedChanged += DimmingOptionRadioButton_CheckedChanged;
            //
            // label9
            //
            dimmingLabel9.AccessibleDescription = null;
            dimmingLabel9.AccessibleName = null;
            resources.ApplyResources(dimmingLabel9, "label9");
            dimmingLabel9.BackgroundImage = null;
            dimmingLabel9.Font = null;
            dimmingLabel9.Name = "label9";
            //
            // label10
            //
            dimmingLabel10.AccessibleDescription = null;
            dimmingLabel10.AccessibleName = null;
            resources.ApplyResources(dimmingLabel10, "label10");
            dimmingLabel10.BackgroundImage = null;
            dimmingLabel10.Font = null;
            dimmingLabel10.Name = "label10";
            //
            // inputNumberExternalDimmer
            //
            externalDimmerEditor.AccessibleDescription = null;
            externalDimmerEditor.AccessibleName = null;
            resources.ApplyResources(externalDimmerEditor, "inputNumberExternalDimmer");
            appearance7.BackColorDisabled = Color.LightGray;
            appearance7.BorderColor = Color.Gray;
            resources.ApplyResources(appearance7, "appearance7");
            externalDimmerEditor.Appearance = appearance7;
            externalDimmerEditor.BackgroundImage = null;
            externalDimmerEditor.Font = null;
            externalDimmerEditor.FormatString = "";
            externalDimmerEditor.MaskInput = "nnnn.nnnn";
            externalDimmerEditor.MaxValue = 9.9999999E+06;
            externalDimmerEditor.MinValue = 0;
            externalDimmerEditor.Name = "inputNumberExternalDimmer";
            externalDimmerEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            externalDimmerEditor.PromptChar = ' ';
            externalDimmerEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            externalDimmerEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            //
            // label6
            //
            dimmingLabel6.AccessibleDescription = null;
            dimmingLabel6.AccessibleName = null;
            resources.ApplyResources(dimmingLabel6, "label6");
            dimmingLabel6.BackgroundImage = null;
            dimmingLabel6.Font = null;
            dimmingLabel6.Name = "label6";
            //
            // label3
            //
            dimmingLabel3.AccessibleDescription = null;
            dimmingLabel3.AccessibleName = null;
            resources.ApplyResources(dimmingLabel3, "label3");
            dimmingLabel3.BackgroundImage = null;
            dimmingLabel3.Font = null;
            dimmingLabel3.Name = "label3";
            //
            // label7
            //
            dimmingLabel7.AccessibleDescription = null;
            dimmingLabel7.AccessibleName = null;
            resources.ApplyResources(dimmingLabel7, "label7");
            dimmingLabel7.BackgroundImage = null;
            dimmingLabel7.Font = null;
            dimmingLabel7.Name = "label7";
            //
            // inputNumberMinimumDimmer
            //
            minimumDimmerEditor.AccessibleDescription = null;
            minimumDimmerEditor.AccessibleName = null;
            resources.ApplyResources(minimumDimmerEditor, "inputNumberMinimumDimmer");
            appearance8.BackColorDisabled = Color.LightGray;
            appearance8.BorderColor = Color.Gray;
            resources.ApplyResources(appearance8, "appearance8");
            minimumDimmerEditor.Appearance = appearance8;
            minimumDimmerEditor.BackgroundImage = null;
            minimumDimmerEditor.Font = null;
            minimumDimmerEditor.FormatString = "";
            minimumDimmerEditor.MaskInput = "nn.nn";
            minimumDimmerEditor.MaxValue = 99999.9;
            minimumDimmerEditor.MinValue = 0;
            minimumDimmerEditor.Name = "inputNumberMinimumDimmer";
            minimumDimmerEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            minimumDimmerEditor.PromptChar = ' ';
            minimumDimmerEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            minimumDimmerEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            minimumDimmerEditor.ValueChanged += MinimumDimmerEditor_ValueChanged;
            //
            // label1
            //
            dimmingLabel1.AccessibleDescription = null;
            dimmingLabel1.AccessibleName = null;
            resources.ApplyResources(dimmingLabel1, "label1");
            dimmingLabel1.BackgroundImage = null;
            dimmingLabel1.Font = null;
            dimmingLabel1.Name = "label1";
            //
            // inputNumberAutoMaximumDimmer
            //
            autoMaximumDimmerEditor.AccessibleDescription = null;
            autoMaximumDimmerEditor.AccessibleName = null;
            resources.ApplyResources(autoMaximumDimmerEditor, "inputNumberAutoMaximumDimmer");
            appearance9.BackColorDisabled = Color.LightGray;
            appearance9.BorderColor = Color.Gray;
            resources.ApplyResources(appearance9, "appearance9");
            autoMaximumDimmerEditor.Appearance = appearance9;
            autoMaximumDimmerEditor.BackgroundImage = null;
            autoMaximumDimmerEditor.Font = null;
            autoMaximumDimmerEditor.FormatString = "";
            autoMaximumDimmerEditor.MaskInput = "nn.nn";
            autoMaximumDimmerEditor.MaxValue = 99999.9;
            autoMaximumDimmerEditor.MinValue = 0;
            autoMaximumDimmerEditor.Name = "inputNumberAutoMaximumDimmer";
            autoMaximumDimmerEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            autoMaximumDimmerEditor.PromptChar = ' ';
            autoMaximumDimmerEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            autoMaximumDimmerEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            autoMaximumDimmerEditor.ValueChanged += AutoMaximumDimmerEditor_ValueChanged;
            //
            // label18
            //
            lampLabel18.AccessibleDescription = null;
            lampLabel18.AccessibleName = null;
            resources.ApplyResources(lampLabel18, "label18");
            lampLabel18.BackgroundImage = null;
            lampLabel18.Font = null;
            lampLabel18.Name = "label18";
            //
            // radioButton2
            //
            dimmingRadioButton.AccessibleDescription = null;
            dimmingRadioButton.AccessibleName = null;
            resources.ApplyResources(dimmingRadioButton, "radioButton2");
            dimmingRadioButton.BackgroundImage = null;
            dimmingRadioButton.Font = null;
            dimmingRadioButton.Name = "radioButton2";
            dimmingRadioButton.TabStop = true;
            dimmingRadioButton.UseVisualStyleBackColor = true;
            dimmingRadioButton.CheckedChanged += DimmingRadioButton_CheckedChanged;
            //
            // DCPanel
            //
            dcPanel.AccessibleDescription = null;
            dcPanel.AccessibleName = null;
            resources.ApplyResources(dcPanel, "DCPanel");
            dcPanel.BackgroundImage = null;
            dcPanel.Controls.Add(dcLabel11);
            dcPanel.Controls.Add(multiplierEditor);
            dcPanel.Controls.Add(fullNominalCurrentEditor);
            dcPanel.Controls.Add(dcLabel20);
            dcPanel.Controls.Add(dcLabel19);
            dcPanel.Controls.Add(directValuesRadioButton);
            dcPanel.Controls.Add(powerConsumptionEditor);
            dcPanel.Controls.Add(lampFluxEditor);
            dcPanel.Controls.Add(dcLabel18);
            dcPanel.Controls.Add(dcLabel16);
            dcPanel.Controls.Add(dcLabel13);
            dcPanel.Controls.Add(dcLabel12);
            dcPanel.Controls.Add(dcModeLabel);
            dcPanel.Font = null;
            dcPanel.Name = "DCPanel";
            //
            // label11
            //
            dcLabel11.AccessibleDescription = null;
            dcLabel11.AccessibleName = null;
            resources.ApplyResources(dcLabel11, "label11");
            dcLabel11.BackgroundImage = null;
            dcLabel11.Font = null;
            dcLabel11.Name = "label11";
            //
            // inputNumberConstantLightMultiplier
            //
            multiplierEditor.AccessibleDescription = null;
            multiplierEditor.AccessibleName = null;
            resources.ApplyResources(multiplierEditor, "inputNumberConstantLightMultiplier");
            appearance1.BackColorDisabled = Color.LightGray;
            appearance1.BorderColor = Color.Gray;
            resources.ApplyResources(appearance1, "appearance1");
            multiplierEditor.Appearance = appearance1;
            multiplierEditor.BackgroundImage = null;
            multiplierEditor.Font = null;
            multiplierEditor.FormatString = "";
            multiplierEditor.MaskInput = "nnn";
            multiplierEditor.MaxValue = 999;
            multiplierEditor.MinValue = 1;
            multiplierEditor.Name = "inputNumberConstantLightMultiplier";
            multiplierEditor.PromptChar = ' ';
            multiplierEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            multiplierEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            multiplierEditor.Value = 1;
            multiplierEditor.ValueChanged += MultiplierEditor_ValueChanged;
            //
            // inputNumberFullNaninalCurrent
            //
            fullNominalCurrentEditor.AccessibleDescription = null;
            fullNominalCurrentEditor.AccessibleName = null;
            resources.ApplyResources(fullNominalCurrentEditor, "inputNumberFullNaninalCurrent");
            appearance2.BackColorDisabled = Color.LightGray;
            appearance2.BorderColor = Color.Gray;
            resources.ApplyResources(appearance2, "appearance2");
            fullNominalCurrentEditor.Appearance = appearance2;
            fullNominalCurrentEditor.BackgroundImage = null;
            fullNominalCurrentEditor.Font = null;
            fullNominalCurrentEditor.FormatString = "";
            fullNominalCurrentEditor.MaskInput = "nnnn.nnnn";
            fullNominalCurrentEditor.MaxValue = 9.9999999E+06;
            fullNominalCurrentEditor.MinValue = 0;
            fullNominalCurrentEditor.Name = "inputNumberFullNaninalCurrent";
            fullNominalCurrentEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            fullNominalCurrentEditor.PromptChar = ' ';
            fullNominalCurrentEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            fullNominalCurrentEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            fullNominalCurrentEditor.ValueChanged += FullNominalCurrentEditor_ValueChanged;
            //
            // label20
            //
            dcLabel20.AccessibleDescription = null;
            dcLabel20.AccessibleName = null;
            resources.ApplyResources(dcLabel20, "label20");
            dcLabel20.BackgroundImage = null;
            dcLabel20.Font = null;
            dcLabel20.Name = "label20";
            //
            // label19
            //
            dcLabel19.AccessibleDescription = null;
            dcLabel19.AccessibleName = null;
            resources.ApplyResources(dcLabel19, "label19");
            dcLabel19.BackgroundImage = null;
            dcLabel19.Font = null;
            dcLabel19.Name = "label19";
            //
            // radioButton1
            //
            directValuesRadioButton.AccessibleDescription = null;
            directValuesRadioButton.AccessibleName = null;
            resources.ApplyResources(directValuesRadioButton, "radioButton1");
            directValuesRadioButton.BackgroundImage = null;
            directValuesRadioButton.Font = null;
            directValuesRadioButton.Name = "radioButton1";
            directValuesRadioButton.TabStop = true;
            directValuesRadioButton.UseVisualStyleBackColor = true;
            directValuesRadioButton.CheckedChanged += DirectValuesRadioButton_CheckedChanged;
            //
            // inputNumberPowerConsumption
            //
            powerConsumptionEditor.AccessibleDescription = null;
            powerConsumptionEditor.AccessibleName = null;
            resources.ApplyResources(powerConsumptionEditor, "inputNumberPowerConsumption");
            appearance3.BackColorDisabled = Color.LightGray;
            appearance3.BorderColor = Color.Gray;
            resources.ApplyResources(appearance3, "appearance3");
            powerConsumptionEditor.Appearance = appearance3;
            powerConsumptionEditor.BackgroundImage = null;
            powerConsumptionEditor.Font = null;
            powerConsumptionEditor.FormatString = "";
            powerConsumptionEditor.MaskInput = "nnnn.nn";
            powerConsumptionEditor.MaxValue = 9999.99;
            powerConsumptionEditor.MinValue = 0;
            powerConsumptionEditor.Name = "inputNumberPowerConsumption";
            powerConsumptionEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            powerConsumptionEditor.PromptChar = ' ';
            powerConsumptionEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            powerConsumptionEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            powerConsumptionEditor.ValueChanged += PowerConsumptionEditor_ValueChanged;
            //
            // inputNumberLampFlows
            //
            lampFluxEditor.AccessibleDescription = null;
            lampFluxEditor.AccessibleName = null;
            resources.ApplyResources(lampFluxEditor, "inputNumberLampFlows");
            appearance4.BackColorDisabled = Color.LightGray;
            appearance4.BorderColor = Color.Gray;
            resources.ApplyResources(appearance4, "appearance4");
            lampFluxEditor.Appearance = appearance4;
            lampFluxEditor.BackgroundImage = null;
            lampFluxEditor.Font = null;
            lampFluxEditor.FormatString = "";
            lampFluxEditor.MaskInput = "nnnn.n";
            lampFluxEditor.MaxValue = 9999.9;
            lampFluxEditor.MinValue = 0;
            lampFluxEditor.Name = "inputNumberLampFlows";
            lampFluxEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            lampFluxEditor.PromptChar = ' ';
            lampFluxEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            lampFluxEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            lampFluxEditor.ValueChanged += LampFluxEditor_ValueChanged;
            //
            // label18
            //
            dcLabel18.AccessibleDescription = null;
            dcLabel18.AccessibleName = null;
            resources.ApplyResources(dcLabel18, "label18");
            dcLabel18.BackgroundImage = null;
            dcLabel18.Font = null;
            dcLabel18.Name = "label18";
            //
            // label16
            //
            dcLabel16.AccessibleDescription = null;
            dcLabel16.AccessibleName = null;
            resources.ApplyResources(dcLabel16, "label16");
            dcLabel16.BackgroundImage = null;
            dcLabel16.Font = null;
            dcLabel16.Name = "label16";
            //
            // label13
            //
            dcLabel13.AccessibleDescription = null;
            dcLabel13.AccessibleName = null;
            resources.ApplyResources(dcLabel13, "label13");
            dcLabel13.BackgroundImage = null;
            dcLabel13.Font = null;
            dcLabel13.Name = "label13";
            //
            // label12
            //
            dcLabel12.AccessibleDescription = null;
            dcLabel12.AccessibleName = null;
            resources.ApplyResources(dcLabel12, "label12");
            dcLabel12.BackgroundImage = null;
            dcLabel12.Font = null;
            dcLabel12.Name = "label12";
            //
            // label10
            //
            dcModeLabel.AccessibleDescription = null;
            dcModeLabel.AccessibleName = null;
            resources.ApplyResources(dcModeLabel, "label10");
            dcModeLabel.BackgroundImage = null;
            dcModeLabel.Font = null;
            dcModeLabel.Name = "label10";
            //
            // PowerProperties
            //
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(workAreaPanel);
            this.Controls.Add(scrollCornerLabel);
            this.Controls.Add(verticalScrollBar);
            this.Controls.Add(horizontalScrollBar);
            this.Font = null;
            this.Name = "PowerProperties";

            workAreaPanel.ResumeLayout(false);
            lampPanel.ResumeLayout(false);
            lampPanel.PerformLayout();
            autoDimmingPanel.ResumeLayout(false);
            autoDimmingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)externalDimmerEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)minimumDimmerEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)autoMaximumDimmerEditor).EndInit();
            dcPanel.ResumeLayout(false);
            dcPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)multiplierEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)fullNominalCurrentEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)powerConsumptionEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)lampFluxEditor).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Defaults and subscriptions apply only when A.F.L() is false. Setting these Checked
            // values raises CheckedChanged, so ApplyDimmingMode also runs here, before any MJP
            // call has set nodeId.
            if (!A.F.L())
            {
                directValuesRadioButton.Checked = true;
                autoMaximumRadioButton.Checked = true;
                UpdateModeVisibility();
                A.PP.JM.GP += OnPowerChanged;
                A.PP.JM.QJ += OnDimmingChanged;
                A.PP.JM.TJ += OnModeChanged;
            }
        }

        private void OnModeChanged(object sender, EventArgs e)
        {
            UpdateModeVisibility();
        }

        /// <summary>
        /// The visibility update comes first because the radio states below are loaded only when
        /// lampPanel is visible afterwards. If TM returns null, updating is never set and the
        /// editors keep the previous node's values.
        /// </summary>
        public void MJP(int node)
        {
            UpdateModeVisibility();
            this.nodeId = node;
            nodeType = A.PP.JM.XM(this.nodeId).H;
            A.RI nodeInfo = A.PP.JM.WM(this.nodeId);
            if (nodeInfo != null)
            {
                // A non-null WM result locks the multiplier at 1. A non-null TM result below
                // overrides this and re-enables it unless the node is a SingleLuminaire.
                multiplierEditor.Value = 1f;
                multiplierEditor.Enabled = false;
            }
            A.MJ lampData = A.PP.JM.TM(this.nodeId);
            if (lampData != null)
            {
                updating = true;
                if (nodeType == Data.NodeType.SingleLuminaire)
                {
                    multiplierEditor.Value = 1f;
                    multiplierEditor.Enabled = false;
                }
                else
                {
                    multiplierEditor.Value = A.PP.JM.KC(node);
                    multiplierEditor.Enabled = true;
                }
                lampFluxEditor.ReadOnly = false;
                lampFluxEditor.Value = lampData.RJ;
                powerConsumptionEditor.ReadOnly = false;
                powerConsumptionEditor.Value = lampData.TJ;
                fullNominalCurrentEditor.Value = A.PP.JM.NC(node);
                autoMaximumDimmerEditor.Value = lampData.XM.MP;
                minimumDimmerEditor.Value = lampData.XM.XP;
                externalDimmerEditor.Value = lampData.XM.LP;
                if (lampPanel.Visible)
                {
                    if (lampData.XM.VP)
                        directValuesRadioButton.Checked = true;
                    else
                        dimmingRadioButton.Checked = true;
                    if (lampData.XM.EP)
                        minimumDimmerRadioButton.Checked = true;
                    else
                        autoMaximumRadioButton.Checked = true;
                    // Called explicitly because setting a radio that is already checked raises no
                    // CheckedChanged, and LR would then not be called for this node.
                    ApplyDimmingMode();
                }
                updating = false;
            }
        }

        /// <summary>
        /// If neither ML nor JL is true, nothing changes. Example for the ML case: radio Right 120
        /// and label left margin 3 give a label Left of 123.
        /// </summary>
        private void UpdateModeVisibility()
        {
            if (A.PP.JM.ML())
            {
                directValuesRadioButton.Visible = true;
                dcModeLabel.Left = directValuesRadioButton.Right + dcModeLabel.Margin.Left;
                lampPanel.Visible = true;
            }
            else if (A.PP.JM.JL())
            {
                directValuesRadioButton.Visible = false;
                dcModeLabel.Left = dcModeLabel.Margin.Left;
                // The lamp panel is hidden in this mode, so its radio no longer gates these two
                // editors. They are re-enabled here.
                lampFluxEditor.Enabled = true;
                powerConsumptionEditor.Enabled = true;
                lampPanel.Visible = false;
            }
        }

        /// <summary>
        /// Enables editors from the radio states, then sends both choices to LR. Example: dimming
        /// and minimum checked turns off flux and power, turns on both option radios and the
        /// minimum editor, turns off the auto-maximum editor, and calls LR(nodeId, false, true).
        /// </summary>
        private void ApplyDimmingMode()
        {
            lampFluxEditor.Enabled = directValuesRadioButton.Checked;
            powerConsumptionEditor.Enabled = directValuesRadioButton.Checked;
            autoMaximumRadioButton.Enabled = dimmingRadioButton.Checked;
            minimumDimmerRadioButton.Enabled = dimmingRadioButton.Checked;
            autoMaximumDimmerEditor.Enabled = (autoMaximumRadioButton.Checked ? autoMaximumRadioButton.Enabled : false);
            minimumDimmerEditor.Enabled = minimumDimmerRadioButton.Checked && minimumDimmerRadioButton.Enabled;
            // If neither radio of a pair is checked, the flag stays at its default of true.
            bool useDirectValues = true;
            if (directValuesRadioButton.Checked)
                useDirectValues = true;
            else if (dimmingRadioButton.Checked)
                useDirectValues = false;
            bool useMinimumDimmer = true;
            if (minimumDimmerRadioButton.Checked)
                useMinimumDimmer = true;
            else if (autoMaximumRadioButton.Checked)
                useMinimumDimmer = false;
            A.PP.JM.LR(this.nodeId, useDirectValues, useMinimumDimmer);
        }

        /// <summary>
        /// Only the three dimmer editors are refreshed, under updating, so nothing is echoed back.
        /// </summary>
        private void OnDimmingChanged(object sender, A.CS e)
        {
            if (this.nodeId == e.P)
            {
                A.MJ lampData = A.PP.JM.TM(this.nodeId);
                if (lampData != null)
                {
                    updating = true;
                    autoMaximumDimmerEditor.Value = lampData.XM.MP;
                    minimumDimmerEditor.Value = lampData.XM.XP;
                    externalDimmerEditor.Value = lampData.XM.LP;
                    updating = false;
                }
            }
        }

        /// <summary>
        /// Refreshes power, full nominal current, flux and multiplier for the displayed node, with
        /// updating set so their handlers stay silent.
        /// </summary>
        private void OnPowerChanged(object sender, A.CS e)
        {
            if (this.nodeId == e.P)
            {
                updating = true;
                powerConsumptionEditor.Value = A.PP.JM.TM(e.P).TJ;
                fullNominalCurrentEditor.Value = (object)A.PP.JM.NC(e.P);
                lampFluxEditor.Value = (object)A.PP.JM.BC(e.P);
                multiplierEditor.Value = (object)A.PP.JM.KC(e.P);
                updating = false;
            }
        }

        /// <summary>
        /// Stores the whole-number multiplier, then recomputes full nominal current as flux times
        /// multiplier. Example: flux 2.5 and multiplier 4 give 10. That editor's handler is empty,
        /// so this doesn't loop.
        /// </summary>
        private void MultiplierEditor_ValueChanged(object sender, EventArgs e)
        {
            if (!updating)
            {
                A.PP.JM.ZC(this.nodeId, Convert.ToInt32(multiplierEditor.Value));
                fullNominalCurrentEditor.Value = Convert.ToSingle(lampFluxEditor.Value) * Convert.ToInt32(multiplierEditor.Value);
            }
        }

        private void LampFluxEditor_ValueChanged(object sender, EventArgs e)
        {
            // An empty editor yields null or DBNull. Skipping those avoids Convert throwing and
            // avoids writing a blank value.
            if (!updating && lampFluxEditor.Value != null && lampFluxEditor.Value.GetType() != typeof(DBNull))
            {
                // The same product as in the multiplier handler, but with the multiplier converted
                // as a float.
                fullNominalCurrentEditor.Value = Convert.ToSingle(lampFluxEditor.Value) * Convert.ToSingle(multiplierEditor.Value);
                A.PP.JM.YC(this.nodeId, Convert.ToSingle(lampFluxEditor.Value));
            }
        }

        private void FullNominalCurrentEditor_ValueChanged(object sender, EventArgs e)
        {
        }

        private void PowerConsumptionEditor_ValueChanged(object sender, EventArgs e)
        {
            if (!updating && powerConsumptionEditor.Value != null && powerConsumptionEditor.Value.GetType() != typeof(DBNull))
                A.PP.JM.OC(this.nodeId, Convert.ToSingle(powerConsumptionEditor.Value));
        }

        /// <summary>
        /// directValuesRadioButton sits in dcPanel and dimmingRadioButton in lampPanel, so WinForms
        /// doesn't group them. Each handler clears the other by hand. That raises the other's
        /// CheckedChanged, so ApplyDimmingMode runs twice.
        /// </summary>
        private void DirectValuesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (directValuesRadioButton.Checked)
                dimmingRadioButton.Checked = false;
            ApplyDimmingMode();
        }

        private void DimmingRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (dimmingRadioButton.Checked)
                directValuesRadioButton.Checked = false;
            ApplyDimmingMode();
        }

        /// <summary>
        /// The auto-maximum and minimum radios share autoDimmingPanel, so WinForms makes them
        /// exclusive. This shared handler only has to reapply the mode.
        /// </summary>
        private void DimmingOptionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            ApplyDimmingMode();
        }

        private void MinimumDimmerEditor_ValueChanged(object sender, EventArgs e)
        {
            if (!updating && minimumDimmerEditor.Value != null && minimumDimmerEditor.Value.GetType() != typeof(DBNull))
                A.PP.JM.UA(this.nodeId, Convert.ToSingle(minimumDimmerEditor.Value));
        }

        /// <summary>
        /// Converted through double and then cast to float, where the minimum handler uses ToSingle
        /// directly.
        /// </summary>
        private void AutoMaximumDimmerEditor_ValueChanged(object sender, EventArgs e)
        {
            if (!updating && autoMaximumDimmerEditor.Value != null && autoMaximumDimmerEditor.Value.GetType() != typeof(DBNull))
                A.PP.JM.NA(this.nodeId, (float)Convert.ToDouble(autoMaximumDimmerEditor.Value));
        }

        public void PJP()
        {
            // Layout is suspended around A.IR.P(this), so it runs once on resume instead of after
            // each change it makes.
            this.SuspendLayout();
            A.IR.P(this);
            this.ResumeLayout();
        }
    }
}
