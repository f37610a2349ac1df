/*
 * Gives the options dialog a second set of names for the settings. Each GC property here reads and
 * writes one of GC's short aliases, which reaches a readable member in turn. A write therefore
 * runs the short alias's setter, so CultureInfo and NewCultureInfo get DX's and CX's language
 * mapping. HD gains names for its readable methods, and VC, YJ and QC gain read names and
 * converting constructors.
 */
using System;
using System.Collections.Generic;
using SelbeZo.Data;
using SelbeZo.Utils;

// The readable names the options dialog (SelbeZo/UI/Dialogs/OptionsForm.Values.cs) reads the settings
// by; each hands on to the member OptionsForm.cs stores the same option in.
namespace A
{
    public sealed partial class GC
    {
        public string CultureInfo { get => DX; set => DX = value; }
        /// <summary>The language the next start takes.</summary>
        public string NewCultureInfo { get => CX; set => CX = value; }
        public string ScreenConfigurationCaption { get => MM; set => MM = value; }
        public DisplayMode DisplayMode { get => PM; set => PM = value; }
        public bool NameLuminaireWithFileName { get => ZX; set => ZX = value; }
        public LccRange ValueColorPhotometricData { get => XM; set => XM = value; }
        public LccRange ValueIntensityPhotometricData { get => LM; set => LM = value; }
        public string ImageFormat { get => DM; set => DM = value; }
        public CopyMode AutoCopyMode { get => CM; set => CM = value; }
        /// <summary>
        /// These names follow the dialog, not the stored member: SoundPlaybackEnabled goes through
        /// LX into UseCustomPanelConfig and RealTimeCalculationActive through XX into
        /// UseStandardPanelConfig, so trace the chain before renaming either side.
        /// </summary>
        public bool SoundPlaybackEnabled { get => LX; set => LX = value; }
        public bool RealTimeCalculationActive { get => XX; set => XX = value; }
        public bool ShowVersionInformationInTitleBar { get => RM; set => RM = value; }
        public LightingValueOption ShowPhotometric { get => TM; set => TM = value; }
        public CalculationPlanes ShowCalculationPlanes { get => WM; set => WM = value; }
        public bool ShowTypeChangeWarning { get => IX; set => IX = value; }
        public bool UseFocalPlaneClippingForRenderedImages { get => AX; set => AX = value; }
        /// <summary>
        /// Casts uint to InformationSettings and back; the cast does not check the bits, so any
        /// value is stored as given.
        /// </summary>
        public uint InformationToExport { get => (uint)AM; set => AM = (InformationSettings)value; }
        public int FacadeLinearLuminaireMaxSubdivisionCount { get => VL; set => VL = value; }
        public string ProjectBaseDirectory { get => SM; set => SM = value; }
        public string Branding { get => GM; set => GM = value; }
        public string CurrencyType { get => HM; set => HM = value; }
        public int ColorTemperature { get => KX; set => KX = value; }
        public bool UseUserDefinedEmissionFactor { get => PL; set => PL = value; }
        public double C02EmissionFactorPerKwh { get => JL; set => JL = value; }
        public string SelectedCountry { get => NX; set => NX = value; }
        public string SelectedCity2 { get => UX; set => UX = value; }
        public float BaseRatePerYear { get => CL; set => CL = value; }
        public bool UseFixedMaxEliValue { get => ML; set => ML = value; }
        public int MaxEliValue { get => XL; set => XL = value; }
        /// <summary>
        /// Tariffs has no setter; it is GC.LL, so tariffs are edited through the list it returns.
        /// </summary>
        public List<QC> Tariffs { get => LL; }
    }

    public sealed partial class HD
    {
        public IList<VC> GetEditorLanguages() => GetLanguages();
        /// <summary>
        /// GetCurrencies and HD.DP both call GetStandardNames, and GetTemperatures and HD.CP both
        /// call GetChromaticities.
        /// </summary>
        public List<string> GetCurrencies() => GetStandardNames();
        public List<YJ> GetTemperatures() => GetChromaticities();
    }

    /// <summary>A language: Name the culture, Value its own name.</summary>
    public partial struct VC
    {
        public string DisplayName { get => Value; }
    }

    /// <summary>A colour temperature: Id its value, Name its name.</summary>
    public sealed partial class YJ
    {
        /// <summary>
        /// Read-only views: nValue reads the Id that S reads and writes, and sName reads the Name
        /// that C reads and writes.
        /// </summary>
        public int nValue { get => Id; }
        public string sName { get => Name; }
    }

    /// <summary>A tariff period: rate, days, from, to and preset number.</summary>
    public sealed partial class QC
    {
        /// <summary>
        /// Weekday is cast to CM, and the CM constructor casts that to AnimationMode, so all three
        /// enums must share numbers for a day set to survive the trip.
        /// </summary>
        public QC(float rate, CalculationProperties.Weekday days, TimeSpan from, TimeSpan to, int preset) : this(rate, (CM)days, from, to, preset) { }
        public QC(float rate, CalculationProperties.Weekday days, TimeSpan from, TimeSpan to, int preset, TimeSpan time) : this(rate, (CM)days, from, to, preset, time) { }
        public float Rate { get => Value; set => Value = value; }
        /// <summary>
        /// Reads Mode cast straight to Weekday, without going through CM, and writes it back cast
        /// to AnimationMode.
        /// </summary>
        public CalculationProperties.Weekday WeekDays { get => (CalculationProperties.Weekday)Mode; set => Mode = (AnimationMode)value; }
        public TimeSpan TimeFrom { get => StartTime; set => StartTime = value; }
        public TimeSpan TimeTo { get => EndTime; set => EndTime = value; }
        public int Preset { get => Channel; set => Channel = value; }
    }
}
