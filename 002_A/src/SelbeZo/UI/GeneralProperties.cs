/*
 * Shows and edits the general properties of whichever project node is selected. InitializeControl
 * stores the node type, id and secondary id, then shows or hides each panel and fills its editors
 * from VividModel.Project. Every later handler reads those three fields to find the model object
 * to change. User edits go back through Project methods when an editor loses focus or its value
 * changes. Project events subscribed in OnLoad push changes the other way, and most of those
 * handlers first check that the event's node id matches the displayed node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinScrollBar;
using SelbeZo.Controls;
using SelbeZo.Data;
using SelbeZo.Documents;
using Weekday = A.CM;
using Scene = A.UC;
using KnowledgeLevel = A.KL;
using ElementEventArgs = A.CS;
using DaylightElementEventArgs = A.IS;
using CalculationPlane = A.LS;
using MultipleScrollBarController = A.PM;
using IESImportEventArgs = A.CS;

namespace SelbeZo.UI
{
	/// <summary>
	/// Shows and edits the general properties of the selected project node.
	/// </summary>
	public class GeneralProperties : UserControl, IMultiLanguageControl
	{
		#region Controls

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;
		private UltraLabel _lScrollBarCorner;
		private UltraScrollBar _horScrollBar;
		private UltraScrollBar _verScrollBar;
		private Panel p_MainContent;
		private Panel p_Simulation;
		private UltraLabel m_mnuexpandsimulation;
		private UltraButton m_BtnExpandSimulation;
		private Panel p_Button;
		private UltraButton m_BtnProjectFee;
		private UltraButton m_BtnReimport;
		private Panel p_CalcOptions;
		private UltraCheckEditor m_CheckIndicatorPlaneVisibility;
		private UltraLabel m_LblIndicatorPlaneVisibility;
		private UltraLabel m_LblIndicatorPlaneHeight;
		private UltraNumericEditor m_NumIndicatorPlaneHeight;
		private Panel p_DaylightElement;
		private UltraLabel m_LblTimeOfDay;
		private TimeSpanPicker24h m_TimeOfDay;
		private UltraLabel m_LblTimeOfDayUnit;
		private Panel p_Luminaire;
		private UltraCheckEditor chkOverrideIES;
		private UltraLabel m_LblIlluminance;
		private UltraLabel m_LblIlluminanceUnit;
		private UltraNumericEditor m_NumLuminousFlux;
		private UltraNumericEditor m_NumIlluminance;
		private UltraLabel m_IES_Title;
		private UltraLabel m_LblLuminousFlux;
		private UltraLabel m_LblOverrideIES;
		private UltraLabel m_LblLuminousFluxUnit;
		private UltraLabel m_LblLuminaireInfo;
		private Panel p_IES;
		private UltraLabel m_IES_File;
		private UltraLabel m_LblIESFile;
		private Panel p_RoomOptions;
		private Panel p_Timeline;
		private UltraDateTimeEditor m_DTDate;
		private UltraLabel m_LblDate;
		private Panel p_General;
		private UltraTextEditor m_Text_Description;
		private UltraLabel m_LblDescription;
		private UltraTextEditor m_Text_Name;
		private UltraLabel m_LblName;
		private UltraLabel m_LblTimezone;
		private UltraLabel m_LblLightingValueEntry;
		private Panel p_Illuminance;
		private UltraComboEditor m_ComboTimezone;
		private UltraComboEditor comboLightingValueEntry;
		private UltraCheckEditor chkShowArtificialLighting;
		private TimeAndDaysDefinitions p_TimeAndDaysDefinition;
		private Panel p_LightingValueEntry;
		private Panel p_Timezone;

		#endregion

		#region Private variables

		/// <summary>
		/// Kind of node on display. InitializeControl sets it together with _vNodeID and
		/// _vNodeSecondaryID before anything reads them. DeactivateViewer resets it to None, and
		/// then no branch of InitializeName or InitializeDescription matches.
		/// </summary>
		private VirtualNodeType _vNodeType;
		private int _vNodeID;
		/// <summary>
		/// Used only to identify daylight elements. These are looked up by the pair (secondary id,
		/// node id) in GetDaylightElement, ChangeDynamicObjectStartTime and
		/// project_DaylightElementChanged.
		/// </summary>
		private int _vNodeSecondaryID;
		/// <summary>
		/// Scrolls p_MainContent with the two scroll bars and the corner label. InitializeControl
		/// moves it back to the top for each newly shown node.
		/// </summary>
		private MultipleScrollBarController _ctrlScrollBars;

		#endregion

		#region Constructors

		public GeneralProperties()
		{
			InitializeComponent();

			// Created only after InitializeComponent, because the panel and scroll bars it
			// receives exist only from then on.
			_ctrlScrollBars = new MultipleScrollBarController( this, p_MainContent, _horScrollBar, _verScrollBar, _lScrollBarCorner );
			_ctrlScrollBars.ControlMinimumWidth = 260;

			// Both panels stay hidden from here on, because nothing in this class sets them
			// visible again. Initialize_TimeZone still fills the hidden time zone combo.
			p_Timezone.Visible = false;
			p_LightingValueEntry.Visible = false;
			// Moves the timeline definition up by the hidden panel's height so no gap is left
			// above it. For example, a 30-pixel entry panel and a definition top of 40 give a new
			// top of 10.
			p_TimeAndDaysDefinition.Top -= p_LightingValueEntry.Height;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer

		/// <summary>
		/// Builds every child control, applies the localized layout and images from the resource
		/// file, and wires the value-change and Leave handlers below. It also sets the editor
		/// limits the handlers depend on. Indicator plane height is 1–100 and may be empty.
		/// Illuminance (0–9999999) and luminous flux (0–99999.9) are read-only doubles. The name
		/// allows 100 characters and the description 255.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( GeneralProperties ) );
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
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.m_CheckIndicatorPlaneVisibility = new UltraCheckEditor();
			this.chkShowArtificialLighting = new UltraCheckEditor();
			this._lScrollBarCorner = new UltraLabel();
			this._horScrollBar = new UltraScrollBar();
			this._verScrollBar = new UltraScrollBar();
			this.p_MainContent = new Panel();
			this.p_Simulation = new Panel();
			this.m_mnuexpandsimulation = new UltraLabel();
			this.m_BtnExpandSimulation = new UltraButton();
			this.p_Button = new Panel();
			this.m_BtnProjectFee = new UltraButton();
			this.m_BtnReimport = new UltraButton();
			this.p_CalcOptions = new Panel();
			this.m_LblIndicatorPlaneVisibility = new UltraLabel();
			this.m_LblIndicatorPlaneHeight = new UltraLabel();
			this.m_NumIndicatorPlaneHeight = new UltraNumericEditor();
			this.p_DaylightElement = new Panel();
			this.m_LblTimeOfDay = new UltraLabel();
			this.m_LblTimeOfDayUnit = new UltraLabel();
			this.p_Illuminance = new Panel();
			this.m_LblLuminousFluxUnit = new UltraLabel();
			this.m_LblIlluminance = new UltraLabel();
			this.m_LblLuminousFlux = new UltraLabel();
			this.m_LblIlluminanceUnit = new UltraLabel();
			this.m_NumIlluminance = new UltraNumericEditor();
			this.m_NumLuminousFlux = new UltraNumericEditor();
			this.p_Luminaire = new Panel();
			this.chkOverrideIES = new UltraCheckEditor();
			this.m_IES_Title = new UltraLabel();
			this.m_LblOverrideIES = new UltraLabel();
			this.m_LblLuminaireInfo = new UltraLabel();
			this.p_IES = new Panel();
			this.m_IES_File = new UltraLabel();
			this.m_LblIESFile = new UltraLabel();
			this.p_RoomOptions = new Panel();
			this.comboLightingValueEntry = new UltraComboEditor();
			this.m_LblLightingValueEntry = new UltraLabel();
			this.p_Timeline = new Panel();
			this.m_ComboTimezone = new UltraComboEditor();
			this.m_DTDate = new UltraDateTimeEditor();
			this.m_LblDate = new UltraLabel();
			this.m_LblTimezone = new UltraLabel();
			this.p_General = new Panel();
			this.m_Text_Description = new UltraTextEditor();
			this.m_LblDescription = new UltraLabel();
			this.m_Text_Name = new UltraTextEditor();
			this.m_LblName = new UltraLabel();
			this.p_LightingValueEntry = new Panel();
			this.p_Timezone = new Panel();
			this.m_TimeOfDay = new TimeSpanPicker24h();
			this.p_TimeAndDaysDefinition = new TimeAndDaysDefinitions();
			this.p_MainContent.SuspendLayout();
			this.p_Simulation.SuspendLayout();
			this.p_Button.SuspendLayout();
			this.p_CalcOptions.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.m_NumIndicatorPlaneHeight ) ).BeginInit();
			this.p_DaylightElement.SuspendLayout();
			this.p_Illuminance.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.m_NumIlluminance ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.m_NumLuminousFlux ) ).BeginInit();
			this.p_Luminaire.SuspendLayout();
			this.p_IES.SuspendLayout();
			this.p_RoomOptions.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.comboLightingValueEntry ) ).BeginInit();
			this.p_Timeline.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.m_ComboTimezone ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.m_DTDate ) ).BeginInit();
			this.p_General.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.m_Text_Description ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.m_Text_Name ) ).BeginInit();
			this.p_LightingValueEntry.SuspendLayout();
			this.p_Timezone.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_CheckIndicatorPlaneVisibility
			// 
			appearance1.Image = resources.GetObject( "appearance1.Image" );
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Right;
			appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.m_CheckIndicatorPlaneVisibility.Appearance = appearance1;
			this.m_CheckIndicatorPlaneVisibility.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			appearance2.Image = resources.GetObject( "appearance2.Image" );
			this.m_CheckIndicatorPlaneVisibility.CheckedAppearance = appearance2;
			resources.ApplyResources( this.m_CheckIndicatorPlaneVisibility, "m_CheckIndicatorPlaneVisibility" );
			this.m_CheckIndicatorPlaneVisibility.Name = "m_CheckIndicatorPlaneVisibility";
			this.m_CheckIndicatorPlaneVisibility.Style = Infragistics.Win.EditCheckStyle.Custom;
			this.toolTip.SetToolTip( this.m_CheckIndicatorPlaneVisibility, resources.GetString( "m_CheckIndicatorPlaneVisibility.ToolTip" ) );
			this.m_CheckIndicatorPlaneVisibility.UseAppStyling = false;
			this.m_CheckIndicatorPlaneVisibility.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.m_CheckIndicatorPlaneVisibility.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_CheckIndicatorPlaneVisibility.CheckStateChanged += new System.EventHandler( this.ShowIndicatorPlaneHandler );
			// 
			// chkShowArtificialLighting
			// 
			appearance3.Image = Properties.Resources.CheckBoxUnchecked;
			appearance3.ImageHAlign = Infragistics.Win.HAlign.Right;
			appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.chkShowArtificialLighting.Appearance = appearance3;
			this.chkShowArtificialLighting.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			appearance4.Image = resources.GetObject( "appearance4.Image" );
			this.chkShowArtificialLighting.CheckedAppearance = appearance4;
			resources.ApplyResources( this.chkShowArtificialLighting, "chkShowArtificialLighting" );
			this.chkShowArtificialLighting.Name = "chkShowArtificialLighting";
			this.chkShowArtificialLighting.Style = Infragistics.Win.EditCheckStyle.Custom;
			this.toolTip.SetToolTip( this.chkShowArtificialLighting, resources.GetString( "chkShowArtificialLighting.ToolTip" ) );
			this.chkShowArtificialLighting.CheckedChanged += new System.EventHandler( this.ShowArtificialLightinHandler );
			// 
			// _lScrollBarCorner
			// 
			resources.ApplyResources( this._lScrollBarCorner, "_lScrollBarCorner" );
			this._lScrollBarCorner.Name = "_lScrollBarCorner";
			// 
			// _horScrollBar
			// 
			resources.ApplyResources( this._horScrollBar, "_horScrollBar" );
			this._horScrollBar.Name = "_horScrollBar";
			this._horScrollBar.NonAutoSize = new System.Drawing.Size( 80, 16 );
			// 
			// _verScrollBar
			// 
			resources.ApplyResources( this._verScrollBar, "_verScrollBar" );
			this._verScrollBar.Name = "_verScrollBar";
			this._verScrollBar.NonAutoSize = new System.Drawing.Size( 80, 16 );
			// 
			// p_MainContent
			// 
			resources.ApplyResources( this.p_MainContent, "p_MainContent" );
			this.p_MainContent.Controls.Add( this.p_Simulation );
			this.p_MainContent.Controls.Add( this.p_Button );
			this.p_MainContent.Controls.Add( this.p_CalcOptions );
			this.p_MainContent.Controls.Add( this.p_DaylightElement );
			this.p_MainContent.Controls.Add( this.p_Illuminance );
			this.p_MainContent.Controls.Add( this.p_Luminaire );
			this.p_MainContent.Controls.Add( this.p_IES );
			this.p_MainContent.Controls.Add( this.p_RoomOptions );
			this.p_MainContent.Controls.Add( this.p_Timeline );
			this.p_MainContent.Controls.Add( this.p_General );
			this.p_MainContent.Name = "p_MainContent";
			// 
			// p_Simulation
			// 
			this.p_Simulation.Controls.Add( this.m_mnuexpandsimulation );
			this.p_Simulation.Controls.Add( this.m_BtnExpandSimulation );
			resources.ApplyResources( this.p_Simulation, "p_Simulation" );
			this.p_Simulation.Name = "p_Simulation";
			// 
			// m_mnuexpandsimulation
			// 
			resources.ApplyResources( this.m_mnuexpandsimulation, "m_mnuexpandsimulation" );
			this.m_mnuexpandsimulation.Name = "m_mnuexpandsimulation";
			// 
			// m_BtnExpandSimulation
			// 
			appearance5.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance5.ImageBackground = Properties.Resources.ButtonBackground;
			appearance5.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins( 5, 5, 5, 5 );
			appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.m_BtnExpandSimulation.Appearance = appearance5;
			resources.ApplyResources( this.m_BtnExpandSimulation, "m_BtnExpandSimulation" );
			appearance6.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance6.ImageBackground = Properties.Resources.ButtonBackgroundHot;
			appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.m_BtnExpandSimulation.HotTrackAppearance = appearance6;
			this.m_BtnExpandSimulation.Name = "m_BtnExpandSimulation";
			this.m_BtnExpandSimulation.Padding = new System.Drawing.Size( 5, 0 );
			appearance7.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance7.ImageBackground = Properties.Resources.ButtonBackgroundHot;
			appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.m_BtnExpandSimulation.PressedAppearance = appearance7;
			this.m_BtnExpandSimulation.ShowFocusRect = false;
			this.m_BtnExpandSimulation.ShowOutline = false;
			this.m_BtnExpandSimulation.UseAppStyling = false;
			this.m_BtnExpandSimulation.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.m_BtnExpandSimulation.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_BtnExpandSimulation.Click += new System.EventHandler( this.ShowAdvancedSimulationSettingsHandler );
			// 
			// p_Button
			// 
			this.p_Button.Controls.Add( this.m_BtnProjectFee );
			this.p_Button.Controls.Add( this.m_BtnReimport );
			resources.ApplyResources( this.p_Button, "p_Button" );
			this.p_Button.Name = "p_Button";
			// 
			// m_BtnProjectFee
			// 
			appearance8.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance8.ImageBackground = ( ( System.Drawing.Image )( resources.GetObject( "appearance8.ImageBackground" ) ) );
			appearance8.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins( 5, 5, 5, 5 );
			appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.m_BtnProjectFee.Appearance = appearance8;
			resources.ApplyResources( this.m_BtnProjectFee, "m_BtnProjectFee" );
			appearance9.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance9.ImageBackground = ( ( System.Drawing.Image )( resources.GetObject( "appearance9.ImageBackground" ) ) );
			appearance9.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.m_BtnProjectFee.HotTrackAppearance = appearance9;
			this.m_BtnProjectFee.Name = "m_BtnProjectFee";
			this.m_BtnProjectFee.Padding = new System.Drawing.Size( 5, 0 );
			appearance10.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance10.ImageBackground = ( ( System.Drawing.Image )( resources.GetObject( "appearance10.ImageBackground" ) ) );
			appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.m_BtnProjectFee.PressedAppearance = appearance10;
			this.m_BtnProjectFee.ShowFocusRect = false;
			this.m_BtnProjectFee.ShowOutline = false;
			this.m_BtnProjectFee.UseAppStyling = false;
			this.m_BtnProjectFee.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.m_BtnProjectFee.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_BtnProjectFee.Click += new System.EventHandler( this.RetrieveActivationFeeButtonHandler );
			// 
			// m_BtnReimport
			// 
			appearance11.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance11.ImageBackground = ( ( System.Drawing.Image )( resources.GetObject( "appearance11.ImageBackground" ) ) );
			appearance11.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins( 5, 5, 5, 5 );
			appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.m_BtnReimport.Appearance = appearance11;
			resources.ApplyResources( this.m_BtnReimport, "m_BtnReimport" );
			appearance12.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance12.ImageBackground = ( ( System.Drawing.Image )( resources.GetObject( "appearance12.ImageBackground" ) ) );
			appearance12.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.m_BtnReimport.HotTrackAppearance = appearance12;
			this.m_BtnReimport.Name = "m_BtnReimport";
			this.m_BtnReimport.Padding = new System.Drawing.Size( 5, 0 );
			appearance13.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance13.ImageBackground = ( ( System.Drawing.Image )( resources.GetObject( "appearance13.ImageBackground" ) ) );
			appearance13.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.m_BtnReimport.PressedAppearance = appearance13;
			this.m_BtnReimport.ShowFocusRect = false;
			this.m_BtnReimport.ShowOutline = false;
			this.m_BtnReimport.UseAppStyling = false;
			this.m_BtnReimport.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.m_BtnReimport.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_BtnReimport.Click += new System.EventHandler( this.StartComputationButtonHandler );
			// 
			// p_CalcOptions
			// 
			this.p_CalcOptions.Controls.Add( this.m_CheckIndicatorPlaneVisibility );
			this.p_CalcOptions.Controls.Add( this.m_LblIndicatorPlaneVisibility );
			this.p_CalcOptions.Controls.Add( this.m_LblIndicatorPlaneHeight );
			this.p_CalcOptions.Controls.Add( this.m_NumIndicatorPlaneHeight );
			resources.ApplyResources( this.p_CalcOptions, "p_CalcOptions" );
			this.p_CalcOptions.Name = "p_CalcOptions";
			// 
			// m_LblIndicatorPlaneVisibility
			// 
			resources.ApplyResources( this.m_LblIndicatorPlaneVisibility, "m_LblIndicatorPlaneVisibility" );
			this.m_LblIndicatorPlaneVisibility.Name = "m_LblIndicatorPlaneVisibility";
			// 
			// m_LblIndicatorPlaneHeight
			// 
			resources.ApplyResources( this.m_LblIndicatorPlaneHeight, "m_LblIndicatorPlaneHeight" );
			this.m_LblIndicatorPlaneHeight.Name = "m_LblIndicatorPlaneHeight";
			// 
			// m_NumIndicatorPlaneHeight
			// 
			appearance14.BackColorDisabled = System.Drawing.Color.LightGray;
			appearance14.BorderColor = System.Drawing.Color.Gray;
			this.m_NumIndicatorPlaneHeight.Appearance = appearance14;
			this.m_NumIndicatorPlaneHeight.FormatString = "";
			resources.ApplyResources( this.m_NumIndicatorPlaneHeight, "m_NumIndicatorPlaneHeight" );
			this.m_NumIndicatorPlaneHeight.MaskInput = "";
			this.m_NumIndicatorPlaneHeight.MaxValue = 100;
			this.m_NumIndicatorPlaneHeight.MinValue = 1;
			this.m_NumIndicatorPlaneHeight.Name = "m_NumIndicatorPlaneHeight";
			this.m_NumIndicatorPlaneHeight.Nullable = true;
			this.m_NumIndicatorPlaneHeight.PromptChar = ' ';
			this.m_NumIndicatorPlaneHeight.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.m_NumIndicatorPlaneHeight.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_NumIndicatorPlaneHeight.Leave += new System.EventHandler( this.Initialize_IlluminanceLeave );
			// 
			// p_DaylightElement
			// 
			this.p_DaylightElement.Controls.Add( this.m_LblTimeOfDay );
			this.p_DaylightElement.Controls.Add( this.m_TimeOfDay );
			this.p_DaylightElement.Controls.Add( this.m_LblTimeOfDayUnit );
			resources.ApplyResources( this.p_DaylightElement, "p_DaylightElement" );
			this.p_DaylightElement.Name = "p_DaylightElement";
			// 
			// m_LblTimeOfDay
			// 
			resources.ApplyResources( this.m_LblTimeOfDay, "m_LblTimeOfDay" );
			this.m_LblTimeOfDay.Name = "m_LblTimeOfDay";
			// 
			// m_LblTimeOfDayUnit
			// 
			resources.ApplyResources( this.m_LblTimeOfDayUnit, "m_LblTimeOfDayUnit" );
			this.m_LblTimeOfDayUnit.Name = "m_LblTimeOfDayUnit";
			// 
			// p_Illuminance
			// 
			this.p_Illuminance.Controls.Add( this.m_LblLuminousFluxUnit );
			this.p_Illuminance.Controls.Add( this.m_LblIlluminance );
			this.p_Illuminance.Controls.Add( this.m_LblLuminousFlux );
			this.p_Illuminance.Controls.Add( this.m_LblIlluminanceUnit );
			this.p_Illuminance.Controls.Add( this.m_NumIlluminance );
			this.p_Illuminance.Controls.Add( this.m_NumLuminousFlux );
			resources.ApplyResources( this.p_Illuminance, "p_Illuminance" );
			this.p_Illuminance.Name = "p_Illuminance";
			// 
			// m_LblLuminousFluxUnit
			// 
			resources.ApplyResources( this.m_LblLuminousFluxUnit, "m_LblLuminousFluxUnit" );
			this.m_LblLuminousFluxUnit.Name = "m_LblLuminousFluxUnit";
			// 
			// m_LblIlluminance
			// 
			resources.ApplyResources( this.m_LblIlluminance, "m_LblIlluminance" );
			this.m_LblIlluminance.Name = "m_LblIlluminance";
			// 
			// m_LblLuminousFlux
			// 
			resources.ApplyResources( this.m_LblLuminousFlux, "m_LblLuminousFlux" );
			this.m_LblLuminousFlux.Name = "m_LblLuminousFlux";
			// 
			// m_LblIlluminanceUnit
			// 
			resources.ApplyResources( this.m_LblIlluminanceUnit, "m_LblIlluminanceUnit" );
			this.m_LblIlluminanceUnit.Name = "m_LblIlluminanceUnit";
			// 
			// m_NumIlluminance
			// 
			appearance15.BackColorDisabled = System.Drawing.Color.LightGray;
			appearance15.BorderColor = System.Drawing.Color.Gray;
			this.m_NumIlluminance.Appearance = appearance15;
			resources.ApplyResources( this.m_NumIlluminance, "m_NumIlluminance" );
			this.m_NumIlluminance.FormatString = "";
			this.m_NumIlluminance.MaskInput = "";
			this.m_NumIlluminance.MaxValue = 9999999.0;
			this.m_NumIlluminance.MinValue = 0;
			this.m_NumIlluminance.Name = "m_NumIlluminance";
			this.m_NumIlluminance.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.m_NumIlluminance.PromptChar = ' ';
			this.m_NumIlluminance.ReadOnly = true;
			this.m_NumIlluminance.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.m_NumIlluminance.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// m_NumLuminousFlux
			// 
			appearance16.BackColorDisabled = System.Drawing.Color.LightGray;
			appearance16.BorderColor = System.Drawing.Color.Gray;
			this.m_NumLuminousFlux.Appearance = appearance16;
			resources.ApplyResources( this.m_NumLuminousFlux, "m_NumLuminousFlux" );
			this.m_NumLuminousFlux.FormatString = "";
			this.m_NumLuminousFlux.MaskInput = "";
			this.m_NumLuminousFlux.MaxValue = 99999.9;
			this.m_NumLuminousFlux.MinValue = 0;
			this.m_NumLuminousFlux.Name = "m_NumLuminousFlux";
			this.m_NumLuminousFlux.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.m_NumLuminousFlux.PromptChar = ' ';
			this.m_NumLuminousFlux.ReadOnly = true;
			this.m_NumLuminousFlux.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.m_NumLuminousFlux.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// p_Luminaire
			// 
			this.p_Luminaire.Controls.Add( this.chkOverrideIES );
			this.p_Luminaire.Controls.Add( this.m_IES_Title );
			this.p_Luminaire.Controls.Add( this.m_LblOverrideIES );
			this.p_Luminaire.Controls.Add( this.m_LblLuminaireInfo );
			resources.ApplyResources( this.p_Luminaire, "p_Luminaire" );
			this.p_Luminaire.Name = "p_Luminaire";
			// 
			// chkOverrideIES
			// 
			appearance17.Image = Properties.Resources.CheckBoxUnchecked;
			this.chkOverrideIES.Appearance = appearance17;
			appearance18.Image = resources.GetObject( "appearance18.Image" );
			this.chkOverrideIES.CheckedAppearance = appearance18;
			resources.ApplyResources( this.chkOverrideIES, "chkOverrideIES" );
			this.chkOverrideIES.Name = "chkOverrideIES";
			this.chkOverrideIES.Style = Infragistics.Win.EditCheckStyle.Custom;
			// 
			// m_IES_Title
			// 
			resources.ApplyResources( this.m_IES_Title, "m_IES_Title" );
			this.m_IES_Title.Name = "m_IES_Title";
			// 
			// m_LblOverrideIES
			// 
			resources.ApplyResources( this.m_LblOverrideIES, "m_LblOverrideIES" );
			this.m_LblOverrideIES.Name = "m_LblOverrideIES";
			// 
			// m_LblLuminaireInfo
			// 
			resources.ApplyResources( this.m_LblLuminaireInfo, "m_LblLuminaireInfo" );
			this.m_LblLuminaireInfo.Name = "m_LblLuminaireInfo";
			// 
			// p_IES
			// 
			this.p_IES.Controls.Add( this.m_IES_File );
			this.p_IES.Controls.Add( this.m_LblIESFile );
			resources.ApplyResources( this.p_IES, "p_IES" );
			this.p_IES.Name = "p_IES";
			// 
			// m_IES_File
			// 
			resources.ApplyResources( this.m_IES_File, "m_IES_File" );
			this.m_IES_File.Name = "m_IES_File";
			// 
			// m_LblIESFile
			// 
			resources.ApplyResources( this.m_LblIESFile, "m_LblIESFile" );
			this.m_LblIESFile.Name = "m_LblIESFile";
			// 
			// p_RoomOptions
			// 
			this.p_RoomOptions.Controls.Add( this.p_LightingValueEntry );
			this.p_RoomOptions.Controls.Add( this.p_TimeAndDaysDefinition );
			this.p_RoomOptions.Controls.Add( this.chkShowArtificialLighting );
			resources.ApplyResources( this.p_RoomOptions, "p_RoomOptions" );
			this.p_RoomOptions.Name = "p_RoomOptions";
			// 
			// comboLightingValueEntry
			// 
			resources.ApplyResources( this.comboLightingValueEntry, "comboLightingValueEntry" );
			appearance19.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance19.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance19.ImageAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance19.ImageBackground = ( ( System.Drawing.Image )( resources.GetObject( "appearance19.ImageBackground" ) ) );
			this.comboLightingValueEntry.ButtonAppearance = appearance19;
			this.comboLightingValueEntry.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.comboLightingValueEntry.MaxDropDownItems = 15;
			this.comboLightingValueEntry.Name = "comboLightingValueEntry";
			this.comboLightingValueEntry.UseAppStyling = false;
			this.comboLightingValueEntry.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.comboLightingValueEntry.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.comboLightingValueEntry.ValueChanged += new System.EventHandler( this.LightingValueEntryChanged );
			// 
			// m_LblLightingValueEntry
			// 
			resources.ApplyResources( this.m_LblLightingValueEntry, "m_LblLightingValueEntry" );
			this.m_LblLightingValueEntry.Name = "m_LblLightingValueEntry";
			// 
			// p_Timeline
			// 
			this.p_Timeline.Controls.Add( this.p_Timezone );
			this.p_Timeline.Controls.Add( this.m_DTDate );
			this.p_Timeline.Controls.Add( this.m_LblDate );
			resources.ApplyResources( this.p_Timeline, "p_Timeline" );
			this.p_Timeline.Name = "p_Timeline";
			// 
			// m_ComboTimezone
			// 
			resources.ApplyResources( this.m_ComboTimezone, "m_ComboTimezone" );
			appearance20.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance20.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance20.ImageAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance20.ImageBackground = ( ( System.Drawing.Image )( resources.GetObject( "appearance20.ImageBackground" ) ) );
			this.m_ComboTimezone.ButtonAppearance = appearance20;
			this.m_ComboTimezone.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.m_ComboTimezone.Name = "m_ComboTimezone";
			this.m_ComboTimezone.UseAppStyling = false;
			this.m_ComboTimezone.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.m_ComboTimezone.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_ComboTimezone.ValueChanged += new System.EventHandler( this.TimeZoneChanged );
			// 
			// m_DTDate
			// 
			resources.ApplyResources( this.m_DTDate, "m_DTDate" );
			appearance21.BackColorDisabled = System.Drawing.Color.LightGray;
			appearance21.BorderColor = System.Drawing.Color.Gray;
			this.m_DTDate.Appearance = appearance21;
			appearance22.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance22.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance22.ImageBackground = Properties.Resources.DropDownButton;
			this.m_DTDate.ButtonAppearance = appearance22;
			this.m_DTDate.DateTime = new System.DateTime( 2009, 1, 27, 0, 0, 0, 0 );
			this.m_DTDate.MaskInput = "";
			this.m_DTDate.Name = "m_DTDate";
			this.m_DTDate.PromptChar = ' ';
			this.m_DTDate.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextSection;
			this.m_DTDate.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.m_DTDate.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_DTDate.Value = new System.DateTime( 2009, 1, 27, 0, 0, 0, 0 );
			this.m_DTDate.ValueChanged += new System.EventHandler( this.DateTimeChanged );
			// 
			// m_LblDate
			// 
			resources.ApplyResources( this.m_LblDate, "m_LblDate" );
			this.m_LblDate.Name = "m_LblDate";
			// 
			// m_LblTimezone
			// 
			resources.ApplyResources( this.m_LblTimezone, "m_LblTimezone" );
			this.m_LblTimezone.Name = "m_LblTimezone";
			// 
			// p_General
			// 
			this.p_General.Controls.Add( this.m_Text_Description );
			this.p_General.Controls.Add( this.m_LblDescription );
			this.p_General.Controls.Add( this.m_Text_Name );
			this.p_General.Controls.Add( this.m_LblName );
			resources.ApplyResources( this.p_General, "p_General" );
			this.p_General.Name = "p_General";
			// 
			// m_Text_Description
			// 
			this.m_Text_Description.AcceptsReturn = true;
			this.m_Text_Description.AlwaysInEditMode = true;
			resources.ApplyResources( this.m_Text_Description, "m_Text_Description" );
			appearance23.BackColorDisabled = System.Drawing.Color.LightGray;
			appearance23.BorderColor = System.Drawing.Color.Gray;
			this.m_Text_Description.Appearance = appearance23;
			this.m_Text_Description.MaxLength = 255;
			this.m_Text_Description.Name = "m_Text_Description";
			this.m_Text_Description.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.m_Text_Description.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_Text_Description.Leave += new System.EventHandler( this.textDescription_Leave );
			// 
			// m_LblDescription
			// 
			resources.ApplyResources( this.m_LblDescription, "m_LblDescription" );
			this.m_LblDescription.Name = "m_LblDescription";
			// 
			// m_Text_Name
			// 
			resources.ApplyResources( this.m_Text_Name, "m_Text_Name" );
			appearance24.BackColorDisabled = System.Drawing.Color.LightGray;
			appearance24.BorderColor = System.Drawing.Color.Gray;
			this.m_Text_Name.Appearance = appearance24;
			this.m_Text_Name.MaxLength = 100;
			this.m_Text_Name.Name = "m_Text_Name";
			this.m_Text_Name.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.m_Text_Name.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_Text_Name.Leave += new System.EventHandler( this.textTitle_Leave );
			// 
			// m_LblName
			// 
			resources.ApplyResources( this.m_LblName, "m_LblName" );
			this.m_LblName.Name = "m_LblName";
			// 
			// p_LightingValueEntry
			// 
			resources.ApplyResources( this.p_LightingValueEntry, "p_LightingValueEntry" );
			this.p_LightingValueEntry.Controls.Add( this.m_LblLightingValueEntry );
			this.p_LightingValueEntry.Controls.Add( this.comboLightingValueEntry );
			this.p_LightingValueEntry.Name = "p_LightingValueEntry";
			// 
			// p_Timezone
			// 
			resources.ApplyResources( this.p_Timezone, "p_Timezone" );
			this.p_Timezone.Controls.Add( this.m_LblTimezone );
			this.p_Timezone.Controls.Add( this.m_ComboTimezone );
			this.p_Timezone.Name = "p_Timezone";
			// 
			// m_TimeOfDay
			// 
			appearance25.BackColorDisabled = System.Drawing.Color.LightGray;
			appearance25.BorderColor = System.Drawing.Color.Gray;
			this.m_TimeOfDay.Appearance = appearance25;
			this.m_TimeOfDay.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
			this.m_TimeOfDay.InputMask = "";
			resources.ApplyResources( this.m_TimeOfDay, "m_TimeOfDay" );
			// MaxTimeSpan keeps its default: the designer's text is empty.
			this.m_TimeOfDay.MinTimeSpan = System.TimeSpan.Parse( "00:00:00" );
			this.m_TimeOfDay.Name = "m_TimeOfDay";
			this.m_TimeOfDay.AllowNull = true;
			this.m_TimeOfDay.PromptChar = ' ';
			this.m_TimeOfDay.Format = TimeSpanPicker24h.FormatType.HoursMinutes;
			this.m_TimeOfDay.TimeSpan = System.TimeSpan.Parse( "00:00:00" );
			this.m_TimeOfDay.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.m_TimeOfDay.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_TimeOfDay.Leave += new System.EventHandler( this.Timeinput_Leave );
			// 
			// p_TimeAndDaysDefinition
			// 
			resources.ApplyResources( this.p_TimeAndDaysDefinition, "p_TimeAndDaysDefinition" );
			this.p_TimeAndDaysDefinition.Mode = TimeAndDaysDefinitions.DisplayMode.Full;
			this.p_TimeAndDaysDefinition.TimelineDuration = System.TimeSpan.Parse( "00:00:00" );
			this.p_TimeAndDaysDefinition.Name = "p_TimeAndDaysDefinition";
			this.p_TimeAndDaysDefinition.TimelineDefinition = SelbeZo.Data.TimelineDefinition.Duration;
			this.p_TimeAndDaysDefinition.TimelineStartDay = Weekday.Monday;
			this.p_TimeAndDaysDefinition.TimelineStartTime = System.TimeSpan.Parse( "00:00:00" );
			this.p_TimeAndDaysDefinition.TimelineEndTime = System.TimeSpan.Parse( "00:00:00" );
			this.p_TimeAndDaysDefinition.TimelineStartTimeChanged += new System.EventHandler( this.TimelineStartTimeChanged );
			this.p_TimeAndDaysDefinition.TimelineStartDayChanged += new System.EventHandler( this.TimelineStartDayChanged );
			this.p_TimeAndDaysDefinition.TimelineDurationChanged += new System.EventHandler( this.TimelineDurationChanged );
			this.p_TimeAndDaysDefinition.Resize += new System.EventHandler( this.TimeAndDaysDefinition_Resize );
			this.p_TimeAndDaysDefinition.TimelineDefinitionChanged += new System.EventHandler( this.TimelineDefinitionChanged );
			this.p_TimeAndDaysDefinition.TimelineEndTimeChanged += new System.EventHandler( this.TimelineEndTimeChanged );
			// 
			// GeneralProperties
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.p_MainContent );
			this.Controls.Add( this._verScrollBar );
			this.Controls.Add( this._horScrollBar );
			this.Controls.Add( this._lScrollBarCorner );
			this.Name = "GeneralProperties";
			this.p_MainContent.ResumeLayout( false );
			this.p_Simulation.ResumeLayout( false );
			this.p_Simulation.PerformLayout();
			this.p_Button.ResumeLayout( false );
			this.p_Button.PerformLayout();
			this.p_CalcOptions.ResumeLayout( false );
			this.p_CalcOptions.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.m_NumIndicatorPlaneHeight ) ).EndInit();
			this.p_DaylightElement.ResumeLayout( false );
			this.p_DaylightElement.PerformLayout();
			this.p_Illuminance.ResumeLayout( false );
			this.p_Illuminance.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.m_NumIlluminance ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.m_NumLuminousFlux ) ).EndInit();
			this.p_Luminaire.ResumeLayout( false );
			this.p_Luminaire.PerformLayout();
			this.p_IES.ResumeLayout( false );
			this.p_IES.PerformLayout();
			this.p_RoomOptions.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.comboLightingValueEntry ) ).EndInit();
			this.p_Timeline.ResumeLayout( false );
			this.p_Timeline.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.m_ComboTimezone ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.m_DTDate ) ).EndInit();
			this.p_General.ResumeLayout( false );
			this.p_General.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.m_Text_Description ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.m_Text_Name ) ).EndInit();
			this.p_LightingValueEntry.ResumeLayout( false );
			this.p_LightingValueEntry.PerformLayout();
			this.p_Timezone.ResumeLayout( false );
			this.p_Timezone.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		#region Methods ***************************
		
		#region Project Events

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			// Model and importer events are subscribed only at run time, since VividModel.Project
			// and IESImporter.Instance are needed to attach them.
			if( VivaldiMain.IsDesignMode == false )
			{
				VividModel.Project.ElementOpenRequested += new EventHandler<ElementEventArgs>( project_ElementOpenRequested );
				VividModel.Project.LuminaireValuesChanged += new EventHandler<ElementEventArgs>( UpdateLuminanceIlluminance );
				VividModel.Project.LuminaireOverrideChanged += new EventHandler<ElementEventArgs>( project_LuminaireOverrideChanged );
				VividModel.Project.DaylightElementChanged += new EventHandler<DaylightElementEventArgs>( project_DaylightElementChanged );
				VividModel.Project.ActivationChanged += new EventHandler<ElementEventArgs>( project_ActivationChanged );
				VividModel.Project.ModifiedChanged += new EventHandler<ElementEventArgs>( project_ModifiedChanged );
				VividModel.Project.ShowArtificialLightingChanged += new EventHandler<ElementEventArgs>( project_ShowArtificialLightingChanged );
				VividModel.Project.AdvancedSimulationSettingsHidden += new EventHandler<EventArgs>( DisableShowAdvancedSimulationSettings );
				VividModel.Project.AdvancedSimulationSettingsShown += new EventHandler<EventArgs>( ActivateShowAdvancedSimulationSettings );
				// The importer raises this after IES files are loaded, which may make the
				// simulation button usable for the scene shown.
				IESImporter.Instance.ImportFinished += new EventHandler<IESImportEventArgs>( IESFilesImported );

				//all input controls shall notify, when a mouse event occurs within the control
				m_DTDate.Enter += new EventHandler( VivaldiMain.InputControlActivated );
				m_DTDate.Click += new EventHandler( VivaldiMain.InputControlActivated );
				m_NumIndicatorPlaneHeight.Enter += new EventHandler( VivaldiMain.InputControlActivated );
				m_NumIndicatorPlaneHeight.Click += new EventHandler( VivaldiMain.InputControlActivated );
				m_NumLuminousFlux.Enter += new EventHandler( VivaldiMain.InputControlActivated );
				m_NumLuminousFlux.Click += new EventHandler( VivaldiMain.InputControlActivated );
				m_NumIlluminance.Enter += new EventHandler( VivaldiMain.InputControlActivated );
				m_NumIlluminance.Click += new EventHandler( VivaldiMain.InputControlActivated );
				m_TimeOfDay.Enter += new EventHandler( VivaldiMain.InputControlActivated );
				m_TimeOfDay.Click += new EventHandler( VivaldiMain.InputControlActivated );
			}
		}

		/// <summary>
		/// Enables the simulation button once the displayed scene has IES files.
		/// </summary>
		private void IESFilesImported( object sender, IESImportEventArgs e )
		{
			// The room is found through GetNodeIndex with NodeType.Room, the same lookup
			// InitializeControl uses for scenes, rather than by the scene id itself.
			Scene scene = VividModel.Project.GetScene( this._vNodeID );
			Room room = VividModel.Project.GetRoom( VividModel.Project.GetNodeIndex( this._vNodeID, NodeType.Room ) );
			if( scene != null )
			{
				if( scene.IESFiles.Count > 0 && room != null )
				{
					if( room.ImageMode != ImageMode.Simple )
					{
						// This handler can only enable the button. Disabling happens when
						// InitializeControl finds no IES files or a Simple image mode.
						m_BtnExpandSimulation.Enabled = true;
					}
				}
			}
		}

		private void project_ShowArtificialLightingChanged( object sender, ElementEventArgs e )
		{
			// Keeps the check box in step with the room's flag when it changes outside this
			// control, but only for the displayed node.
			if( _vNodeID == e.NodeID )
			{
				Room room = VividModel.Project.GetRoom( e.NodeID );
				chkShowArtificialLighting.Checked = room.ShowArtificialLighting;
			}
		}

		private void project_DaylightElementChanged( object sender, DaylightElementEventArgs e )
		{
			// Both ids must match, because a daylight element is identified by the pair. On a
			// match the whole view is rebuilt, so its time, file and name all refresh.
			if( e.SecondaryID == _vNodeSecondaryID && e.NodeID == _vNodeID )
			{
				InitializeControl( _vNodeType, _vNodeID, _vNodeSecondaryID );
			}
		}

		private void project_ElementOpenRequested( object sender, ElementEventArgs e )
		{
			// Only plain nodes and scene members refresh their name here. The other node types
			// keep the name shown by InitializeControl.
			if( ( _vNodeType == VirtualNodeType.Node && _vNodeID == e.NodeID )
				|| ( _vNodeType == VirtualNodeType.SceneMember && _vNodeID == e.NodeID ) )
			{
				InitializeName();
			}
		}

		#endregion

		#region Create UserInterface
		
		/// <summary>
		/// Initializes the current view.
		/// There are diferent views that can be shown, they are defined by the
		/// arguments of the method.
		/// </summary>
		/// <param name="vNodeType"></param>
		/// <param name="vNodeID"></param>
		/// <param name="vNodeSecondaryID"></param>
		public void InitializeControl( VirtualNodeType vNodeType, int vNodeID, int vNodeSecondaryID )
		{
			// The ids are stored first because InitializeName, InitializeDescription and the room
			// and luminaire lookups below all read the fields.
			this._vNodeType = vNodeType;
			this._vNodeID = vNodeID;
			_vNodeSecondaryID = vNodeSecondaryID;

			// Many visibility changes follow. Layout is suspended until the matching ResumeLayout
			// at the end so the panels are arranged once.
			SuspendLayout();

			this.InitializeName();
			InitializeDescription();

			// For plain nodes each panel is decided separately from the node type, so a node can
			// show several panels at once. A room, for example, shows room options, and a project
			// shows the timeline.
			if( vNodeType == VirtualNodeType.Node )
			{
				NodeType nodeType = VividModel.Project.GetTypeOfNode( vNodeID );

				if( nodeType == NodeType.Project )
				{
					this.p_Timeline.Visible = true;
					// The date editor's change handler writes back only when its value differs, so
					// loading the stored date here does not write it again.
					m_DTDate.DateTime = VividModel.Project.Settings.SimulationDateTime;
					this.Initialize_TimeZone();
				}
				else
				{
					this.p_Timeline.Visible = false;
				}

				if( nodeType == NodeType.Room )
				{
					this.p_RoomOptions.Visible = true;
					Room room = VividModel.Project.GetRoom( this._vNodeID );

					chkShowArtificialLighting.Checked = room.ShowArtificialLighting;
					p_TimeAndDaysDefinition.TimelineDefinition = room.TimelineSettings.Definition;
					p_TimeAndDaysDefinition.TimelineDuration = room.TimelineSettings.Duration;
					p_TimeAndDaysDefinition.TimelineStartDay = room.TimelineSettings.StartDay;
					p_TimeAndDaysDefinition.TimelineStartTime = room.TimelineSettings.StartTime;
					p_TimeAndDaysDefinition.TimelineEndTime = room.TimelineSettings.EndTime;

					// Room and facade branches differ only in this flag: false here, true for
					// facades.
					p_TimeAndDaysDefinition.DataSourceChanged( false );
					// Rebuilds the lighting value combo and sets the start day again from the same
					// room settings.
					Initialize_showArtificialLighting();
				}
				else if( nodeType == NodeType.Facade )
				{
					this.p_RoomOptions.Visible = true;
					Room facade = VividModel.Project.GetRoom( this._vNodeID );

					chkShowArtificialLighting.Checked = facade.ShowArtificialLighting;
					p_TimeAndDaysDefinition.TimelineDefinition = facade.TimelineSettings.Definition;
					p_TimeAndDaysDefinition.TimelineDuration = facade.TimelineSettings.Duration;
					p_TimeAndDaysDefinition.TimelineStartDay = facade.TimelineSettings.StartDay;
					p_TimeAndDaysDefinition.TimelineStartTime = facade.TimelineSettings.StartTime;
					p_TimeAndDaysDefinition.TimelineEndTime = facade.TimelineSettings.EndTime;

					p_TimeAndDaysDefinition.DataSourceChanged( true );
					Initialize_showArtificialLighting();
				}
				else
				{
					this.p_RoomOptions.Visible = false;
				}

				if( nodeType == NodeType.DynamicScene || nodeType == NodeType.StaticScene )
				{
					this.p_Simulation.Visible = true;

					Scene scene = VividModel.Project.GetScene( vNodeID );
					// Scenes read their lighting and image options from the room found through
					// GetNodeIndex, not from the scene.
					Room room = VividModel.Project.GetRoom( VividModel.Project.GetNodeIndex( vNodeID, NodeType.Room ) );

					if( room != null )
					{
						// The caption depends on the room's lighting value option. Any option
						// other than these two keeps whatever caption the button already had.
						if( room.LightingValueEntry == LightingValueOption.Luminance )
						{
							m_BtnExpandSimulation.Text = UserInterface.GetString( "strtext_simulationbtn_vertical" );
						}
						else if( room.LightingValueEntry == LightingValueOption.IlluminanceAndLuminance )
						{
							m_BtnExpandSimulation.Text = UserInterface.GetString( "strtext_simulationbtn_horzvert" );
						}

						// The button is enabled only when all three hold. A scene with two IES
						// files in a room with Simple image mode stays disabled, and so does a
						// scene with none.
						if( scene != null
							&& scene.IESFiles.Count > 0
							&& room.ImageMode != ImageMode.Simple )
						{
							m_BtnExpandSimulation.Enabled = true;
						}
						else
						{
							m_BtnExpandSimulation.Enabled = false;
						}

						// Built-in rooms hide the simulation panel again even though it was made
						// visible above.
						if( room.IsBuiltIn )
						{
							p_Simulation.Visible = false;
						}
					}
				}
				else
				{
					this.p_Simulation.Visible = false;
				}

				// A FacadeLuminaireLibraryEntry matches neither branch, so the IES, luminaire and
				// illuminance panels keep the visibility left by the previous node.
				if( nodeType != NodeType.FacadeLuminaireLibraryEntry )
				{
					if( nodeType == NodeType.SingleLuminaire || nodeType == NodeType.LuminaireGroup
						|| nodeType == NodeType.FacadeLuminaire )
					{
						p_IES.Visible = true;
						p_Luminaire.Visible = true;
						// For luminaire nodes the illuminance panel stays hidden, but its editors
						// are still filled below.
						p_Illuminance.Visible = false;

						// Any type other than SingleLuminaire gets the group title. This includes
						// FacadeLuminaire.
						if( nodeType == NodeType.SingleLuminaire )
							m_IES_Title.Text = UserInterface.GetString( "strluminaire" );
						else
							m_IES_Title.Text = UserInterface.GetString( "strluminariegroup" );

						LuminaireGlobal luminaireGlobal = VividModel.Project.GetLuminaireGlobal( this._vNodeID );
						chkOverrideIES.Checked = luminaireGlobal.Override;
						m_NumIlluminance.Enabled = false;
						m_NumLuminousFlux.Enabled = false;

						m_NumIlluminance.Value = VividModel.Project.GetIlluminance( vNodeID );
						m_NumLuminousFlux.Value = luminaireGlobal.LuminousFlux;

						// The IES file row appears only when the luminaire overrides its light
						// distribution. It then shows the first distribution's file name without
						// its folder.
						if( luminaireGlobal.Override )
						{
							m_IES_File.Text = System.IO.Path.GetFileName( luminaireGlobal.LightDistributions[ 0 ].Path );
						}
						else
						{
							p_IES.Visible = false;
						}
					}
					else if( nodeType == NodeType.FacadeBackground )
					{
						LuminaireGlobal luminaireGlobal = VividModel.Project.GetLuminaireGlobal( this._vNodeID );
						p_IES.Visible = true;
						m_IES_File.Text = System.IO.Path.GetFileName( luminaireGlobal.LightDistributions[ 0 ].Path );
					}
					else
					{
						p_IES.Visible = false;
						p_Luminaire.Visible = false;
						p_Illuminance.Visible = false;
					}
				}
				
				// Daylight settings never appear for plain nodes. Only the DaylightElement branch
				// shows them.
				p_DaylightElement.Visible = false;
				if( nodeType == NodeType.CalculationPlane )
				{
					p_CalcOptions.Visible = true;
					CalculationPlane plane = VividModel.Project.GetCalculationPlane( this._vNodeID );
					if( plane != null )
					{
						// A stored height of zero or less shows as an empty editor.
						// Initialize_IlluminanceLeave stores an empty editor as -1, so 0 or -1
						// both round-trip to blank.
						if( plane.Indicator > 0 )
							m_NumIndicatorPlaneHeight.Value = plane.Indicator;
						else
							m_NumIndicatorPlaneHeight.Value = null;
						m_CheckIndicatorPlaneVisibility.Checked = plane.IsVisible;
					}
				}
				else
				{
					p_CalcOptions.Visible = false;
				}
			}
			
			else if( vNodeType == VirtualNodeType.DaylightElement )
			{
				// A daylight element shows only its IES file and time of day, besides name and
				// description.
				p_Timeline.Visible = false;
				p_RoomOptions.Visible = false;
				p_Luminaire.Visible = false;
				p_Illuminance.Visible = false;
				p_CalcOptions.Visible = false;
				p_Simulation.Visible = false;
				p_IES.Visible = true;
				p_DaylightElement.Visible = true;

				DaylightElement dynamicObject = VividModel.Project.GetDaylightElement( _vNodeSecondaryID, _vNodeID );
				if( dynamicObject != null )
				{
					// With no files the IES row is hidden. Otherwise the first file's name is
					// shown.
					if( dynamicObject.File.Count > 0 )
						m_IES_File.Text = System.IO.Path.GetFileName( dynamicObject.File[ 0 ].Path );
					else
						p_IES.Visible = false;
					m_TimeOfDay.TimeSpan = dynamicObject.TimeOfDay;
				}
			}
			else if( vNodeType == VirtualNodeType.GroupMember )
			{
				// Group members show luminaire data read-only. p_Simulation keeps whatever
				// visibility it had before.
				p_Timeline.Visible = false;
				p_RoomOptions.Visible = false;
				p_DaylightElement.Visible = false;
				p_CalcOptions.Visible = false;
				p_Luminaire.Visible = true;
				p_Illuminance.Visible = true;

				m_NumIlluminance.ReadOnly = true;
				m_NumLuminousFlux.ReadOnly = true;

				LuminaireGlobal luminaireGlobal = VividModel.Project.GetLuminaireGlobal( vNodeID );
				if( luminaireGlobal != null )
				{
					if( luminaireGlobal.LightDistributions.Count > 0 )
					{
						m_IES_File.Text = System.IO.Path.GetFileName( luminaireGlobal.LightDistributions[ 0 ].Path );
						p_IES.Visible = true;
					}
					else
						p_IES.Visible = false;

					m_NumIlluminance.Value = VividModel.Project.GetIlluminance( vNodeID );
					m_NumLuminousFlux.Value = luminaireGlobal.LuminousFlux;

					// The title follows the member's real node type rather than the branch taken,
					// so a group member that is itself a group is titled as a group.
					if( VividModel.Project.GetTypeOfNode( vNodeID ) == NodeType.LuminaireGroup )
					{
						m_IES_Title.Text = UserInterface.GetString( "strluminariegroup" );
					}
					else
					{
						m_IES_Title.Text = UserInterface.GetString( "strluminaire" );
					}
				}
			}
			else if( vNodeType == VirtualNodeType.SceneMember )
			{
				// A scene member that is a luminaire shows only the general name and description.
				// Any other child leaves the panels as they were.
				Luminaire luminaire = VividModel.Project.GetChild( vNodeID ) as Luminaire;
				if( luminaire != null )
				{
					p_Timeline.Visible = false;
					p_RoomOptions.Visible = false;
					p_Luminaire.Visible = false;
					p_Illuminance.Visible = false;
					p_CalcOptions.Visible = false;
					p_Simulation.Visible = false;
					p_IES.Visible = false;
					p_DaylightElement.Visible = false;
				}
			}

			// Each newly shown node starts scrolled to the top.
			_ctrlScrollBars.SetVerticalBarValue( 0, true );
			ResumeLayout();
		}

		private void Initialize_showArtificialLighting()
		{
			// Also called from reloadLanguage, so the item texts are rebuilt in the current
			// language.
			Room room = VividModel.Project.GetRoom( _vNodeID );

			comboLightingValueEntry.Items.Clear();
			foreach( KeyValuePair<string, string> item in ValueLists.GetLightingValueEntries() )
			{
				ValueListItem itm = comboLightingValueEntry.Items.Add( item.Key, item.Value );
				// Items are matched by key. The item whose key equals the room's current entry key
				// becomes the selection.
				if( item.Key.Equals( room.LightingValueEntryItem.Key ) )
				{
					comboLightingValueEntry.SelectedItem = itm;
				}
			}
			// If the room's key is not in the list, the first entry is selected.
			if( comboLightingValueEntry.SelectedItem == null )
			{
				comboLightingValueEntry.SelectedIndex = 0;
			}

			// The start day is set once more from the room, after the combo is filled.
			p_TimeAndDaysDefinition.TimelineStartDay = room.TimelineSettings.StartDay;
		}

		/// <summary>
		/// Initializes sorting and displays available time zone settings.
		/// </summary>
		private void Initialize_TimeZone()
		{
			m_ComboTimezone.Items.Clear();

			Dictionary<string, string> dict = ValueLists.GetTimezones();

			foreach( KeyValuePair<string, string> timezone in dict )
			{
				ValueListItem item = m_ComboTimezone.Items.Add( timezone.Key, timezone.Value );
				// Selects the entry whose key equals the project's timezone id. An unknown id
				// falls back to the first entry below.
				if( timezone.Key.Equals( VividModel.Project.Settings.Timezone.ID ) )
					m_ComboTimezone.SelectedItem = item;
			}

			if( m_ComboTimezone.SelectedItem == null )
				m_ComboTimezone.SelectedIndex = 0;
		}

		/// <summary>
		/// Displays the name of the current node.
		/// </summary>
		private void InitializeName()
		{
			// Names of plain nodes and scene-member luminaires can be edited. Group members show
			// theirs disabled. Daylight elements get a generated name. If the lookup returns null,
			// the previous text stays.
			if( _vNodeType == VirtualNodeType.Node )
			{
				KnowledgeLevel _knowledge = VividModel.Project.GetEdit( _vNodeID );
				if( _knowledge != null )
				{
					m_Text_Name.Text = _knowledge.Name;
					m_Text_Name.Enabled = true;
				}
			}
			else if( _vNodeType == VirtualNodeType.DaylightElement )
			{
				DaylightElement dynamicObject = VividModel.Project.GetDaylightElement( _vNodeSecondaryID, _vNodeID );
				if( dynamicObject != null )
				{
					// The name is built from a localized format string with hours and minutes as
					// arguments. A time of 14:30 passes 14 and 30.
					m_Text_Name.Text
						= string.Format( UserInterface.GetString( "strframeformat" ) + "", dynamicObject.TimeOfDay.Hours, dynamicObject.TimeOfDay.Minutes );
					m_Text_Name.Enabled = false;
				}
			}
			else if( _vNodeType == VirtualNodeType.GroupMember )
			{
				KnowledgeLevel _knowledge = VividModel.Project.GetEdit( this._vNodeID );
				if( _knowledge != null )
				{
					m_Text_Name.Text = _knowledge.Name;
					m_Text_Name.Enabled = false;
				}
			}
			else if( _vNodeType == VirtualNodeType.SceneMember )
			{
				Luminaire luminaire = VividModel.Project.GetChild( _vNodeID ) as Luminaire;
				if( luminaire != null )
				{
					KnowledgeLevel knowledge = VividModel.Project.GetEdit( this._vNodeID );
					m_Text_Name.Text = knowledge.Name;
					m_Text_Name.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Displays the description of the current node.
		/// </summary>
		private void InitializeDescription()
		{
			// Same branches as InitializeName, but it toggles ReadOnly instead of Enabled.
			// Daylight element descriptions stay editable, and group member descriptions are
			// read-only.
			if( _vNodeType == VirtualNodeType.Node )
			{
				KnowledgeLevel _knowledge = VividModel.Project.GetEdit( _vNodeID );
				if( _knowledge != null )
				{
					m_Text_Description.Text = _knowledge.Description;
					m_Text_Description.ReadOnly = false;
				}
			}
			else if( _vNodeType == VirtualNodeType.DaylightElement )
			{
				DaylightElement dynamicObject = VividModel.Project.GetDaylightElement( _vNodeSecondaryID, _vNodeID );
				if( dynamicObject != null )
				{
					m_Text_Description.Text = dynamicObject.Description;
					m_Text_Description.ReadOnly = false;
				}
			}
			else if( _vNodeType == VirtualNodeType.GroupMember )
			{
				KnowledgeLevel _knowledge = VividModel.Project.GetEdit( _vNodeID );
				if( _knowledge != null )
				{
					m_Text_Description.Text = _knowledge.Description;
					m_Text_Description.ReadOnly = true;
				}
			}
			else if( _vNodeType == VirtualNodeType.SceneMember )
			{
				Luminaire luminaire = VividModel.Project.GetChild( _vNodeID ) as Luminaire;
				if( luminaire != null )
				{
					KnowledgeLevel knowledge = VividModel.Project.GetEdit( _vNodeID );
					m_Text_Description.Text = knowledge.Description;
					m_Text_Description.ReadOnly = false;
				}
			}
		}

		private void UpdateLuminanceIlluminance( object sender, ElementEventArgs e )
		{
			if( _vNodeID == e.NodeID )
			{
				// Refreshes both read-only values when the model reports new luminaire values for
				// the displayed node.
				this.m_NumLuminousFlux.Value = VividModel.Project.GetLuminaireGlobal( e.NodeID ).LuminousFlux;
				this.m_NumIlluminance.Value = VividModel.Project.GetIlluminance( e.NodeID );
			}
		}

		private void ActivateShowAdvancedSimulationSettings( object sender, EventArgs e )
		{
			// AutoSize is turned off before the caption changes, so the longer or shorter text
			// does not resize the button.
			m_BtnExpandSimulation.AutoSize = false;
			m_BtnExpandSimulation.Text = UserInterface.GetString( "strtext_simulationbtn_showless" );
			// The visibility of this label is the expanded/collapsed state that
			// ShowAdvancedSimulationSettingsHandler reads.
			m_mnuexpandsimulation.Visible = true;
		}

		private void DisableShowAdvancedSimulationSettings( object sender, EventArgs e )
		{
			// The caption is restored from the project's current room rather than from the
			// displayed node's room.
			Room currentRoom = VividModel.Project.GetCurrentRoom();
			if( currentRoom != null )
			{
				if( currentRoom.LightingValueEntry == LightingValueOption.Luminance )
				{
					m_BtnExpandSimulation.Text = UserInterface.GetString( "strtext_simulationbtn_vertical" );
				}
				else if( currentRoom.LightingValueEntry == LightingValueOption.IlluminanceAndLuminance )
				{
					m_BtnExpandSimulation.Text = UserInterface.GetString( "strtext_simulationbtn_horzvert" );
				}
			}
			m_mnuexpandsimulation.Visible = false;
		}
			
		#endregion // UI

		#region Update UserInterface

		/// <summary>
		/// Reloads the name and the description of the displayed node.
		/// </summary>
		public void ReinitializeNameDisplay()
		{
			// For callers that change a name or description outside this control. It reloads both
			// from the model for the stored node.
			InitializeName();
			InitializeDescription();
		}

		#endregion // Update UI

		#region EventHandler ********************

		void project_LuminaireOverrideChanged( object sender, ElementEventArgs e )
		{
			if( _vNodeID == e.NodeID )
			{
				LuminaireGlobal luminaireGlobal = VividModel.Project.GetLuminaireGlobal( e.NodeID );

				// Mirrors InitializeControl's override rule. The IES row shows the first
				// distribution's file name only while overriding.
				if( luminaireGlobal.Override )
				{
					p_IES.Visible = true;
					chkOverrideIES.Checked = true;
					m_IES_File.Text = System.IO.Path.GetFileName( luminaireGlobal.LightDistributions[ 0 ].Path );
				}
				else
				{
					p_IES.Visible = false;
					chkOverrideIES.Checked = false;
				}
			}
		}

		void project_ModifiedChanged( object sender, ElementEventArgs e )
		{
			// Any node id above zero shows the button panel. Zero or a negative id hides it. The
			// activation handler below uses the same rule.
			if( e.NodeID > 0 )
			{
				p_Button.Visible = true;
				return;
			}
			p_Button.Visible = false;
		}

		void project_ActivationChanged( object sender, ElementEventArgs e )
		{
			if( e.NodeID > 0 )
			{
				p_Button.Visible = true;
				return;
			}
			p_Button.Visible = false;
		}

		private void TimeZoneChanged( object sender, EventArgs e )
		{
			// The selection can be empty, for example right after Items.Clear, so nothing is sent
			// then.
			if( m_ComboTimezone.SelectedItem == null )
				return;
			// DataValue holds the key passed to Items.Add, so the timezone id goes to the project
			// rather than the display text.
			VividModel.Project.ChangeTimezone( (string)m_ComboTimezone.SelectedItem.DataValue );
		}

		private void LightingValueEntryChanged( object sender, EventArgs e )
		{
			if( comboLightingValueEntry.SelectedItem == null )
				return;
			// The key string, not the display text, is sent for the displayed node.
			string key = ( string )comboLightingValueEntry.SelectedItem.DataValue;
			VividModel.Project.ChangeLightingValueEntry( _vNodeID, key );
		}

		/// <summary>
		/// Stores the name from the textbox when it is left.
		/// </summary>
		private void textTitle_Leave( object sender, EventArgs e )
		{
			// An empty name is rejected and the model's current name is put back. The warning is
			// skipped while the main form is being disposed, since focus can leave during
			// shutdown.
			if( m_Text_Name.Text.Length == 0 )
			{
				if( MainForm.Instance.Disposing == false )
				{
					MessageBox.Show( UserInterface.GetString( "strtext_name_empty" ), UserInterface.GetString( "strerror" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
				m_Text_Name.Text = VividModel.Project.GetEdit( _vNodeID ).Name;
				return;
			}

			// Only plain nodes and scene-member luminaires are renamed. Any other type reloads the
			// name, which discards the edit.
			if( _vNodeType == VirtualNodeType.Node )
			{
				if( !string.IsNullOrEmpty( m_Text_Name.Text ) )
				{
					VividModel.Project.RenameNode( _vNodeID, m_Text_Name.Text );
				}
			}
			else if( _vNodeType == VirtualNodeType.SceneMember )
			{
				Luminaire luminaire = VividModel.Project.GetChild( _vNodeID ) as Luminaire;
				if( luminaire != null )
				{
					VividModel.Project.RenameNode( _vNodeID, m_Text_Name.Text );
				}
			}
			else
			{
				InitializeName();
			}
		}

		/// <summary>
		/// Stores the description from the textbox when it is left.
		/// </summary>
		private void textDescription_Leave( object sender, EventArgs e )
		{
			// Plain nodes and scene-member luminaires store the text in their edit data and report
			// it with UpdateEdit. Every other type falls through to the daylight element lookup.
			if( _vNodeType == VirtualNodeType.Node )
			{
				KnowledgeLevel _knowledge = VividModel.Project.GetEdit( _vNodeID );
				if( _knowledge != null )
				{
					_knowledge.Description = m_Text_Description.Text;
					VividModel.Project.UpdateEdit( _vNodeID );
				}
			}
			else if( _vNodeType == VirtualNodeType.SceneMember )
			{
				Luminaire luminaire = VividModel.Project.GetChild( _vNodeID ) as Luminaire;
				if( luminaire != null )
				{
					KnowledgeLevel _knowledge = VividModel.Project.GetEdit( _vNodeID );
					if( _knowledge != null )
					{
						_knowledge.Description = m_Text_Description.Text;
						VividModel.Project.UpdateEdit( _vNodeID );
					}
				}
			}
			else
			{
				DaylightElement element = VividModel.Project.GetDaylightElement( this._vNodeSecondaryID, _vNodeID );
				if( element != null )
				{
					// The daylight element's description is set directly, without a separate
					// update call.
					element.Description = m_Text_Description.Text;
				}
			}
		}

		private void DateTimeChanged( object sender, EventArgs e )
		{
			// Writes only a different value, so reloading the stored date does not set it again.
			if( VividModel.Project.Settings.SimulationDateTime != m_DTDate.DateTime )
				VividModel.Project.Settings.SimulationDateTime = m_DTDate.DateTime;
		}

		private void ShowArtificialLightinHandler( object sender, EventArgs e )
		{
			VividModel.Project.ShowArtificialLighting( chkShowArtificialLighting.Checked, _vNodeID );
		}

		private void Timeinput_Leave( object sender, EventArgs e )
		{
			// Sends the picker's time to the daylight element identified by both ids.
			TimeSpan stratDayTime = m_TimeOfDay.TimeSpan;
			VividModel.Project.ChangeDynamicObjectStartTime( _vNodeSecondaryID, _vNodeID, stratDayTime );
		}

		private void Initialize_IlluminanceLeave( object sender, EventArgs e )
		{
			CalculationPlane plane = VividModel.Project.GetCalculationPlane( this._vNodeID );
			if( plane != null )
			{
				// An empty editor, or one showing its null text, is stored as -1. A value is cast
				// to int, so 25 stays 25. The designer limits input to 1–100.
				if( m_NumIndicatorPlaneHeight.Value == null ||
					m_NumIndicatorPlaneHeight.Value.ToString().Equals( m_NumIndicatorPlaneHeight.NullText ) )
				{
					VividModel.Project.ChangeIndicatorPlaneHeight( plane, -1 );
				}
				else
				{
					VividModel.Project.ChangeIndicatorPlaneHeight( plane, ( int )m_NumIndicatorPlaneHeight.Value );
				}
			}
		}

		private void ShowIndicatorPlaneHandler( object sender, EventArgs e )
		{
			// Sends the check state straight to the project for the displayed plane.
			VividModel.Project.ShowIndicatorPlane( this._vNodeID, m_CheckIndicatorPlaneVisibility.Checked );
		}

		private void StartComputationButtonHandler( object sender, EventArgs e )
		{
			// The wait cursor is shown only for the duration of the reimport call.
			MainForm.Instance.Cursor = Cursors.WaitCursor;

			VividModel.Project.ReimportOpenedIES();

			MainForm.Instance.Cursor = Cursors.Default;
		}

		private void RetrieveActivationFeeButtonHandler( object sender, EventArgs e )
		{
			VividModel.Project.DownLoadActivationFee();
		}

		/// <summary>
		/// Toggles the advanced simulation settings.
		/// </summary>
		private void ShowAdvancedSimulationSettingsHandler( object sender, EventArgs e )
		{
			// The label's visibility decides the action. When expanded, IES usage is retrieved.
			// Otherwise the project is asked to show the settings. The label itself changes only
			// in the Shown and Hidden handlers above.
			if( m_mnuexpandsimulation.Visible )
			{
				VividModel.Project.RetrieveIESUsage();
			}
			else
			{
				VividModel.Project.ShowAdvancedSimulationSettings();
			}
		}

		private void TimelineDurationChanged( object sender, EventArgs e )
		{
			// Facades also get their start time reset to zero and their end time set to the
			// duration. A 3-hour duration gives start 00:00 and end 03:00.
			VividModel.Project.ChangeTimelineDuration( _vNodeID, p_TimeAndDaysDefinition.TimelineDuration );
			NodeType nodeType = VividModel.Project.GetTypeOfNode( _vNodeID );
			if( nodeType == NodeType.Facade )
			{
				VividModel.Project.ChangeTimelineStartTime( _vNodeID, new TimeSpan( 0, 0, 0 ) );
				VividModel.Project.ChangeTimelineEndTime( _vNodeID, p_TimeAndDaysDefinition.TimelineDuration );
			}
		}

		private void TimelineDefinitionChanged( object sender, EventArgs e )
		{
			// This and the handlers below forward one timeline field for the displayed node each.
			VividModel.Project.ChangeTimelineDefinition( _vNodeID, p_TimeAndDaysDefinition.TimelineDefinition );
		}

		private void TimelineStartDayChanged( object sender, EventArgs e )
		{
			VividModel.Project.ChangeTimelineStartDay( _vNodeID, p_TimeAndDaysDefinition.TimelineStartDay );
		}

		private void TimelineStartTimeChanged( object sender, EventArgs e )
		{
			VividModel.Project.ChangeTimelineStartTime( _vNodeID, p_TimeAndDaysDefinition.TimelineStartTime );
		}

		private void TimelineEndTimeChanged( object sender, EventArgs e )
		{
			VividModel.Project.ChangeTimelineEndTime( _vNodeID, p_TimeAndDaysDefinition.TimelineEndTime );
		}

		private void TimeAndDaysDefinition_Resize( object sender, EventArgs e )
		{
			// Makes the room options panel end exactly at the bottom of the timeline definition. A
			// top of 10 and a height of 200 give 210.
			p_RoomOptions.Height = p_TimeAndDaysDefinition.Top + p_TimeAndDaysDefinition.Height;
		}
		#endregion // Evnt_hndlr

		#region IMultiLangCtrl Members

		public void reloadLanguage()
		{
			SuspendLayout();
			// Re-applies the localized texts. Only the combos whose item texts are built in code
			// need rebuilding below, and only for the node types that show them.
			LanguageChanger.Initialize( this, p_MainContent );

			NodeType nodeType = VividModel.Project.GetTypeOfNode( _vNodeID );
			p_TimeAndDaysDefinition.reloadLanguage();
			if( nodeType == NodeType.Project )
			{
				Initialize_TimeZone();
			}
			else if( nodeType == NodeType.Room )
			{
				Initialize_showArtificialLighting();
			}
			ResumeLayout();
		}

		#endregion

		#region Methods (?)
		
		/// <summary>
		/// Detaches the control from the displayed node.
		/// </summary>
		public void DeactivateViewer()
		{
			// Only the type is reset. The ids keep their old values.
			this._vNodeType = VirtualNodeType.None;
		}

		public void EnableEditing( bool enabled )
		{
			// Only the general and room option panels follow this flag. The other panels keep
			// their state.
			p_General.Enabled = enabled;
			p_RoomOptions.Enabled = enabled;
		}

		#endregion
		#endregion
	}
}
