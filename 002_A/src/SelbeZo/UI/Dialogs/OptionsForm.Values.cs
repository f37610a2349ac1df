#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using VSApp = A.HD;
using SelbeZo.Data;
using EditorLanguage = A.VC;
using SelbeZo.Util;
using SelbeZo.Utils;
using Tariff = A.QC;
using SelbeZo.Controls;
using ColorTemperatureInfo = A.YJ;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

#endregion

namespace SelbeZo.UI.Dialogs 
{
	/// <summary>
	/// The options dialog.
	/// </summary>
	public partial class OptionsForm : Form
	{
		#region Public methods

	    /// <summary>
	    /// Updates the values of the dialog from the settings.
	    /// </summary>
		private void UpdateControlValues() 
		{	
            // Editor
            IList<EditorLanguage> lValidCultureInfo = VSApp.Instance.GetEditorLanguages();
            
			comboLanguage.Items.Clear();

			// In this mode every language name ends with an ideographic space, and the English
			// renaming below is left out.
			bool bTestCaseMode = IsPressed(10, 1);

			foreach(EditorLanguage ci in lValidCultureInfo)
			{
                string sDisplayText = ci.DisplayName;

				if(bTestCaseMode)
				{
					sDisplayText += '\u3000';
				}
				else
				{
					if(ci.Name == Strings.GetString(StringID.EnUS))
					{
						// ensure that US english is shown as english
						sDisplayText = Strings.GetString(StringID.LanguageEnglish);
					}
				}	

				ValueListItem item = new ValueListItem(ci, sDisplayText);
				comboLanguage.Items.Add(item);
				// When no language matches the current culture, nothing in the list is selected.
				if(settings.CultureInfo == ci.Name)
				{
					comboLanguage.SelectedItem = item;
				}
			}

			comboLanguage.Enabled = !DisallowLanguageChange;

            FillDisplayModes();

		    // Misc
			checkNameLuminaireWithFileName.Checked = settings.NameLuminaireWithFileName;

            if (settings.ValueColorPhotometricData == LuminaireDataCoding.CIE)
                comboLCCValueColour.SelectedIndex = 0;
            else
				comboLCCValueColour.SelectedIndex = 1;

		    if (settings.ValueIntensityPhotometricData == LuminaireDataCoding.CIE)
                comboLCCValueIntensity.SelectedIndex = 0;
            else
                comboLCCValueIntensity.SelectedIndex = 1;

		    comboLCCType.SelectedIndex = 0;

			// A format that is not listed leaves the selection as the designer set it.
			switch(settings.ImageFormat)
			{
				case var format when format == A.CA.P(17084):
				    comboImageFormat.SelectedIndex = 0;
					break;
				case var format when format == A.CA.P(17091):
				    comboImageFormat.SelectedIndex = 1;
					break;
				case var format when format == A.CA.P(17098):
				    comboImageFormat.SelectedIndex = 2;
					break;
                case var format when format == A.CA.P(17105):
                    comboImageFormat.SelectedIndex = 3;
                    break;
				case var format when format == A.CA.P(6263):
				    // The remainder keeps the index inside the list when it has fewer than five
				    // entries; with exactly four it wraps round to the first entry.
				    comboImageFormat.SelectedIndex = 4 % comboImageFormat.Items.Count;
					break;
			}

			if(settings.AutoCopyMode == AutoCopyModes.WHOLE)
				comboCopyBehaviour.SelectedIndex = 0;
			else
				comboCopyBehaviour.SelectedIndex = 1;
			
			checkPlayback.Checked = settings.SoundPlaybackEnabled;
			checkRealtimeCalculation.Checked = settings.RealTimeCalculationActive;
            checkDislayInTitlebar.Checked = settings.ShowVersionInformationInTitleBar;

			if(settings.ShowPhotometric == PhotometricPrecisionMode.LOW)
				comboShowPhotometric.SelectedIndex = 0;
			else
				comboShowPhotometric.SelectedIndex = 1;

			switch(settings.ShowCalculationPlanes)
			{
				case CalculationPlanes.All:
				    comboShowCalculation.SelectedIndex = 0;
					break;
				case CalculationPlanes.Standard:
				    comboShowCalculation.SelectedIndex = 1;
					break;
				case CalculationPlanes.Selected:
				    comboShowCalculation.SelectedIndex = 2;
					break;
			}

			checkTypeChangeWarning.Checked = settings.ShowTypeChangeWarning;
			checkImageClipping.Checked = settings.UseFocalPlaneClippingForRenderedImages;


            // Export
		    checkProjectInfo.Checked = (settings.InformationToExport & (uint)ExportableInformation.ProjectInformation) > 0;
            checkClientInfo.Checked = (settings.InformationToExport & (uint)ExportableInformation.ClientInformation) > 0;
            checkEditorInfo.Checked = (settings.InformationToExport & (uint)ExportableInformation.EditorInformation) > 0;
            checkRoomInfo.Checked = (settings.InformationToExport & (uint)ExportableInformation.RoomInformation) > 0;
            checkSceneInfo.Checked = (settings.InformationToExport & (uint)ExportableInformation.SceneInformation) > 0;
            checkSettingsAndResults.Checked = (settings.InformationToExport & (uint)ExportableInformation.SettingsAndResults) > 0;

            
            // Initial Project
            switch (settings.InitialProjectSetupMode)
            {
                case InitialProjectSetupModes.Room:
                    CB_InitialProjectSetupType.SelectedIndex = 0;
                    break;
                case InitialProjectSetupModes.Facade:
                    CB_InitialProjectSetupType.SelectedIndex = 1;
                    break;
            }

            // Subdivision of linear luminaires
            N_FacadeLinearLuminaireMaxSubdivisionCount.Value = settings.FacadeLinearLuminaireMaxSubdivisionCount;
        }

