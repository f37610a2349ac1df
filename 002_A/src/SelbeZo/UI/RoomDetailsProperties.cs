/*
 * Shows one room's numeric values in a scrollable set of Infragistics editors and writes user
 * edits back to A.PP.JM, keyed by roomIndex. Each editable field's ValueChanged handler converts
 * the editor value to float and passes it with the index to its own A.PP.JM method. A.PP.JM events
 * trigger a reload of the editors, but only when the event's room index matches. QEP chooses the
 * room, and OnPropertiesChangedMode shows or hides the optional panels based on A.PP.JM.ML().
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolbars;
using SelbeZo.UI;
using SelbeZo;

namespace SelbeZo.UI
{
	public class RoomDetailsProperties : UserControl, A.J
	{
		/// <summary>
		/// Stays 0 until QEP sets it. Every read and write, and the index filter in both event
		/// handlers, use this value.
		/// </summary>
		int roomIndex = 0;

		private IContainer components;
		private UltraLabel resultLabel;
		private UltraNumericEditor resultEditor;
		private UltraLabel resultUnitLabel;
		private ToolTip toolTip;
		private UltraScrollBar verticalScrollBar;
		private UltraScrollBar horizontalScrollBar;
		private UltraLabel scrollCornerLabel;
		private Panel contentPanel;
		private UltraLabel titleLabel;
		private UltraNumericEditor bothSecondEditor;
		private UltraNumericEditor bothFirstEditor;
		private UltraLabel firstLabel;
		private UltraLabel secondLabel;
		private UltraLabel secondUnitLabel;
		private UltraLabel firstUnitLabel;
		private Panel ceilingSeparator;
		private UltraLabel ceilingLabel;
		private UltraLabel wallUnitLabel;
		private UltraNumericEditor ceilingResultEditor;
		private UltraNumericEditor reflectionEditor;
		private UltraNumericEditor wallEditor;
		private UltraLabel reflectionLabel;
		private UltraLabel ceilingTitleLabel;
		private UltraLabel wallLabel;
		private Panel ceilingPanel;
		private Panel mainPanel;
		private UltraLabel ceilingNoteLabel;
		private UltraNumericEditor ceilingEditor;
		private UltraLabel ceilingResultLabel;
		private Panel extraPanel;
		private Panel extraSeparator;
		private UltraLabel extraUnitLabel;
		private UltraNumericEditor extraEditor;
		private UltraLabel extraLabel;
		private Panel factorPanel;
		private Panel mainSeparator;
		private UltraNumericEditor factorEditor;
		private UltraLabel factorLabel;
		private Panel wallPanel;
		private Panel resultPanel;

		public RoomDetailsProperties()
		{
			InitializeComponent();

			// All nine editors send Enter and Click to the same shared handler, A.F.J.
			resultEditor.Enter += new EventHandler(A.F.J);
			resultEditor.Click += new EventHandler(A.F.J);
			bothFirstEditor.Enter += new EventHandler(A.F.J);
			bothFirstEditor.Click += new EventHandler(A.F.J);
			bothSecondEditor.Enter += new EventHandler(A.F.J);
			bothSecondEditor.Click += new EventHandler(A.F.J);
			wallEditor.Enter += new EventHandler(A.F.J);
			wallEditor.Click += new EventHandler(A.F.J);
			ceilingEditor.Enter += new EventHandler(A.F.J);
			ceilingEditor.Click += new EventHandler(A.F.J);
			reflectionEditor.Enter += new EventHandler(A.F.J);
			reflectionEditor.Click += new EventHandler(A.F.J);
			ceilingResultEditor.Enter += new EventHandler(A.F.J);
			ceilingResultEditor.Click += new EventHandler(A.F.J);
			extraEditor.Enter += new EventHandler(A.F.J);
			extraEditor.Click += new EventHandler(A.F.J);
			factorEditor.Enter += new EventHandler(A.F.J);
			factorEditor.Click += new EventHandler(A.F.J);

			// Moves resultPanel up by wallPanel's height so it fills the gap left by the hidden
			// wallPanel.
			resultPanel.Top -= wallPanel.Height;
			wallPanel.Visible = false;

			// Built after InitializeComponent because it takes the finished panels and scroll
			// bars. It must exist before OnPropertiesChangedMode runs, because that method calls
			// QJ on it.
			scrollHelper = new A.PM(this, contentPanel, verticalScrollBar, horizontalScrollBar, scrollCornerLabel);
		}

		/// <summary>
		/// A null or empty value stores 0. MC is called only when the parsed value differs from GP,
		/// so when OnResultUpdated writes GP back into the editor, a matching value returns early.
		/// </summary>
		private void OnResultValueChanged(object sender, EventArgs e)
		{
			A.W b = A.PP.JM.AM(this.roomIndex);
			if (resultEditor.Value == null || string.IsNullOrEmpty(resultEditor.Value.ToString()))
			{
				if (b.GP == 0)
					return;

				b.GP = 0;
				A.PP.JM.MC(this.roomIndex);
				return;
			}

			if (b.GP == float.Parse(resultEditor.Value.ToString()))
				return;

			b.GP = float.Parse(resultEditor.Value.ToString());
			A.PP.JM.MC(this.roomIndex);
		}

		/// <summary>
		/// Shared by both editors; sender picks AA or RA. A null value converts to 0.
		/// </summary>
		private void OnBothValueChanged(object sender, EventArgs e)
		{
			if (sender == bothFirstEditor)
			{
				A.PP.JM.AA(this.roomIndex, Convert.ToSingle(bothFirstEditor.Value));
			}
			else if (sender == bothSecondEditor)
			{
				A.PP.JM.RA(this.roomIndex, Convert.ToSingle(bothSecondEditor.Value));
			}
		}

		/// <summary>
		/// Follows the same pattern as the other handlers: Convert.ToSingle of the editor value,
		/// sent to A.PP.JM with roomIndex.
		/// </summary>
		private void OnWallValueChanged(object sender, EventArgs e)
		{
			A.PP.JM.TA(this.roomIndex, Convert.ToSingle(wallEditor.Value));
		}

		private void OnCeilingValueChanged(object sender, EventArgs e)
		{
			A.PP.JM.WA(this.roomIndex, Convert.ToSingle(ceilingEditor.Value));
		}

		private void OnReflectionValueChanged(object sender, EventArgs e)
		{
			A.PP.JM.QA(this.roomIndex, Convert.ToSingle(reflectionEditor.Value));
		}

		private void OnFactorValueChanged(object sender, EventArgs e)
		{
			A.PP.JM.OR(this.roomIndex, Convert.ToSingle(factorEditor.Value));
		}

		#region Helpers

		A.PM scrollHelper;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// When A.F.L() is true, no A.PP.JM events are wired and the initial mode layout is not
			// applied.
			if (!A.F.L())
			{
				A.PP.JM.VP += new EventHandler<A.CS>(OnResultUpdated);
				A.PP.JM.WJ += new EventHandler<A.CS>(OnRoomUpdated);
				A.PP.JM.TJ += new EventHandler<EventArgs>(OnModeChanged);

				OnPropertiesChangedMode();
			}
		}

		void OnPropertiesChangedMode()
		{
			// When ML() is true, the ceiling, extra and factor panels are hidden. mainSeparator is
			// hidden in both branches.
			if (A.PP.JM.ML())
			{
				ceilingPanel.Visible = false;
				extraPanel.Visible = false;
				factorPanel.Visible = false;
				mainSeparator.Visible = false;
			}
			else
			{
				ceilingPanel.Visible = true;
				extraPanel.Visible = true;
				factorPanel.Visible = true;
				mainSeparator.Visible = false;
			}

			// Runs after the visibility changes, which alter the content size that scrollHelper
			// works with.
			scrollHelper.QJ(0, true);
		}

		#endregion

		/// <summary>
		/// roomIndex is assigned before RefreshValues because RefreshValues reads AM(roomIndex).
		/// </summary>
		public void QEP(int F)
		{
			OnPropertiesChangedMode();

			this.roomIndex = F;
			RefreshValues();
		}

		/// <summary>
		/// Most values come from b.HJ, but factorEditor reads b.YP. resultEditor loads HJ.O here,
		/// while OnResultUpdated later writes GP into it.
		/// </summary>
		void RefreshValues()
		{
			A.W b = A.PP.JM.AM(this.roomIndex);

			bothFirstEditor.Value = b.HJ.Q;
			bothSecondEditor.Value = b.HJ.H;
			wallEditor.Value = b.HJ.K;
			resultEditor.Value = b.HJ.O;
			ceilingEditor.Value = b.HJ.N;
			reflectionEditor.Value = b.HJ.U;
			ceilingResultEditor.Value = b.HJ.FP;
			extraEditor.Value = b.HJ.PP;
			factorEditor.Value = b.YP;
		}

		/// <summary>
		/// Events for other rooms are ignored.
		/// </summary>
		void OnResultUpdated(object sender, A.CS e)
		{
			if (e.P == this.roomIndex)
				resultEditor.Value = A.PP.JM.AM(e.P).GP;
		}

		void OnRoomUpdated(object sender, A.CS e)
		{
			if (e.P == this.roomIndex)
				RefreshValues();
		}

		void OnModeChanged(object sender, EventArgs e)
		{
			OnPropertiesChangedMode();
		}

		public void PJP()
		{
			// Layout is suspended so that A.IR.P(this) causes a single relayout afterwards.
			this.SuspendLayout();
			A.IR.P(this);
			this.ResumeLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text and layout come from resources keyed by A.CA.P values. Each editor has a minimum of
		/// 0. extraEditor and ceilingResultEditor have no ValueChanged handler, so they only show
		/// what RefreshValues sets.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RoomDetailsProperties));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			this.resultLabel = new UltraLabel();
			this.resultEditor = new UltraNumericEditor();
			this.resultUnitLabel = new UltraLabel();
			this.toolTip = new ToolTip(this.components);
			this.verticalScrollBar = new UltraScrollBar();
			this.horizontalScrollBar = new UltraScrollBar();
			this.scrollCornerLabel = new UltraLabel();
			this.contentPanel = new Panel();
			this.factorPanel = new Panel();
			this.factorEditor = new UltraNumericEditor();
			this.factorLabel = new UltraLabel();
			this.extraPanel = new Panel();
			this.extraSeparator = new Panel();
			this.extraUnitLabel = new UltraLabel();
			this.extraEditor = new UltraNumericEditor();
			this.extraLabel = new UltraLabel();
			this.ceilingPanel = new Panel();
			this.ceilingSeparator = new Panel();
			this.ceilingTitleLabel = new UltraLabel();
			this.ceilingNoteLabel = new UltraLabel();
			this.reflectionLabel = new UltraLabel();
			this.reflectionEditor = new UltraNumericEditor();
			this.ceilingLabel = new UltraLabel();
			this.ceilingEditor = new UltraNumericEditor();
			this.ceilingResultEditor = new UltraNumericEditor();
			this.ceilingResultLabel = new UltraLabel();
			this.mainPanel = new Panel();
			this.wallPanel = new Panel();
			this.wallLabel = new UltraLabel();
			this.wallEditor = new UltraNumericEditor();
			this.wallUnitLabel = new UltraLabel();
			this.mainSeparator = new Panel();
			this.titleLabel = new UltraLabel();
			this.secondLabel = new UltraLabel();
			this.firstLabel = new UltraLabel();
			this.bothFirstEditor = new UltraNumericEditor();
			this.bothSecondEditor = new UltraNumericEditor();
			this.firstUnitLabel = new UltraLabel();
			this.secondUnitLabel = new UltraLabel();
			this.resultPanel = new Panel();
			((ISupportInitialize)(this.resultEditor)).BeginInit();
			this.contentPanel.SuspendLayout();
			this.factorPanel.SuspendLayout();
			((ISupportInitialize)(this.factorEditor)).BeginInit();
			this.extraPanel.SuspendLayout();
			((ISupportInitialize)(this.extraEditor)).BeginInit();
			this.ceilingPanel.SuspendLayout();
			((ISupportInitialize)(this.reflectionEditor)).BeginInit();
			((ISupportInitialize)(this.ceilingEditor)).BeginInit();
			((ISupportInitialize)(this.ceilingResultEditor)).BeginInit();
			this.mainPanel.SuspendLayout();
			this.wallPanel.SuspendLayout();
			((ISupportInitialize)(this.wallEditor)).BeginInit();
			((ISupportInitialize)(this.bothFirstEditor)).BeginInit();
			((ISupportInitialize)(this.bothSecondEditor)).BeginInit();
			this.resultPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// resultLabel
			// 
			resources.ApplyResources(this.resultLabel, A.CA.P(83356));
			this.resultLabel.Name = A.CA.P(83356);
			// 
			// resultEditor
			// 
			appearance1.BackColor = Color.Transparent;
			appearance1.BorderColor = Color.Gray;
			this.resultEditor.Appearance = appearance1;
			this.resultEditor.BackColor = Color.Transparent;
			this.resultEditor.FormatString = "";
			resources.ApplyResources(this.resultEditor, A.CA.P(83383));
			this.resultEditor.MaskInput = A.CA.P(83414);
			this.resultEditor.MaxValue = 99999999.99;
			this.resultEditor.MinValue = 0;
			this.resultEditor.Name = A.CA.P(83383);
			this.resultEditor.Nullable = true;
			this.resultEditor.NumericType = NumericType.Double;
			this.resultEditor.PromptChar = ' ';
			this.resultEditor.ReadOnly = true;
			this.resultEditor.TabStop = false;
			this.resultEditor.UseFlatMode = DefaultableBoolean.True;
			this.resultEditor.UseOsThemes = DefaultableBoolean.False;
			this.resultEditor.Value = null;
			this.resultEditor.ValueChanged += new EventHandler(this.OnResultValueChanged);
			// 
			// resultUnitLabel
			// 
			resources.ApplyResources(this.resultUnitLabel, A.CA.P(83437));
			this.resultUnitLabel.Name = A.CA.P(83437);
			// 
			// verticalScrollBar
			// 
			resources.ApplyResources(this.verticalScrollBar, A.CA.P(14178));
			this.verticalScrollBar.Name = A.CA.P(14178);
			this.verticalScrollBar.NonAutoSize = new Size(80, 16);
			// 
			// horizontalScrollBar
			// 
			resources.ApplyResources(this.horizontalScrollBar, A.CA.P(14193));
			this.horizontalScrollBar.Name = A.CA.P(14193);
			this.horizontalScrollBar.NonAutoSize = new Size(80, 16);
			// 
			// scrollCornerLabel
			// 
			resources.ApplyResources(this.scrollCornerLabel, A.CA.P(565));
			this.scrollCornerLabel.Name = A.CA.P(565);
			// 
			// contentPanel
			// 
			resources.ApplyResources(this.contentPanel, A.CA.P(542));
			this.contentPanel.Controls.Add(this.factorPanel);
			this.contentPanel.Controls.Add(this.extraPanel);
			this.contentPanel.Controls.Add(this.ceilingPanel);
			this.contentPanel.Controls.Add(this.mainPanel);
			this.contentPanel.Name = A.CA.P(542);
			// 
			// factorPanel
			// 
			this.factorPanel.Controls.Add(this.factorEditor);
			this.factorPanel.Controls.Add(this.factorLabel);
			resources.ApplyResources(this.factorPanel, A.CA.P(83456));
			this.factorPanel.Name = A.CA.P(83456);
			// 
			// factorEditor
			// 
			appearance2.BackColorDisabled = Color.Transparent;
			appearance2.BorderColor = Color.Gray;
			this.factorEditor.Appearance = appearance2;
			this.factorEditor.FormatString = "";
			resources.ApplyResources(this.factorEditor, A.CA.P(83495));
			this.factorEditor.MaskInput = A.CA.P(83534);
			this.factorEditor.MaxValue = 9999.99;
			this.factorEditor.MinValue = 0;
			this.factorEditor.Name = A.CA.P(83495);
			this.factorEditor.NumericType = NumericType.Double;
			this.factorEditor.PromptChar = ' ';
			this.factorEditor.UseFlatMode = DefaultableBoolean.True;
			this.factorEditor.UseOsThemes = DefaultableBoolean.False;
			this.factorEditor.ValueChanged += new EventHandler(this.OnFactorValueChanged);
			// 
			// factorLabel
			// 
			resources.ApplyResources(this.factorLabel, A.CA.P(83549));
			this.factorLabel.Name = A.CA.P(83549);
			// 
			// extraPanel
			// 
			this.extraPanel.Controls.Add(this.extraSeparator);
			this.extraPanel.Controls.Add(this.extraUnitLabel);
			this.extraPanel.Controls.Add(this.extraEditor);
			this.extraPanel.Controls.Add(this.extraLabel);
			resources.ApplyResources(this.extraPanel, A.CA.P(66891));
			this.extraPanel.Name = A.CA.P(66891);
			// 
			// extraSeparator
			// 
			this.extraSeparator.BackColor = Color.Gray;
			resources.ApplyResources(this.extraSeparator, A.CA.P(83588));
			this.extraSeparator.Name = A.CA.P(83588);
			// 
			// extraUnitLabel
			// 
			resources.ApplyResources(this.extraUnitLabel, A.CA.P(83609));
			this.extraUnitLabel.Name = A.CA.P(83609);
			// 
			// extraEditor
			// 
			appearance3.BackColor = Color.Transparent;
			appearance3.BackColorDisabled = Color.Transparent;
			appearance3.BorderColor = Color.Gray;
			this.extraEditor.Appearance = appearance3;
			this.extraEditor.BackColor = Color.Transparent;
			this.extraEditor.FormatString = "";
			resources.ApplyResources(this.extraEditor, A.CA.P(83626));
			this.extraEditor.MaskInput = A.CA.P(83665);
			this.extraEditor.MaxValue = 1000000;
			this.extraEditor.MinValue = 0;
			this.extraEditor.Name = A.CA.P(83626);
			this.extraEditor.Nullable = true;
			this.extraEditor.NumericType = NumericType.Double;
			this.extraEditor.PromptChar = ' ';
			this.extraEditor.TabStop = false;
			this.extraEditor.UseFlatMode = DefaultableBoolean.True;
			this.extraEditor.UseOsThemes = DefaultableBoolean.False;
			this.extraEditor.Value = null;
			// 
			// extraLabel
			// 
			resources.ApplyResources(this.extraLabel, A.CA.P(83684));
			this.extraLabel.Name = A.CA.P(83684);
			// 
			// ceilingPanel
			// 
			this.ceilingPanel.Controls.Add(this.ceilingSeparator);
			this.ceilingPanel.Controls.Add(this.ceilingTitleLabel);
			this.ceilingPanel.Controls.Add(this.ceilingNoteLabel);
			this.ceilingPanel.Controls.Add(this.reflectionLabel);
			this.ceilingPanel.Controls.Add(this.reflectionEditor);
			this.ceilingPanel.Controls.Add(this.ceilingLabel);
			this.ceilingPanel.Controls.Add(this.ceilingEditor);
			this.ceilingPanel.Controls.Add(this.ceilingResultEditor);
			this.ceilingPanel.Controls.Add(this.ceilingResultLabel);
			resources.ApplyResources(this.ceilingPanel, A.CA.P(83719));
			this.ceilingPanel.Name = A.CA.P(83719);
			// 
			// ceilingSeparator
			// 
			this.ceilingSeparator.BackColor = Color.Gray;
			resources.ApplyResources(this.ceilingSeparator, A.CA.P(83742));
			this.ceilingSeparator.Name = A.CA.P(83742);
			// 
			// ceilingTitleLabel
			// 
			resources.ApplyResources(this.ceilingTitleLabel, A.CA.P(83763));
			this.ceilingTitleLabel.Name = A.CA.P(83763);
			// 
			// ceilingNoteLabel
			// 
			resources.ApplyResources(this.ceilingNoteLabel, A.CA.P(2910));
			this.ceilingNoteLabel.Name = A.CA.P(2910);
			// 
			// reflectionLabel
			// 
			resources.ApplyResources(this.reflectionLabel, A.CA.P(83802));
			this.reflectionLabel.Name = A.CA.P(83802);
			// 
			// reflectionEditor
			// 
			appearance4.BackColorDisabled = Color.Transparent;
			appearance4.BorderColor = Color.Gray;
			this.reflectionEditor.Appearance = appearance4;
			this.reflectionEditor.FormatString = "";
			resources.ApplyResources(this.reflectionEditor, A.CA.P(83831));
			this.reflectionEditor.MaskInput = A.CA.P(83534);
			this.reflectionEditor.MaxValue = 9999.99;
			this.reflectionEditor.MinValue = 0;
			this.reflectionEditor.Name = A.CA.P(83831);
			this.reflectionEditor.NumericType = NumericType.Double;
			this.reflectionEditor.PromptChar = ' ';
			this.reflectionEditor.UseFlatMode = DefaultableBoolean.True;
			this.reflectionEditor.UseOsThemes = DefaultableBoolean.False;
			this.reflectionEditor.ValueChanged += new EventHandler(this.OnReflectionValueChanged);
			// 
			// ceilingLabel
			// 
			resources.ApplyResources(this.ceilingLabel, A.CA.P(83862));
			this.ceilingLabel.Name = A.CA.P(83862);
			// 
			// ceilingEditor
			// 
			appearance5.BackColorDisabled = Color.Transparent;
			appearance5.BorderColor = Color.Gray;
			this.ceilingEditor.Appearance = appearance5;
			this.ceilingEditor.FormatString = "";
			resources.ApplyResources(this.ceilingEditor, A.CA.P(83877));
			this.ceilingEditor.MaskInput = A.CA.P(83534);
			this.ceilingEditor.MaxValue = 9999.99;
			this.ceilingEditor.MinValue = 0;
			this.ceilingEditor.Name = A.CA.P(83877);
			this.ceilingEditor.NumericType = NumericType.Double;
			this.ceilingEditor.PromptChar = ' ';
			this.ceilingEditor.UseFlatMode = DefaultableBoolean.True;
			this.ceilingEditor.UseOsThemes = DefaultableBoolean.False;
			this.ceilingEditor.ValueChanged += new EventHandler(this.OnCeilingValueChanged);
			// 
			// ceilingResultEditor
			// 
			appearance6.BackColor = Color.Transparent;
			appearance6.BackColorDisabled = Color.Transparent;
			appearance6.BorderColor = Color.Gray;
			this.ceilingResultEditor.Appearance = appearance6;
			this.ceilingResultEditor.BackColor = Color.Transparent;
			this.ceilingResultEditor.FormatString = "";
			resources.ApplyResources(this.ceilingResultEditor, A.CA.P(83928));
			this.ceilingResultEditor.MaskInput = A.CA.P(11399);
			this.ceilingResultEditor.MaxValue = 99999.99;
			this.ceilingResultEditor.MinValue = 0;
			this.ceilingResultEditor.Name = A.CA.P(83928);
			this.ceilingResultEditor.Nullable = true;
			this.ceilingResultEditor.NumericType = NumericType.Double;
			this.ceilingResultEditor.PromptChar = ' ';
			this.ceilingResultEditor.TabStop = false;
			this.ceilingResultEditor.UseFlatMode = DefaultableBoolean.True;
			this.ceilingResultEditor.UseOsThemes = DefaultableBoolean.False;
			this.ceilingResultEditor.Value = null;
			// 
			// ceilingResultLabel
			// 
			resources.ApplyResources(this.ceilingResultLabel, A.CA.P(83961));
			this.ceilingResultLabel.Name = A.CA.P(83961);
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.Add(this.resultPanel);
			this.mainPanel.Controls.Add(this.wallPanel);
			this.mainPanel.Controls.Add(this.mainSeparator);
			this.mainPanel.Controls.Add(this.titleLabel);
			this.mainPanel.Controls.Add(this.secondLabel);
			this.mainPanel.Controls.Add(this.firstLabel);
			this.mainPanel.Controls.Add(this.bothFirstEditor);
			this.mainPanel.Controls.Add(this.bothSecondEditor);
			this.mainPanel.Controls.Add(this.firstUnitLabel);
			this.mainPanel.Controls.Add(this.secondUnitLabel);
			resources.ApplyResources(this.mainPanel, A.CA.P(14754));
			this.mainPanel.Name = A.CA.P(14754);
			// 
			// wallPanel
			// 
			resources.ApplyResources(this.wallPanel, A.CA.P(84008));
			this.wallPanel.Controls.Add(this.wallLabel);
			this.wallPanel.Controls.Add(this.wallEditor);
			this.wallPanel.Controls.Add(this.wallUnitLabel);
			this.wallPanel.Name = A.CA.P(84008);
			// 
			// wallLabel
			// 
			resources.ApplyResources(this.wallLabel, A.CA.P(84027));
			this.wallLabel.Name = A.CA.P(84027);
			// 
			// wallEditor
			// 
			appearance7.BackColorDisabled = Color.Transparent;
			appearance7.BorderColor = Color.Gray;
			this.wallEditor.Appearance = appearance7;
			this.wallEditor.FormatString = "";
			resources.ApplyResources(this.wallEditor, A.CA.P(84060));
			this.wallEditor.MaskInput = A.CA.P(83534);
			this.wallEditor.MaxValue = 9999.99;
			this.wallEditor.MinValue = 0;
			this.wallEditor.Name = A.CA.P(84060);
			this.wallEditor.NumericType = NumericType.Double;
			this.wallEditor.PromptChar = ' ';
			this.wallEditor.UseFlatMode = DefaultableBoolean.True;
			this.wallEditor.UseOsThemes = DefaultableBoolean.False;
			this.wallEditor.ValueChanged += new EventHandler(this.OnWallValueChanged);
			// 
			// wallUnitLabel
			// 
			resources.ApplyResources(this.wallUnitLabel, A.CA.P(84087));
			this.wallUnitLabel.Name = A.CA.P(84087);
			// 
			// mainSeparator
			// 
			this.mainSeparator.BackColor = Color.Gray;
			resources.ApplyResources(this.mainSeparator, A.CA.P(84102));
			this.mainSeparator.Name = A.CA.P(84102);
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, A.CA.P(84123));
			this.titleLabel.Name = A.CA.P(84123);
			// 
			// secondLabel
			// 
			resources.ApplyResources(this.secondLabel, A.CA.P(84154));
			this.secondLabel.Name = A.CA.P(84154);
			// 
			// firstLabel
			// 
			resources.ApplyResources(this.firstLabel, A.CA.P(84177));
			this.firstLabel.Name = A.CA.P(84177);
			// 
			// bothFirstEditor
			// 
			appearance8.BackColorDisabled = Color.Transparent;
			appearance8.BorderColor = Color.Gray;
			this.bothFirstEditor.Appearance = appearance8;
			this.bothFirstEditor.FormatString = "";
			resources.ApplyResources(this.bothFirstEditor, A.CA.P(84198));
			this.bothFirstEditor.MaskInput = A.CA.P(83534);
			this.bothFirstEditor.MaxValue = 9999.99;
			this.bothFirstEditor.MinValue = 0;
			this.bothFirstEditor.Name = A.CA.P(84198);
			this.bothFirstEditor.NumericType = NumericType.Double;
			this.bothFirstEditor.PromptChar = ' ';
			this.bothFirstEditor.UseFlatMode = DefaultableBoolean.True;
			this.bothFirstEditor.UseOsThemes = DefaultableBoolean.False;
			this.bothFirstEditor.ValueChanged += new EventHandler(this.OnBothValueChanged);
			// 
			// bothSecondEditor
			// 
			appearance9.BackColorDisabled = Color.Transparent;
			appearance9.BorderColor = Color.Gray;
			this.bothSecondEditor.Appearance = appearance9;
			this.bothSecondEditor.FormatString = "";
			resources.ApplyResources(this.bothSecondEditor, A.CA.P(84225));
			this.bothSecondEditor.MaskInput = A.CA.P(83534);
			this.bothSecondEditor.MaxValue = 9999.99;
			this.bothSecondEditor.MinValue = 0;
			this.bothSecondEditor.Name = A.CA.P(84225);
			this.bothSecondEditor.NumericType = NumericType.Double;
			this.bothSecondEditor.PromptChar = ' ';
			this.bothSecondEditor.UseFlatMode = DefaultableBoolean.True;
			this.bothSecondEditor.UseOsThemes = DefaultableBoolean.False;
			this.bothSecondEditor.ValueChanged += new EventHandler(this.OnBothValueChanged);
			// 
			// firstUnitLabel
			// 
			resources.ApplyResources(this.firstUnitLabel, A.CA.P(84250));
			this.firstUnitLabel.Name = A.CA.P(84250);
			// 
			// secondUnitLabel
			// 
			resources.ApplyResources(this.secondUnitLabel, A.CA.P(84265));
			this.secondUnitLabel.Name = A.CA.P(84265);
			// 
			// resultPanel
			// 
			this.resultPanel.Controls.Add(this.resultLabel);
			this.resultPanel.Controls.Add(this.resultEditor);
			this.resultPanel.Controls.Add(this.resultUnitLabel);
			resources.ApplyResources(this.resultPanel, A.CA.P(84280));
			this.resultPanel.Name = A.CA.P(84280);
			// 
			// RoomDetailsProperties
			// 
			resources.ApplyResources(this, A.CA.P(1207));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.scrollCornerLabel);
			this.Controls.Add(this.horizontalScrollBar);
			this.Controls.Add(this.verticalScrollBar);
			this.Name = A.CA.P(84295);
			((ISupportInitialize)(this.resultEditor)).EndInit();
			this.contentPanel.ResumeLayout(false);
			this.factorPanel.ResumeLayout(false);
			this.factorPanel.PerformLayout();
			((ISupportInitialize)(this.factorEditor)).EndInit();
			this.extraPanel.ResumeLayout(false);
			this.extraPanel.PerformLayout();
			((ISupportInitialize)(this.extraEditor)).EndInit();
			this.ceilingPanel.ResumeLayout(false);
			this.ceilingPanel.PerformLayout();
			((ISupportInitialize)(this.reflectionEditor)).EndInit();
			((ISupportInitialize)(this.ceilingEditor)).EndInit();
			((ISupportInitialize)(this.ceilingResultEditor)).EndInit();
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			this.wallPanel.ResumeLayout(false);
			this.wallPanel.PerformLayout();
			((ISupportInitialize)(this.wallEditor)).EndInit();
			((ISupportInitialize)(this.bothFirstEditor)).EndInit();
			((ISupportInitialize)(this.bothSecondEditor)).EndInit();
			this.resultPanel.ResumeLayout(false);
			this.resultPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
