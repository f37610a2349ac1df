/*
 * Edits one fixture's entry within one scene: an intensity editor, red, green and blue editors,
 * and an on/off option. NXP stores the scene and fixture ids. It then calls UpdateLimits to set
 * each editor's C and S from the fixture or its definition, and LoadValues to copy the stored
 * entry into the editors. Edits go back through CC.RP. Scene and fixture events reload values or
 * limits when they name the current ids.
 */
namespace SelbeZo.UI {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinScrollBar;

	using A;
	using SelbeZo.Data;

	public class ControlProperties : UserControl, J {
		private IContainer components;

		private UltraLabel labelTitle;
		private SelbeZo.Controls.NumericEditorEx editorIntensity;

		private Panel panelRed;
		private Panel panelGreen;
		private Panel panelBlue;
		private UltraLabel labelRed;
		private UltraLabel labelGreen;
		private UltraLabel labelBlue;

		private SelbeZo.Controls.NumericEditorEx editorRed;
		private SelbeZo.Controls.NumericEditorEx editorGreen;
		private SelbeZo.Controls.NumericEditorEx editorBlue;

		private UltraLabel labelIntensity;
		private UltraLabel labelStatus;
		private UltraLabel labelValues;
		private UltraOptionSet optionActive;
		private Panel panelContent;

		private UltraScrollBar verticalScrollBar;
		private UltraScrollBar horizontalScrollBar;

		private UltraLabel labelCorner;

		private int sceneId;
		private int fixtureId;

		private bool updatingTexts = false;

		private PM scroller;