        void FillDisplayModes()
        {
            comboDisplayMode.Items.Clear();

            comboDisplayMode.Items.Add(GlobalConstants.StringConstants.STR_EditMode,
                Strings.GetString(StringID.DisplayModeEditDisplay));

            comboDisplayMode.Items.Add(GlobalConstants.StringConstants.STR_PresentationMode,
                Strings.GetString(StringID.DisplayModePresentationDisplay));
            
            PopupMenuTool popupMenu = (PopupMenuTool)MainForm.Instance.UltraToolbarManager.Tools[
                      GlobalConstants.ToolConstants.TOOL_UserMenu];
            if (popupMenu != null)
            {
                // Starts at 1, so the menu's first tool is never added; the edit and presentation
                // entries were added above, so the user entries follow at index 2 and on.
                for (int i = 1; i < popupMenu.Tools.Count; i++)
                {
                    // do not ad the realtime calculation and the user definition menu items
                    if (popupMenu.Tools[i].Key != GlobalConstants.ToolConstants.TOOL_UserDefinition
                        && popupMenu.Tools[i].Key != GlobalConstants.ToolConstants.TOOL_RealCalc)
                    {
                        comboDisplayMode.Items.Add(popupMenu.Tools[i].SharedProps.Caption, popupMenu.Tools[i].SharedProps.Caption);
                    }
                }
            }

            switch (settings.DisplayMode)
            {
                case DisplayMode.Edit:
                    comboDisplayMode.SelectedIndex = 0;
                    break;
                case DisplayMode.Presentation:
                    comboDisplayMode.SelectedIndex = 1;
                    break;
                case DisplayMode.User:
                    // display caption name (UM1, UM2, UM3, UM4)
                    string sScreen = VSApp.Instance.Settings.ScreenConfigurationCaption;
                    // For a user display mode, the entry whose caption equals the stored screen
                    // caption is chosen; with no match the selection is not changed.
                    for (int i = 0; i < comboDisplayMode.Items.Count; i++)
                    {
                        if (comboDisplayMode.Items[i].DisplayText.CompareTo(sScreen) == 0)
                        {
                            comboDisplayMode.SelectedIndex = i;
                            break;
                        }
                    }

                    break;
                // This mode selects nothing, so the combo keeps its previous selection.
                case DisplayMode.EliDefinition:
                    // shown in edit mode
                    break;
            }
		}

