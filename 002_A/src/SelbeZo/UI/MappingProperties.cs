/*
 * Edits the exposure, tone-mapping, luminance-range and colour-temperature settings of one scene
 * node and of the room it sits in. SetValues is the entry point: it stores the node id in _id,
 * loads that node's ExposureTranslatorParams from SceneDO, shows the controls that fit its tone
 * mapping, and fills them while _initializing is set. Tone-mapping edits from either track bar or
 * text editor end in ChangeLWaFromTextField, which re-reads both text editors, clamps them and
 * hands them to Plugin.CurrentInstance.ChangeTonemapping. Luminance-range and temperature edits
 * instead write straight into the object from GetRoomProperties, refresh the matching section and
 * then call Scene_Changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SelbeZo;
using SelbeZo.Data;
using ExtraAbsoluteLuminanceControls = A.PM;
using Infragistics.Win;
using System.Globalization;
using SelbeZo.UI;
using Infragistics.Win.UltraWinTabControl;
using SelbeZo.Controls;

namespace SelbeZo.UI {
    /// <summary>
    /// User control for changing mapping-related properties 
    /// </summary>
    public partial class MappingProperties : UserControl, ITranslatable {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private SelbeZo.Controls.TrackBarEx trackBarEx1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor1;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBar1;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBar2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor5;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor4;
        private SelbeZo.Controls.RangeBar rangeBar1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet ultraRadioButton1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor7;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel16;
        private SelbeZo.Controls.TrackBarEx trackBarEx3;
        private Infragistics.Win.Misc.UltraPanel ultraPanel2;
        private Infragistics.Win.Misc.UltraPanel ultraPanel4;
        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager1;
        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager2;
        private Infragistics.Win.Misc.UltraPanel ultraPanel7;
        private Infragistics.Win.Misc.UltraPanel ultraPanel8;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager3;
        private Infragistics.Win.Misc.UltraPanel ultraPanel5;
        private SelbeZo.Controls.TemperatureBar temperatureBar1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.Misc.UltraPanel ultraPanel6;
        private Infragistics.Win.Misc.UltraPanel ultraPanel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private SelbeZo.Controls.TrackBarEx trackBarEx2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager4;
        /// <summary>
        /// Internal id of the edited node; it stays 0 until SetValues runs, and
        /// SwitchTonemappingControls only reads node values when it is above zero.
        /// </summary>
        private int _id = 0;        
        /// <summary>
        /// Set while this code changes the combo box, option set or track bars itself, so their
        /// change handlers do not send those values back to the plugin.
        /// </summary>
        private bool _initializing = false;
        /// <summary>
        /// Holds the last metering choice, as loaded by SetValues or picked in the option set, and
        /// is forced to false when the parent room is physically metered.
        /// </summary>
        private bool _physicalExposureMeteringCache;
        private ExtraAbsoluteLuminanceControls _extraAbsoluteLuminanceControls;

        public MappingProperties() {
            // InitializeComponent must run first because InitializeTonemappings fills
            // ultraComboEditor1, which it creates.
            InitializeComponent();
            InitializeTonemappings();
            _extraAbsoluteLuminanceControls = new ExtraAbsoluteLuminanceControls(this, panel1, ultraScrollBar1, ultraScrollBar2, ultraLabel4);
            _extraAbsoluteLuminanceControls.ScrollIncrement = 250;

            // These two handlers are attached here in code; all other event handlers are attached
            // inside InitializeComponent.
            rangeBar1.CanvasUpdated += new EventHandler<EventArgs>(rangeBar1_CanvasUpdated);
            temperatureBar1.Temperature_Changed += new EventHandler<EventArgs>(temperatureBar1_Temperature_Changed);
            // The Lwa mapping in SetValues, trackBarEx2_Scroll and
            // ultraTextEditor2_AfterExitEditMode relies on a range of 0..10000 that stands for
            // log10(Lwa) from 0 to 5.
            trackBarEx2.Maximum = 10000;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    // The container owns toolTip1 and the four flow layout managers, so they are
                    // disposed along with this control.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 holds three sections that flow layout manager 4 stacks vertically with 3 px gaps:
        /// tone mapping (ultraPanel3), metering with the luminance range (ultraPanel6 around
        /// ultraPanel1), and colour temperature (ultraPanel7). The track bars store scaled
        /// integers: trackBarEx1 holds value×1000, and trackBarEx2 holds log10(Lwa)×2000.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingProperties));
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
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            TemperatureMark temperatureMark1 = new TemperatureMark();
            TemperatureMark temperatureMark2 = new TemperatureMark();
            TemperatureMark temperatureMark3 = new TemperatureMark();
            TemperatureMark temperatureMark4 = new TemperatureMark();
            TemperatureMark temperatureMark5 = new TemperatureMark();
            TemperatureMark temperatureMark6 = new TemperatureMark();
            TemperatureMark temperatureMark7 = new TemperatureMark();
            this.ultraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraComboEditor1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraScrollBar1 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.ultraScrollBar2 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraPanel3 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraTextEditor2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel6 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraRadioButton1 = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTextEditor6 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTextEditor7 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel4 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTextEditor4 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTextEditor5 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel7 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel5 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraPanel8 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTextEditor8 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraFlowLayoutManager1 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.ultraFlowLayoutManager2 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.ultraFlowLayoutManager3 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.ultraFlowLayoutManager4 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.trackBarEx2 = new SelbeZo.Controls.TrackBarEx();
            this.trackBarEx1 = new SelbeZo.Controls.TrackBarEx();
            this.rangeBar1 = new SelbeZo.Controls.RangeBar();
            this.temperatureBar1 = new SelbeZo.Controls.TemperatureBar();
            this.trackBarEx3 = new SelbeZo.Controls.TrackBarEx();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraScrollBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraScrollBar2)).BeginInit();
            this.panel1.SuspendLayout();
            this.ultraPanel3.ClientArea.SuspendLayout();
            this.ultraPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            this.ultraPanel6.ClientArea.SuspendLayout();
            this.ultraPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraRadioButton1)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            this.ultraPanel2.ClientArea.SuspendLayout();
            this.ultraPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor7)).BeginInit();
            this.ultraPanel4.ClientArea.SuspendLayout();
            this.ultraPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor5)).BeginInit();
            this.ultraPanel7.ClientArea.SuspendLayout();
            this.ultraPanel7.SuspendLayout();
            this.ultraPanel5.SuspendLayout();
            this.ultraPanel8.ClientArea.SuspendLayout();
            this.ultraPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEx3)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraCheckEditor1
            // 
            resources.ApplyResources(this.ultraCheckEditor1, "ultraCheckEditor1");
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraCheckEditor1.Appearance = appearance1;
            this.ultraCheckEditor1.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckEditor1.BackColorInternal = System.Drawing.Color.Transparent;
            appearance2.Image = resources.GetObject("appearance2.Image");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.ultraCheckEditor1.CheckedAppearance = appearance2;
            this.ultraCheckEditor1.Name = "ultraCheckEditor1";
            this.ultraCheckEditor1.Style = Infragistics.Win.EditCheckStyle.Button;
            this.ultraCheckEditor1.UseAppStyling = false;
            this.ultraCheckEditor1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraCheckEditor1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            appearance3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "FontData|";
            this.ultraLabel1.Appearance = appearance3;
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraLabel2
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.ultraLabel2.Appearance = appearance4;
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel3
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.ultraLabel3.Appearance = appearance5;
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraComboEditor1
            // 
            resources.ApplyResources(this.ultraComboEditor1, "ultraComboEditor1");
            appearance6.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance6.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.ultraComboEditor1.Appearance = appearance6;
            appearance7.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance7.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
            appearance7.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance7.ImageBackground")));
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.ultraComboEditor1.ButtonAppearance = appearance7;
            this.ultraComboEditor1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.ultraComboEditor1.Name = "ultraComboEditor1";
            this.ultraComboEditor1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraComboEditor1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraComboEditor1.ValueChanged += new System.EventHandler(this.ultraComboEditor1_ValueChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // ultraScrollBar1
            // 
            resources.ApplyResources(this.ultraScrollBar1, "ultraScrollBar1");
            this.ultraScrollBar1.Name = "ultraScrollBar1";
            this.ultraScrollBar1.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // ultraScrollBar2
            // 
            resources.ApplyResources(this.ultraScrollBar2, "ultraScrollBar2");
            this.ultraScrollBar2.Name = "ultraScrollBar2";
            this.ultraScrollBar2.NonAutoSize = new System.Drawing.Size(80, 16);
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ultraPanel3);
            this.panel1.Controls.Add(this.ultraPanel6);
            this.panel1.Controls.Add(this.ultraPanel7);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ultraPanel3
            // 
            resources.ApplyResources(this.ultraPanel3, "ultraPanel3");
            this.ultraPanel3.ClientArea.Controls.Add(this.ultraTextEditor2);
            this.ultraPanel3.ClientArea.Controls.Add(this.ultraTextEditor1);
            this.ultraPanel3.ClientArea.Controls.Add(this.ultraLabel9);
            this.ultraPanel3.ClientArea.Controls.Add(this.trackBarEx2);
            this.ultraPanel3.ClientArea.Controls.Add(this.ultraLabel3);
            this.ultraPanel3.ClientArea.Controls.Add(this.ultraLabel2);
            this.ultraPanel3.ClientArea.Controls.Add(this.trackBarEx1);
            this.ultraPanel3.ClientArea.Controls.Add(this.ultraComboEditor1);
            this.ultraPanel3.Name = "ultraPanel3";
            // 
            // ultraTextEditor2
            // 
            appearance8.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance8.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.ultraTextEditor2.Appearance = appearance8;
            resources.ApplyResources(this.ultraTextEditor2, "ultraTextEditor2");
            this.ultraTextEditor2.Name = "ultraTextEditor2";
            this.ultraTextEditor2.AfterExitEditMode += new System.EventHandler(this.ultraTextEditor2_AfterExitEditMode);
            // 
            // ultraTextEditor1
            // 
            appearance9.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance9.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.ultraTextEditor1.Appearance = appearance9;
            resources.ApplyResources(this.ultraTextEditor1, "ultraTextEditor1");
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            this.ultraTextEditor1.AfterExitEditMode += new System.EventHandler(this.ultraTextEditor1_AfterExitEditMode);
            // 
            // ultraLabel9
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.ultraLabel9.Appearance = appearance10;
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            // 
            // ultraPanel6
            // 
            resources.ApplyResources(this.ultraPanel6, "ultraPanel6");
            this.ultraPanel6.ClientArea.Controls.Add(this.ultraLabel8);
            this.ultraPanel6.ClientArea.Controls.Add(this.ultraRadioButton1);
            this.ultraPanel6.ClientArea.Controls.Add(this.ultraPanel1);
            this.ultraPanel6.Name = "ultraPanel6";
            // 
            // ultraLabel8
            // 
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            // 
            // ultraRadioButton1
            // 
            this.ultraRadioButton1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem1.DataValue = true;
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = false;
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            this.ultraRadioButton1.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.ultraRadioButton1.ItemSpacingVertical = 4;
            resources.ApplyResources(this.ultraRadioButton1, "ultraRadioButton1");
            this.ultraRadioButton1.Name = "ultraRadioButton1";
            this.ultraRadioButton1.ValueChanged += new System.EventHandler(this.ultraRadioButton1_ValueChanged);
            // 
            // ultraPanel1
            // 
            resources.ApplyResources(this.ultraPanel1, "ultraPanel1");
            this.ultraPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraPanel2);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraPanel4);
            this.ultraPanel1.ClientArea.Controls.Add(this.rangeBar1);
            this.ultraPanel1.Name = "ultraPanel1";
            // 
            // ultraPanel2
            // 
            resources.ApplyResources(this.ultraPanel2, "ultraPanel2");
            this.ultraPanel2.ClientArea.Controls.Add(this.ultraLabel6);
            this.ultraPanel2.ClientArea.Controls.Add(this.ultraTextEditor6);
            this.ultraPanel2.ClientArea.Controls.Add(this.ultraLabel14);
            this.ultraPanel2.ClientArea.Controls.Add(this.ultraTextEditor7);
            this.ultraPanel2.ClientArea.Controls.Add(this.ultraLabel11);
            this.ultraPanel2.Name = "ultraPanel2";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // ultraTextEditor6
            // 
            appearance11.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance11.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            this.ultraTextEditor6.Appearance = appearance11;
            resources.ApplyResources(this.ultraTextEditor6, "ultraTextEditor6");
            this.ultraTextEditor6.Name = "ultraTextEditor6";
            this.ultraTextEditor6.AfterExitEditMode += new System.EventHandler(this.ultraTextEditor6_AfterExitEditMode);
            this.ultraTextEditor6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraTextEditor6_KeyDown);
            // 
            // ultraLabel14
            // 
            resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
            this.ultraLabel14.Name = "ultraLabel14";
            // 
            // ultraTextEditor7
            // 
            appearance12.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance12.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.ultraTextEditor7.Appearance = appearance12;
            resources.ApplyResources(this.ultraTextEditor7, "ultraTextEditor7");
            this.ultraTextEditor7.Name = "ultraTextEditor7";
            this.ultraTextEditor7.AfterExitEditMode += new System.EventHandler(this.ultraTextEditor7_AfterExitEditMode);
            this.ultraTextEditor7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraTextEditor7_KeyDown);
            // 
            // ultraLabel11
            // 
            resources.ApplyResources(appearance13, "appearance13");
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            appearance13.ForceApplyResources = "FontData|";
            this.ultraLabel11.Appearance = appearance13;
            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";
            // 
            // ultraPanel4
            // 
            resources.ApplyResources(this.ultraPanel4, "ultraPanel4");
            this.ultraPanel4.ClientArea.Controls.Add(this.ultraLabel5);
            this.ultraPanel4.ClientArea.Controls.Add(this.ultraTextEditor4);
            this.ultraPanel4.ClientArea.Controls.Add(this.ultraLabel10);
            this.ultraPanel4.ClientArea.Controls.Add(this.ultraTextEditor5);
            this.ultraPanel4.ClientArea.Controls.Add(this.ultraLabel13);
            this.ultraPanel4.Name = "ultraPanel4";
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // ultraTextEditor4
            // 
            appearance14.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.ultraTextEditor4.Appearance = appearance14;
            resources.ApplyResources(this.ultraTextEditor4, "ultraTextEditor4");
            this.ultraTextEditor4.Name = "ultraTextEditor4";
            this.ultraTextEditor4.ValueChanged += new System.EventHandler(this.ultraTextEditor4_ValueChanged);
            this.ultraTextEditor4.AfterExitEditMode += new System.EventHandler(this.ultraTextEditor4_AfterExitEditMode);
            this.ultraTextEditor4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraTextEditor4_KeyDown);
            // 
            // ultraLabel10
            // 
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            // 
            // ultraTextEditor5
            // 
            appearance15.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance15.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.ultraTextEditor5.Appearance = appearance15;
            resources.ApplyResources(this.ultraTextEditor5, "ultraTextEditor5");
            this.ultraTextEditor5.Name = "ultraTextEditor5";
            this.ultraTextEditor5.ValueChanged += new System.EventHandler(this.ultraTextEditor5_ValueChanged);
            this.ultraTextEditor5.AfterExitEditMode += new System.EventHandler(this.ultraTextEditor5_AfterExitEditMode);
            this.ultraTextEditor5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraTextEditor5_KeyDown);
            // 
            // ultraLabel13
            // 
            resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
            this.ultraLabel13.Name = "ultraLabel13";
            // 
            // ultraPanel7
            // 
            resources.ApplyResources(this.ultraPanel7, "ultraPanel7");
            this.ultraPanel7.ClientArea.Controls.Add(this.ultraLabel12);
            this.ultraPanel7.ClientArea.Controls.Add(this.ultraPanel5);
            this.ultraPanel7.ClientArea.Controls.Add(this.ultraPanel8);
            this.ultraPanel7.ClientArea.Controls.Add(this.temperatureBar1);
            this.ultraPanel7.Name = "ultraPanel7";
            // 
            // ultraLabel12
            // 
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // ultraPanel5
            // 
            resources.ApplyResources(this.ultraPanel5, "ultraPanel5");
            appearance16.BackColor = System.Drawing.Color.White;
            appearance16.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.ultraPanel5.Appearance = appearance16;
            this.ultraPanel5.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraPanel5.Name = "ultraPanel5";
            // 
            // ultraPanel8
            // 
            resources.ApplyResources(this.ultraPanel8, "ultraPanel8");
            this.ultraPanel8.ClientArea.Controls.Add(this.ultraLabel7);
            this.ultraPanel8.ClientArea.Controls.Add(this.ultraTextEditor8);
            this.ultraPanel8.ClientArea.Controls.Add(this.ultraLabel15);
            this.ultraPanel8.Name = "ultraPanel8";
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // ultraTextEditor8
            // 
            appearance17.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance17.BorderColor = System.Drawing.Color.Gray;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            this.ultraTextEditor8.Appearance = appearance17;
            resources.ApplyResources(this.ultraTextEditor8, "ultraTextEditor8");
            this.ultraTextEditor8.Name = "ultraTextEditor8";
            this.ultraTextEditor8.ValueChanged += new System.EventHandler(this.ultraTextEditor8_ValueChanged);
            this.ultraTextEditor8.AfterExitEditMode += new System.EventHandler(this.ultraTextEditor8_AfterExitEditMode);
            this.ultraTextEditor8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraTextEditor8_KeyDown);
            // 
            // ultraLabel15
            // 
            resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
            this.ultraLabel15.Name = "ultraLabel15";
            // 
            // ultraLabel16
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            this.ultraLabel16.Appearance = appearance18;
            resources.ApplyResources(this.ultraLabel16, "ultraLabel16");
            this.ultraLabel16.Name = "ultraLabel16";
            // 
            // ultraFlowLayoutManager1
            // 
            this.ultraFlowLayoutManager1.ContainerControl = this.ultraPanel4.ClientArea;
            this.ultraFlowLayoutManager1.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.ultraFlowLayoutManager1.HorizontalGap = 3;
            this.ultraFlowLayoutManager1.Margins.Left = 6;
            this.ultraFlowLayoutManager1.Margins.Right = 6;
            // 
            // ultraFlowLayoutManager2
            // 
            this.ultraFlowLayoutManager2.ContainerControl = this.ultraPanel2.ClientArea;
            this.ultraFlowLayoutManager2.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.ultraFlowLayoutManager2.HorizontalGap = 3;
            this.ultraFlowLayoutManager2.Margins.Left = 6;
            this.ultraFlowLayoutManager2.Margins.Right = 6;
            // 
            // ultraFlowLayoutManager3
            // 
            this.ultraFlowLayoutManager3.ContainerControl = this.ultraPanel8.ClientArea;
            this.ultraFlowLayoutManager3.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.ultraFlowLayoutManager3.HorizontalGap = 3;
            this.ultraFlowLayoutManager3.Margins.Left = 6;
            this.ultraFlowLayoutManager3.Margins.Right = 6;
            // 
            // ultraFlowLayoutManager4
            // 
            this.ultraFlowLayoutManager4.ContainerControl = this.panel1;
            this.ultraFlowLayoutManager4.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.ultraFlowLayoutManager4.HorizontalGap = 0;
            this.ultraFlowLayoutManager4.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.ultraFlowLayoutManager4.VerticalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.ultraFlowLayoutManager4.VerticalGap = 3;
            this.ultraFlowLayoutManager4.WrapItems = false;
            // 
            // trackBarEx2
            // 
            this.trackBarEx2.BackColor = System.Drawing.Color.Transparent;
            this.trackBarEx2.ThumbFillColor = System.Drawing.Color.White;
            this.trackBarEx2.ThumbBorderColor = System.Drawing.Color.Black;
            this.trackBarEx2.UseCustomDraw = true;
            resources.ApplyResources(this.trackBarEx2, "trackBarEx2");
            this.trackBarEx2.LargeChange = 500;
            this.trackBarEx2.Maximum = 10000;
            this.trackBarEx2.Name = "trackBarEx2";
            this.trackBarEx2.SmallChange = 100;
            this.trackBarEx2.TickFrequency = 1000;
            this.trackBarEx2.Value = 10;
            this.trackBarEx2.Scroll += new System.EventHandler(this.trackBarEx2_Scroll);
            // 
            // trackBarEx1
            // 
            this.trackBarEx1.BackColor = System.Drawing.Color.Transparent;
            this.trackBarEx1.ThumbFillColor = System.Drawing.Color.White;
            this.trackBarEx1.ThumbBorderColor = System.Drawing.Color.Black;
            this.trackBarEx1.UseCustomDraw = true;
            resources.ApplyResources(this.trackBarEx1, "trackBarEx1");
            this.trackBarEx1.LargeChange = 100;
            this.trackBarEx1.Maximum = 1000;
            this.trackBarEx1.Name = "trackBarEx1";
            this.trackBarEx1.SmallChange = 10;
            this.trackBarEx1.TickFrequency = 250;
            this.trackBarEx1.Value = 10;
            this.trackBarEx1.Scroll += new System.EventHandler(this.trackBarEx1_Scroll);
            // 
            // rangeBar1
            // 
            this.rangeBar1.BackColor = System.Drawing.SystemColors.Control;
            this.rangeBar1.MarkerColor = System.Drawing.Color.Crimson;
            this.rangeBar1.MarkerWidth = 12;
            this.rangeBar1.MarkerHeight = 15;
            resources.ApplyResources(this.rangeBar1, "rangeBar1");
            this.rangeBar1.Name = "rangeBar1";
            this.rangeBar1.MaximumLuminance = 1e+06f;
            this.rangeBar1.MinimumLuminance = 0.001f;
            this.rangeBar1.LWhiteUpper = 10f;
            this.rangeBar1.Lmax = 1f;
            this.rangeBar1.Lwa = 0.001f;
            this.rangeBar1.Lmin = -3f;
            // 
            // temperatureBar1
            // 
            this.temperatureBar1.BackColor = System.Drawing.SystemColors.Control;
            this.temperatureBar1.MarkerColor = System.Drawing.Color.Crimson;
            this.temperatureBar1.MarkerWidth = 12;
            this.temperatureBar1.MarkerHeight = 15;
            resources.ApplyResources(this.temperatureBar1, "temperatureBar1");
            this.temperatureBar1.ShowMarks = true;
            this.temperatureBar1.Name = "temperatureBar1";
            this.temperatureBar1.MaximumTemperature = 25000;
            this.temperatureBar1.MinimumTemperature = 1700;
            this.temperatureBar1.Temperature = 6500;
            this.temperatureBar1.LabelPrefix = "";
            this.temperatureBar1.LabelSuffix = "";
            temperatureMark1.IsDefault = true;
            temperatureMark1.Label = "";
            temperatureMark1.Kelvin = 6500;
            temperatureMark2.IsDefault = false;
            temperatureMark2.Label = null;
            temperatureMark2.Kelvin = 1700;
            temperatureMark3.IsDefault = false;
            temperatureMark3.Label = null;
            temperatureMark3.Kelvin = 25000;
            temperatureMark4.IsDefault = false;
            temperatureMark4.Label = null;
            temperatureMark4.Kelvin = 15000;
            temperatureMark5.IsDefault = false;
            temperatureMark5.Label = null;
            temperatureMark5.Kelvin = 3000;
            temperatureMark6.IsDefault = false;
            temperatureMark6.Label = null;
            temperatureMark6.Kelvin = 9500;
            temperatureMark7.IsDefault = false;
            temperatureMark7.Label = null;
            temperatureMark7.Kelvin = 4500;
            this.temperatureBar1.Marks = new TemperatureMark[] {
            temperatureMark1,
            temperatureMark2,
            temperatureMark3,
            temperatureMark4,
            temperatureMark5,
            temperatureMark6,
            temperatureMark7};
            // 
            // trackBarEx3
            // 
            this.trackBarEx3.BackColor = System.Drawing.Color.Transparent;
            this.trackBarEx3.ThumbFillColor = System.Drawing.Color.White;
            this.trackBarEx3.ThumbBorderColor = System.Drawing.Color.Black;
            this.trackBarEx3.UseCustomDraw = true;
            resources.ApplyResources(this.trackBarEx3, "trackBarEx3");
            this.trackBarEx3.LargeChange = 10;
            this.trackBarEx3.Maximum = 50;
            this.trackBarEx3.Name = "trackBarEx3";
            this.trackBarEx3.TickFrequency = 10;
            this.trackBarEx3.Value = 10;
            this.trackBarEx3.Scroll += new System.EventHandler(this.trackBarEx3_Scroll);
            // 
            // MappingProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.trackBarEx3);
            this.Controls.Add(this.ultraScrollBar2);
            this.Controls.Add(this.ultraCheckEditor1);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraScrollBar1);
            this.Controls.Add(this.ultraLabel16);
            this.Name = "MappingProperties";
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraScrollBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraScrollBar2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ultraPanel3.ClientArea.ResumeLayout(false);
            this.ultraPanel3.ClientArea.PerformLayout();
            this.ultraPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
            this.ultraPanel6.ClientArea.ResumeLayout(false);
            this.ultraPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraRadioButton1)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ultraPanel2.ClientArea.ResumeLayout(false);
            this.ultraPanel2.ClientArea.PerformLayout();
            this.ultraPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor7)).EndInit();
            this.ultraPanel4.ClientArea.ResumeLayout(false);
            this.ultraPanel4.ClientArea.PerformLayout();
            this.ultraPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor5)).EndInit();
            this.ultraPanel7.ClientArea.ResumeLayout(false);
            this.ultraPanel7.ClientArea.PerformLayout();
            this.ultraPanel7.ResumeLayout(false);
            this.ultraPanel5.ResumeLayout(false);
            this.ultraPanel8.ClientArea.ResumeLayout(false);
            this.ultraPanel8.ClientArea.PerformLayout();
            this.ultraPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEx3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Initialize the tone mapping combo box
        /// </summary>
        private void InitializeTonemappings() {
            // Linear and Logarithmic always take indices 0 and 1, the only indices
            // ChangeToolTipComboBoxToneMapping gives a tooltip.
            ultraComboEditor1.Items.Add(ToneMapping.Linear);
            ultraComboEditor1.Items.Add(ToneMapping.Logarithmic);
            // The list holds two or five items depending on this setting, so SetValues finds the
            // selection by DataValue rather than by a fixed index.
            if (PluginHost.Instance.Settings.PreviewRendererActive) {
                ultraComboEditor1.Items.Add(ToneMapping.GlobalPhotographic, Localizer._("SelbeZo::UI::MappingProperties::GlobalPhotographic"));
                ultraComboEditor1.Items.Add(ToneMapping.GlobalPhotographicWithMaxWhite, Localizer._("SelbeZo::UI::MappingProperties::GlobalPhotographicWithMaxWhite"));
                ultraComboEditor1.Items.Add(ToneMapping.Gamma);
            }
            ChangeToolTipComboBoxToneMapping();
        }

        /// <summary>
        /// Switch tonemapping-specific controls
        /// </summary>
        private void SwitchTonemappingControls(ToneMapping t) {
            // Every optional control is hidden and the panel reset to its compact height first, so
            // each case below only turns on what it needs; Linear and Logarithmic keep this
            // compact layout.
            ultraLabel3.Visible = false;
            ultraLabel9.Visible = false;
            ultraTextEditor1.Visible = false;
            ultraTextEditor2.Visible = false;
            trackBarEx1.Visible = false;
            ultraPanel3.Height = 35;
            trackBarEx2.Visible = false;            
            switch (t) {
                case ToneMapping.Gamma:
                    ultraLabel3.Visible = true;
                    ultraLabel3.Text = Localizer._("MaterialEditing::Editor::Gamma");
                    ultraTextEditor1.Visible = true;
                    // 4000 stands for a gamma of 4.0, the same upper bound the text handlers clamp
                    // to.
                    trackBarEx1.Maximum = 4000;
                    trackBarEx1.Visible = true;
                    ultraPanel3.Height = 68;
                    break;
                case ToneMapping.GlobalPhotographic:
                    ultraLabel3.Visible = true;
                    ultraLabel3.Text = Localizer._("SelbeZo::UI::MappingProperties::MaxWhite");
                    ultraTextEditor1.Visible = true;
                    trackBarEx1.Maximum = 1000;
                    trackBarEx1.Visible = true;
                    ultraPanel3.Height = 68;
                    break;
                case ToneMapping.GlobalPhotographicWithMaxWhite:
                    ultraLabel3.Visible = true;
                    ultraLabel3.Text = Localizer._("SelbeZo::UI::MappingProperties::MaxWhite");
                    ultraLabel9.Visible = true;
                    ultraTextEditor1.Visible = true;
                    ultraTextEditor2.Visible = true;
                    trackBarEx1.Maximum = 1000;
                    trackBarEx1.Visible = true;
                    trackBarEx2.Visible = true;
                    ultraPanel3.Height = 100;
                    break;
            }
            // panel1 shrinks by whatever ultraPanel3 saves against its tallest height of 100: 35
            // gives 335, 68 gives 368, 100 gives 400.
            panel1.Height = 400 - (100-ultraPanel3.Height);
            if (_id > 0) {
                ExposureTranslatorParams v = SceneDO.Instance.GetNodeProperties(_id);
                if (v != null) {
                    if (t == ToneMapping.Gamma) {
                        // Maximum is set in the switch above before this Value is assigned, so a
                        // gamma of 2.2 becomes 2200 and fits the 4000 range.
                        trackBarEx1.Value = (int)(v.Gamma * 1000.0f);
                    }
                    else {
                        trackBarEx1.Value = (int)(v.MaxWhite * 1000.0f);
                    }
                    // The text is rebuilt from the stored node parameters, not from the track bar
                    // just set.
                    UpdateTextFieldsFromTrackBars();
                }
            }
        }

        /// <summary>
        /// Update text fields from track bar values
        /// </summary>
        private void UpdateTextFieldsFromTrackBars() {
            // The shown text comes from the node's stored parameters, so after a plugin call it
            // shows what was actually stored.
            ExposureTranslatorParams v = SceneDO.Instance.GetNodeProperties(_id);
            if (v != null) {
                if (v.ToneMapping == ToneMapping.Gamma) {
                    ultraTextEditor1.Text = string.Format("{0}", v.Gamma);
                }
                else {
                    ultraTextEditor1.Text = string.Format("{0}", v.MaxWhite);
                }
                // Lwa below 100 shows one decimal and larger values show none, so 45.678 gives
                // "45.7" and 250.4 gives "250".
                ultraTextEditor2.Text = string.Format(v.Lwa < 100 ? "{0:F1}" : "{0:F0}", v.Lwa);
            }
        }

        /// <summary>
        /// Set values from mapping params
        /// </summary>
        public void SetValues(int pInternalItemId) {
            // _id must be set before the switch call so that SwitchTonemappingControls can load
            // this node's values.
            _id = pInternalItemId;
            ExposureTranslatorParams p = SceneDO.Instance.GetNodeProperties(pInternalItemId);
            SwitchTonemappingControls(p.ToneMapping);
            // Setting SelectedIndex and CheckedIndex below fires their ValueChanged handlers; the
            // flag makes those handlers skip calls into the plugin.
            _initializing = true;
            // If no item has the node's tone mapping, the combo box keeps its previous selection.
            for (int i = 0; i < ultraComboEditor1.Items.Count; i++) {
                if ((ToneMapping)ultraComboEditor1.Items[i].DataValue == p.ToneMapping) {
                    ultraComboEditor1.SelectedIndex = i;
                    break;
                }
            }
            if (p.ToneMapping == ToneMapping.Gamma) {
                trackBarEx1.Value = (int)(p.Gamma * 1000);
            }
            else {
                trackBarEx1.Value = (int)(p.MaxWhite * 1000);
            }

            // Lwa is clamped to at least 1, then mapped as log10(Lwa)/5×10000, so Lwa 100 gives
            // 2/5×10000 = 4000, and Lwa 0.5 gives 0.
            trackBarEx2.Value = (int)((Math.Log10(Math.Max(1, p.Lwa)) / 5) * 10000);
            UpdateTextFieldsFromTrackBars();
            // Index 0 is the item whose DataValue is true, so physical metering selects the first
            // option.
            ultraRadioButton1.CheckedIndex = p.PhysicalExposureMetering ? 0 : 1;
            _physicalExposureMeteringCache = p.PhysicalExposureMetering;
            _initializing = false;
            ultraRadioButton1.Visible = true;
            // Inside a physically metered room the metering choice is hidden and the cache is
            // forced to false.
            int roomId = SceneDO.Instance.GetParentIdOfType(pInternalItemId, NodeType.Room);
            if (roomId >= 0) {
                Room r = SceneDO.Instance.GetRoom(roomId);
                if (r.IsPhysicallyMetered) {
                    _physicalExposureMeteringCache = false;
                    ultraRadioButton1.Visible = false;
                }
            }
            UpdateExtraAbsoluteLuminance();
            SetTemperature();
            ChangeToolTipComboBoxToneMapping();
        }

        /// <summary>
        /// Track bar 3 scrolled
        /// </summary>
        private void trackBarEx3_Scroll(object sender, EventArgs e) {
        }

        /// <summary>
        /// Exposure tone mapping algorithm changed
        /// </summary>
        private void ultraComboEditor1_ValueChanged(object sender, EventArgs e) {
            // Changes made during SetValues and a cleared selection are both ignored.
            if (!_initializing && ultraComboEditor1.SelectedItem != null) {
                ChangeToolTipComboBoxToneMapping();
                SwitchTonemappingControls((ToneMapping)ultraComboEditor1.SelectedItem.DataValue);

                // update immediately, no need to wait for "enter"
                int roomId = SceneDO.Instance.GetParentIdOfType(_id, NodeType.Room);
                // The new mode is applied only when a room ancestor exists; null is passed for the
                // two values that ChangeLWaFromTextField otherwise supplies.
                Room room = SceneDO.Instance.GetRoom(roomId);
                if (room != null) {
                    Plugin.CurrentInstance.ChangeTonemapping(_id, (ToneMapping)ultraComboEditor1.SelectedItem.DataValue, null, null);
                }
                UpdateTextFieldsFromTrackBars();
            }
        }

        /// <summary>
        /// Track bar 1 changed
        /// </summary>
        private void trackBarEx1_Scroll(object sender, EventArgs e) {
            if (!_initializing) {
                // For example, 2200 becomes "2.2"; the text is written with the current culture,
                // and ChangeLWaFromTextField turns commas into dots before it parses.
                ultraTextEditor1.Value = string.Format("{0}", trackBarEx1.Value / 1000f);
                // Both text editors are re-read there, so the Lwa value goes along with the new
                // gamma or max white.
                ChangeLWaFromTextField();
                UpdateTextFieldsFromTrackBars();
            }
        }
        
        /// <summary>
        /// Track bar 2 changed
        /// </summary>
        private void trackBarEx2_Scroll(object sender, EventArgs e) {
            if (!_initializing) {                
                // This is the inverse of the SetValues mapping: 4000×5/10000 = 2, and 10^2 gives
                // 100.
                ultraTextEditor2.Value = string.Format("{0}", Math.Pow(10, trackBarEx2.Value*5/10000.0f));
                ChangeLWaFromTextField();
                UpdateTextFieldsFromTrackBars();
            }
        }

        /// <summary>
        /// Change the tool tip of the combo box according to the currently selected tone mapping
        /// </summary>
        private void ChangeToolTipComboBoxToneMapping() {
            // Only indices 0 and 1 set a tooltip; any other selection leaves the tooltip from
            // before in place.
            switch (ultraComboEditor1.SelectedIndex) {
                case 0:
                    toolTip1.SetToolTip(ultraComboEditor1, Localizer._("SelbeZo::UI::MappingProperties::LinearToneMappingTip"));
                    break;
                case 1:
                    toolTip1.SetToolTip(ultraComboEditor1, Localizer._("SelbeZo::UI::MappingProperties::LogToneMappingTip"));
                    break;
            }
        }

        private void ultraTextEditor4_ValueChanged(object sender, EventArgs e) {

        }
        private void ultraTextEditor5_ValueChanged(object sender, EventArgs e) {

        }

        // extended luminance range

        /// <summary>
        /// Update extended luminance 
        /// </summary>
        private void UpdateExtraAbsoluteLuminance() {
            // These values belong to the room, not to the node in _id.
            ExposureTranslatorParams room = SceneDO.Instance.GetRoomProperties();
            if (room != null) {
                string roomLabelSmall = "";
                // The thresholds grow stricter in turn and the last match wins: L = 5 gives Small,
                // L = 0.05 gives ExtremelySmall, and L ≥ 10 leaves the label empty.
                if (room.L < 10) {
                    roomLabelSmall = "SelbeZo::UI::MappingProperties::Small";
                }
                if (room.L < 1) {
                    roomLabelSmall = "SelbeZo::UI::MappingProperties::VerySmall";
                }
                if (room.L < 0.1) {
                    roomLabelSmall = "SelbeZo::UI::MappingProperties::ExtremelySmall";
                }
                // The chosen label key is placed into the text as it stands.
                ultraTextEditor4.Text = string.Format("{0} cd/m\u00B2 (" + roomLabelSmall + "):", room.L);
                roomLabelSmall = "";
                if (room.LWhiteUpper < 10) {
                    roomLabelSmall = "SelbeZo::UI::MappingProperties::Small";
                }
                if (room.LWhiteUpper < 1) {
                    roomLabelSmall = "SelbeZo::UI::MappingProperties::VerySmall";
                }
                if (room.LWhiteUpper < 0.1) {
                    roomLabelSmall = "SelbeZo::UI::MappingProperties::ExtremelySmall";
                }
                ultraTextEditor5.Text = string.Format("{0} cd/m\u00B2 (" + roomLabelSmall + "):", room.LWhiteUpper);
                // The range bar gets the room values first, and its Lmin and Lmax are then read
                // back into editors 6 and 7.
                rangeBar1.Lwa = room.L;
                rangeBar1.LWhiteUpper = room.LWhiteUpper;
                ultraTextEditor6.Text = string.Format("{0}", rangeBar1.Lmin);
                ultraTextEditor7.Text = string.Format("{0}", rangeBar1.Lmax);
                // UseLTone decides whether the section with editors 4 and 5 is shown at all.
                if (!room.UseLTone) {
                    ultraLabel11.Visible = false;
                    ultraLabel13.Visible = false;
                    ultraPanel4.Visible = false;
                }
                else {
                    ultraLabel11.Visible = true;
                    ultraLabel13.Visible = true;
                    ultraPanel4.Visible = true;

                }
            }

        }

        private void ultraTextEditor4_AfterExitEditMode(object sender, EventArgs e) {
            ExposureTranslatorParams room = SceneDO.Instance.GetRoomProperties();
            if (room != null) {
                float f;
                // This parses with the current culture, unlike editors 1 and 2; text that does not
                // parse changes nothing.
                if (float.TryParse(ultraTextEditor4.Text, out f)) {
                    room.L = f;
                    UpdateExtraAbsoluteLuminance();
                    Plugin.CurrentInstance.Scene_Changed(SceneDO.Instance.GetScene());
                }
            }
        }
        private void ultraTextEditor5_AfterExitEditMode(object sender, EventArgs e) {
            ExposureTranslatorParams room = SceneDO.Instance.GetRoomProperties();
            if (room != null) {
                float f;
                if (float.TryParse(ultraTextEditor5.Text, out f)) {
                    room.LWhiteUpper = f;
                    UpdateExtraAbsoluteLuminance();
                    Plugin.CurrentInstance.Scene_Changed(SceneDO.Instance.GetScene());
                }
            }
        }
        /// <summary>
        /// Dragging on the range bar writes both luminances back into the room, then the labels are
        /// refreshed and the scene is notified.
        /// </summary>
        private void rangeBar1_CanvasUpdated(object sender, EventArgs e) {
            ExposureTranslatorParams room = SceneDO.Instance.GetRoomProperties();
            if (room != null) {
                room.L = rangeBar1.Lwa;
                room.LWhiteUpper = rangeBar1.LWhiteUpper;
                UpdateExtraAbsoluteLuminance();
                Plugin.CurrentInstance.Scene_Changed(SceneDO.Instance.GetScene());
            }
        }

        private void ultraTextEditor4_KeyDown(object sender, KeyEventArgs e) {
            // Pressing Enter runs the same code as leaving the editor, so the value applies at
            // once.
            if (e.KeyCode == Keys.Return) {
                ultraTextEditor4_AfterExitEditMode(sender, e);
            }
        }
        private void ultraTextEditor5_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                ultraTextEditor5_AfterExitEditMode(sender, e);
            }
        }
        private void ultraTextEditor6_AfterExitEditMode(object sender, EventArgs e) {
            ExposureTranslatorParams room = SceneDO.Instance.GetRoomProperties();
            if (room != null) {
                float f;
                if (float.TryParse(ultraTextEditor6.Text, out f)) {
                    // The typed number is a base-10 exponent: 2 gives L = 100 and -3 gives 0.001.
                    room.L = (float)Math.Pow(10, f);
                    UpdateExtraAbsoluteLuminance();
                    Plugin.CurrentInstance.Scene_Changed(SceneDO.Instance.GetScene());
                }
            }
        }
        private void ultraTextEditor7_AfterExitEditMode(object sender, EventArgs e) {
            ExposureTranslatorParams room = SceneDO.Instance.GetRoomProperties();
            if (room != null) {
                float f;
                if (float.TryParse(ultraTextEditor7.Text, out f)) {
                    // Same exponent rule as editor 6: typing 3 gives LWhiteUpper = 1000.
                    room.LWhiteUpper = (float)Math.Pow(10, f);
                    UpdateExtraAbsoluteLuminance();
                    Plugin.CurrentInstance.Scene_Changed(SceneDO.Instance.GetScene());
                }
            }
        }
        private void ultraTextEditor7_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                ultraTextEditor7_AfterExitEditMode(sender, e);
            }
        }
        private void ultraTextEditor6_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                ultraTextEditor6_AfterExitEditMode(sender, e);
            }
        }
        private void ultraRadioButton1_ValueChanged(object sender, EventArgs e) {
            bool physical = ultraRadioButton1.CheckedIndex == 0;
            // The luminance-range panel is enabled only for non-physical metering, and this runs
            // even while loading so the panel matches the loaded state.
            ultraPanel1.Enabled = !physical;
            if (!_initializing) {
                if (physical) {
                    Plugin.CurrentInstance.ChangeToPhysicalMetering(this._id);
                }
                else {
                    // The exposure value is trackBarEx3 divided by 10: the default 10 gives 1.0,
                    // and the maximum 50 gives 5.0.
                    Plugin.CurrentInstance.ChangeExposureValue(this._id, (float)(trackBarEx3.Value)/10.0f);
                }
                _physicalExposureMeteringCache = physical;
            }
        }
        private void ultraTextEditor8_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                ultraTextEditor8_AfterExitEditMode(sender, e);
            }
        }
        private void ultraTextEditor8_ValueChanged(object sender, EventArgs e) {

        }
        private void ultraTextEditor8_AfterExitEditMode(object sender, EventArgs e) {
            ExposureTranslatorParams room = SceneDO.Instance.GetRoomProperties();
            if (room != null) {
                int tempValue;
                // Removing "K" and the spaces around it lets "6500 K" and "6500K" both parse as
                // 6500; text that does not parse is ignored.
                if (int.TryParse(Regex.Replace(ultraTextEditor8.Text,@"\s*K\s*",""), out tempValue)) {
                    room.TemperatureKelvin = tempValue;
                    SetTemperature();
                    Plugin.CurrentInstance.Scene_Changed(SceneDO.Instance.GetScene());
                }

            }
        }
        private void temperatureBar1_Temperature_Changed(object sender, EventArgs e) {
            ExposureTranslatorParams room = SceneDO.Instance.GetRoomProperties();
            if (room != null) {
                // SetTemperature then writes the same Kelvin value back into the bar, the text
                // editor and the colour swatch.
                room.TemperatureKelvin = temperatureBar1.Temperature;
                SetTemperature();
                Plugin.CurrentInstance.Scene_Changed(SceneDO.Instance.GetScene());
            }
        }
        private void SetTemperature() {
            ExposureTranslatorParams room = SceneDO.Instance.GetRoomProperties();
            if (room != null) {
                ultraTextEditor8.Text = string.Format("{0} K", room.TemperatureKelvin);
                // The three entries are taken as red, green and blue for the swatch colour of
                // ultraPanel5.
                int[] tempRGB = ColorTemperature.ColorTemparature2RGB(room.TemperatureKelvin);
                ultraPanel5.Appearance.BackColor = Color.FromArgb(tempRGB[0], tempRGB[1], tempRGB[2]);
                temperatureBar1.Temperature = room.TemperatureKelvin;
            }
        }

        private void ultraTextEditor1_AfterExitEditMode(object sender, EventArgs e) {
            float v = 0;
            // Commas become dots before an invariant parse, so "2,5" and "2.5" both give 2.5; text
            // that fails to parse leaves v at 0.
            float.TryParse(this.ultraTextEditor1.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out v);
            
            float b = 1;
            if (this.ultraComboEditor1.SelectedItem != null) {
                if ((ToneMapping)ultraComboEditor1.SelectedItem.DataValue == ToneMapping.Gamma) {
                    // The bound matches trackBarEx1's Maximum: 4 (4000) for gamma and 1 (1000) for
                    // max white.
                    b = 4;
                }
            }
            // With gamma selected, typing 7 clamps to 4, and the track bar gets 4000.
            v = Math.Max(0, Math.Min(b, v));

            try {
                // try/finally resets the flag even if setting Value throws.
                _initializing = true;
                trackBarEx1.Value = (int)(v * 1000);
            }
            finally {
                _initializing = false;
            }
            // ChangeLWaFromTextField reads the raw text again and clamps it the same way, and the
            // refresh after it replaces the typed text with the stored value.
            ChangeLWaFromTextField();
            UpdateTextFieldsFromTrackBars();
        }

        private void ultraTextEditor2_AfterExitEditMode(object sender, EventArgs e) {
            float lwa = 0;
            float.TryParse(this.ultraTextEditor2.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out lwa);
            
            // Lwa is limited to 1..100000, which is log10 0..5 and so track bar 0..10000; 1000
            // gives 3/5×10000 = 6000.
            lwa = Math.Max(1, Math.Min(100000, lwa));
            try {
                _initializing = true;
                trackBarEx2.Value = (int)((Math.Log10(lwa) / 5) * 10000);
            }
            finally {
                _initializing = false;
            }
            ChangeLWaFromTextField();
            UpdateTextFieldsFromTrackBars();
        }

        private void ChangeLWaFromTextField() {
            // The room is only used to check that the node has a room ancestor; the values
            // themselves go through the plugin.
            int id = SceneDO.Instance.GetParentIdOfType(_id, NodeType.Room);
            Room room = SceneDO.Instance.GetRoom(id);
            if (room != null) {

                float lwa = 0;
                bool ok = float.TryParse(this.ultraTextEditor2.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out lwa);
                // Text that fails to parse leaves 0, which this clamp raises to 1.
                lwa = Math.Max(1, Math.Min(100000, lwa));

                float b = 0;
                ok = float.TryParse(this.ultraTextEditor1.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out b);
                float a = 1;
                if (this.ultraComboEditor1.SelectedItem != null) {
                    if ((ToneMapping)ultraComboEditor1.SelectedItem.DataValue == ToneMapping.Gamma) {
                        a = 4;
                    }
                }
                // The same bounds as ultraTextEditor1_AfterExitEditMode: 0..4 for gamma, 0..1
                // otherwise.
                b = Math.Max(0, Math.Min(a, b));

                if (this.ultraComboEditor1.SelectedItem != null) {
                    Plugin.CurrentInstance.ChangeTonemapping(_id, (ToneMapping)ultraComboEditor1.SelectedItem.DataValue, b, lwa);
                }
            }
        }

        public void TranslateGUI() {
            // Items 0 and 1 are the options with DataValue true and false, the order that
            // ultraRadioButton1_ValueChanged relies on.
            this.ultraRadioButton1.Items[0].DisplayText = Localizer._("SelbeZo::UI::MappingProperties::CompliatWithCommission");
            this.ultraRadioButton1.Items[1].DisplayText = Localizer._("SelbeZo::UI::MappingProperties::NotCompliantWithCommission");
            // Labels 5 and 6 share one localization key; they sit in the two luminance sections.
            this.ultraLabel5.Text = Localizer._("SelbeZo::UI::MappingProperties::LengthDesc");
            this.ultraLabel6.Text = Localizer._("SelbeZo::UI::MappingProperties::LengthDesc");
            this.ultraLabel7.Text = Localizer._("MaterialEditing::Editor::LuminanceTone");
            this.ultraLabel8.Text = Localizer._("MaterialEditing::Editor::ColorTemperature");
            this.ultraLabel12.Text = Localizer._("SelbeZo::UI::MappingProperties::TelecineGamma");
        }
    }
}