		public ControlProperties() {
			this.InitializeComponent();

			// The scene and fixture events are subscribed only when F.L() returns false; otherwise
			// the editors refresh only through NXP.
			if (!F.L()) {
				CC.RP.T += new EventHandler<CL>(this.OnSceneValueChanged);
				PP.JM.ZP += new EventHandler<CS>(this.OnFixtureChanged);
			}

			this.editorRed.Enter += new EventHandler(F.J);
			this.editorRed.Click += new EventHandler(F.J);

			this.editorGreen.Enter += new EventHandler(F.J);
			this.editorGreen.Click += new EventHandler(F.J);

			this.editorBlue.Enter += new EventHandler(F.J);
			this.editorBlue.Click += new EventHandler(F.J);

			this.editorIntensity.Enter += new EventHandler(F.J);
			this.editorIntensity.Click += new EventHandler(F.J);

			this.scroller = new PM(this, this.panelContent, this.verticalScrollBar, this.horizontalScrollBar, this.labelCorner);
			this.scroller.SP = 200;
		}


		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Red, green and blue editors accept 0 to 255 and intensity 0 to 100. Each editor is wired
		/// to its ValueChanged handler, and the option set holds a true item and a false item.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ControlProperties));
			Infragistics.Win.Appearance ultraNumericEditorAppearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance ultraNumericEditorAppearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance ultraNumericEditorAppearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			ValueListItem valueListItem1 = new ValueListItem();
			ValueListItem valueListItem2 = new ValueListItem();
			Infragistics.Win.Appearance ultraNumericEditorAppearance4 = new Infragistics.Win.Appearance();
			this.labelTitle = new UltraLabel();
			this.panelRed = new Panel();
			this.editorRed = new SelbeZo.Controls.NumericEditorEx();
			this.panelGreen = new Panel();
			this.editorGreen = new SelbeZo.Controls.NumericEditorEx();
			this.panelBlue = new Panel();
			this.editorBlue = new SelbeZo.Controls.NumericEditorEx();
			this.labelRed = new UltraLabel();
			this.labelGreen = new UltraLabel();
			this.labelBlue = new UltraLabel();
			this.labelIntensity = new UltraLabel();
			this.labelStatus = new UltraLabel();
			this.labelValues = new UltraLabel();
			this.optionActive = new UltraOptionSet();
			this.panelContent = new Panel();
			this.editorIntensity = new SelbeZo.Controls.NumericEditorEx();
			this.verticalScrollBar = new UltraScrollBar();
			this.horizontalScrollBar = new UltraScrollBar();
			this.labelCorner = new UltraLabel();
			this.panelRed.SuspendLayout();
			((ISupportInitialize)(this.editorRed)).BeginInit();
			this.panelGreen.SuspendLayout();
			((ISupportInitialize)(this.editorGreen)).BeginInit();
			this.panelBlue.SuspendLayout();
			((ISupportInitialize)(this.editorBlue)).BeginInit();
			((ISupportInitialize)(this.optionActive)).BeginInit();
			this.panelContent.SuspendLayout();
			((ISupportInitialize)(this.editorIntensity)).BeginInit();
			this.SuspendLayout();
			//
			// labelTitle
			//
			resources.ApplyResources(this.labelTitle, CA.P(2851));
			this.labelTitle.Name = CA.P(2851);
			//
			// panelRed
			//
			resources.ApplyResources(this.panelRed, CA.P(20013));
			this.panelRed.BackColor = Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
			this.panelRed.Controls.Add(this.editorRed);
			this.panelRed.Name = CA.P(20013);
			//
			// editorRed
			//
			ultraNumericEditorAppearance1.BackColorDisabled = Color.Transparent;
			ultraNumericEditorAppearance1.BorderColor = Color.Gray;
			this.editorRed.Appearance = ultraNumericEditorAppearance1;
			appearance1.BorderAlpha = Alpha.Transparent;
			appearance1.ImageBackground = (Image)DQ.P();
			this.editorRed.ButtonAppearance = appearance1;
			this.editorRed.L = SelbeZo.Controls.NumericEditorEx.EI.P;
			resources.ApplyResources(this.editorRed, CA.P(84338));
			this.editorRed.MaskInput = CA.P(57989);
			this.editorRed.MaxValue = 255;
			this.editorRed.MinValue = 0;
			this.editorRed.Name = CA.P(84338);
			this.editorRed.PromptChar = ' ';
			this.editorRed.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.editorRed.UseAppStyling = false;
			this.editorRed.UseFlatMode = DefaultableBoolean.True;
			this.editorRed.UseOsThemes = DefaultableBoolean.False;
			this.editorRed.ValueChanged += new EventHandler(this.editorRed_ValueChanged);
			//
			// panelGreen
			//
			resources.ApplyResources(this.panelGreen, CA.P(20521));
			this.panelGreen.BackColor = Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
			this.panelGreen.Controls.Add(this.editorGreen);
			this.panelGreen.Name = CA.P(20521);
			//
			// editorGreen
			//
			ultraNumericEditorAppearance2.BackColorDisabled = Color.Transparent;
			ultraNumericEditorAppearance2.BorderColor = Color.Gray;
			this.editorGreen.Appearance = ultraNumericEditorAppearance2;
			appearance2.BorderAlpha = Alpha.Transparent;
			appearance2.ImageBackground = (Image)DQ.P();
			this.editorGreen.ButtonAppearance = appearance2;
			this.editorGreen.L = SelbeZo.Controls.NumericEditorEx.EI.P;
			resources.ApplyResources(this.editorGreen, CA.P(84363));
			this.editorGreen.MaskInput = CA.P(57989);
			this.editorGreen.MaxValue = 255;
			this.editorGreen.MinValue = 0;
			this.editorGreen.Name = CA.P(84363);
			this.editorGreen.PromptChar = ' ';
			this.editorGreen.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.editorGreen.UseAppStyling = false;
			this.editorGreen.UseFlatMode = DefaultableBoolean.True;
			this.editorGreen.UseOsThemes = DefaultableBoolean.False;
			this.editorGreen.ValueChanged += new EventHandler(this.editorGreen_ValueChanged);
			//
			// panelBlue
			//
			resources.ApplyResources(this.panelBlue, CA.P(20267));
			this.panelBlue.BackColor = Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
			this.panelBlue.Controls.Add(this.editorBlue);
			this.panelBlue.Name = CA.P(20267);
			//
			// editorBlue
			//
			ultraNumericEditorAppearance3.BackColorDisabled = Color.Transparent;
			ultraNumericEditorAppearance3.BorderColor = Color.Gray;
			this.editorBlue.Appearance = ultraNumericEditorAppearance3;
			appearance3.BorderAlpha = Alpha.Transparent;
			appearance3.ImageBackground = (Image)DQ.P();
			this.editorBlue.ButtonAppearance = appearance3;
			this.editorBlue.L = SelbeZo.Controls.NumericEditorEx.EI.P;
			resources.ApplyResources(this.editorBlue, CA.P(84388));
			this.editorBlue.MaskInput = CA.P(57989);
			this.editorBlue.MaxValue = 255;
			this.editorBlue.MinValue = 0;
			this.editorBlue.Name = CA.P(84388);
			this.editorBlue.PromptChar = ' ';
			this.editorBlue.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.editorBlue.UseAppStyling = false;
			this.editorBlue.UseFlatMode = DefaultableBoolean.True;
			this.editorBlue.UseOsThemes = DefaultableBoolean.False;
			this.editorBlue.ValueChanged += new EventHandler(this.editorBlue_ValueChanged);
			//
			// labelRed
			//
			appearance4.BackColor = Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
			resources.ApplyResources(appearance4, CA.P(9897));
			this.labelRed.Appearance = appearance4;
			resources.ApplyResources(this.labelRed, CA.P(2910));
			this.labelRed.Name = CA.P(2910);
			this.labelRed.UseAppStyling = false;
			//
			// labelGreen
			//
			appearance5.BackColor = Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
			resources.ApplyResources(appearance5, CA.P(9961));
			this.labelGreen.Appearance = appearance5;
			resources.ApplyResources(this.labelGreen, CA.P(2962));
			this.labelGreen.Name = CA.P(2962);
			this.labelGreen.UseAppStyling = false;
			//
			// labelBlue
			//
			appearance6.BackColor = Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
			resources.ApplyResources(appearance6, CA.P(10025));
			this.labelBlue.Appearance = appearance6;
			resources.ApplyResources(this.labelBlue, CA.P(2985));
			this.labelBlue.Name = CA.P(2985);
			this.labelBlue.UseAppStyling = false;
			//
			// labelIntensity
			//
			resources.ApplyResources(this.labelIntensity, CA.P(25133));
			appearance7.BackColor = Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
			resources.ApplyResources(appearance7, CA.P(14057));
			this.labelIntensity.Appearance = appearance7;
			this.labelIntensity.Name = CA.P(25133);
			this.labelIntensity.UseAppStyling = false;
			//
			// labelStatus
			//
			resources.ApplyResources(this.labelStatus, CA.P(25042));
			this.labelStatus.Name = CA.P(25042);
			//
			// labelValues
			//
			resources.ApplyResources(this.labelValues, CA.P(24951));
			this.labelValues.Name = CA.P(24951);
			//
			// optionActive
			//
			this.optionActive.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem1.DataValue = true;
			valueListItem2.DataValue = false;
			this.optionActive.Items.AddRange(new ValueListItem[] { valueListItem1, valueListItem2 });
			resources.ApplyResources(this.optionActive, CA.P(84413));
			this.optionActive.Name = CA.P(84413);
			this.optionActive.ValueChanged += new EventHandler(this.optionActive_ValueChanged);
			//
			// panelContent
			//
			resources.ApplyResources(this.panelContent, CA.P(542));
			this.panelContent.Controls.Add(this.labelTitle);
			this.panelContent.Controls.Add(this.optionActive);
			this.panelContent.Controls.Add(this.labelValues);
			this.panelContent.Controls.Add(this.labelStatus);
			this.panelContent.Controls.Add(this.editorIntensity);
			this.panelContent.Controls.Add(this.labelBlue);
			this.panelContent.Controls.Add(this.panelGreen);
			this.panelContent.Controls.Add(this.labelIntensity);
			this.panelContent.Controls.Add(this.panelRed);
			this.panelContent.Controls.Add(this.labelGreen);
			this.panelContent.Controls.Add(this.panelBlue);
			this.panelContent.Controls.Add(this.labelRed);
			this.panelContent.Name = CA.P(542);
			//
			// editorIntensity
			//
			ultraNumericEditorAppearance4.BackColorDisabled = Color.Transparent;
			ultraNumericEditorAppearance4.BorderColor = Color.Gray;
			this.editorIntensity.Appearance = ultraNumericEditorAppearance4;
			resources.ApplyResources(this.editorIntensity, CA.P(84442));
			this.editorIntensity.MaskInput = CA.P(57989);
			this.editorIntensity.MaxValue = 100;
			this.editorIntensity.MinValue = 0;
			this.editorIntensity.Name = CA.P(84442);
			this.editorIntensity.PromptChar = ' ';
			this.editorIntensity.UseFlatMode = DefaultableBoolean.True;
			this.editorIntensity.UseOsThemes = DefaultableBoolean.False;
			this.editorIntensity.ValueChanged += new EventHandler(this.editorIntensity_ValueChanged);
			//
			// verticalScrollBar
			//
			resources.ApplyResources(this.verticalScrollBar, CA.P(14178));
			this.verticalScrollBar.Name = CA.P(14178);
			this.verticalScrollBar.NonAutoSize = new Size(80, 16);
			//
			// horizontalScrollBar
			//
			resources.ApplyResources(this.horizontalScrollBar, CA.P(14193));
			this.horizontalScrollBar.Name = CA.P(14193);
			this.horizontalScrollBar.NonAutoSize = new Size(80, 16);
			//
			// labelCorner
			//
			resources.ApplyResources(this.labelCorner, CA.P(565));
			this.labelCorner.Name = CA.P(565);
			//
			// ControlProperties
			//
			resources.ApplyResources(this, CA.P(1207));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.labelCorner);
			this.Controls.Add(this.horizontalScrollBar);
			this.Controls.Add(this.verticalScrollBar);
			this.Controls.Add(this.panelContent);
			this.Name = CA.P(84473);
			this.panelRed.ResumeLayout(false);
			this.panelRed.PerformLayout();
			((ISupportInitialize)(this.editorRed)).EndInit();
			this.panelGreen.ResumeLayout(false);
			this.panelGreen.PerformLayout();
			((ISupportInitialize)(this.editorGreen)).EndInit();
			this.panelBlue.ResumeLayout(false);
			this.panelBlue.PerformLayout();
			((ISupportInitialize)(this.editorBlue)).EndInit();
			((ISupportInitialize)(this.optionActive)).EndInit();
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			((ISupportInitialize)(this.editorIntensity)).EndInit();
			this.ResumeLayout(false);

		}

		public void NXP(int scene, int fixture) {
			this.sceneId = scene;
			this.fixtureId = fixture;

			this.UpdateLimits();
			this.LoadValues();
		}

		public void OLP() {
			// Only the scene id is reset. fixtureId stays, and scene events now match only scene
			// 0.
			this.sceneId = 0;
		}

		private void LoadValues() {
			// A missing scene returns early, leaving the editors showing whatever was loaded
			// before.
			UC scene = PP.JM.KM(this.sceneId);
			if (scene == null) {
				return;
			}

			// The first entry whose QP matches the fixture wins. Its CP must hold at least three
			// values, which go to red, green and blue by index 0, 1 and 2.
			foreach (PJ entry in scene.LP) {
				if (entry.QP == this.fixtureId) {
					this.editorIntensity.D = entry.IP;

					this.editorRed.D = entry.CP[0];
					this.editorGreen.D = entry.CP[1];
					this.editorBlue.D = entry.CP[2];

					this.optionActive.Value = entry.DP;

					break;
				}
			}
		}

		private void UpdateLimits() {
			this.editorIntensity.ReadOnly = false;
			this.editorRed.ReadOnly = false;
			this.editorGreen.ReadOnly = false;
			this.editorBlue.ReadOnly = false;

			MJ fixture = PP.JM.TM(this.fixtureId);
			// A fixture from TM takes precedence over a definition from ZM. The fixture path reads
			// only EJ[0], so EJ must be non-empty. A type missing from either switch keeps the
			// editors' previous C and S.
			if (fixture != null) {
				this.editorIntensity.Enabled = fixture.QJ;
				switch (fixture.WJ)
				{
					case LuminaireType.White:
					case LuminaireType.Colored:
							this.editorIntensity.C = fixture.EJ[0].XP;
							this.editorIntensity.S = fixture.EJ[0].LP;

							this.editorRed.C = fixture.EJ[0].SP;
							this.editorRed.S = fixture.EJ[0].SP;

							this.editorGreen.C = fixture.EJ[0].IP;
							this.editorGreen.S = fixture.EJ[0].IP;

							this.editorBlue.C = fixture.EJ[0].AP;
							this.editorBlue.S = fixture.EJ[0].AP;

							break;
					// RGBW makes all four editors read-only over 0 to 1. ReadOnly is cleared at
					// the start of this method, so it does not carry over to another fixture.
					case LuminaireType.RGBW:
							this.editorIntensity.C = 0.0F;
							this.editorIntensity.S = 1.0F;
							this.editorIntensity.ReadOnly = true;

							this.editorRed.C = 0.0F;
							this.editorRed.S = 1.0F;
							this.editorRed.ReadOnly = true;

							this.editorGreen.C = 0.0F;
							this.editorGreen.S = 1.0F;
							this.editorGreen.ReadOnly = true;

							this.editorBlue.C = 0.0F;
							this.editorBlue.S = 1.0F;
							this.editorBlue.ReadOnly = true;

							break;
					case LuminaireType.VirtualRGB:
							this.editorIntensity.C = fixture.EJ[0].XP;
							this.editorIntensity.S = fixture.EJ[0].LP;

							this.editorRed.C = fixture.EJ[0].RP;
							this.editorRed.S = fixture.EJ[0].QP;

							this.editorGreen.C = fixture.EJ[0].TP;
							this.editorGreen.S = fixture.EJ[0].HP;

							this.editorBlue.C = fixture.EJ[0].WP;
							this.editorBlue.S = fixture.EJ[0].VP;

							break;
				}
				return;
			}

			RD definition = PP.JM.ZM(this.fixtureId);
			if (definition != null) {
				// A null C on the definition counts as enabled.
				this.editorIntensity.Enabled = (definition.C == null) ? true : definition.C.Value;

				switch (definition.S)
				{
					case LuminaireType.White:
					case LuminaireType.Colored:
					case LuminaireType.RGBW:
							// Example: an RGBW definition gives intensity C 1.0 and S 1.0, while
							// White or Colored gives C 0.0 and S 1.0. The color editors get 1.0
							// for both either way.
							if (definition.S == LuminaireType.RGBW) {
								this.editorIntensity.C = 1.0F;
							} else {
								this.editorIntensity.C = 0.0F;
							}
							this.editorIntensity.S = 1.0F;

							this.editorRed.C = 1.0F;
							this.editorRed.S = 1.0F;

							this.editorGreen.C = 1.0F;
							this.editorGreen.S = 1.0F;

							this.editorBlue.C = 1.0F;
							this.editorBlue.S = 1.0F;

							break;
					case LuminaireType.VirtualRGB:
							this.editorIntensity.C = 0.0F;
							this.editorIntensity.S = 1.0F;

							this.editorRed.C = 0.0F;
							this.editorRed.S = 1.0F;
	
							this.editorGreen.C = 0.0F;
							this.editorGreen.S = 1.0F;

							this.editorBlue.C = 0.0F;
							this.editorBlue.S = 1.0F;

							break;
				}
				return;
			}

			// With neither a fixture nor a definition, only intensity is enabled, and C and S keep
			// their earlier values.
			this.editorIntensity.Enabled = true;
		}

		private void OnSceneValueChanged(object sender, CL e) {
			// Both ids must match, so changes to other fixtures in the same scene are ignored.
			if (e.J == this.sceneId && e.L == this.fixtureId) {
				this.LoadValues();
			}
		}

		private void OnFixtureChanged(object sender, CS e) {
			if (e.P == this.fixtureId) {
				this.UpdateLimits();
			}
		}

		private void optionActive_ValueChanged(object sender, System.EventArgs e) {
			// Skipped while PJP swaps the option items, so rebuilding the text does not write back
			// to the scene.
			if (this.updatingTexts) {
				return;
			}
			// Value is cast directly, so it must hold a bool here. Intensity stays enabled only
			// when the fixture is active and PP.JM.LT returns true; the color editors follow
			// active alone.
			bool active = (bool)(this.optionActive.Value);
			bool dimmable = PP.JM.LT(this.fixtureId);
			this.editorIntensity.Enabled = active ? dimmable : false;
			this.editorRed.Enabled = active;
			this.editorGreen.Enabled = active;
			this.editorBlue.Enabled = active;

			CC.RP.LJ(this.sceneId, this.fixtureId, active);
		}

		private void editorIntensity_ValueChanged(object sender, System.EventArgs e) {
			// Writes are skipped while MainForm.LM.MX or OE.P(CC.RP) is true. Otherwise intensity
			// goes through DJ, and each color goes through AJ with channel 0, 1 or 2.
			if (MainForm.LM.MX || OE.P(CC.RP)) {
				return;
			}
			CC.RP.DJ(this.sceneId, this.fixtureId, this.editorIntensity.D);
		}

		private void editorRed_ValueChanged(object sender, System.EventArgs e) {
			if (MainForm.LM.MX || OE.P(CC.RP)) {
				return;
			}
			CC.RP.AJ(this.sceneId, this.fixtureId, 0, this.editorRed.D);
		}

		private void editorGreen_ValueChanged(object sender, System.EventArgs e) {
			if (MainForm.LM.MX || OE.P(CC.RP)) {
				return;
			}
			CC.RP.AJ(this.sceneId, this.fixtureId, 1, this.editorGreen.D);
		}

		private void editorBlue_ValueChanged(object sender, System.EventArgs e) {
			if (MainForm.LM.MX || OE.P(CC.RP)) {
				return;
			}
			CC.RP.AJ(this.sceneId, this.fixtureId, 2, this.editorBlue.D);
		}

		public void PJP() {
			this.updatingTexts = true;
			this.SuspendLayout();
			IR.P(this);

			bool active = false;
			if (this.optionActive.Value != null) {
				active = (bool)(this.optionActive.Value);
			}
			this.optionActive.Items.Clear();
			this.optionActive.Items.AddRange(new ValueListItem[] {
				new ValueListItem(true, UA.P(CA.P(84508))),
				new ValueListItem(false, UA.P(CA.P(84531)))
			});

			this.ResumeLayout();
			this.updatingTexts = false;
			// The value is restored only after updatingTexts is cleared, so a ValueChanged raised
			// by this assignment is handled normally.
			this.optionActive.Value = active;
		}
	}
}