		/// <summary>
		/// Updates the dialog with values from the settings.
		/// </summary>
		public void UpdateValues() 
		{
			// Project
			editorProjectDirectory.Text = settings.ProjectBaseDirectory;

            // Branding
            contactProperties.PopulateValues();

            bool bFound = false;

		    foreach (ValueListItem item in CE_Branding.Items)
            {
                if (item.DataValue.ToString() == settings.Branding)
                {
                    CE_Branding.SelectedItem = item;
                    bFound = true;
                    break;
                }
            }

            // When the stored branding is not in the list, the first entry is selected, so the
            // list must hold at least one entry.
            if (!bFound)
                CE_Branding.SelectedIndex = 0;

            // Currency
            List<string> l = VSApp.Instance.GetCurrencies();

			// fill currency combobox
            comboCurrency.Items.Clear();
			foreach(string s in l)
			{
				ValueListItem item = new ValueListItem(s);
				comboCurrency.Items.Add(item);
				if(settings.CurrencyType == s)
				{
					comboCurrency.SelectedItem = item;
				}
			}

			// fill color temperature combobox
			foreach(ColorTemperatureInfo tTemp in VSApp.Instance.GetTemperatures())
			{
                // A temperature of zero means no value is known, and only the name is shown.
                if (tTemp.nValue != 0)
                {
                    comboTemperatures.Items.Add(tTemp,
                        tTemp.nValue + " " + tTemp.sName);
                }
                else
                {
                    // no temperature value known
                    comboTemperatures.Items.Add(tTemp, 
                        tTemp.sName);
                }

				// Each match moves the selection to the item just added, so when several entries
				// share a value, the last of them is selected.
				if(VSApp.Instance.Settings.ColorTemperature == tTemp.nValue)
				{
					comboTemperatures.SelectedIndex = comboTemperatures.Items.Count - 1;
				}

			}

			labelBaseRateCurrency.Text = settings.CurrencyType;
				
			// Emission Factor
		    checkUserSpecific.Checked = settings.UseUserDefinedEmissionFactor;

		    string sCountry = settings.SelectedCountry;
			string sCity = settings.SelectedCity2;

		    Dictionary<string,string> map = 
				ApplicationData.GetCountries();

            foreach (string k in map.Keys)
            {
				string v = map[k];

                ValueListItem tItem = comboCountry.Items.Add(k, v);
                if (k.Equals(sCountry))
                {
                    comboCountry.SelectedItem = tItem;
                }
            }

		    // Falls back to the first country so that UpdateCO2 below has a country to read.
		    if (comboCountry.SelectedItem == null)
		    {
		        comboCountry.SelectedIndex = 0;
		    }

		    // Passes true so that with a user-defined factor the stored value is shown, not the
		    // table value.
		    UpdateCO2(true);

            numericBaseRatePerYear.Value = settings.BaseRatePerYear;

		    LoadTariffSettings();

            // The assignment inside sets the checkbox first; the editor is enabled only when the
            // fixed maximum is not used.
            numericEditorMaxELValue.Enabled = !(checkEliLeniScaling.Checked = settings.UseFixedMaxEliValue);
            numericEditorMaxELValue.Value = settings.MaxEliValue;
        }
		
		/// <summary>
		/// Displays the General tab.
		/// </summary>
		public void ShowEditorSettings()
		{
			// fancy "magic numbers" tab, huh?
			this.tabControlWithOptions.Tabs[1].Selected = true;
		}

		/// <summary>
		/// Displays the Project tab.
		/// </summary>
		public void ShowProjectSettings()
		{
			// interesting, too
			this.tabControlWithOptions.Tabs[3].Selected = true;
		}
		
		/// <summary>
		/// Displays the Economy tab.
		/// </summary>
		public void ShowEconomySettings()
		{
			this.tabControlWithOptions.Tabs[4].Selected = true;
		}

		/// <summary>
		/// Forces the VideoPanel to refresh when this form is about to be closed
		/// </summary>
		public void ForceVideoPanelRefreshOnClose()
		{
			videoPanel.ForceRefreshOnNextShow(); 
		}
		#endregion

		#region Private methods

