// The readable names the options dialog (OptionsForm.cs, OptionsForm.Values.cs) uses that have no
// class of their own in the tree; each hands on to the core (A.AP's country table, the project's
// properties A.PP.JM.IM, the localiser UA/IR, the day flags A.CM, the program settings' enums).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using A;
using SelbeZo.Data;

namespace SelbeZo.Utils
{
    /// <summary>Item keys of the dialog's lists and the tool keys of the main form's menus.</summary>
    internal static class GlobalConstants
    {
        internal static class StringConstants
        {
            // The data values the designer gives the project-type items (index 0 room, 1 facade)
            // and the first two display-mode items (edit, presentation).
            internal const string STR_RoomProject = "ThreeByInputs";
            internal const string STR_FacadeProject = "FourByInputs";
            internal const string STR_EditMode = "Auto";
            internal const string STR_PresentationMode = "Manual";
        }

        internal static class ToolConstants
        {
            /// <summary>The menu of the user display modes (panel configurations).</summary>
            internal static readonly string TOOL_UserMenu = CA.P(17436);
            // No tool of the main form carries these keys; the menu holds only configurations.
            internal const string TOOL_UserDefinition = "UserDefinition";
            internal const string TOOL_RealCalc = "RealCalc";
        }
    }

    /// <summary>The options dialog's texts (SelbeZo.UI.Strings.GetString looks them up by the id's name).</summary>
    internal enum StringID
    {
        EnUS, LanguageEnglish, DisplayModeEditDisplay, DisplayModePresentationDisplay, RestartApplicationText,
        Messagebox_Info, MainForm_FailedToSwitchLanguageScriptMissing, VIVALDI_FACADE_PROJECT, VIVALDI_ROOM_PROJECT,
        TimeFormat24h, TimeFormatAmPm
    }

    internal static class GeneralUtil
    {
        /// <summary>Localizes the control and its children.</summary>
        internal static void ApplyLocalizedStrings(Control control) { IR.P(control); }
    }

    /// <summary>The country table (A.AP): countries, their cities and each city's CO2 factor.</summary>
    internal static class ApplicationData
    {
        internal static Dictionary<string, string> GetCountries() { return AP.IJ(); }
        internal static Dictionary<string, string> GetCities(string country) { return AP.AJ(country); }
        internal static float GetCO2(string country, string city) { return AP.SJ(country, city); }
    }

    /// <summary>
    /// The open project's properties (A.PP.JM.IM); the city the dialog selects is the settings' own
    /// (HD.W.H.UX, SelectedCity2), the one its OK stores.
    /// </summary>
    internal sealed class ProductPropertiesSetting
    {
        internal static readonly ProductPropertiesSetting Instance = new ProductPropertiesSetting();
        internal ProductPropertiesSetting Properties { get { return this; } }
        internal ProductPropertiesSetting PersistenceProperties { get { return this; } }
        internal string CityCode { get { return HD.W.H.UX; } }
        internal string Branding { get { return PP.JM.IM.VP; } set { PP.JM.IM.VP = value; } }
    }

    // The first item of each two-item list stands for the first value OptionsForm.cs stores.
    internal static class LuminaireDataCoding { internal const LccRange CIE = LccRange.Byte; }
    internal static class AutoCopyModes { internal const CopyMode WHOLE = CopyMode.Complete; }
    internal static class PhotometricPrecisionMode { internal const LightingValueOption LOW = LightingValueOption.Luminance; }

    internal static class ExportableInformation
    {
        internal const InformationSettings ProjectInformation = InformationSettings.Project;
        internal const InformationSettings ClientInformation = InformationSettings.Client;
        internal const InformationSettings EditorInformation = InformationSettings.Editor;
        internal const InformationSettings RoomInformation = InformationSettings.Room;
        internal const InformationSettings SceneInformation = InformationSettings.Scene;
        internal const InformationSettings SettingsAndResults = InformationSettings.Results;
    }

    public static class CalculationProperties
    {
        /// <summary>The day flags of a tariff, with the values of A.CM.</summary>
        [Flags]
        public enum Weekday
        {
            None = CM.None, Monday = CM.Monday, Tuesday = CM.Tuesday, Wednesday = CM.Wednesday, Thursday = CM.Thursday,
            Friday = CM.Friday, Saturday = CM.Saturday, Sunday = CM.Sunday, All = CM.All, Weekend = CM.Weekend, Weekdays = CM.Weekdays
        }
    }

    internal static class EnumExtensions
    {
        /// <summary>The following day; Monday follows Sunday.</summary>
        internal static CalculationProperties.Weekday Next(this CalculationProperties.Weekday day)
        {
            return day == CalculationProperties.Weekday.Sunday ? CalculationProperties.Weekday.Monday : (CalculationProperties.Weekday)((int)day << 1);
        }

        /// <summary>The day before; Sunday comes before Monday.</summary>
        internal static CalculationProperties.Weekday Previous(CalculationProperties.Weekday day)
        {
            return day == CalculationProperties.Weekday.Monday ? CalculationProperties.Weekday.Sunday : (CalculationProperties.Weekday)((int)day >> 1);
        }

        /// <summary>Monday to Sunday.</summary>
        internal static IEnumerable<CalculationProperties.Weekday> WeekdaysEnumerator()
        {
            for (int day = (int)CalculationProperties.Weekday.Monday; day <= (int)CalculationProperties.Weekday.Sunday; day <<= 1)
            {
                yield return (CalculationProperties.Weekday)day;
            }
        }
    }
}
