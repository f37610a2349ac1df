using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using A;

namespace SelbeZo.BL
{
    // The names the local settings page (SelbeZo.UI.LocalSettings) uses for the project's location
    // and tariffs. Each hands on to the core: the location A.AJ (PP.JM.IM.IP: S the country group,
    // T the entry of the group, Q the price, H the own price), the country table A.AP, the tariff
    // schedule A.ZI (PP.JM.IM.RP) with its periods A.QC, and the program settings (HD.W.H).

    /// <summary>A page of the settings.</summary>
    public interface ISettingsPage
    {
        void LoadSettings(int current);
        void UpdateLanguage();
    }

    /// <summary>The project's location and tariff schedule.</summary>
    public sealed class SettingsManager
    {
        public static readonly SettingsManager Instance = new SettingsManager();

        public SettingsConfiguration Configuration { get { return SettingsConfiguration.Current; } }

        public event EventHandler<EventArgs> LocalSettingsChanged
        {
            add { PP.JM.TJ += value; }
            remove { PP.JM.TJ -= value; }
        }

        public void SetLanguage(string group) { PP.JM.JA(group); }
        public void SetCountry(string entry) { PP.JM.XA(entry); }
        public void SetPrice(float price) { PP.JM.CA(price); }
        public void SetCustomPrice(bool custom) { PP.JM.DA(custom); }
        /// <summary>The schedule is edited in place; this tells the project it changed.</summary>
        public void ApplySchedule() { PP.JM.SetChanged(); }
    }

    public sealed class SettingsConfiguration
    {
        public static readonly SettingsConfiguration Current = new SettingsConfiguration();

        public AJ Local { get { return PP.JM.IM.IP; } }
        public ZI Schedule { get { return PP.JM.IM.RP; } }
    }

    /// <summary>The country table (A.AP): groups ("languages") and their entries ("countries").</summary>
    public static class LocaleData
    {
        public static float GetDefaultPrice() { return AP.SJ(); }
        public static Dictionary<string, string> GetLanguages() { return AP.IJ(); }
        public static Dictionary<string, string> GetCountries(string group) { return AP.AJ(group); }
        public static string FindLanguage(string entry, string defaultGroup) { return AP.RJ(entry, defaultGroup); }
    }

    public sealed class LanguageChangedEventArgs : EventArgs
    {
    }

    /// <summary>Raises LanguageChanged when the program settings change.</summary>
    public sealed class LanguageManager
    {
        public static readonly LanguageManager Instance = new LanguageManager();

        private LanguageManager()
        {
            HD.W.P += (sender, e) => LanguageChanged?.Invoke(sender, new LanguageChangedEventArgs());
        }

        public event EventHandler<LanguageChangedEventArgs> LanguageChanged;

        public LanguageParameters Parameters { get { return LanguageParameters.Current; } }
    }

    public sealed class LanguageParameters
    {
        public static readonly LanguageParameters Current = new LanguageParameters();

        /// <summary>The price unit: the currency of the settings per kWh.</summary>
        public string UnitText { get { return HD.W.H.HM + "/kWh"; } }
        public string DefaultLanguage { get { return First(LocaleData.GetLanguages(), PP.JM.IM.IP.S); } }
        public string DefaultCountry { get { return First(LocaleData.GetCountries(PP.JM.IM.IP.S), PP.JM.IM.IP.T); } }

        private static string First(Dictionary<string, string> items, string none)
        {
            foreach (string key in items.Keys)
            {
                return key;
            }
            return none;
        }
    }

    public static class ControlHelper
    {
        public static bool IsDesignTime()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        /// <summary>Selects the whole text of the editor that got the focus or the click.</summary>
        public static void SelectAllOnFocus(object sender, EventArgs e)
        {
            Control control = sender as Control;
            TextBoxBase box = control as TextBoxBase;
            if (box == null && control != null)
            {
                foreach (Control child in control.Controls)
                {
                    box = child as TextBoxBase;
                    if (box != null)
                    {
                        break;
                    }
                }
            }
            if (box != null)
            {
                box.SelectAll();
            }
        }
    }

    public static class Translator
    {
        public static string Get(string key)
        {
            return SelbeZo.UI.Localizer.GetString(key) ?? key;
        }
    }

    public static class CultureHelper
    {
        public static void ApplyCurrentCulture(Control control)
        {
            JS.LocalizeControl(control);
        }
    }

    /// <summary>Steps through the days of A.CM (Monday 1 ... Sunday 64).</summary>
    public static class WeekDaysHelper
    {
        public static CM GetNextDay(CM day) { return day == CM.Sunday ? CM.Monday : (CM)((int)day * 2); }
        public static CM GetPreviousDay(CM day) { return day == CM.Monday ? CM.Sunday : (CM)((int)day / 2); }

        public static IEnumerable<CM> GetDays()
        {
            for (CM day = CM.Monday; day <= CM.Sunday; day = (CM)((int)day * 2))
            {
                yield return day;
            }
        }
    }
}