        private void UpdateLanguageTo(string sLanguageCode)
        {
            // When the code equals the current culture, nothing happens and no restart message is
            // shown.
            if (VSApp.Instance.Settings.CultureInfo.Equals(sLanguageCode))
                return;

            if (IsValidCultureCode(sLanguageCode))
            {
                DialogResult dialogResult = MessageBox.Show(
                    Strings.GetString(StringID.RestartApplicationText),
                    Strings.GetString(StringID.Messagebox_Info),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // The new language is only stored here; the warning tells the user it takes effect
                // after the program restarts.
                VSApp.Instance.Settings.NewCultureInfo = sLanguageCode;
            }
            else
            {
                DialogResult dialogResult = MessageBox.Show(
                    string.Format(Strings.GetString(StringID.MainForm_FailedToSwitchLanguageScriptMissing), sLanguageCode), Strings.GetString(StringID.Messagebox_Info),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// A code counts as valid when a CultureInfo can be built from it; any exception from that
        /// constructor gives false.
        /// </summary>
        bool IsValidCultureCode(string sCultureCode)
		{
			// check is using .NET function
			try
			{
				new CultureInfo(sCultureCode);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// Localizes the form.
		/// </summary>
		private void LocalizeThyself()
		{
			SuspendLayout();

			// Localize controls recursively
			GeneralUtil.ApplyLocalizedStrings(this);

            // Load tabbed content
			LoadLineSettings();			
			LoadTimeSettings();

			// load some transient stuff
			comboDisplayMode.Items[0].DisplayText = Strings.GetString(StringID.DisplayModeEditDisplay);
			comboDisplayMode.Items[1].DisplayText = Strings.GetString(StringID.DisplayModePresentationDisplay);

			foreach(ValueListItem item in CE_TimeSettingsForProjectType.Items)
			{
                if (item.DataValue.ToString() == GlobalConstants.StringConstants.STR_FacadeProject)
                {
                    item.DisplayText = Strings.GetString(StringID.VIVALDI_FACADE_PROJECT);
                }
                else if (item.DataValue.ToString() == GlobalConstants.StringConstants.STR_RoomProject)
                {
                    item.DisplayText = Strings.GetString(StringID.VIVALDI_ROOM_PROJECT);
                }
			}

            foreach (ValueListItem item in CB_InitialProjectSetupType.Items)
            {
                if (item.DataValue.ToString() == GlobalConstants.StringConstants.STR_FacadeProject)
                {
                    item.DisplayText = Strings.GetString(StringID.VIVALDI_FACADE_PROJECT);
                }
                else if (item.DataValue.ToString() == GlobalConstants.StringConstants.STR_RoomProject)
                {
                    item.DisplayText = Strings.GetString(StringID.VIVALDI_ROOM_PROJECT);
                }
            }

			ResumeLayout();
		}

		/// <summary>
		/// Clears the timetable and fills it with the tariffs from the settings.
		/// </summary>
        private void LoadTariffSettings()
        {
            // clear everything
            timeFrom1.Value = null;
			// The rows are emptied first so that a row with no saved preset does not keep times
			// from before.
			timeFrom2.Value = null;			
            timeFrom3.Value = null;
			timeFrom4.Value = null;			
            timeFrom5.Value = null;
			timeTo1.Value = null;
			timeTo2.Value = null;
            timeTo3.Value = null;
			timeTo4.Value = null;
            timeTo5.Value = null;

			// when there were clear settings, all presets are in the list
			foreach (Tariff t in settings.Tariffs)
			{
				// The row for preset N is filled from the tariff at index N-1, not from t; this
				// takes the list to be ordered by preset without gaps, as ApplyCollectedTariffs
				// saves it.
				if (t.Preset == 1)
				{
					FillTariff(
						numericTariff1, weekdaysController1, timeFrom1, timeTo1, 
						settings.Tariffs[0]);
				}
				if (t.Preset == 2)
				{
					FillTariff(
						numericTariff2, weekdaysController2, timeFrom2, timeTo2, 
						settings.Tariffs[1]);					
				}
				if (t.Preset == 3)
				{
					FillTariff(
						numericTariff3, weekdaysController3, timeFrom3, timeTo3, 
						settings.Tariffs[2]);					
				}
				if (t.Preset == 4)
				{
					FillTariff(
						numericTariff4, weekdaysController4, timeFrom4, timeTo4, 
						settings.Tariffs[3]);					
				}
				if (t.Preset == 5)
				{
					FillTariff(
						numericTariff5, weekdaysController5, timeFrom5, timeTo5, 
						settings.Tariffs[4]);					
				}
			}
		}

		/// <summary>
		/// Fill a timetable setting with existing settings from the file parameter.
		/// </summary>
		private void FillTariff(
			UltraNumericEditor tariffBox, WeekdaysController days, 
			TimeSpanPicker24h timeFrom, TimeSpanPicker24h timeTo,
			Tariff tariff)
		{
			tariffBox.Value = tariff.Rate;
			days.SelectedWeekday = tariff.WeekDays;
			timeFrom.Time = tariff.TimeFrom;
			timeTo.Time = tariff.TimeTo;
		}

		/// <summary>
		/// Sets the localized texts of the time format items.
		/// </summary>
		private void FormatTimes(UltraComboEditor tipp)
		{
			tipp.Items[0].DisplayText = Strings.GetString(StringID.TimeFormat24h);
			tipp.Items[1].DisplayText = Strings.GetString(StringID.TimeFormatAmPm);
		}

        #region tariff line editing

        /// <summary>
		/// Handles the setting of values into the tariffs.
		/// </summary>
		private void numericTariff1_EnteredEditMode(object sender, EventArgs e)
		{
			// Each control's Tag holds the number of its tariff row, which RemoveValuesFromLine
			// later uses to find that row's controls.
			lastActiveRow = Convert.ToInt32(((UltraNumericEditor)sender).Tag);
		}

		/// <summary>
		/// Handles setting of values into the tariffs by time span picker.
		/// </summary>
		private void timeFrom1_EnteredEditMode(object sender, EventArgs e)
		{
			lastActiveRow = Convert.ToInt32(((TimeSpanPicker24h)sender).Tag);
		}
		
		/// <summary>
		/// Handles setting of values into the tariffs by 12h/24h time settings.
		/// </summary>
		private void comboTime1_EnteredEditMode(object sender, EventArgs e)
		{
			lastActiveRow = Convert.ToInt32(((UltraComboEditor)sender).Tag);
		}

		/// <summary>
		/// Handles setting of values into the tariffs by to time span picker.
		/// </summary>
		private void timeTo1_EnteredEditMode(object sender, EventArgs e)
		{
			lastActiveRow = Convert.ToInt32(((TimeSpanPicker24h)sender).Tag);
		}

		/// <summary>
		/// Fills a row of tariff settings with the values entered by the user.
		/// </summary>
		private void DataArea_EnterDataErrorCommit(object sender, EventArgs e)
		{
			// lastActiveRow is the Tag of the control that last entered edit mode; a value of zero
			// or below means no row has been marked yet, and nothing is cleared.
			if (lastActiveRow > 0)
			{
				RemoveValuesFromLine(lastActiveRow);
			}
		}
		
		/// <summary>
		/// Removes the values from the given line of entered tariff data. Used to
		/// prevent insertion of settings twice.
		/// </summary>
		/// <param name="nValue">The number of the line for which to remove the data.</param>
		private void RemoveValuesFromLine(int nValue)
		{
			// A control is cleared when its Tag, read as a number, matches the row; a Tag that is
			// not a numeric string makes Int32.Parse throw.
			if (Int32.Parse((string)numericTariff1.Tag) == nValue)
			{
				numericTariff1.Value = null;
			}

			if (Int32.Parse((string)numericTariff2.Tag) == nValue)
			{
				numericTariff2.Value = null;
			}

			if (Int32.Parse((string)numericTariff3.Tag) == nValue)
			{
				numericTariff3.Value = null;
			}

			if (Int32.Parse((string)numericTariff4.Tag) == nValue)
			{
				numericTariff4.Value = null;
			}
			
			if (Int32.Parse((string)weekdaysController1.Tag) == nValue)
			{
				weekdaysController1.SelectedWeekday = CalculationProperties.Weekday.None;
			}
			
			if (Int32.Parse((string)weekdaysController2.Tag) == nValue)
			{
				weekdaysController2.SelectedWeekday = CalculationProperties.Weekday.None;
			}
			
			if (Int32.Parse((string)weekdaysController3.Tag) == nValue)
			{
				weekdaysController3.SelectedWeekday = CalculationProperties.Weekday.None;
			}
			
			if (Int32.Parse((string)weekdaysController4.Tag) == nValue)
			{
				weekdaysController4.SelectedWeekday = CalculationProperties.Weekday.None;
			}
			
			if (Int32.Parse((string)weekdaysController5.Tag) == nValue)
			{
				weekdaysController5.SelectedWeekday = CalculationProperties.Weekday.None;
			}
			
			if (Int32.Parse((string)timeFrom1.Tag) == nValue)
			{
				timeFrom1.Value = null;
			}

			if (Int32.Parse((string)timeFrom2.Tag) == nValue)
			{
				timeFrom2.Value = null;
			}
				
			if (Int32.Parse((string)timeFrom3.Tag) == nValue)
			{
				timeFrom3.Value = null;
			}
			
			if (Int32.Parse((string)timeFrom4.Tag) == nValue)
			{
				timeFrom4.Value = null;
			}
			
			if (Int32.Parse((string)timeTo1.Tag) == nValue)
			{
				timeTo1.Value = null;
			}
			
			if (Int32.Parse((string)timeTo2.Tag) == nValue)
			{
				timeTo2.Value = null;
			}
			
			if (Int32.Parse((string)timeTo3.Tag) == nValue)
			{
				timeTo3.Value = null;
			}
			
			if (Int32.Parse((string)timeTo4.Tag) == nValue)
			{
				timeTo4.Value = null;
			}
		}

		/// <summary>
		/// Checks whether the tariffs cover every day of the week completely, from midnight to midnight,
		/// without gaps.
		/// </summary>
		/// <returns>True if a day is not covered completely, false if the tariffs are as speced.</returns>
		private bool FindOverlaps()
		{
			// create a list of all tariffs
			List<Tariff> tariffs = new List<Tariff>();
			CollectValues(tariffs);

			// iterate the weekdays
			for (CalculationProperties.Weekday weekday = CalculationProperties.Weekday.Monday; (int)weekday <= 64; weekday = (CalculationProperties.Weekday)((int)weekday * 2))
			{
				List<Tariff> currentWeekday = new List<Tariff>();

				foreach (Tariff t in tariffs)
				{
					// does it belong to the current weekday?
					if ((t.WeekDays & weekday) != 0)
					{
						// A tariff whose end is not after its start runs past midnight; on its own
						// day it counts as running from its start to 24:00, so 22:00 to 06:00
						// covers 22:00 to 24:00 here.
						if (t.TimeTo > t.TimeFrom)
						{
							currentWeekday.Add(new Tariff(0, weekday, t.TimeFrom, t.TimeTo, -1));
						}
						else
						{
							// overpass over midnight
							currentWeekday.Add(new Tariff(0, weekday, t.TimeFrom, TimeSpan.FromDays(1), -1));
						}
					}
					
					// adding the overpasses from the previous day

					if ((t.WeekDays & EnumExtensions.Previous(weekday)) != 0)
					{
						if (t.TimeFrom > t.TimeTo)
						{
							currentWeekday.Add(new Tariff(0, weekday, TimeSpan.Zero, t.TimeTo, -1, t.TimeFrom - TimeSpan.FromDays(1)));
						}
					}
				}

				// The checks below need the day's pieces in start order; the first must start at
				// 00:00, the last must end at 24:00, and each must end no earlier than the next
				// one starts.
				currentWeekday.Sort();

				if (currentWeekday.Count > 0)
				{

					if (currentWeekday[0].TimeFrom > TimeSpan.Zero)
					{
						// first tariff does not start at midnight - fail
						return true;
					}

					if (currentWeekday[currentWeekday.Count-1].TimeTo < TimeSpan.FromDays(1))
					{
						// last tariff does not end at midnight - fail
						return true;
					}

					// check there are no gaps between the sorted tariffs
					for (int i = 0; i < currentWeekday.Count - 1; i++)
					{
						// Only a gap fails here; touching pieces such as 06:00 to 08:00 followed
						// by 08:00 to 12:00 pass, and overlaps are left to CheckTariffsOverlaping.
						if (currentWeekday[i].TimeTo < currentWeekday[i+1].TimeFrom)
						{
							// gap
							return true;
						}
					}
				}
				else
				{
					// no tariff for this day -> fail
					return true;
				}
			}

			return false;
		}

        /// <summary>
        /// Checks the provided tariffs for overlaping periods
        /// </summary>
        /// <returns>True if no tariffs overlap, otherwise false.</returns>
        private bool CheckTariffsOverlaping()
        {
            // create a list of all tariffs
            List<Tariff> tariffs = new List<Tariff>();
            CollectValues(tariffs);

            // iterate the tariffs
            foreach (Tariff tariff1 in tariffs)
            {
				if (DoesTariffOverLapWithAnyInTariffList(tariff1, tariffs))
				{
					return false;
				}
			}

			return true;
		}

        /// <summary>
        /// Collects the values that were entered into the dialog.
        /// </summary>
        /// <param name="tariffs">A list to fill with the values.</param>
        private void CollectValues(List<Tariff> tariffs)
		{
			if (WriteValuesToTariff(1))
			{
				// Here the row number is kept as the preset, unlike ApplyCollectedTariffs, which
				// numbers the saved tariffs again.
				tariffs.Add(new Tariff(
					Convert.ToSingle(numericTariff1.Value), 
					weekdaysController1.SelectedWeekday, 
					timeFrom1.Time, timeTo1.Time, 1));
			}

			if (WriteValuesToTariff(2))
			{
				tariffs.Add(new Tariff(
					Convert.ToSingle(numericTariff2.Value), 
					weekdaysController2.SelectedWeekday, 
					timeFrom2.Time, timeTo2.Time, 2));
			}

			if (WriteValuesToTariff(3))
			{
				tariffs.Add(new Tariff(
					Convert.ToSingle(numericTariff3.Value), 
					weekdaysController3.SelectedWeekday, 
					timeFrom3.Time, timeTo3.Time, 3));
			}

			if (WriteValuesToTariff(4))
			{
				tariffs.Add(new Tariff(
					Convert.ToSingle(numericTariff4.Value), 
					weekdaysController4.SelectedWeekday, 
					timeFrom4.Time, timeTo4.Time, 4));
			}
	
			if (WriteValuesToTariff(5))
			{
				tariffs.Add(new Tariff(
					Convert.ToSingle(numericTariff5.Value), 
					weekdaysController5.SelectedWeekday, 
					timeFrom5.Time, timeTo5.Time, 5));
			}
		}

        /// <summary>
        /// Selects Tariff from tariff list that match the provieded weekday
        /// </summary>
        private IEnumerable<Tariff> SelectTariffsbydDayOfWeek(CalculationProperties.Weekday weekday, List<Tariff> tariffs)
        {

            List<Tariff> tariffsOfCertainWeekday = new List<Tariff>();

            foreach (Tariff tariff1 in tariffs)
            {
                // does it belong to the current weekday?
                if ((tariff1.WeekDays & weekday) != 0)
                {
                    tariffsOfCertainWeekday.Add(tariff1);
                }
            }

            return tariffsOfCertainWeekday;
        }


        /// <summary>
        /// Does the tariff overlap, with this tariff list?
        /// </summary>
        private bool DoesTariffOverLapWithAnyInTariffList(Tariff newTariff,  List<Tariff> tariffList)
        {
            foreach (Tariff listTariff in tariffList)
            {
                // A tariff is only skipped when it is compared with itself; two tariffs with equal
                // values are still compared.
                if (ReferenceEquals(listTariff, newTariff))
                {continue;}

                //check if tariffs are on same days
                if((listTariff.WeekDays & newTariff.WeekDays) != 0)
                {
                     //Check if non-inclusive tariffs overlaps
                    if(newTariff.TimeFrom < newTariff.TimeTo
                        && newTariff.TimeFrom < listTariff.TimeTo
                        && newTariff.TimeTo > listTariff.TimeFrom
                        && listTariff.TimeTo > listTariff.TimeFrom)
                    {return true;}

                    // Check also inclusive tariffs (20:00->00:00)
                    if(newTariff.TimeFrom < newTariff.TimeTo
                        && newTariff.TimeFrom < listTariff.TimeTo + TimeSpan.FromDays(1)
                        && newTariff.TimeTo > listTariff.TimeFrom
                        && listTariff.TimeTo < listTariff.TimeFrom)
                    {return true;}
                }
                                
                // Check if overlaping tariff overlaps next days
                if(newTariff.TimeFrom > newTariff.TimeTo)
                {
                    // Check if any tariffs overlaping with new tariff are using inclusive-function.                    
                    if (listTariff.TimeTo < listTariff.TimeFrom
                          && (newTariff.WeekDays & listTariff.WeekDays) != 0)
                    { return true;}


                    //Check if  non-inclusive overlaping tariff have any of next days on overlaping tariff and are actually in conflict
                    foreach(CalculationProperties.Weekday weekday in EnumExtensions.WeekdaysEnumerator())
                    {
                        if((newTariff.WeekDays & weekday) != 0 
                            && (listTariff.WeekDays & weekday.Next()) != 0
                            && newTariff.TimeTo > listTariff.TimeFrom)
                        { return true; }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Writes the values that were entered into the dialog to the tariffs of the settings.
        /// </summary>
        private void ApplyCollectedTariffs()
        {
            // The stored list is rebuilt from the rows, so a row that is incomplete is dropped
            // from the settings.
            settings.Tariffs.Clear();

			if (WriteValuesToTariff(1))
			{
				// Presets are numbered again from 1 in the order of the rows that are complete, so
				// if row 2 is incomplete, row 3 is saved as preset 2.
				Tariff tariff = new Tariff(
					Convert.ToSingle(numericTariff1.Value), 
					weekdaysController1.SelectedWeekday, 
					timeFrom1.Time, timeTo1.Time, settings.Tariffs.Count + 1);
				settings.Tariffs.Add(tariff);
			}

			if (WriteValuesToTariff(2))
			{
				Tariff tariff = new Tariff(
					Convert.ToSingle(numericTariff2.Value), 
					weekdaysController2.SelectedWeekday, 
					timeFrom2.Time, timeTo2.Time, settings.Tariffs.Count + 1);
				settings.Tariffs.Add(tariff);
			}

			if (WriteValuesToTariff(3))
			{
				Tariff tariff = new Tariff(
					Convert.ToSingle(numericTariff3.Value), 
					weekdaysController3.SelectedWeekday, 
					timeFrom3.Time, timeTo3.Time, settings.Tariffs.Count + 1);

				settings.Tariffs.Add(tariff);
			}

			if (WriteValuesToTariff(4))
			{
				Tariff tariff = new Tariff(
					Convert.ToSingle(numericTariff4.Value), 
					weekdaysController4.SelectedWeekday, 
					timeFrom4.Time, timeTo4.Time, settings.Tariffs.Count + 1);

				settings.Tariffs.Add(tariff);
			}

            if (WriteValuesToTariff(5))
            {
                Tariff tariff = new Tariff(
                    Convert.ToSingle(numericTariff5.Value),
                    weekdaysController5.SelectedWeekday,
                    timeFrom5.Time, timeTo5.Time, settings.Tariffs.Count + 1);

                settings.Tariffs.Add(tariff);
            }
		}

        private void RemoveTariff(int preset)
        {
            //check if preset exist and remove it from list
            Tariff removeTariff = null;
            foreach(Tariff t in settings.Tariffs)
            {
                if(t.Preset == preset)
                {
                    removeTariff = t;
                    break;
                }
            }
            if(removeTariff != null)
            settings.Tariffs.Remove(removeTariff);
        }

        /// <summary>
		/// Insures that values are written to the tariffs only if they are complete.
		/// </summary>
        private bool WriteValuesToTariff(int nTariff)
		{
			switch (nTariff)
			{
				case 1:
					// A row counts only when it has a rate, at least one weekday and both times; a
					// partly filled row is left out of every check and of the saved settings.
					if (!Convert.IsDBNull(numericTariff1.Value) && weekdaysController1.SelectedWeekday != 0 &&
						!timeFrom1.Empty && !timeTo1.Empty)
					{
						return true;
					}
					break;
				case 2:
					if (!Convert.IsDBNull(numericTariff2.Value) && weekdaysController2.SelectedWeekday != 0 &&
						!timeFrom2.Empty && !timeTo2.Empty)
					{
						return true;
					}
                    break;
				case 3:
                    if (!Convert.IsDBNull(numericTariff3.Value) && weekdaysController3.SelectedWeekday != 0 &&
						!timeFrom3.Empty && !timeTo3.Empty)
					{
						return true;
					}
					break;
				case 4:
                    if (!Convert.IsDBNull(numericTariff4.Value) && weekdaysController4.SelectedWeekday != 0 &&
						!timeFrom4.Empty && !timeTo4.Empty)
					{
						return true;
					}
					break;
                case 5:
                    if (!Convert.IsDBNull(numericTariff5.Value) && weekdaysController5.SelectedWeekday != 0 &&
                        !timeFrom5.Empty && !timeTo5.Empty)
                    {
                        return true;
                    }
                    break;
			}

			return false;
        }

        #endregion tariff line editing

		/// <summary>
		/// Handles enabling and disabling the CO2 entry area.
		/// </summary>
		private void checkUserSpecific_CheckedChanged(object sender, EventArgs e)
		{
			UpdateCO2(false);			
		}

		/// <summary>
		/// Displays the appropriate values in the CO2 emission area.
		/// </summary>
		/// <param name="setDefault">Whether the user-specific value is set to the default emission factor.</param>
		private void UpdateCO2(bool setDefault)
		{
			numericCO2Emission.Enabled = checkUserSpecific.Checked;
			if (!checkUserSpecific.Checked)
			{
                // Reads the selected country and city, so both combos must have a selection before
                // this runs.
                numericCO2Emission.Value = ApplicationData.GetCO2((string)comboCountry.SelectedItem.DataValue, (string)comboCity.SelectedItem.DataValue);
            }
			else
			{				
				// When the user turns the user-defined factor on, the shown value is kept, so the
				// user starts from the value on screen.
				if (setDefault)
				{											
					numericCO2Emission.Value = VSApp.Instance.Settings.C02EmissionFactorPerKwh;
				}
			}
		}

		/// <summary>
		/// Handles the change of country combo box.
		/// </summary>
		private void comboCountry_ValueChanged(object sender, EventArgs e)
		{
			string sCountryCode = (string)comboCountry.SelectedItem.DataValue;

			comboCity.Items.Clear();

		    Dictionary<string,string> map = 
				ApplicationData.GetCities(sCountryCode);

            foreach (string k in map.Keys)
            {
                string v = map[k];

                ValueListItem tItem = comboCity.Items.Add(k,v);
                if (k.Equals(ProductPropertiesSetting.Instance.Properties.PersistenceProperties.CityCode))
                {
					comboCity.SelectedItem = tItem;
				}
            }

            // ensure something is selected (this should only happen if no data is available)
            if (comboCity.SelectedItem == null)
            {
                comboCity.SelectedIndex = 0;
            }

			UpdateCO2(false);
		}

		/// <summary>
		/// Handles the cities combobox.
		/// </summary>
		private void comboCity_ValueChanged(object sender, EventArgs e)
		{
			UpdateCO2(false);
		}

		/// <summary>
		/// Reimplementation of "Browse for Folder". Workaround for Folder Browser not showing folders.
		/// </summary>
		private void projectDirectory_Click(object sender, EventArgs e)
		{
			if(projectFolderDialog.ShowDialog() == DialogResult.OK)
			{
				editorProjectDirectory.Text = projectFolderDialog.SelectedPath;
			}
            
		}

		/// <summary>
		/// Handles the setting of a new currency.
		/// </summary>
		private void comboCurrency_ValueChanged(object sender, EventArgs e)
		{
			this.labelBaseRateCurrency.Text = Convert.ToString(comboCurrency.Value);
		}

        /// <summary>
        /// Handles change of "Use fixed max el-value" checkbox
        /// </summary>
        private void checkEliLeniScaling_CheckedChanged(object sender, EventArgs e)
        {
            numericEditorMaxELValue.Enabled = !checkEliLeniScaling.Checked;            
        }

        #endregion

        #region Attributes
        private void tabControlWithOptions_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
        }

		/// <summary>
		/// Selects the type of timeline setting as appropriate
		/// </summary>
		private void ComboBox_TimeSettingsForProjectType_OnChanged(object sender, System.EventArgs e)
		{
			// Any project type other than the facade one shows the normal timeline settings.
			if(CE_TimeSettingsForProjectType.SelectedItem.DataValue.ToString() == GlobalConstants.StringConstants.STR_FacadeProject)
			{
				facadeTimelineSettings.Visible = true;
				timelineSettings.Visible = false;
			}
			else
			{
				facadeTimelineSettings.Visible = false;
				timelineSettings.Visible = true;
			}
		}

        /// <summary>
        /// updates the branding in the presets when user changes the branding selection.
        /// </summary>
        private void comboBranding_ValueChanged(object sender, EventArgs e)
        {
            ProductPropertiesSetting.Instance.Properties.Branding = (string)CE_Branding.Text;
        }

        #endregion

	
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	}
}
