using System;

using A;

namespace SelbeZo.UI.Dialogs
{
    /// <summary>
    /// The names OptionsForm.cs and OptionsForm.Designer.cs call, handed on to the methods of
    /// OptionsForm.Values.cs that do the same work.
    /// </summary>
    public partial class OptionsForm
    {
        // Event handlers wired in the designer (its branding button calls comboBranding_ValueChanged
        // directly: the name LJ is the change notice enum A.LJ in OptionsForm.cs).
        private void F(object sender, EventArgs e) { OptionsForm_VisibleChanged(sender, e); }
        private void C(object sender, EventArgs e) { buttonOK_Click(sender, e); }
        private void S(object sender, EventArgs e) { buttonCancel_Click(sender, e); }
        private void GP(object sender, EventArgs e) { projectDirectory_Click(sender, e); }
        private void FP(object sender, EventArgs e) { numericTariff1_EnteredEditMode(sender, e); }
        private void JP(object sender, EventArgs e) { timeFrom1_EnteredEditMode(sender, e); }
        private void MP(object sender, EventArgs e) { timeTo1_EnteredEditMode(sender, e); }
        private void XP(object sender, EventArgs e) { DataArea_EnterDataErrorCommit(sender, e); }
        private void ZP(object sender, EventArgs e) { checkEliLeniScaling_CheckedChanged(sender, e); }
        private void YP(object sender, EventArgs e) { comboCurrency_ValueChanged(sender, e); }
        private void VP(object sender, EventArgs e) { comboCountry_ValueChanged(sender, e); }
        private void EP(object sender, EventArgs e) { comboCity_ValueChanged(sender, e); }
        private void QP(object sender, EventArgs e) { checkUserSpecific_CheckedChanged(sender, e); }
        private void XJ(object sender, EventArgs e) { ComboBox_TimeSettingsForProjectType_OnChanged(sender, e); }

        /// <summary>Shows the page with the video settings (RecordForm opens it when no video file is set).</summary>
        public void NP() { ShowProjectSettings(); }
        public void UP() { ForceVideoPanelRefreshOnClose(); }

        // Filling and applying.
        /// <summary>Localizes the form; the tariff rows it loads read the settings, so they are taken first.</summary>
        private void updateControls() { settings = HD.W.H; TariffTimeLimits(); LocalizeThyself(); }

        /// <summary>
        /// This designer gives the tariff times' limits the other way round from the picker (XP 0:00,
        /// MP 23:59:59; VideoPanel's designer has MP the lower): they are put as the picker reads them.
        /// </summary>
        private void TariffTimeLimits()
        {
            foreach (SelbeZo.Controls.TimeSpanPicker24h picker in new[] { timeFrom1, timeFrom2, timeFrom3, timeFrom4, timeFrom5, timeTo1, timeTo2, timeTo3, timeTo4, timeTo5 })
            {
                if (picker.MP > picker.XP)
                {
                    TimeSpan lower = picker.XP;
                    picker.XP = picker.MP;
                    picker.MP = lower;
                }
            }
        }
        private void updateComboBoxes() { UpdateControlValues(); }
        private void updateCheckBoxes() { UpdateValues(); }
        private void updateTimeFrames() { ApplyCollectedTariffs(); }
        private void settingCulture(string languageCode) { UpdateLanguageTo(languageCode); }
        private void LoadLineSettings() { LoadTariffSettings(); }
        private void LoadTimeSettings() { timelineSettings.initialize(false); facadeTimelineSettings.initialize(true); }

        private bool isLanguageUnchanged()
        {
            return comboLanguage.SelectedItem == null || ((VC)comboLanguage.SelectedItem.DataValue).J == settings.DX;
        }

        /// <summary>Whether the selected format differs from the stored one (the ids applySettings stores).</summary>
        private bool isImageFormatChanged()
        {
            int[] formats = { 17084, 17091, 17098, 17105, 6263, 17132, 17141 };
            int index = comboImageFormat.SelectedIndex;
            return index >= 0 && index < formats.Length && CA.P(formats[index]) != settings.DM;
        }

        /// <summary>The test mode of the localiser (A.F.L): language names are marked.</summary>
        private static bool IsPressed(int key, int modifier) { return A.F.L(); }
    }

    /// <summary>The names the options dialog calls its timeline and video pages by.</summary>
    internal static class OptionsFormJoins
    {
        /// <summary>The page edits the default timeline of rooms or of facades.</summary>
        public static void initialize(this TimelineSettingsProperties page, bool isFacade) { page.LoadDefaults(isFacade); }
        /// <summary>Facade timelines are stored in duration mode.</summary>
        public static void commit(this TimelineSettingsProperties page, bool isFacade) { page.StoreSettings(isFacade); }
        public static void initialize(this VideoPanel page) { page.SetData(); }
        public static void applySettings(this VideoPanel page) { page.GetData(); }
        public static void ForceRefreshOnNextShow(this VideoPanel page) { page.SetData(); }
    }
}

namespace SelbeZo.UI
{
    /// <summary>The designer's name for the compact view (false in the options dialog).</summary>
    public partial class TimelineSettingsProperties
    {
        public bool SLP { get { return CompactView; } set { CompactView = value; } }
    }

    /// <summary>The weekday boxes as the options dialog's tariff rows read them.</summary>
    public partial class WeekdaysController
    {
        public SelbeZo.Utils.CalculationProperties.Weekday SelectedWeekday
        {
            get { return (SelbeZo.Utils.CalculationProperties.Weekday)SDP; }
            set { SDP = (A.CM)value; }
        }
    }
}
