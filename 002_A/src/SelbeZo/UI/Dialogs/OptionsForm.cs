/*
 * Lets the user edit application options in a tabbed dialog and writes the accepted values back
 * into the settings object cached in the settings field. The constructor builds the controls, sets
 * four tab titles and fills the branding list. Whenever visibility changes and A.F.L() returns
 * false, extra Enter and Click handlers are attached, the controls are filled from HD.W.H and the
 * combo captions are localized. OK may show a language or frame-rate alert, then runs
 * applySettings and closes, while Cancel only closes. applySettings compares each control with the
 * stored value and, for most groups, calls HD.W.PP with a distinct LJ member only when that value
 * changed.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

using SelbeZo.Data;
using A;
using SelbeZo.Utils;
using SelbeZo.Controls;
using SelbeZo.Output;


#endregion

namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// Dialog to edit the options of The Editor.
    /// </summary>
    public partial class OptionsForm: Form
    {
        // Static members

        public static bool DisallowLanguageChange = false;

        /// <summary>
        /// set in ctor
        /// </summary>
        int lastActiveRow = -1;

        // Member variables

        private A.GC settings;
        private System.ComponentModel.IContainer components;
		
        #region Form controls
        private UltraTabControl tabControlWithOptions;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraLabel ultraLabel1;
        private UltraLabel ultraLabel13;
        private UltraLabel ultraLabel12;
        private UltraLabel ultraLabel11;
        private UltraLabel labelSetupPhotometric;
        private UltraLabel ultraLabel9;
        private UltraLabel ultraLabel8;
        private UltraLabel ultraLabel7;
        private UltraLabel ultraLabel6;
        private UltraLabel ultraLabel5;
        private UltraLabel ultraLabel4;
        private UltraLabel labelLightControl;
        private UltraLabel ultraLabel2;
        /// <summary>
        /// Item indexes 0, 1 and 2 are read by applySettings as All, Standard and Selected
        /// calculation planes, and localizeComboItems relabels exactly these three.
        /// </summary>
        private UltraComboEditor comboShowCalculation;
        private UltraComboEditor comboShowPhotometric;
        private UltraComboEditor comboCopyBehaviour;
        private UltraComboEditor comboImageFormat;
        private UltraComboEditor comboLCCType;
        private UltraComboEditor comboLCCValueColour;
        private UltraComboEditor comboLCCValueIntensity;
        private UltraComboEditor comboDisplayMode;
        private UltraComboEditor comboLanguage;
        private UltraLabel ultraLabel14;
        private UltraLabel ultraLabel15;
        private UltraCheckEditor checkPlayback;
        private UltraLabel ultraLabel16;
        private UltraCheckEditor checkDislayInTitlebar;
        private UltraButton buttonChoseDirectory;
        private UltraTextEditor editorProjectDirectory;
        private UltraLabel ultraLabel20;
        private UltraLabel labelEditorDetails;
        private UltraLabel ultraLabel19;
        private ContactProperties contactProperties;
        private UltraLabel labelSpecificConsumption;
        private UltraLabel ultraLabel22;
        private UltraComboEditor comboCurrency;
        private UltraLabel ultraLabel26;
        private UltraLabel labelCurrency;
        private TimelineSettingsProperties timelineSettings;
        private FolderBrowserDialog projectFolderDialog;
        private UltraLabel ultraLabel27;
        private UltraCheckEditor checkTypeChangeWarning;
        private UltraLabel ultraLabel28;
        private UltraCheckEditor checkImageClipping;
        private UltraLabel labelClipping;
        private UltraLabel ultraLabel34;
        private UltraLabel ultraLabel31;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraLabel ultraLabel3;
        private UltraLabel labelLocalSettings;
        private UltraLabel ultraLabel10;
        private UltraComboEditor comboCity;
        private UltraComboEditor comboCountry;
        private UltraNumericEditor numericCO2Emission;
        private UltraCheckEditor checkUserSpecific;
        private UltraLabel labelTariff;
        private UltraLabel labelCost;
        private UltraLabel labelTo;
        private UltraLabel labelFrom;
        private UltraLabel labelDays;
        private UltraLabel label1;
        private UltraLabel label4;
        private UltraLabel label3;
        private UltraLabel label2;
        private Panel panel7;
        private Panel panel11;
        private Panel panel10;
        private Panel panel9;
        private UltraNumericEditor numericTariff1;
        private UltraNumericEditor numericTariff4;
        private UltraNumericEditor numericTariff3;
        private UltraNumericEditor numericTariff2;
        private UltraLabel labelBaseRatePerYear;
        private UltraNumericEditor numericBaseRatePerYear;
        private UltraLabel labelBaseRateCurrency;
        private TimeSpanPicker24h timeTo1;
        private TimeSpanPicker24h timeFrom1;
        private TimeSpanPicker24h timeTo4;
        private TimeSpanPicker24h timeFrom4;
        private TimeSpanPicker24h timeTo3;
        private TimeSpanPicker24h timeFrom3;
        private TimeSpanPicker24h timeTo2;
        private TimeSpanPicker24h timeFrom2;
        private UltraCheckEditor checkNameLuminaireWithFileName;
        private UltraLabel labelUseFilename;
        private UltraLabel labelOutput;
        private UltraLabel ultraLabel17;
        private Panel panel8;
        private UltraCheckEditor checkSettingsAndResults;
        private Panel panel5;
        private UltraCheckEditor checkSceneInfo;
        private Panel panel6;
        private UltraCheckEditor checkRoomInfo;
        private Panel panel3;
        private UltraCheckEditor checkEditorInfo;
        private Panel panel4;
        private UltraCheckEditor checkClientInfo;
        private Panel panel2;
        private UltraCheckEditor checkProjectInfo;
        private Panel panel1;
        private UltraLabel ultraLabel18;
        private UltraLabel labelSetupProject;
        private UltraButton buttonRemove;
        private UltraButton buttonOK;
        private UltraButton buttonCancel;
        private Panel panel12;
        private UltraLabel ultraLabel21;
        private UltraCheckEditor checkRealtimeCalculation;
        private UltraLabel labelRealtimeCalculation;
        private Panel panel13;
        private UltraNumericEditor numericTariff5;
        private TimeSpanPicker24h timeTo5;
        private TimeSpanPicker24h timeFrom5;
        private UltraLabel label5;
        private WeekdaysController weekdaysController1;
        private WeekdaysController weekdaysController5;
        private WeekdaysController weekdaysController4;
        private WeekdaysController weekdaysController3;
        private WeekdaysController weekdaysController2;
        private UltraLabel ultraLabel23;
        private UltraLabel labelTemperature;
        private UltraLabel labelOtherSettings;
        private UltraComboEditor comboTemperatures;
        private UltraCheckEditor checkEliLeniScaling;
        private UltraLabel labelValue;
        private UltraLabel ultraLabel24;
        /// <summary>
        /// Its value is reduced to a multiple of 3 in applySettings before being stored in XL.
        /// </summary>
        private UltraNumericEditor numericEditorMaxELValue;
        /// <summary>
        /// Hidden in the constructor; the checkbox and editor inside still feed ML and XL when OK
        /// is pressed.
        /// </summary>
        private Panel EL_AutoScaling;
        private UltraPanel P_UseFilenameAsName;
        private UltraPanel P_ClippingAlert;
        private UltraPanel P_OtherSettings;
        private UltraPanel P_ProjectDirectory;
        private UltraPanel P_Project;
        private VideoPanel videoPanel;
        /// <summary>
        /// Index 0 maps to the Room setup mode and index 1 to Facade; any other index leaves the
        /// stored mode unchanged.
        /// </summary>
        private UltraComboEditor CB_InitialProjectSetupType;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private UltraLabel ultraLabel29;
        private UltraLabel ultraLabel25;
        private Panel panel14;
        private UltraLabel labelSetupAdvancedModeFacade;
        private UltraLabel ultraLabel32;
        private UltraLabel labelMaxLinearLuminaireSubdivisions;
        private UltraNumericEditor N_FacadeLinearLuminaireMaxSubdivisionCount;
        private UltraLabel labelSettingForProjectType;
        private UltraComboEditor CE_TimeSettingsForProjectType;
        private TimelineSettingsProperties facadeTimelineSettings;
        private UltraComboEditor CE_Branding;
        private UltraLabel labelBrandingOfOutput;
        private UltraButton buttonApplyBranding;
        #endregion // Form controls

        #region Construction, Destruction

        /// <summary>
        /// basic CTOR
        /// </summary>
        public OptionsForm()
        {
            // Must run first, because every statement below works on controls that exist only
            // after it.
            InitializeComponent();

            EL_AutoScaling.Visible = false;

            // Sets the captions of tab pages 1, 2, 4 and 5 from localized strings; pages 3 and 6
            // keep the text they already have.
            setText();

            // Cleared first so that only the brands from OutputModule are offered; each entry uses
            // the same string as value and display text, and applySettings stores CE_Branding.Text
            // into GM.
            CE_Branding.Items.Clear();
            foreach (string s in OutputModule.AvailableBrands)
            {
                CE_Branding.Items.Add(new ValueListItem(s, s));
            }
        }

        /// <summary>
        /// Win32 import that reports whether a language group is installed or supported, depending
        /// on dwFlags.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll")]
        static extern bool IsValidLanguageGroup(uint LanguageGroup, uint dwFlags);
  
        #endregion // Construction, Destruction

        #region private functions

        /// <summary>
        /// VisibleChanged fires both when the dialog is shown and when it is hidden, so this body
        /// runs on each such change for which A.F.L() returns false.
        /// </summary>
        private void OptionsForm_VisibleChanged(object sender, EventArgs e)
        {
            if (!A.F.L())
            {
                // Attaches the same A.F.J handler to both Enter and Click of all five tariff
                // editors and all five from/to time pickers below, fifteen controls in all.
                numericTariff1.Enter += new EventHandler(A.F.J);
                numericTariff1.Click += new EventHandler(A.F.J);
                numericTariff2.Enter += new EventHandler(A.F.J);
                numericTariff2.Click += new EventHandler(A.F.J);
                numericTariff3.Enter += new EventHandler(A.F.J);
                numericTariff3.Click += new EventHandler(A.F.J);
                numericTariff4.Enter += new EventHandler(A.F.J);
                numericTariff4.Click += new EventHandler(A.F.J);
                numericTariff5.Enter += new EventHandler(A.F.J);
                numericTariff5.Click += new EventHandler(A.F.J);

                timeFrom1.Enter += new EventHandler(A.F.J);
                timeFrom1.Click += new EventHandler(A.F.J);
                timeFrom2.Enter += new EventHandler(A.F.J);
                timeFrom2.Click += new EventHandler(A.F.J);
                timeFrom3.Enter += new EventHandler(A.F.J);
                timeFrom3.Click += new EventHandler(A.F.J);
                timeFrom4.Enter += new EventHandler(A.F.J);
                timeFrom4.Click += new EventHandler(A.F.J);
                timeFrom5.Enter += new EventHandler(A.F.J);
                timeFrom5.Click += new EventHandler(A.F.J);

                timeTo1.Enter += new EventHandler(A.F.J);
                timeTo1.Click += new EventHandler(A.F.J);
                timeTo2.Enter += new EventHandler(A.F.J);
                timeTo2.Click += new EventHandler(A.F.J);
                timeTo3.Enter += new EventHandler(A.F.J);
                timeTo3.Click += new EventHandler(A.F.J);
                timeTo4.Enter += new EventHandler(A.F.J);
                timeTo4.Click += new EventHandler(A.F.J);
                timeTo5.Enter += new EventHandler(A.F.J);
                timeTo5.Click += new EventHandler(A.F.J);

                // Order matters: controls are updated, then filled from settings, and only then
                // are the combo captions overwritten with localized text.
                updateControls();
                fillFromSettings();
                localizeComboItems();
            }
        }

        /// <summary>
        /// caches settings to local settings object and feeds the dialog fields
        /// </summary>
        private void fillFromSettings()
        {
            // Caches the global settings object; applySettings later reads and writes through this
            // field, and writes HM and KX through HD.W.H directly.
            this.settings = HD.W.H;

            updateComboBoxes();
            updateCheckBoxes();
            // The room panel is initialized with false and the facade panel with true, matching
            // the false and true passed to commit at the end of applySettings.
            timelineSettings.initialize(false);
            facadeTimelineSettings.initialize(true);
            videoPanel.initialize();
        }

        private void localizeComboItems()
        {
            // Relabels items by fixed index, so each of these combos must already hold at least
            // two items, and the calculation combo three, or the indexer throws.
            comboLCCValueIntensity.Items[0].DisplayText = UA.P(CA.P(16343));
            comboLCCValueIntensity.Items[1].DisplayText = UA.P(CA.P(16390));
            comboLCCValueIntensity.Refresh();

            comboLCCValueColour.Items[0].DisplayText = UA.P(CA.P(16343));
            comboLCCValueColour.Items[1].DisplayText = UA.P(CA.P(16390));
            comboLCCValueColour.Refresh();

            comboCopyBehaviour.Items[0].DisplayText = UA.P(CA.P(16443));
            comboCopyBehaviour.Items[1].DisplayText = UA.P(CA.P(16500));
            comboCopyBehaviour.Refresh();

            comboShowPhotometric.Items[0].DisplayText = UA.P(CA.P(16555));
            comboShowPhotometric.Items[1].DisplayText = UA.P(CA.P(16628));
            comboShowPhotometric.Refresh();

            comboShowCalculation.Items[0].DisplayText = UA.P(CA.P(16705));
            comboShowCalculation.Items[1].DisplayText = UA.P(CA.P(16766));
            comboShowCalculation.Items[2].DisplayText = UA.P(CA.P(16835));
            comboShowCalculation.Refresh();
        }

        private void setText()
        {
            ultraTabPageControl1.Tab.Text = UA.P(CA.P(16906));
            ultraTabPageControl2.Tab.Text = UA.P(CA.P(16957));
            ultraTabPageControl4.Tab.Text = UA.P(CA.P(17000));
            ultraTabPageControl5.Tab.Text = UA.P(CA.P(17045));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Both flags are taken before applySettings runs; MessageBox.Show is modal, so the new
            // settings are applied only after the user dismisses the alert.
            bool showLanguageAlert = !isLanguageUnchanged();

            bool showFrameRateAlert = isImageFormatChanged();

            // Both changes show one box with the two messages joined by a separator string; one
            // change shows only its own message, and no change shows nothing.
            if (showLanguageAlert && showFrameRateAlert)
            {
                MessageBox.Show(UA.P(CA.P(10924)) + CA.P(10987) + UA.P(CA.P(10992)), UA.P(CA.P(5674)), MessageBoxButtons.OK);
            }
            else if (showLanguageAlert)
            {

                MessageBox.Show(UA.P(CA.P(10924)), UA.P(CA.P(5674)), MessageBoxButtons.OK);
            }
            else if (showFrameRateAlert)
            {
                MessageBox.Show(UA.P(CA.P(10992)), UA.P(CA.P(5674)), MessageBoxButtons.OK);
            }


            applySettings();

            Close();
        }

        /// <summary>
        /// Closes without calling applySettings, so nothing edited in the dialog is written to
        /// settings.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void applySettings()
        {
            // Skipped when no language is selected; otherwise the selected item's DataValue must
            // be a VC, and its J is passed to settingCulture.
            if (comboLanguage.SelectedItem != null)
                this.settingCulture(((VC)comboLanguage.SelectedItem.DataValue).J);

            // Mode and user mode name are saved first so the change test below can detect
            // switching between two user modes.
            DisplayMode oldDisplayMode = this.settings.PM;
            string oldString = settings.MM;
            switch (comboDisplayMode.SelectedIndex)
            {
                case 0: settings.PM = DisplayMode.Edit; break;
                case 1: settings.PM = DisplayMode.Presentation; break;
                // (FillDisplayModes lists two built-in modes: index 2 is the first user entry.)
                default:
                    // Any index from 2 up is a user mode, and its name is taken from the item's
                    // display text.
                    settings.PM = DisplayMode.User;
                    settings.MM = comboDisplayMode.SelectedItem.DisplayText;
                    break;
            }
            // Changes from Edit to Presentation or into User always count; for User to User, only
            // a different name counts, e.g. "A" to "B" calls PP(LJ.J) while "A" to "A" does not.
            // Switching to Edit or Presentation leaves MM as it was.
            if (oldDisplayMode != this.settings.PM || (oldDisplayMode == DisplayMode.User && !oldString.Equals(settings.MM)))
            {
                HD.W.PP(LJ.J);
            }

            // Updated only on change and, unlike most settings here, without a call to HD.W.PP.
            if (this.settings.ZX != this.checkNameLuminaireWithFileName.Checked)
            {
                this.settings.ZX = this.checkNameLuminaireWithFileName.Checked;
            }

            LccRange range;
            // Index 0 means Byte; every other index, including -1 when nothing is selected, means
            // Percent.
            if (comboLCCValueIntensity.SelectedIndex == 0)
            {
                range = LccRange.Byte;
            }
            else
            {
                range = LccRange.Percent;
            }

            if (range != settings.LM)
            {
                settings.LM = range;
                HD.W.PP(LJ.C);
            }

            // The same range variable is reused for the colour value, with the same index 0 Byte,
            // otherwise Percent rule.
            if (comboLCCValueColour.SelectedIndex == 0)
            {
                range = LccRange.Byte;
            }
            else
            {
                range = LccRange.Percent;
            }

            if (range != settings.XM)
            {
                settings.XM = range;
                HD.W.PP(LJ.D);
            }

            string oldFormat = this.settings.DM;
            // Seven indexes map to fixed format strings; any other index leaves DM unchanged, so
            // the comparison below then finds no change.
            switch (comboImageFormat.SelectedIndex)
            {
                case 0: this.settings.DM = (CA.P(17084)); break;
                case 1: this.settings.DM = (CA.P(17091)); break;
                case 2: this.settings.DM = (CA.P(17098)); break;
                case 3: this.settings.DM = (CA.P(17105)); break;
                case 4: this.settings.DM = (CA.P(6263)); break;
                case 5: this.settings.DM = (CA.P(17132)); break;
                case 6: this.settings.DM = (CA.P(17141)); break;
            }
            if (oldFormat.Equals(this.settings.DM) == false)
                HD.W.PP(LJ.L);

            CopyMode cp_mode;
            // Index 0 selects Complete copying, any other index selects Content.
            if (comboCopyBehaviour.SelectedIndex == 0)
            {
                cp_mode = CopyMode.Complete;
            }
            else
            {
                cp_mode = CopyMode.Content;
            }

            if (cp_mode != settings.CM)
            {
                settings.CM = cp_mode;
                HD.W.PP(LJ.T);
            }

            // Playback, realtime calculation and titlebar display each compare the checkbox with
            // the stored flag and pass their own LJ member only on change.
            if (this.settings.LX != this.checkPlayback.Checked)
            {
                this.settings.LX = this.checkPlayback.Checked;
                HD.W.PP(LJ.W);
            }

            if (this.settings.XX != this.checkRealtimeCalculation.Checked)
            {
                this.settings.XX = this.checkRealtimeCalculation.Checked;
                HD.W.PP(LJ.MP);
            }

            if (this.settings.RM != this.checkDislayInTitlebar.Checked)
            {
                this.settings.RM = this.checkDislayInTitlebar.Checked;
                HD.W.PP(LJ.Q);
            }

            LightingValueOption lv_option;
            // Index 0 shows luminance only; any other index shows illuminance and luminance.
            if (comboShowPhotometric.SelectedIndex == 0)
            {
                lv_option = LightingValueOption.Luminance;
            }
            else
            {
                lv_option = LightingValueOption.IlluminanceAndLuminance;
            }

            if (lv_option != this.settings.TM)
            {
                this.settings.TM = lv_option;
                HD.W.PP(LJ.H);
            }

            // Saved before the switch because an index outside 0 to 2 leaves WM unchanged, which
            // the check below then treats as no change.
            CalculationPlanes calculation_plane = this.settings.WM;

            switch (comboShowCalculation.SelectedIndex)
            {
                case 0: this.settings.WM = CalculationPlanes.All; break;
                case 1: this.settings.WM = CalculationPlanes.Standard; break;
                case 2: this.settings.WM = CalculationPlanes.Selected; break;
            }

            if (calculation_plane != this.settings.WM)
            {
                HD.W.PP(LJ.O);
            }

            // The warning and clipping flags are written every time, whether or not they changed,
            // and without a call to HD.W.PP.
            this.settings.IX = this.checkTypeChangeWarning.Checked;
            this.settings.AX = this.checkImageClipping.Checked;
            switch (this.CB_InitialProjectSetupType.SelectedIndex)
            {
                case 0: this.settings.HL = InitialProjectSetupModes.Room; break;
                case 1: this.settings.HL = InitialProjectSetupModes.Facade; break;
            }

            // The contact panel writes its own fields; it is not compared here and triggers no PP
            // call from this method.
            contactProperties.applySettings();


            // A plain string comparison, so even a case-only difference in the directory text
            // counts as a change and calls PP(LJ.K).
            if (this.settings.SM.Equals(this.editorProjectDirectory.Text) == false)
            {
                this.settings.SM = this.editorProjectDirectory.Text;
                HD.W.PP(LJ.K);
            }

            if (this.settings.GM.Equals(this.CE_Branding.Text) == false)
            {
                this.settings.GM = this.CE_Branding.Text;
                HD.W.PP(LJ.N);
            }

            // The currency is compared through its DataValue string, not the display text; on
            // change it is written through HD.W.H rather than this.settings.
            if (this.settings.HM.Equals(comboCurrency.SelectedItem.DataValue.ToString()) == false)
            {
                HD.W.H.HM = comboCurrency.SelectedItem.DataValue.ToString();
                HD.W.PP(LJ.PP);
            }


            // Skipped when nothing is selected or the DataValue is not a YJ; a changed S is stored
            // in KX without a call to HD.W.PP.
            if (comboTemperatures.SelectedItem != null)
            {
                YJ cct = comboTemperatures.SelectedItem.DataValue as YJ;
                if (cct != null)
                {
                    if (HD.W.H.KX != cct.S)
                    {
                        HD.W.H.KX = (comboTemperatures.SelectedItem.DataValue as YJ).S;
                    }
                }
            }

            // Object.Equals tolerates null on either side, so a null stored country and a null
            // DataValue count as equal.
            if (!Object.Equals(this.settings.NX, this.comboCountry.SelectedItem.DataValue))
            {
                this.settings.NX = (String)this.comboCountry.SelectedItem.DataValue;
            }

            // BX and FL are rewritten on every OK from one of two fixed pairs, chosen only by
            // whether the country equals one specific string, whether or not the country changed.
            if (String.Equals(this.settings.NX, CA.P(4685)))
            {
                this.settings.BX = (CA.P(17148));
                this.settings.FL = (CA.P(17161));
            }
            else
            {
                this.settings.BX = (CA.P(17214));
                this.settings.FL = (CA.P(17227));
            }


            if (!Object.Equals(this.settings.UX, this.comboCity.SelectedItem.DataValue))
            {
                this.settings.UX = (String)this.comboCity.SelectedItem.DataValue;
            }

            // Both the user-specific flag and the CO2 value below pass LJ.FP, so changing both
            // makes two PP calls with the same member.
            if( this.settings.PL != this.checkUserSpecific.Checked )
            {
                this.settings.PL = this.checkUserSpecific.Checked;
                HD.W.PP(LJ.FP);
            }

            // The CO2 value is read only while the user-specific box is checked; when it is
            // unchecked the stored JL is kept as it was.
            if( this.checkUserSpecific.Checked )
            {
                if( Convert.ToDouble( this.numericCO2Emission.Value ) != this.settings.JL )
                {
                    this.settings.JL= Convert.ToDouble( this.numericCO2Emission.Value );
                    HD.W.PP(LJ.FP);
                }
            }


            // Compared after conversion to single precision, the type stored in CL.
            if (Convert.ToSingle(this.numericBaseRatePerYear.Value) != this.settings.CL)
            {
                this.settings.CL = Convert.ToSingle(this.numericBaseRatePerYear.Value);
                HD.W.PP(LJ.U);
            }

            // Called after the tariff and base-rate values are applied and before the scaling and
            // subdivision values.
            updateTimeFrames();

            // Convert to an integer, then drop the remainder modulo 3: 10 gives 9, 9 stays 9, 2
            // gives 0. For negative input the C# remainder is negative, so -4 gives -3.
            int v = Convert.ToInt32(numericEditorMaxELValue.Value);
            
            // Maximum scaling value is a multiple of 3.
            this.settings.XL = v - v % 3;
            
            // Written every time, without a call to HD.W.PP.
            this.settings.ML = checkEliLeniScaling.Checked;

            int new_max_facade_linear_luminaire_subdivision_count = Convert.ToInt32(N_FacadeLinearLuminaireMaxSubdivisionCount.Value);
            if( this.settings.VL != new_max_facade_linear_luminaire_subdivision_count )
            {
                this.settings.VL = new_max_facade_linear_luminaire_subdivision_count;
                HD.W.PP(LJ.LP);
            }

            // One snapshot is taken so that any number of flag changes below leads to one
            // PP(LJ.JP) call.
            InformationSettings oldInformationSettings = this.settings.AM;
            // Each checkbox sets or clears only its own bit, and bits for other
            // InformationSettings flags are kept. Example: Project|Client with Client unchecked
            // and Room checked gives Project|Room, which differs from the snapshot.
            if (this.checkProjectInfo.Checked)
            {
                this.settings.AM |= InformationSettings.Project;
            }
            else
            {
                this.settings.AM &= ~InformationSettings.Project;
            }
            if (this.checkClientInfo.Checked)
            {
                this.settings.AM |= InformationSettings.Client;
            }
            else
            {
                this.settings.AM &= ~InformationSettings.Client;
            }
            if (this.checkEditorInfo.Checked)
            {
                this.settings.AM |= InformationSettings.Editor;
            }
            else
            {
                this.settings.AM &= ~InformationSettings.Editor;
            }
            if (this.checkRoomInfo.Checked)
            {
                this.settings.AM |= InformationSettings.Room;
            }
            else
            {
                this.settings.AM &= ~InformationSettings.Room;
            }
            if (this.checkSceneInfo.Checked)
            {
                this.settings.AM |= InformationSettings.Scene;
            }
            else
            {
                this.settings.AM &= ~InformationSettings.Scene;
            }
            if (this.checkSettingsAndResults.Checked)
            {
                this.settings.AM |= InformationSettings.Results;
            }
            else
            {
                this.settings.AM &= ~InformationSettings.Results;
            }
            if (oldInformationSettings != this.settings.AM)
            {
                HD.W.PP(LJ.JP);
            }
            

            //Room timeline settings
            timelineSettings.commit(false);
            // The facade panel commits with true, matching its initialize(true) in
            // fillFromSettings, while the room panel above uses false.
            facadeTimelineSettings.commit(true);
            // The video panel applies its own settings last, after all values set directly in this
            // method.
            videoPanel.applySettings();
        }

        #endregion // private functions
    }
}
