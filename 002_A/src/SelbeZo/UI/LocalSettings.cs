/*
 * Holds a settings page for language, country, price mode and a weekly schedule of up to five
 * periods, where each period has a value, a set of weekdays and a begin and end time. LoadSettings
 * copies values from SettingsManager's configuration into the controls and leaves IsInitializing
 * set to true. When a caller sets IsInitializing back to false, ValidateSchedule runs: it warns
 * about overlapping periods or uncovered hours, copies the complete periods into the schedule and
 * applies it. Single edits to price, language, country, custom-price flag and schedule value go
 * straight to SettingsManager from control events. Each period row's four controls share a string
 * Tag from "1" to "5". The Enter handlers record that tag, and the Clear button uses it to blank
 * one row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinScrollBar;
using SelbeZo.BL;
using SelbeZo.Controls;
using TimePeriod = A.QC;
using WeekDays = A.CM;
using PeriodSchedule = A.ZI;

namespace SelbeZo.UI
{
  public partial class LocalSettings : System.Windows.Forms.UserControl, SelbeZo.BL.ISettingsPage
  {
    #region Private Variables

    /// <summary>
    /// Index handed to LoadSettings.
    /// </summary>
    private int currentIndex;

    /// <summary>
    /// Number of the period row (1–5) whose editor last got focus, parsed from that control's Tag.
    /// It stays 0 until some row is entered, so Clear does nothing before then.
    /// </summary>
    private int selectedPeriod;

    /// <summary>
    /// Schedule read from SettingsManager's configuration in LoadSettings. It is null until then,
    /// which is why IsInitializing checks it before validating.
    /// </summary>
    private PeriodSchedule schedule;

    /// <summary>
    /// Backing field for IsInitializing. LoadSettings raises it, and only an outside caller lowers
    /// it.
    /// </summary>
    private bool _IsInitializing;

    private A.PM scroller;

    //required for Windows UI Controls Designer
    private System.ComponentModel.IContainer components;

    #endregion Private Variables

    private Infragistics.Win.UltraWinEditors.UltraComboEditor ucmbLanguage;
    private Infragistics.Win.Misc.UltraLabel ultraLabel4;
    /// <summary>
    /// Price editor. It is enabled only while custom price is on; otherwise it shows the locale
    /// default.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor PowerHolidays;
    private Infragistics.Win.Misc.UltraLabel ultraLabel1H;
    private Infragistics.Win.Misc.UltraLabel uPowerHolidays;
    private Infragistics.Win.Misc.UltraLabel label10;
    private System.Windows.Forms.Panel pnlDetails;
    private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBar1;
    private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBar2;
    private Infragistics.Win.Misc.UltraLabel lblTitle;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraListCountries;
    private Infragistics.Win.Misc.UltraButton ucmdRevert;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor uCheckCostEfficientMode;
    private Infragistics.Win.Misc.UltraLabel uLabel4;
    private System.Windows.Forms.Panel pnlSchedule;
    private System.Windows.Forms.Panel pnlPeriod5;
    /// <summary>
    /// Row controls: value editors time0–time4 with pickers tsp0/tsp1 through tsp8/tsp9 form rows
    /// 1–5. In each pair the even-numbered picker is the begin and the odd-numbered one is the end.
    /// </summary>
    private WeekdaysController weekdaysController_4;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor time4;
    private SelbeZo.Controls.TimeSpanPicker24h tsp9;
    private SelbeZo.Controls.TimeSpanPicker24h tsp8;
    private Infragistics.Win.Misc.UltraLabel ultraLabel1;
    /// <summary>
    /// Schedule-wide value, written to schedule.Value and applied on every change.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor1;
    private Infragistics.Win.Misc.UltraLabel lblUnit;
    private Infragistics.Win.Misc.UltraLabel ultraLabel2;
    private System.Windows.Forms.Panel pnlPeriod4;
    private WeekdaysController weekdaysController_3;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor time3;
    private SelbeZo.Controls.TimeSpanPicker24h tsp7;
    private SelbeZo.Controls.TimeSpanPicker24h tsp6;
    private System.Windows.Forms.Panel pnlPeriod3;
    private WeekdaysController weekdaysController_2;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor time2;
    private SelbeZo.Controls.TimeSpanPicker24h tsp5;
    private SelbeZo.Controls.TimeSpanPicker24h tsp4;
    private System.Windows.Forms.Panel pnlPeriod2;
    private WeekdaysController weekdaysController_1;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor time1;
    private SelbeZo.Controls.TimeSpanPicker24h tsp3;
    private SelbeZo.Controls.TimeSpanPicker24h tsp2;
    private System.Windows.Forms.Panel pnlPeriod1;
    private WeekdaysController weekdaysController_0;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor time0;
    private SelbeZo.Controls.TimeSpanPicker24h tsp1;
    private SelbeZo.Controls.TimeSpanPicker24h tsp0;
    private Infragistics.Win.Misc.UltraLabel ultraLabel3;
    private Infragistics.Win.Misc.UltraLabel ultraLabel5;
    private Infragistics.Win.Misc.UltraLabel ultraLabel6;
    private Infragistics.Win.Misc.UltraLabel ultraLabel7;
    private Infragistics.Win.Misc.UltraLabel ultraLabel8;
    private Infragistics.Win.Misc.UltraLabel ultraLabel9;
    private Infragistics.Win.Misc.UltraLabel ultraLabel10;
    private Infragistics.Win.Misc.UltraLabel ultraLabel11;
    private Infragistics.Win.Misc.UltraLabel ultraLabel12;
    private Infragistics.Win.Misc.UltraLabel ultraLabel13;
    /// <summary>
    /// Clears the row named by selectedPeriod.
    /// </summary>
    private Infragistics.Win.Misc.UltraButton ucmdClear;


    /// <summary>
    /// The language hook is added only at run time, so the designer never subscribes to the
    /// LanguageManager singleton. The price editor handlers and the scroller are set up in both
    /// cases.
    /// </summary>
    public LocalSettings()
    {
      InitializeComponent();

      if (!SelbeZo.BL.ControlHelper.IsDesignTime())
      {
        SelbeZo.BL.LanguageManager.Instance.LanguageChanged += new System.EventHandler<SelbeZo.BL.LanguageChangedEventArgs>(this.Instance_LanguageChanged);
      }

      this.PowerHolidays.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
      this.PowerHolidays.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

      // The scroller is built over pnlDetails, both scroll bars and lblTitle, with a minimum width
      // of 260.
      this.scroller = new A.PM(this, this.pnlDetails, this.ultraScrollBar1, this.ultraScrollBar2, this.lblTitle);
      this.scroller.MinimumWidth = 260;
    }

    /// <summary>
    /// Only a real change of value acts. A change from true to false, once a schedule has been
    /// loaded, triggers ValidateSchedule. Because LoadSettings sets this to true and never lowers
    /// it, the caller must set it to false afterwards to validate and apply the loaded or edited
    /// periods.
    /// </summary>
    public bool IsInitializing
    {
      get { return this._IsInitializing; }
      set 
      {
        if (this.IsInitializing != value)
        {
          this._IsInitializing = value;

          if (!this._IsInitializing && this.schedule != null)
          {
            this.ValidateSchedule();
          }
        }
      }
    }

    /// <summary>
    /// Both checks read the period controls, not the schedule object. The message boxes only
    /// inform: whatever they report, the complete periods are then cached into the schedule and
    /// applied. When both problems exist, the two messages are joined into one box.
    /// </summary>
    private void ValidateSchedule()
    {
      // CheckTimeScheduleValidation returns true when no period overlaps another, hence the
      // negation.
      bool hasOverlaps = !this.CheckTimeScheduleValidation();
      bool hasGaps = this.IsOffPeakTimePeriodInvalidated();

      if (hasOverlaps && hasGaps)
      {
        MessageBox.Show(SelbeZo.BL.Translator.Get("MsgPeriodsOverlap") + " " + SelbeZo.BL.Translator.Get("MsgWeekNotCovered"), SelbeZo.BL.Translator.Get("Warning"), MessageBoxButtons.OK);
      }
      else if (hasOverlaps)
      {
        MessageBox.Show(SelbeZo.BL.Translator.Get("MsgPeriodsOverlap"), SelbeZo.BL.Translator.Get("Warning"), MessageBoxButtons.OK);
      }
      else if (hasGaps)
      {
        MessageBox.Show(SelbeZo.BL.Translator.Get("MsgWeekNotCovered"), SelbeZo.BL.Translator.Get("Warning"), MessageBoxButtons.OK);
      }

      // The cache step must come after the checks and before ApplySchedule, so that the applied
      // schedule holds the rows as currently edited.
      this.CacheCurrentDailyHoursTimeSchedules();

      SelbeZo.BL.SettingsManager.Instance.ApplySchedule();
    }

    /// <summary>
    /// Only the unit label follows language changes here; the other texts are refreshed through
    /// UpdateLanguage.
    /// </summary>
    private void Instance_LanguageChanged(object sender, SelbeZo.BL.LanguageChangedEventArgs e)
    {
      this.lblUnit.Text = SelbeZo.BL.LanguageManager.Instance.Parameters.UnitText;
    }

    /// <summary>
    /// The settings-changed hook and the select-all handlers for the five value editors and ten
    /// time pickers are attached at run time only, like the constructor's language hook.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      if (!SelbeZo.BL.ControlHelper.IsDesignTime())
      {
        SelbeZo.BL.SettingsManager.Instance.LocalSettingsChanged += new System.EventHandler<System.EventArgs>(this.Instance_SettingsChanged);

        this.time0.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.time0.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.tsp0.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.tsp0.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.tsp1.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.tsp1.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.time1.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.time1.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.tsp2.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.tsp2.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.tsp3.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.tsp3.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.time2.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.time2.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.tsp4.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.tsp4.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.tsp5.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.tsp5.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.time3.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.time3.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.tsp6.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.tsp6.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.tsp7.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.tsp7.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.time4.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.time4.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.tsp8.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.tsp8.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;

        this.tsp9.Enter += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
        this.tsp9.Click += SelbeZo.BL.ControlHelper.SelectAllOnFocus;
      }
    }

    // 根据 info 初始化配置界面.
    public void LoadSettings(int current)
    {
      // Raised first, so the price and schedule assignments below happen while the page counts as
      // initializing.
      this.IsInitializing = true;
      this.currentIndex = current;
      // LoadLanguages may rewrite Configuration.Local.Language and Country, and it fills the
      // language combo before the price is read.
      this.LoadLanguages();

      // The stored price is shown first. If custom price is off, the branch below replaces it with
      // the locale default and locks the editor.
      this.PowerHolidays.Value = SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Price;
      
      // The assignment copies the stored flag into the checkbox and the if then tests that
      // assigned value. Setting Checked can raise uCheckCostEfficientMode_CheckedChanged, which
      // calls SetCustomPrice with the same flag.
      if (this.uCheckCostEfficientMode.Checked = SelbeZo.BL.SettingsManager.Instance.Configuration.Local.IsCustomPrice)
      {
        this.PowerHolidays.Enabled = true;
      }
      else
      {
        // PowerHolidays_ValueChanged returns early while custom price is off, so showing the
        // default here does not overwrite the stored price.
        this.PowerHolidays.Value = SelbeZo.BL.LocaleData.GetDefaultPrice();
        this.PowerHolidays.Enabled = false;
      }
      // The schedule must be set before LoadSchedule, which reads its Value and Periods.
      this.schedule = SelbeZo.BL.SettingsManager.Instance.Configuration.Schedule;

      this.LoadSchedule();
      this.lblUnit.Text = SelbeZo.BL.LanguageManager.Instance.Parameters.UnitText;
    }

    /// <summary>
    /// 更新本地化显示
    /// </summary>
    private void LoadLanguages()
    {
      // 载入所有语言列表.
      this.ucmbLanguage.Items.Clear();
      // The country list is only refilled by ucmbLanguage_ValueChanged, which runs when the
      // language selection is set below.
      this.ultraListCountries.Items.Clear();
      string countryKey = SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Country;
      string currentLanguageKey = SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Language;
      Dictionary<string, string> defaultLanguages = SelbeZo.BL.LocaleData.GetLanguages();

      // 确定 Language Key.
      bool found = false;
      // A linear key match. Once any key equals the stored language, found stays true.
      foreach (string key in defaultLanguages.Keys)
      {
        if (key.Equals(currentLanguageKey) == true)
        {
          found = true;
        }
      }
      // For an unknown stored language, FindLanguage picks one from the stored country and the
      // default language. The stored country is then checked against that language's country list,
      // falling back to DefaultCountry, and both results are written back to the configuration.
      if (found == false)
      {
        // 使用预设值.
        SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Language = SelbeZo.BL.LocaleData.FindLanguage(countryKey, SelbeZo.BL.LanguageManager.Instance.Parameters.DefaultLanguage);
        currentLanguageKey = SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Language;

        // 确定 Country Key.
        Dictionary<string, string> countries = SelbeZo.BL.LocaleData.GetCountries(currentLanguageKey);
        bool countryFound = false;
        foreach (string key in countries.Keys)
        {
          if (key.Equals(countryKey) == true)
          {
            countryFound = true;
          }
        }
        if (countryFound == false)
        {
          // 使用预设值.
          countryKey = SelbeZo.BL.LanguageManager.Instance.Parameters.DefaultCountry;
        }
        SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Country = countryKey;
      }

      // 更新语言选择
      foreach (string key in defaultLanguages.Keys)
      {
        string text = defaultLanguages[key];
        // Items carry the language key as their data value and the display text as their label.
        // Selecting one may raise ucmbLanguage_ValueChanged.
        Infragistics.Win.ValueListItem item = this.ucmbLanguage.Items.Add(key, text);
        if (key.Equals(currentLanguageKey) == true)
        {
          this.ucmbLanguage.SelectedItem = item;
        }
      }
      // If no item matched the key, the first language in the list is selected instead.
      if (this.ucmbLanguage.SelectedItem == null)
      {
        //未找到默认语言.
        this.ucmbLanguage.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Mirrors the price logic of LoadSettings whenever the local settings change elsewhere, for
    /// example after the Revert button calls SetPrice. Checked is assigned from the same flag
    /// twice; the copy made inside the if is the one tested.
    /// </summary>
    private void Instance_SettingsChanged(object sender, EventArgs e)
    {
      this.uCheckCostEfficientMode.Checked = SelbeZo.BL.SettingsManager.Instance.Configuration.Local.IsCustomPrice;
      if (this.uCheckCostEfficientMode.Checked = SelbeZo.BL.SettingsManager.Instance.Configuration.Local.IsCustomPrice)
      {
        this.PowerHolidays.Value = SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Price;
        this.PowerHolidays.Enabled = true;
        return;
      }

      // In default mode the locale price is shown and locked. PowerHolidays_ValueChanged ignores
      // it because custom price is off.
      this.PowerHolidays.Value = SelbeZo.BL.LocaleData.GetDefaultPrice();
      this.PowerHolidays.Enabled = false;
    }

    /// <summary>
    /// Pushes the edited price only in custom-price mode. Convert.ToSingle narrows the editor's
    /// double, whose mask is nn.nnn with a maximum of 999.999.
    /// </summary>
    private void PowerHolidays_ValueChanged(object sender, EventArgs e)
    {
      if (!SelbeZo.BL.SettingsManager.Instance.Configuration.Local.IsCustomPrice)
      {
        return;
      }
      SelbeZo.BL.SettingsManager.Instance.SetPrice(Convert.ToSingle(this.PowerHolidays.Value));
    }

    /// <summary>
    /// SetLanguage can leave the configured language unchanged. In that case the combo is
    /// reselected to the configured language and the method returns before reloading countries;
    /// reselecting can raise this handler again with that key. Otherwise the country list is
    /// rebuilt for the new language.
    /// </summary>
    private void ucmbLanguage_ValueChanged(object sender, EventArgs e)
    {
      string selectedLanguageKey = (string)this.ucmbLanguage.SelectedItem.DataValue;
      SelbeZo.BL.SettingsManager.Instance.SetLanguage(selectedLanguageKey);

      if (SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Language != selectedLanguageKey)
      {
        foreach (ValueListItem item in this.ucmbLanguage.Items)
        {
          if ((string)item.DataValue == SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Language)
          {
            //恢复原项.
            this.ucmbLanguage.SelectedItem = item;
            return;
          }
        }
      }
      
      // The stored country is preselected if the new language lists it; otherwise the first
      // country is chosen. Either selection can raise ultraListCountries_ValueChanged, which calls
      // SetCountry.
      this.ultraListCountries.Items.Clear();
      Dictionary<string, string> currentCountries = SelbeZo.BL.LocaleData.GetCountries(selectedLanguageKey);

      foreach (string key in currentCountries.Keys)
      {
        string text = currentCountries[key];
        Infragistics.Win.ValueListItem item = this.ultraListCountries.Items.Add(key, text);
        if (key.Equals(SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Country) == true)
        {
          this.ultraListCountries.SelectedItem = item;
        }
      }
      
      if (this.ultraListCountries.SelectedItem == null)
      {
        this.ultraListCountries.SelectedIndex = 0;
      }

      // The default price comes from LocaleData, so the Revert state is refreshed after a locale
      // change.
      this.ucmdRevert_state();
    }

    private void ultraListCountries_ValueChanged(object sender, EventArgs e)
    {
      // Writes the selected country key straight to SettingsManager.
      SelbeZo.BL.SettingsManager.Instance.SetCountry((string)this.ultraListCountries.SelectedItem.DataValue);
    }

    private void uCheckCostEfficientMode_CheckedChanged(object sender, EventArgs e)
    {
      // Stores the new mode, then refreshes Revert, whose state depends on this flag.
      SelbeZo.BL.SettingsManager.Instance.SetCustomPrice(this.uCheckCostEfficientMode.Checked);

      this.ucmdRevert_state();
    }

    /// <summary>
    /// Writes the locale default through SetPrice without touching the editor. The editor is
    /// refreshed by Instance_SettingsChanged when LocalSettingsChanged is raised.
    /// </summary>
    private void ucmdRevert_Click(object sender, EventArgs e)
    {
      float value = SelbeZo.BL.LocaleData.GetDefaultPrice();
      SelbeZo.BL.SettingsManager.Instance.SetPrice(value);
    }

    /// <summary>
    /// Revert is enabled only when custom price is off and the stored price differs from the
    /// default. For example, with custom off, a default of 0.25 and a stored price of 0.30, Revert
    /// is enabled; with a stored price of 0.25 it is disabled; with custom on it stays disabled.
    /// The comparison is exact float equality.
    /// </summary>
    private void ucmdRevert_state()
    {
      if (SelbeZo.BL.SettingsManager.Instance.Configuration.Local.IsCustomPrice)
      {
        this.ucmdRevert.Enabled = false;
      }
      else
      {
        if (SelbeZo.BL.LocaleData.GetDefaultPrice() == SelbeZo.BL.SettingsManager.Instance.Configuration.Local.Price)
        {
          this.ucmdRevert.Enabled = false;
        }
        else
        {
          this.ucmdRevert.Enabled = true;
        }
      }
    }

    /// <summary>
    /// 刷新界面语言
    /// </summary>
    public void UpdateLanguage()
    {
      // Layout is suspended so that culture-driven text and size changes are laid out once, on
      // ResumeLayout.
      this.SuspendLayout();

      SelbeZo.BL.CultureHelper.ApplyCurrentCulture(this);

      this.ResumeLayout();
    }

    /// <summary>
    /// The Tag holds the row number as a string "1" to "5"; the begin picker, end picker and value
    /// editor of one row share it.
    /// </summary>
    private void tspBegin_Enter(object sender, EventArgs e)
    {
      this.selectedPeriod = Convert.ToInt32(((TimeSpanPicker24h)sender).Tag);
    }

    private void tspEnd_Enter(object sender, EventArgs e)
    {
      this.selectedPeriod = Convert.ToInt32(((TimeSpanPicker24h)sender).Tag);
    }

    private void time_Enter(object sender, EventArgs e)
    {
      this.selectedPeriod = Convert.ToInt32(((UltraNumericEditor)sender).Tag);
    }

    /// <summary>
    /// selectedPeriod is 0 until a period control has been entered, so a click with no prior focus
    /// does nothing.
    /// </summary>
    private void ucmdClear_Click(object sender, EventArgs e)
    {
      if (this.selectedPeriod > 0)
      {
        this.ClearPeriod(this.selectedPeriod);
      }
    }

    /// <summary>
    /// Compares the row number with the Tag of every period control and blanks each match: the
    /// value editor to null, the weekdays to None and the pickers to null. Each row's four controls
    /// share one unique Tag, so one row is cleared; for example, 3 clears time2,
    /// weekdaysController_2, tsp4 and tsp5. The cleared row then fails IsPeriodComplete and is left
    /// out when ValidateSchedule next runs.
    /// </summary>
    private void ClearPeriod(int selectedPeriod)
    {
      if (int.Parse((string)this.time0.Tag) == selectedPeriod)
      {
        this.time0.Value = null;
      }

      if (int.Parse((string)this.time1.Tag) == selectedPeriod)
      {
        this.time1.Value = null;
      }

      if (int.Parse((string)this.time2.Tag) == selectedPeriod)
      {
        this.time2.Value = null;
      }

      if (int.Parse((string)this.time3.Tag) == selectedPeriod)
      {
        this.time3.Value = null;
      }

      if (int.Parse((string)this.time4.Tag) == selectedPeriod)
      {
        this.time4.Value = null;
      }

      if (int.Parse((string)this.weekdaysController_0.Tag) == selectedPeriod)
      {
        this.weekdaysController_0.SelectedDays = WeekDays.None;
      }

      if (int.Parse((string)this.weekdaysController_1.Tag) == selectedPeriod)
      {
        this.weekdaysController_1.SelectedDays = WeekDays.None;
      }

      if (int.Parse((string)this.weekdaysController_2.Tag) == selectedPeriod)
      {
        this.weekdaysController_2.SelectedDays = WeekDays.None;
      }

      if (int.Parse((string)this.weekdaysController_3.Tag) == selectedPeriod)
      {
        this.weekdaysController_3.SelectedDays = WeekDays.None;
      }

      if (int.Parse((string)this.weekdaysController_4.Tag) == selectedPeriod)
      {
        this.weekdaysController_4.SelectedDays = WeekDays.None;
      }

      if (int.Parse((string)this.tsp0.Tag) == selectedPeriod)
      {
        this.tsp0.Time = null;
      }

      if (int.Parse((string)this.tsp2.Tag) == selectedPeriod)
      {
        this.tsp2.Time = null;
      }

      if (int.Parse((string)this.tsp4.Tag) == selectedPeriod)
      {
        this.tsp4.Time = null;
      }

      if (int.Parse((string)this.tsp6.Tag) == selectedPeriod)
      {
        this.tsp6.Time = null;
      }

      if (int.Parse((string)this.tsp8.Tag) == selectedPeriod)
      {
        this.tsp8.Time = null;
      }

      if (int.Parse((string)this.tsp1.Tag) == selectedPeriod)
      {
        this.tsp1.Time = null;
      }

      if (int.Parse((string)this.tsp3.Tag) == selectedPeriod)
      {
        this.tsp3.Time = null;
      }

      if (int.Parse((string)this.tsp5.Tag) == selectedPeriod)
      {
        this.tsp5.Time = null;
      }

      if (int.Parse((string)this.tsp7.Tag) == selectedPeriod)
      {
        this.tsp7.Time = null;
      }

      if (int.Parse((string)this.tsp9.Tag) == selectedPeriod)
      {
        this.tsp9.Time = null;
      }
    }

    /// <summary>
    /// Blanks all five rows first, so rows with no period stay empty. Each period with Index 1–5 is
    /// then shown from Periods[Index - 1], not from the loop variable. Because caching numbers
    /// periods by list position, complete rows 1 and 3 are saved as Index 1 and 2 and reappear in
    /// rows 1 and 2.
    /// </summary>
    private void LoadSchedule()
    {
      // Setting this editor can raise ultraNumericEditor1_ValueChanged, which writes the value
      // back and calls ApplySchedule.
      this.ultraNumericEditor1.Value = this.schedule.Value;
      
      this.tsp0.Time = null;
      this.tsp2.Time = null;
      this.tsp4.Time = null;
      this.tsp6.Time = null;
      this.tsp8.Time = null;
      this.time0.Value = null;
      this.time1.Value = null;
      this.time2.Value = null;
      this.time3.Value = null;
      this.time4.Value = null;
      this.tsp1.Time = null;
      this.tsp3.Time = null;
      this.tsp5.Time = null;
      this.tsp7.Time = null;
      this.tsp9.Time = null;
      this.weekdaysController_0.SelectedDays = WeekDays.None;
      this.weekdaysController_1.SelectedDays = WeekDays.None;
      this.weekdaysController_2.SelectedDays = WeekDays.None;
      this.weekdaysController_3.SelectedDays = WeekDays.None;
      this.weekdaysController_4.SelectedDays = WeekDays.None;
      foreach (TimePeriod data in this.schedule.Periods)
      {
        if (data.Index == 1)
        {
          this.ShowPeriod(this.time0, this.weekdaysController_0, this.tsp0, this.tsp1, this.schedule.Periods[0]);
        }
        if (data.Index == 2)
        {
          this.ShowPeriod(this.time1, this.weekdaysController_1, this.tsp2, this.tsp3, this.schedule.Periods[1]);
        }
        if (data.Index == 3)
        {
          this.ShowPeriod(this.time2, this.weekdaysController_2, this.tsp4, this.tsp5, this.schedule.Periods[2]);
        }
        if (data.Index == 4)
        {
          this.ShowPeriod(this.time3, this.weekdaysController_3, this.tsp6, this.tsp7, this.schedule.Periods[3]);
        }
        if (data.Index == 5)
        {
          this.ShowPeriod(this.time4, this.weekdaysController_4, this.tsp8, this.tsp9, this.schedule.Periods[4]);
        }
      }
    }

    /// <summary>
    /// Stops at the first period that overlaps any other. With zero or one complete period the
    /// result is true.
    /// </summary>
    private bool CheckTimeScheduleValidation()
    {
      List<TimePeriod> list = new List<TimePeriod>();
      this.CollectPeriods(list);
      foreach (TimePeriod periodInfo in list)
      {
        if (this.OverlapsOther(periodInfo, list))
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Returns true when some time of some day is not covered. Each day is cut into pieces, sorted
    /// with TimePeriod's own ordering, and covered only if the first piece starts at 0, the last
    /// ends at 24:00 and no piece ends before the next begins. Example: 22:00–08:00 and 08:00–22:00
    /// on every day give 00:00–08:00, 08:00–22:00 and 22:00–24:00, so the week is covered.
    /// </summary>
    private bool IsOffPeakTimePeriodInvalidated()
    {
      List<TimePeriod> periods = new List<TimePeriod>();
      this.CollectPeriods(periods);

      // Walks the single-bit weekday flags from Monday by doubling, stopping after the flag whose
      // value is 64.
      for (WeekDays dayOfWeek = WeekDays.Monday; (int)dayOfWeek <= 64; dayOfWeek = (WeekDays)(2 * (int)dayOfWeek))
      {
        List<TimePeriod> pickedPeriods = new List<TimePeriod>();

        // pick out days from multiSelectWeekdaysController.
        foreach (TimePeriod period in periods)
        {
          if ((period.Weekdays & dayOfWeek) != 0)
          {
            // A period on this day contributes Begin to End, or Begin to 24:00 when End is not
            // after Begin. An equal Begin and End therefore yields only Begin to 24:00.
            if (period.End > period.Begin)
            {
              pickedPeriods.Add(new TimePeriod(0f, dayOfWeek, period.Begin, period.End, -1));
            }
            else
            {
              pickedPeriods.Add(new TimePeriod(0f, dayOfWeek, period.Begin, TimeSpan.FromDays(1), -1));
            }
          }
          // A period that crosses midnight on the previous day also contributes 00:00 to its End
          // on this day.
          if ((period.Weekdays & SelbeZo.BL.WeekDaysHelper.GetPreviousDay(dayOfWeek)) != 0)
          {
            if (period.Begin > period.End)
            {
              pickedPeriods.Add(new TimePeriod(0f, dayOfWeek, TimeSpan.Zero, period.End, -1, period.Begin - TimeSpan.FromDays(1)));
            }
          }
        }
        pickedPeriods.Sort();

        if (pickedPeriods.Count > 0)
        {
          if (pickedPeriods[0].Begin > TimeSpan.Zero)
          {
            return true;
          }

          if (pickedPeriods[pickedPeriods.Count - 1].End < TimeSpan.FromDays(1))
          {
            return true;
          }

          for (int i = 0; i < pickedPeriods.Count - 1; i++)
          {
            if (pickedPeriods[i].End < pickedPeriods[i + 1].Begin)
            {
              return true;
            }
          }
        }
        else
        {
          // A day with no pieces counts as a gap, so an empty schedule always reports one.
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Builds new TimePeriod objects from the complete rows in row order, numbering them by
    /// position; for example, complete rows 2 and 5 get Index 1 and 2. Only the controls are read,
    /// so the checks see unsaved edits.
    /// </summary>
    private void CollectPeriods(List<TimePeriod> _periods)
    {
      if (this.IsPeriodComplete(1))
      {
        _periods.Add(new TimePeriod(Convert.ToSingle(this.time0.Value), this.weekdaysController_0.SelectedDays, this.tsp0.TimeValue, this.tsp1.TimeValue, _periods.Count + 1));
      }
      if (this.IsPeriodComplete(2))
      {
        _periods.Add(new TimePeriod(Convert.ToSingle(this.time1.Value), this.weekdaysController_1.SelectedDays, this.tsp2.TimeValue, this.tsp3.TimeValue, _periods.Count + 1));
      }
      if (this.IsPeriodComplete(3))
      {
        _periods.Add(new TimePeriod(Convert.ToSingle(this.time2.Value), this.weekdaysController_2.SelectedDays, this.tsp4.TimeValue, this.tsp5.TimeValue, _periods.Count + 1));
      }
      if (this.IsPeriodComplete(4))
      {
        _periods.Add(new TimePeriod(Convert.ToSingle(this.time3.Value), this.weekdaysController_3.SelectedDays, this.tsp6.TimeValue, this.tsp7.TimeValue, _periods.Count + 1));
      }
      if (this.IsPeriodComplete(5))
      {
        _periods.Add(new TimePeriod(Convert.ToSingle(this.time4.Value), this.weekdaysController_4.SelectedDays, this.tsp8.TimeValue, this.tsp9.TimeValue, _periods.Count + 1));
      }
    }

    /// <summary>
    /// Clears schedule.Periods and refills it the same way as CollectPeriods, so the stored list
    /// matches the list that was just checked.
    /// </summary>
    private void CacheCurrentDailyHoursTimeSchedules()
    {
      this.schedule.Periods.Clear();
      if (this.IsPeriodComplete(1))
      {
        TimePeriod periodInfo = new TimePeriod(Convert.ToSingle(this.time0.Value), this.weekdaysController_0.SelectedDays, this.tsp0.TimeValue, this.tsp1.TimeValue, this.schedule.Periods.Count + 1);
        this.schedule.Periods.Add(periodInfo);
      }
      if (this.IsPeriodComplete(2))
      {
        TimePeriod periodInfo = new TimePeriod(Convert.ToSingle(this.time1.Value), this.weekdaysController_1.SelectedDays, this.tsp2.TimeValue, this.tsp3.TimeValue, this.schedule.Periods.Count + 1);
        this.schedule.Periods.Add(periodInfo);
      }
      if (this.IsPeriodComplete(3))
      {
        TimePeriod periodInfo = new TimePeriod(Convert.ToSingle(this.time2.Value), this.weekdaysController_2.SelectedDays, this.tsp4.TimeValue, this.tsp5.TimeValue, this.schedule.Periods.Count + 1);
        this.schedule.Periods.Add(periodInfo);
      }
      if (this.IsPeriodComplete(4))
      {
        TimePeriod periodInfo = new TimePeriod(Convert.ToSingle(this.time3.Value), this.weekdaysController_3.SelectedDays, this.tsp6.TimeValue, this.tsp7.TimeValue, this.schedule.Periods.Count + 1);
        this.schedule.Periods.Add(periodInfo);
      }
      if (this.IsPeriodComplete(5))
      {
        TimePeriod periodInfo = new TimePeriod(Convert.ToSingle(this.time4.Value), this.weekdaysController_4.SelectedDays, this.tsp8.TimeValue, this.tsp9.TimeValue, this.schedule.Periods.Count + 1);
        this.schedule.Periods.Add(periodInfo);
      }
    }

    /// <summary>
    /// A row counts as complete only when its value editor is not DBNull, at least one weekday is
    /// selected and neither picker is empty. Any number outside 1–5 gives false.
    /// </summary>
    private bool IsPeriodComplete(int i)
    {
      switch (i)
      {
        case 1:
          {
            if ((!Convert.IsDBNull(this.time0.Value)) && (this.weekdaysController_0.SelectedDays != WeekDays.None)
                && this.tsp0.IsEmpty != true && this.tsp1.IsEmpty != true)
              return true;
            else
              return false;
          }
        case 2:
          {
            if ((!Convert.IsDBNull(this.time1.Value)) && (this.weekdaysController_1.SelectedDays != WeekDays.None)
                && this.tsp2.IsEmpty != true && this.tsp3.IsEmpty != true)
              return true;
            else
              return false;
          }
        case 3:
          {
            if ((!Convert.IsDBNull(this.time2.Value)) && (this.weekdaysController_2.SelectedDays != WeekDays.None)
                && this.tsp4.IsEmpty != true && this.tsp5.IsEmpty != true)
              return true;
            else
              return false;
          }
        case 4:
          {
            if ((!Convert.IsDBNull(this.time3.Value)) && (this.weekdaysController_3.SelectedDays != WeekDays.None)
                && this.tsp6.IsEmpty != true && this.tsp7.IsEmpty != true)
              return true;
            else
              return false;
          }
        case 5:
          {
            if ((!Convert.IsDBNull(this.time4.Value)) && (this.weekdaysController_4.SelectedDays != WeekDays.None)
                && this.tsp8.IsEmpty != true && this.tsp9.IsEmpty != true)
              return true;
            else
              return false;
          }
        default:
          return false;
      }
    }

    /// <summary>
    /// Compares TheInfo with every other period, skipping itself by reference.
    /// CheckTimeScheduleValidation calls this once for each period, so every pair is tested from
    /// both sides. The side that crosses midnight catches spill into the next day. For example,
    /// Sunday 22:00–06:00 against Monday 05:00–08:00 is found when the Sunday period is TheInfo.
    /// </summary>
    private bool OverlapsOther(TimePeriod TheInfo, List<TimePeriod> TheInfos)
    {
      foreach (TimePeriod period in TheInfos)
      {
        if (!object.ReferenceEquals(period, TheInfo))
        {
          if ((period.Weekdays & TheInfo.Weekdays) != 0)
          {
            //occur in the same day.
            if (TheInfo.Begin < TheInfo.End)
            {
              // Both periods stay within one day and share a weekday: they overlap when the
              // intervals intersect. For example, 08:00–12:00 against 11:00–14:00 overlaps because
              // 08:00 < 14:00 and 12:00 > 11:00.
              if (TheInfo.Begin < period.End)
              {
                if (TheInfo.End > period.Begin)
                {
                  if (period.End > period.Begin)
                  {
                    //the end time is eariler than other's beginning time
                    //the beginning time is later than other's ending time
                    return true;
                  }
                }
              }

              // The other period crosses midnight on a shared day. A same-day TheInfo overlaps its
              // evening part when TheInfo ends after it begins, as with 20:00–23:00 against
              // 22:00–02:00.
              if (TheInfo.Begin < period.End + TimeSpan.FromDays(1))
              {
                if (TheInfo.End > period.Begin)
                {
                  if (period.End < period.Begin)
                  {
                    //the end time is eariler than other's beginning time
                    //the beginning time is later than other's ending time
                    return true;
                  }
                }
              }
            }
          }

          //occur in the next day.
          if (TheInfo.End < TheInfo.Begin)
          {
            // Two periods that both cross midnight and share a weekday both hold that day's
            // midnight, so they always overlap.
            if (period.End < period.Begin)
            {
              if ((TheInfo.Weekdays & period.Weekdays) != 0)
              {
                //because middle is ocuppied.
                return true;
              }
            }

            // For each of TheInfo's days, a period on the following day overlaps when TheInfo's
            // morning end passes that period's begin. For example, Monday 22:00–06:00 against
            // Tuesday 05:00–09:00 overlaps since 06:00 > 05:00.
            foreach (WeekDays day in SelbeZo.BL.WeekDaysHelper.GetDays())
            {
              if ((TheInfo.Weekdays & day) != 0)
              {
                if ((period.Weekdays & SelbeZo.BL.WeekDaysHelper.GetNextDay(day)) != 0)
                {
                  if (TheInfo.End > period.Begin)
                  {
                    return true;
                  }
                }
              }
            }
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Copies one stored period into a row's four controls; LoadSchedule blanks the rows
    /// beforehand.
    /// </summary>
    private void ShowPeriod(UltraNumericEditor TheUltraNumericEditor, WeekdaysController TheWeekdaysController, TimeSpanPicker24h TheFromTimeSpan, TimeSpanPicker24h TheEndTimeSpan, TimePeriod TheInfo)
    {
      TheUltraNumericEditor.Value = TheInfo.Value;
      TheWeekdaysController.SelectedDays = TheInfo.Weekdays;
      TheFromTimeSpan.TimeValue = TheInfo.Begin;
      TheEndTimeSpan.TimeValue = TheInfo.End;
    }

    /// <summary>
    /// Wired to Leave on every value editor and time picker. Its body is empty, so leaving a field
    /// neither checks nor saves anything.
    /// </summary>
    private void wattage_LostFocus(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The schedule value is written and applied at once, unlike the periods, which reach the
    /// schedule only through ValidateSchedule. This also runs when LoadSchedule sets the editor.
    /// </summary>
    private void ultraNumericEditor1_ValueChanged(object sender, EventArgs e)
    {
      this.schedule.Value = Convert.ToSingle(this.ultraNumericEditor1.Value);
      SelbeZo.BL.SettingsManager.Instance.ApplySchedule();
    }

    /// <summary>
    /// Wired to SelectionChanged on all five weekday selectors. Its body is empty, so weekday edits
    /// take effect only at the next ValidateSchedule.
    /// </summary>
    private void DateTimeRange_WeekdaySelectionChanged(object sender, EventArgs e)
    {

    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The designer container is disposed here; child controls are disposed by base.Dispose.
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls, loads localized layout and images from resources and wires the
    /// handlers. Rows 1–5 put Tag "1"–"5" on their value editor, weekday selector and both pickers.
    /// Begin pickers accept up to 23:59:59, while end pickers accept up to 1.00:00:00, so an end of
    /// 24:00 can be entered and matched by the full-day checks.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelbeZo.UI.LocalSettings));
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
      Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
      this.ucmbLanguage = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
      this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
      this.PowerHolidays = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
      this.ultraLabel1H = new Infragistics.Win.Misc.UltraLabel();
      this.uPowerHolidays = new Infragistics.Win.Misc.UltraLabel();
      this.label10 = new Infragistics.Win.Misc.UltraLabel();
      this.pnlDetails = new System.Windows.Forms.Panel();
      this.pnlSchedule = new System.Windows.Forms.Panel();
      this.pnlPeriod5 = new System.Windows.Forms.Panel();
      this.time4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
      this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraNumericEditor1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
      this.lblUnit = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
      this.pnlPeriod4 = new System.Windows.Forms.Panel();
      this.time3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
      this.pnlPeriod3 = new System.Windows.Forms.Panel();
      this.time2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
      this.pnlPeriod2 = new System.Windows.Forms.Panel();
      this.time1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
      this.pnlPeriod1 = new System.Windows.Forms.Panel();
      this.time0 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
      this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
      this.ucmdClear = new Infragistics.Win.Misc.UltraButton();
      this.uLabel4 = new Infragistics.Win.Misc.UltraLabel();
      this.uCheckCostEfficientMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.ucmdRevert = new Infragistics.Win.Misc.UltraButton();
      this.ultraListCountries = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
      this.ultraScrollBar1 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
      this.ultraScrollBar2 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
      this.lblTitle = new Infragistics.Win.Misc.UltraLabel();
      this.weekdaysController_4 = new SelbeZo.UI.WeekdaysController();
      this.tsp9 = new SelbeZo.Controls.TimeSpanPicker24h();
      this.tsp8 = new SelbeZo.Controls.TimeSpanPicker24h();
      this.weekdaysController_3 = new SelbeZo.UI.WeekdaysController();
      this.tsp7 = new SelbeZo.Controls.TimeSpanPicker24h();
      this.tsp6 = new SelbeZo.Controls.TimeSpanPicker24h();
      this.weekdaysController_2 = new SelbeZo.UI.WeekdaysController();
      this.tsp5 = new SelbeZo.Controls.TimeSpanPicker24h();
      this.tsp4 = new SelbeZo.Controls.TimeSpanPicker24h();
      this.weekdaysController_1 = new SelbeZo.UI.WeekdaysController();
      this.tsp3 = new SelbeZo.Controls.TimeSpanPicker24h();
      this.tsp2 = new SelbeZo.Controls.TimeSpanPicker24h();
      this.weekdaysController_0 = new SelbeZo.UI.WeekdaysController();
      this.tsp1 = new SelbeZo.Controls.TimeSpanPicker24h();
      this.tsp0 = new SelbeZo.Controls.TimeSpanPicker24h();
      ((System.ComponentModel.ISupportInitialize)(this.ucmbLanguage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PowerHolidays)).BeginInit();
      this.pnlDetails.SuspendLayout();
      this.pnlSchedule.SuspendLayout();
      this.pnlPeriod5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.time4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).BeginInit();
      this.pnlPeriod4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.time3)).BeginInit();
      this.pnlPeriod3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.time2)).BeginInit();
      this.pnlPeriod2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.time1)).BeginInit();
      this.pnlPeriod1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.time0)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraListCountries)).BeginInit();
      this.SuspendLayout();
      // 
      // ucmbLanguage
      // 
      resources.ApplyResources(this.ucmbLanguage, "ucmbLanguage");
      appearance1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
      appearance1.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
      appearance1.ImageAlpha = Infragistics.Win.Alpha.Transparent;
      appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
      this.ucmbLanguage.ButtonAppearance = appearance1;
      this.ucmbLanguage.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
      this.ucmbLanguage.Name = "ucmbLanguage";
      this.ucmbLanguage.UseAppStyling = false;
      this.ucmbLanguage.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.ucmbLanguage.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.ucmbLanguage.ValueChanged += new System.EventHandler(this.ucmbLanguage_ValueChanged);
      // 
      // ultraLabel4
      // 
      resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
      this.ultraLabel4.Name = "ultraLabel4";
      // 
      // PowerHolidays
      // 
      appearance2.BackColorDisabled = System.Drawing.Color.LightGray;
      appearance2.BorderColor = System.Drawing.Color.Gray;
      this.PowerHolidays.Appearance = appearance2;
      this.PowerHolidays.FormatString = "";
      resources.ApplyResources(this.PowerHolidays, "PowerHolidays");
      this.PowerHolidays.MaskInput = "nn.nnn";
      this.PowerHolidays.MaxValue = 999.999;
      this.PowerHolidays.MinValue = 0;
      this.PowerHolidays.Name = "PowerHolidays";
      this.PowerHolidays.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
      this.PowerHolidays.PromptChar = ' ';
      this.PowerHolidays.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.PowerHolidays.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.PowerHolidays.ValueChanged += new System.EventHandler(this.PowerHolidays_ValueChanged);
      // 
      // ultraLabel1H
      // 
      appearance3.BackColor = System.Drawing.Color.Transparent;
      this.ultraLabel1H.Appearance = appearance3;
      resources.ApplyResources(this.ultraLabel1H, "ultraLabel1H");
      this.ultraLabel1H.Name = "ultraLabel1H";
      // 
      // uPowerHolidays
      // 
      appearance4.BackColor = System.Drawing.Color.Transparent;
      this.uPowerHolidays.Appearance = appearance4;
      resources.ApplyResources(this.uPowerHolidays, "uPowerHolidays");
      this.uPowerHolidays.Name = "uPowerHolidays";
      // 
      // label10
      // 
      appearance5.BackColor = System.Drawing.Color.Transparent;
      this.label10.Appearance = appearance5;
      resources.ApplyResources(this.label10, "label10");
      this.label10.Name = "label10";
      // 
      // pnlDetails
      // 
      this.pnlDetails.Controls.Add(this.pnlSchedule);
      this.pnlDetails.Controls.Add(this.uLabel4);
      this.pnlDetails.Controls.Add(this.uCheckCostEfficientMode);
      this.pnlDetails.Controls.Add(this.ucmdRevert);
      this.pnlDetails.Controls.Add(this.ultraLabel4);
      this.pnlDetails.Controls.Add(this.ultraLabel1H);
      this.pnlDetails.Controls.Add(this.ultraListCountries);
      this.pnlDetails.Controls.Add(this.ucmbLanguage);
      this.pnlDetails.Controls.Add(this.uPowerHolidays);
      this.pnlDetails.Controls.Add(this.label10);
      this.pnlDetails.Controls.Add(this.PowerHolidays);
      resources.ApplyResources(this.pnlDetails, "pnlDetails");
      this.pnlDetails.Name = "pnlDetails";
      // 
      // pnlSchedule
      // 
      resources.ApplyResources(this.pnlSchedule, "pnlSchedule");
      this.pnlSchedule.Controls.Add(this.pnlPeriod5);
      this.pnlSchedule.Controls.Add(this.ultraLabel1);
      this.pnlSchedule.Controls.Add(this.ultraNumericEditor1);
      this.pnlSchedule.Controls.Add(this.lblUnit);
      this.pnlSchedule.Controls.Add(this.ultraLabel2);
      this.pnlSchedule.Controls.Add(this.pnlPeriod4);
      this.pnlSchedule.Controls.Add(this.pnlPeriod3);
      this.pnlSchedule.Controls.Add(this.pnlPeriod2);
      this.pnlSchedule.Controls.Add(this.pnlPeriod1);
      this.pnlSchedule.Controls.Add(this.ultraLabel3);
      this.pnlSchedule.Controls.Add(this.ultraLabel5);
      this.pnlSchedule.Controls.Add(this.ultraLabel6);
      this.pnlSchedule.Controls.Add(this.ultraLabel7);
      this.pnlSchedule.Controls.Add(this.ultraLabel8);
      this.pnlSchedule.Controls.Add(this.ultraLabel9);
      this.pnlSchedule.Controls.Add(this.ultraLabel10);
      this.pnlSchedule.Controls.Add(this.ultraLabel11);
      this.pnlSchedule.Controls.Add(this.ultraLabel12);
      this.pnlSchedule.Controls.Add(this.ultraLabel13);
      this.pnlSchedule.Controls.Add(this.ucmdClear);
      this.pnlSchedule.Name = "pnlSchedule";
      // 
      // pnlPeriod5
      // 
      this.pnlPeriod5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
      this.pnlPeriod5.Controls.Add(this.weekdaysController_4);
      this.pnlPeriod5.Controls.Add(this.time4);
      this.pnlPeriod5.Controls.Add(this.tsp9);
      this.pnlPeriod5.Controls.Add(this.tsp8);
      resources.ApplyResources(this.pnlPeriod5, "pnlPeriod5");
      this.pnlPeriod5.Name = "pnlPeriod5";
      // 
      // time4
      // 
      appearance6.BackColorDisabled = System.Drawing.Color.LightGray;
      appearance6.BorderColor = System.Drawing.Color.Gray;
      this.time4.Appearance = appearance6;
      this.time4.FormatString = "";
      resources.ApplyResources(this.time4, "time4");
      this.time4.MaskInput = "nnn.nn";
      this.time4.MaxValue = 999.99;
      this.time4.MinValue = 0;
      this.time4.Name = "time4";
      this.time4.Nullable = true;
      this.time4.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
      this.time4.PromptChar = ' ';
      this.time4.Tag = "5";
      this.time4.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.time4.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.time4.Value = null;
      this.time4.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.time4.Enter += new System.EventHandler(this.time_Enter);
      // 
      // ultraLabel1
      // 
      appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
      resources.ApplyResources(appearance7, "appearance7");
      this.ultraLabel1.Appearance = appearance7;
      resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
      this.ultraLabel1.Name = "ultraLabel1";
      // 
      // ultraNumericEditor1
      // 
      appearance8.BackColorDisabled = System.Drawing.Color.LightGray;
      appearance8.BorderColor = System.Drawing.Color.Gray;
      this.ultraNumericEditor1.Appearance = appearance8;
      this.ultraNumericEditor1.FormatString = "";
      resources.ApplyResources(this.ultraNumericEditor1, "ultraNumericEditor1");
      this.ultraNumericEditor1.MaskInput = "nnnnn.nn";
      this.ultraNumericEditor1.MaxValue = 99999.99;
      this.ultraNumericEditor1.MinValue = 0;
      this.ultraNumericEditor1.Name = "ultraNumericEditor1";
      this.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
      this.ultraNumericEditor1.PromptChar = ' ';
      this.ultraNumericEditor1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.ultraNumericEditor1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.ultraNumericEditor1_ValueChanged);
      // 
      // lblUnit
      // 
      appearance9.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance9, "appearance9");
      this.lblUnit.Appearance = appearance9;
      resources.ApplyResources(this.lblUnit, "lblUnit");
      this.lblUnit.Name = "lblUnit";
      // 
      // ultraLabel2
      // 
      appearance10.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance10, "appearance10");
      this.ultraLabel2.Appearance = appearance10;
      resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
      this.ultraLabel2.Name = "ultraLabel2";
      // 
      // pnlPeriod4
      // 
      this.pnlPeriod4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
      this.pnlPeriod4.Controls.Add(this.weekdaysController_3);
      this.pnlPeriod4.Controls.Add(this.time3);
      this.pnlPeriod4.Controls.Add(this.tsp7);
      this.pnlPeriod4.Controls.Add(this.tsp6);
      resources.ApplyResources(this.pnlPeriod4, "pnlPeriod4");
      this.pnlPeriod4.Name = "pnlPeriod4";
      // 
      // time3
      // 
      appearance11.BackColorDisabled = System.Drawing.Color.LightGray;
      appearance11.BorderColor = System.Drawing.Color.Gray;
      this.time3.Appearance = appearance11;
      this.time3.FormatString = "";
      resources.ApplyResources(this.time3, "time3");
      this.time3.MaskInput = "nnn.nn";
      this.time3.MaxValue = 999.99;
      this.time3.MinValue = 0;
      this.time3.Name = "time3";
      this.time3.Nullable = true;
      this.time3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
      this.time3.PromptChar = ' ';
      this.time3.Tag = "4";
      this.time3.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.time3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.time3.Value = null;
      this.time3.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.time3.Enter += new System.EventHandler(this.time_Enter);
      // 
      // pnlPeriod3
      // 
      this.pnlPeriod3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
      this.pnlPeriod3.Controls.Add(this.weekdaysController_2);
      this.pnlPeriod3.Controls.Add(this.time2);
      this.pnlPeriod3.Controls.Add(this.tsp5);
      this.pnlPeriod3.Controls.Add(this.tsp4);
      resources.ApplyResources(this.pnlPeriod3, "pnlPeriod3");
      this.pnlPeriod3.Name = "pnlPeriod3";
      // 
      // time2
      // 
      appearance12.BackColorDisabled = System.Drawing.Color.LightGray;
      appearance12.BorderColor = System.Drawing.Color.Gray;
      this.time2.Appearance = appearance12;
      this.time2.FormatString = "";
      resources.ApplyResources(this.time2, "time2");
      this.time2.MaskInput = "nnn.nn";
      this.time2.MaxValue = 999.99;
      this.time2.MinValue = 0;
      this.time2.Name = "time2";
      this.time2.Nullable = true;
      this.time2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
      this.time2.PromptChar = ' ';
      this.time2.Tag = "3";
      this.time2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.time2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.time2.Value = null;
      this.time2.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.time2.Enter += new System.EventHandler(this.time_Enter);
      // 
      // pnlPeriod2
      // 
      this.pnlPeriod2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
      this.pnlPeriod2.Controls.Add(this.weekdaysController_1);
      this.pnlPeriod2.Controls.Add(this.time1);
      this.pnlPeriod2.Controls.Add(this.tsp3);
      this.pnlPeriod2.Controls.Add(this.tsp2);
      resources.ApplyResources(this.pnlPeriod2, "pnlPeriod2");
      this.pnlPeriod2.Name = "pnlPeriod2";
      // 
      // time1
      // 
      appearance13.BackColorDisabled = System.Drawing.Color.LightGray;
      appearance13.BorderColor = System.Drawing.Color.Gray;
      this.time1.Appearance = appearance13;
      this.time1.FormatString = "";
      resources.ApplyResources(this.time1, "time1");
      this.time1.MaskInput = "nnn.nn";
      this.time1.MaxValue = 999.99;
      this.time1.MinValue = 0;
      this.time1.Name = "time1";
      this.time1.Nullable = true;
      this.time1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
      this.time1.PromptChar = ' ';
      this.time1.Tag = "2";
      this.time1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.time1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.time1.Value = null;
      this.time1.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.time1.Enter += new System.EventHandler(this.time_Enter);
      // 
      // pnlPeriod1
      // 
      this.pnlPeriod1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
      this.pnlPeriod1.Controls.Add(this.weekdaysController_0);
      this.pnlPeriod1.Controls.Add(this.time0);
      this.pnlPeriod1.Controls.Add(this.tsp1);
      this.pnlPeriod1.Controls.Add(this.tsp0);
      resources.ApplyResources(this.pnlPeriod1, "pnlPeriod1");
      this.pnlPeriod1.Name = "pnlPeriod1";
      // 
      // time0
      // 
      appearance14.BackColorDisabled = System.Drawing.Color.LightGray;
      appearance14.BorderColor = System.Drawing.Color.Gray;
      this.time0.Appearance = appearance14;
      this.time0.FormatString = "";
      resources.ApplyResources(this.time0, "time0");
      this.time0.MaskInput = "nnn.nn";
      this.time0.MaxValue = 999.99;
      this.time0.MinValue = 0;
      this.time0.Name = "time0";
      this.time0.Nullable = true;
      this.time0.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
      this.time0.PromptChar = ' ';
      this.time0.Tag = "1";
      this.time0.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.time0.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.time0.Value = null;
      this.time0.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.time0.Enter += new System.EventHandler(this.time_Enter);
      // 
      // ultraLabel3
      // 
      appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
      resources.ApplyResources(appearance15, "appearance15");
      this.ultraLabel3.Appearance = appearance15;
      resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
      this.ultraLabel3.Name = "ultraLabel3";
      // 
      // ultraLabel5
      // 
      appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
      resources.ApplyResources(appearance16, "appearance16");
      this.ultraLabel5.Appearance = appearance16;
      resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
      this.ultraLabel5.Name = "ultraLabel5";
      // 
      // ultraLabel6
      // 
      appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
      resources.ApplyResources(appearance17, "appearance17");
      this.ultraLabel6.Appearance = appearance17;
      resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
      this.ultraLabel6.Name = "ultraLabel6";
      // 
      // ultraLabel7
      // 
      appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
      resources.ApplyResources(appearance18, "appearance18");
      this.ultraLabel7.Appearance = appearance18;
      resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
      this.ultraLabel7.Name = "ultraLabel7";
      // 
      // ultraLabel8
      // 
      appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
      resources.ApplyResources(appearance19, "appearance19");
      this.ultraLabel8.Appearance = appearance19;
      resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
      this.ultraLabel8.Name = "ultraLabel8";
      // 
      // ultraLabel9
      // 
      appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
      resources.ApplyResources(appearance20, "appearance20");
      this.ultraLabel9.Appearance = appearance20;
      resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
      this.ultraLabel9.Name = "ultraLabel9";
      // 
      // ultraLabel10
      // 
      appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
      resources.ApplyResources(appearance21, "appearance21");
      this.ultraLabel10.Appearance = appearance21;
      resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
      this.ultraLabel10.Name = "ultraLabel10";
      // 
      // ultraLabel11
      // 
      appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
      resources.ApplyResources(appearance22, "appearance22");
      this.ultraLabel11.Appearance = appearance22;
      resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
      this.ultraLabel11.Name = "ultraLabel11";
      // 
      // ultraLabel12
      // 
      appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
      resources.ApplyResources(appearance23, "appearance23");
      this.ultraLabel12.Appearance = appearance23;
      resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
      this.ultraLabel12.Name = "ultraLabel12";
      // 
      // ultraLabel13
      // 
      appearance24.BackColor = System.Drawing.Color.Transparent;
      this.ultraLabel13.Appearance = appearance24;
      resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
      this.ultraLabel13.Name = "ultraLabel13";
      // 
      // ucmdClear
      // 
      appearance25.BorderAlpha = Infragistics.Win.Alpha.Transparent;
      appearance25.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance25.ImageBackground")));
      appearance25.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
      appearance25.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
      this.ucmdClear.Appearance = appearance25;
      appearance26.BorderAlpha = Infragistics.Win.Alpha.Transparent;
      appearance26.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance26.ImageBackground")));
      appearance26.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
      this.ucmdClear.HotTrackAppearance = appearance26;
      resources.ApplyResources(this.ucmdClear, "ucmdClear");
      this.ucmdClear.Name = "ucmdClear";
      this.ucmdClear.Padding = new System.Drawing.Size(5, 0);
      this.ucmdClear.ShowFocusRect = false;
      this.ucmdClear.ShowOutline = false;
      this.ucmdClear.UseAppStyling = false;
      this.ucmdClear.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.ucmdClear.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
      this.ucmdClear.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.ucmdClear.Click += new System.EventHandler(this.ucmdClear_Click);
      // 
      // uLabel4
      // 
      appearance27.BackColor = System.Drawing.Color.Transparent;
      this.uLabel4.Appearance = appearance27;
      resources.ApplyResources(this.uLabel4, "uLabel4");
      this.uLabel4.Name = "uLabel4";
      // 
      // uCheckCostEfficientMode
      // 
      appearance28.Image = resources.GetObject("appearance28.Image");
      this.uCheckCostEfficientMode.Appearance = appearance28;
      this.uCheckCostEfficientMode.BackColor = System.Drawing.Color.Transparent;
      this.uCheckCostEfficientMode.BackColorInternal = System.Drawing.Color.Transparent;
      appearance29.Image = resources.GetObject("appearance29.Image");
      this.uCheckCostEfficientMode.CheckedAppearance = appearance29;
      resources.ApplyResources(this.uCheckCostEfficientMode, "uCheckCostEfficientMode");
      this.uCheckCostEfficientMode.Name = "uCheckCostEfficientMode";
      this.uCheckCostEfficientMode.Style = Infragistics.Win.EditCheckStyle.Button;
      this.uCheckCostEfficientMode.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.uCheckCostEfficientMode.CheckedChanged += new System.EventHandler(this.uCheckCostEfficientMode_CheckedChanged);
      // 
      // ucmdRevert
      // 
      appearance30.BorderAlpha = Infragistics.Win.Alpha.Transparent;
      appearance30.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance30.ImageBackground")));
      appearance30.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
      appearance30.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
      this.ucmdRevert.Appearance = appearance30;
      resources.ApplyResources(this.ucmdRevert, "ucmdRevert");
      appearance31.BorderAlpha = Infragistics.Win.Alpha.Transparent;
      appearance31.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance31.ImageBackground")));
      appearance31.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
      this.ucmdRevert.HotTrackAppearance = appearance31;
      this.ucmdRevert.Name = "ucmdRevert";
      this.ucmdRevert.Padding = new System.Drawing.Size(5, 0);
      appearance32.BorderAlpha = Infragistics.Win.Alpha.Transparent;
      appearance32.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance32.ImageBackground")));
      appearance32.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
      this.ucmdRevert.PressedAppearance = appearance32;
      this.ucmdRevert.ShowFocusRect = false;
      this.ucmdRevert.ShowOutline = false;
      this.ucmdRevert.UseAppStyling = false;
      this.ucmdRevert.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
      this.ucmdRevert.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.ucmdRevert.Click += new System.EventHandler(this.ucmdRevert_Click);
      // 
      // ultraListCountries
      // 
      resources.ApplyResources(this.ultraListCountries, "ultraListCountries");
      appearance33.BorderAlpha = Infragistics.Win.Alpha.Transparent;
      appearance33.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
      appearance33.ImageAlpha = Infragistics.Win.Alpha.Transparent;
      appearance33.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance33.ImageBackground")));
      this.ultraListCountries.ButtonAppearance = appearance33;
      this.ultraListCountries.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
      this.ultraListCountries.Name = "ultraListCountries";
      this.ultraListCountries.UseAppStyling = false;
      this.ultraListCountries.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.ultraListCountries.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.ultraListCountries.ValueChanged += new System.EventHandler(this.ultraListCountries_ValueChanged);
      // 
      // ultraScrollBar1
      // 
      resources.ApplyResources(this.ultraScrollBar1, "ultraScrollBar1");
      this.ultraScrollBar1.Name = "ultraScrollBar1";
      this.ultraScrollBar1.NonAutoSize = new System.Drawing.Size(80, 17);
      // 
      // ultraScrollBar2
      // 
      resources.ApplyResources(this.ultraScrollBar2, "ultraScrollBar2");
      this.ultraScrollBar2.Name = "ultraScrollBar2";
      this.ultraScrollBar2.NonAutoSize = new System.Drawing.Size(80, 17);
      // 
      // lblTitle
      // 
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.Name = "lblTitle";
      // 
      // weekdaysController_4
      // 
      resources.ApplyResources(this.weekdaysController_4, "weekdaysController_4");
      this.weekdaysController_4.Name = "weekdaysController_4";
      this.weekdaysController_4.Tag = "5";
      this.weekdaysController_4.SelectedDays = WeekDays.None;
      this.weekdaysController_4.IsDropDown = false;
      this.weekdaysController_4.SelectionChanged += new System.EventHandler(this.DateTimeRange_WeekdaySelectionChanged);
      // 
      // tsp9
      // 
      appearance34.BorderColor = System.Drawing.Color.Gray;
      this.tsp9.Appearance = appearance34;
      this.tsp9.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
      this.tsp9.InputMask = "hh:mm:ss";
      resources.ApplyResources(this.tsp9, "tsp9");
      this.tsp9.MaxTime = System.TimeSpan.Parse("1.00:00:00");
      this.tsp9.MinTime = System.TimeSpan.Parse("00:00:00");
      this.tsp9.Name = "tsp9";
      this.tsp9.AllowNull = true;
      this.tsp9.PromptChar = ' ';
      this.tsp9.Tag = "5";
      this.tsp9.Mode = SelbeZo.Controls.TimeSpanPicker24h.RangeMode.Between;
      this.tsp9.TimeValue = System.TimeSpan.Parse("00:00:00");
      this.tsp9.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tsp9.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tsp9.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.tsp9.Enter += new System.EventHandler(this.tspEnd_Enter);
      // 
      // tsp8
      // 
      appearance35.BorderColor = System.Drawing.Color.Gray;
      this.tsp8.Appearance = appearance35;
      this.tsp8.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
      this.tsp8.InputMask = "hh:mm:ss";
      resources.ApplyResources(this.tsp8, "tsp8");
      this.tsp8.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.tsp8.MinTime = System.TimeSpan.Parse("00:00:00");
      this.tsp8.Name = "tsp8";
      this.tsp8.AllowNull = true;
      this.tsp8.PromptChar = ' ';
      this.tsp8.Tag = "5";
      this.tsp8.Mode = SelbeZo.Controls.TimeSpanPicker24h.RangeMode.Between;
      this.tsp8.TimeValue = System.TimeSpan.Parse("00:00:00");
      this.tsp8.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tsp8.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tsp8.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.tsp8.Enter += new System.EventHandler(this.tspBegin_Enter);
      // 
      // weekdaysController_3
      // 
      resources.ApplyResources(this.weekdaysController_3, "weekdaysController_3");
      this.weekdaysController_3.Name = "weekdaysController_3";
      this.weekdaysController_3.Tag = "4";
      this.weekdaysController_3.SelectedDays = WeekDays.None;
      this.weekdaysController_3.IsDropDown = false;
      this.weekdaysController_3.SelectionChanged += new System.EventHandler(this.DateTimeRange_WeekdaySelectionChanged);
      // 
      // tsp7
      // 
      appearance36.BorderColor = System.Drawing.Color.Gray;
      this.tsp7.Appearance = appearance36;
      this.tsp7.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
      this.tsp7.InputMask = "hh:mm:ss";
      resources.ApplyResources(this.tsp7, "tsp7");
      this.tsp7.MaxTime = System.TimeSpan.Parse("1.00:00:00");
      this.tsp7.MinTime = System.TimeSpan.Parse("00:00:00");
      this.tsp7.Name = "tsp7";
      this.tsp7.AllowNull = true;
      this.tsp7.PromptChar = ' ';
      this.tsp7.Tag = "4";
      this.tsp7.Mode = SelbeZo.Controls.TimeSpanPicker24h.RangeMode.Between;
      this.tsp7.TimeValue = System.TimeSpan.Parse("00:00:00");
      this.tsp7.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tsp7.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tsp7.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.tsp7.Enter += new System.EventHandler(this.tspEnd_Enter);
      // 
      // tsp6
      // 
      appearance37.BorderColor = System.Drawing.Color.Gray;
      this.tsp6.Appearance = appearance37;
      this.tsp6.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
      this.tsp6.InputMask = "hh:mm:ss";
      resources.ApplyResources(this.tsp6, "tsp6");
      this.tsp6.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.tsp6.MinTime = System.TimeSpan.Parse("00:00:00");
      this.tsp6.Name = "tsp6";
      this.tsp6.AllowNull = true;
      this.tsp6.PromptChar = ' ';
      this.tsp6.Tag = "4";
      this.tsp6.Mode = SelbeZo.Controls.TimeSpanPicker24h.RangeMode.Between;
      this.tsp6.TimeValue = System.TimeSpan.Parse("00:00:00");
      this.tsp6.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tsp6.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tsp6.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.tsp6.Enter += new System.EventHandler(this.tspBegin_Enter);
      // 
      // weekdaysController_2
      // 
      resources.ApplyResources(this.weekdaysController_2, "weekdaysController_2");
      this.weekdaysController_2.Name = "weekdaysController_2";
      this.weekdaysController_2.Tag = "3";
      this.weekdaysController_2.SelectedDays = WeekDays.None;
      this.weekdaysController_2.IsDropDown = false;
      this.weekdaysController_2.SelectionChanged += new System.EventHandler(this.DateTimeRange_WeekdaySelectionChanged);
      // 
      // tsp5
      // 
      appearance38.BorderColor = System.Drawing.Color.Gray;
      this.tsp5.Appearance = appearance38;
      this.tsp5.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
      this.tsp5.InputMask = "hh:mm:ss";
      resources.ApplyResources(this.tsp5, "tsp5");
      this.tsp5.MaxTime = System.TimeSpan.Parse("1.00:00:00");
      this.tsp5.MinTime = System.TimeSpan.Parse("00:00:00");
      this.tsp5.Name = "tsp5";
      this.tsp5.AllowNull = true;
      this.tsp5.PromptChar = ' ';
      this.tsp5.Tag = "3";
      this.tsp5.Mode = SelbeZo.Controls.TimeSpanPicker24h.RangeMode.Between;
      this.tsp5.TimeValue = System.TimeSpan.Parse("00:00:00");
      this.tsp5.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tsp5.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tsp5.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.tsp5.Enter += new System.EventHandler(this.tspEnd_Enter);
      // 
      // tsp4
      // 
      appearance39.BorderColor = System.Drawing.Color.Gray;
      this.tsp4.Appearance = appearance39;
      this.tsp4.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
      this.tsp4.InputMask = "hh:mm:ss";
      resources.ApplyResources(this.tsp4, "tsp4");
      this.tsp4.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.tsp4.MinTime = System.TimeSpan.Parse("00:00:00");
      this.tsp4.Name = "tsp4";
      this.tsp4.AllowNull = true;
      this.tsp4.PromptChar = ' ';
      this.tsp4.Tag = "3";
      this.tsp4.Mode = SelbeZo.Controls.TimeSpanPicker24h.RangeMode.Between;
      this.tsp4.TimeValue = System.TimeSpan.Parse("00:00:00");
      this.tsp4.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tsp4.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tsp4.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.tsp4.Enter += new System.EventHandler(this.tspBegin_Enter);
      // 
      // weekdaysController_1
      // 
      resources.ApplyResources(this.weekdaysController_1, "weekdaysController_1");
      this.weekdaysController_1.Name = "weekdaysController_1";
      this.weekdaysController_1.Tag = "2";
      this.weekdaysController_1.SelectedDays = WeekDays.None;
      this.weekdaysController_1.IsDropDown = false;
      this.weekdaysController_1.SelectionChanged += new System.EventHandler(this.DateTimeRange_WeekdaySelectionChanged);
      // 
      // tsp3
      // 
      appearance40.BorderColor = System.Drawing.Color.Gray;
      this.tsp3.Appearance = appearance40;
      this.tsp3.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
      this.tsp3.InputMask = "hh:mm:ss";
      resources.ApplyResources(this.tsp3, "tsp3");
      this.tsp3.MaxTime = System.TimeSpan.Parse("1.00:00:00");
      this.tsp3.MinTime = System.TimeSpan.Parse("00:00:00");
      this.tsp3.Name = "tsp3";
      this.tsp3.AllowNull = true;
      this.tsp3.PromptChar = ' ';
      this.tsp3.Tag = "2";
      this.tsp3.Mode = SelbeZo.Controls.TimeSpanPicker24h.RangeMode.Between;
      this.tsp3.TimeValue = System.TimeSpan.Parse("00:00:00");
      this.tsp3.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tsp3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tsp3.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.tsp3.Enter += new System.EventHandler(this.tspEnd_Enter);
      // 
      // tsp2
      // 
      appearance41.BorderColor = System.Drawing.Color.Gray;
      this.tsp2.Appearance = appearance41;
      this.tsp2.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
      this.tsp2.InputMask = "hh:mm:ss";
      resources.ApplyResources(this.tsp2, "tsp2");
      this.tsp2.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.tsp2.MinTime = System.TimeSpan.Parse("00:00:00");
      this.tsp2.Name = "tsp2";
      this.tsp2.AllowNull = true;
      this.tsp2.PromptChar = ' ';
      this.tsp2.Tag = "2";
      this.tsp2.Mode = SelbeZo.Controls.TimeSpanPicker24h.RangeMode.Between;
      this.tsp2.TimeValue = System.TimeSpan.Parse("00:00:00");
      this.tsp2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tsp2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tsp2.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.tsp2.Enter += new System.EventHandler(this.tspBegin_Enter);
      // 
      // weekdaysController_0
      // 
      resources.ApplyResources(this.weekdaysController_0, "weekdaysController_0");
      this.weekdaysController_0.Name = "weekdaysController_0";
      this.weekdaysController_0.Tag = "1";
      this.weekdaysController_0.SelectedDays = WeekDays.None;
      this.weekdaysController_0.IsDropDown = false;
      this.weekdaysController_0.SelectionChanged += new System.EventHandler(this.DateTimeRange_WeekdaySelectionChanged);
      // 
      // tsp1
      // 
      appearance42.BorderColor = System.Drawing.Color.Gray;
      this.tsp1.Appearance = appearance42;
      this.tsp1.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
      this.tsp1.InputMask = "hh:mm:ss";
      resources.ApplyResources(this.tsp1, "tsp1");
      this.tsp1.MaxTime = System.TimeSpan.Parse("1.00:00:00");
      this.tsp1.MinTime = System.TimeSpan.Parse("00:00:00");
      this.tsp1.Name = "tsp1";
      this.tsp1.AllowNull = true;
      this.tsp1.PromptChar = ' ';
      this.tsp1.Tag = "1";
      this.tsp1.Mode = SelbeZo.Controls.TimeSpanPicker24h.RangeMode.Between;
      this.tsp1.TimeValue = System.TimeSpan.Parse("00:00:00");
      this.tsp1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tsp1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tsp1.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.tsp1.Enter += new System.EventHandler(this.tspEnd_Enter);
      // 
      // tsp0
      // 
      appearance43.BorderColor = System.Drawing.Color.Gray;
      this.tsp0.Appearance = appearance43;
      this.tsp0.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
      this.tsp0.InputMask = "hh:mm:ss";
      resources.ApplyResources(this.tsp0, "tsp0");
      this.tsp0.MaxTime = System.TimeSpan.Parse("23:59:59");
      this.tsp0.MinTime = System.TimeSpan.Parse("00:00:00");
      this.tsp0.Name = "tsp0";
      this.tsp0.AllowNull = true;
      this.tsp0.PromptChar = ' ';
      this.tsp0.Tag = "1";
      this.tsp0.Mode = SelbeZo.Controls.TimeSpanPicker24h.RangeMode.Between;
      this.tsp0.TimeValue = System.TimeSpan.Parse("00:00:00");
      this.tsp0.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      this.tsp0.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.tsp0.Leave += new System.EventHandler(this.wattage_LostFocus);
      this.tsp0.Enter += new System.EventHandler(this.tspBegin_Enter);
      // 
      // LocalSettings
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.ultraScrollBar2);
      this.Controls.Add(this.ultraScrollBar1);
      this.Controls.Add(this.pnlDetails);
      this.Name = "LocalSettings";
      ((System.ComponentModel.ISupportInitialize)(this.ucmbLanguage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PowerHolidays)).EndInit();
      this.pnlDetails.ResumeLayout(false);
      this.pnlDetails.PerformLayout();
      this.pnlSchedule.ResumeLayout(false);
      this.pnlSchedule.PerformLayout();
      this.pnlPeriod5.ResumeLayout(false);
      this.pnlPeriod5.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.time4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).EndInit();
      this.pnlPeriod4.ResumeLayout(false);
      this.pnlPeriod4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.time3)).EndInit();
      this.pnlPeriod3.ResumeLayout(false);
      this.pnlPeriod3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.time2)).EndInit();
      this.pnlPeriod2.ResumeLayout(false);
      this.pnlPeriod2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.time1)).EndInit();
      this.pnlPeriod1.ResumeLayout(false);
      this.pnlPeriod1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.time0)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ultraListCountries)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
