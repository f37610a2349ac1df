/*
 * Gives each readable member of these partial classes and structs a short alias that the rest of
 * the program calls. Each alias property reads and writes its readable property, and each alias
 * method passes its arguments unchanged to the readable method, so both names reach the same
 * state. Aliases without a setter leave writes to the readable member or to the object it returns.
 * GC adds its own language fields, three auto-properties and a forwarder to the runtime's Collect.
 * QC adds constructors that cast the mode type, and RPExtensions adds one extension method for RP.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using SelbeZo.Data;

// The names the rest of the program uses for the readable classes; each hands on to the readable member.
namespace A
{
    public partial class W
    {
        /// <summary>
        /// Get-only, so W offers no way to set IsHdr through this name.
        /// </summary>
        public bool QP { get => IsHdr; }
        public bool HP { get => IsLoaded; set => IsLoaded = value; }
        public bool VP { get => IsDirty; set => IsDirty = value; }
        /// <summary>
        /// Inside W, the simple names EP, HJ, QJ and XJ resolve to these properties before the
        /// namespace's types of the same names, so code in W that means one of those types must
        /// write it as A.HJ and so on.
        /// </summary>
        public IM EP { get => Adjustments; }
        public double GP { get => Exposure; set => Exposure = value; }
        public float YP { get => Gamma; set => Gamma = value; }
        public int ZP { get => Quality; set => Quality = value; }
        public bool KP { get => Grayscale; set => Grayscale = value; }
        public ImageMode BP { get => ImageMode; set => ImageMode = value; }
        public string NP { get => FileName; set => FileName = value; }
        public Size UP { get => ImageSize; set => ImageSize = value; }
        /// <summary>
        /// Get-only, like EP, XJ, CJ and HJ, so any change goes through the object NodeCounts
        /// returns and never through a setter on the alias.
        /// </summary>
        public Dictionary<NodeType, int> PJ { get => NodeCounts; }
        public byte[] JJ { get => ImageData; set => ImageData = value; }
        public bool MJ { get => HasImageData; set => HasImageData = value; }
        public FS XJ { get => Filters; }
        public float LJ { get => MinimumValue; set => MinimumValue = value; }
        public float DJ { get => MaximumValue; set => MaximumValue = value; }
        /// <summary>
        /// CJ has no setter, while SJ and IJ, of the same enum type, do; the three read three
        /// different readable properties.
        /// </summary>
        public LightingValueOption CJ { get => ValueOption; }
        public LightingValueOption SJ { get => DisplayValueOption; set => DisplayValueOption = value; }
        public LightingValueOption IJ { get => SecondaryValueOption; set => SecondaryValueOption = value; }
        public int AJ { get => OutputWidth; set => OutputWidth = value; }
        public int RJ { get => OutputHeight; set => OutputHeight = value; }
        public bool TJ { get => KeepAspectRatio; set => KeepAspectRatio = value; }
        public bool WJ { get => UseCustomSize; set => UseCustomSize = value; }
        public SizeMode QJ { get => SizeMode; set => SizeMode = value; }
        /// <summary>
        /// The alias is named HJ but returns an RJ, the Regions object; the class HJ is the outline
        /// type returned by RJ.MP and WJ.S.
        /// </summary>
        public RJ HJ { get => Regions; }
        public bool VJ { get => ShowScale; set => ShowScale = value; }
        public bool EJ { get => ShowLegend; set => ShowLegend = value; }
    }

    public sealed partial class C
    {
        /// <summary>
        /// Inside C, W names this string property, not the class W; the aliases W, Q, H, O, K, N
        /// and U match, in that order, the seven string parameters of S.W.
        /// </summary>
        public string W { get => Application; set => Application = value; }
        public string Q { get => Version; set => Version = value; }
        public string H { get => Edition; set => Edition = value; }
        public string O { get => Computer; set => Computer = value; }
        public string K { get => User; set => User = value; }
        public string N { get => Kind; set => Kind = value; }
        public string U { get => Details; set => Details = value; }
        /// <summary>
        /// FP has no setter, so the alias names add a timestamp through PP, which calls
        /// AddTimestamp.
        /// </summary>
        public List<DateTime> FP { get => Timestamps; }
        public void PP(DateTime timestamp) => AddTimestamp(timestamp);
    }

    public sealed partial class S
    {
        public List<C> P { get => Entries; }
        /// <summary>
        /// Lower-case ej is read-only under both names.
        /// </summary>
        public bool ej { get => HasSpecialEntry; }
        /// <summary>
        /// Hands the seven strings on to GetOrAdd in the same order and returns its C; all seven
        /// are strings, so swapped arguments still compile and must be checked by eye.
        /// </summary>
        public C W(string application, string version, string edition, string computer, string user, string kind, string details) => GetOrAdd(application, version, edition, computer, user, kind, details);
    }

    public sealed partial class T
    {
        public double N { get => OffsetX; set => OffsetX = value; }
        public double U { get => OffsetY; set => OffsetY = value; }
        public double FP { get => Distance; set => Distance = value; }
        public double PP { get => Rotation; set => Rotation = value; }
        public double JP { get => Tilt; set => Tilt = value; }
        public double MP { get => Radius; set => Radius = value; }
        public bool LP { get => Interpolate; set => Interpolate = value; }
        public bool DP { get => Perspective; set => Perspective = value; }
        public EULumdatReader.LDTFile XP { get => Photometry; set => Photometry = value; }
        public void CP() => AdjustOffset();
        /// <summary>
        /// Width and height are ints and gamma and exposure are doubles, so swapping within either
        /// pair compiles without warning; keep the order that CreatePlane declares.
        /// </summary>
        public void SP(int width, int height, double gamma, double exposure) => CreatePlane(width, height, gamma, exposure);
        public int AP() => GetHdr();
    }

    public sealed partial class IM
    {
        public RegionMode L { get => Mode; set => Mode = value; }
        public Rectangle D { get => Bounds; set => Bounds = value; }
        /// <summary>
        /// C has no setter, so the points are changed through the list that Points returns, while L
        /// and D can be replaced outright.
        /// </summary>
        public List<Point> C { get => Points; }
    }

    public sealed partial class HJ
    {
        public List<QJ> P { get => Vertices; }
        /// <summary>
        /// J copies from another HJ through CopyFrom; RJ.MP and WJ.S both return HJ, so either
        /// outline can serve as the source.
        /// </summary>
        public void J(HJ source) => CopyFrom(source);

        public sealed partial class QJ
        {
            /// <summary>
            /// The nested type HJ.QJ, reached under that full name outside HJ; it is a different
            /// thing from W.QJ, which is a property.
            /// </summary>
            public int P { get => Index; set => Index = value; }
        }
    }

    public sealed partial class RJ
    {
        public float Q { get => Width; set => Width = value; }
        public float H { get => Length; set => Length = value; }
        /// <summary>
        /// O, the area, is read-only, while the other floats can each be set alone.
        /// </summary>
        public float O { get => Area; }
        public float K { get => Height; set => Height = value; }
        public float N { get => OffsetX; set => OffsetX = value; }
        public float U { get => OffsetY; set => OffsetY = value; }
        public float FP { get => OffsetZ; set => OffsetZ = value; }
        public float PP { get => Rotation; set => Rotation = value; }
        public string JP { get => Name; set => Name = value; }
        public HJ MP { get => Outline; }
    }

    public sealed partial class WJ
    {
        public bool D { get => IsActive; set => IsActive = value; }
        public bool C { get => IsVisible; set => IsVisible = value; }
        public HJ S { get => Outline; }
        public bool T { get => IsSelected; set => IsSelected = value; }
    }

    public partial class RD
    {
        public List<int> D { get => Indices; }
        /// <summary>
        /// A nullable bool with no setter, so callers must handle null as well as true and false.
        /// </summary>
        public bool? C { get => IsSymmetric; }
        public LuminaireType S { get => LuminaireType; set => LuminaireType = value; }
        public int T { get => SelectedIndex; set => SelectedIndex = value; }
        public bool W { get => Visible; set => Visible = value; }
    }

    public sealed partial class TJ
    {
        /// <summary>
        /// Every TJ alias has both get and set, so each value can be written through its short
        /// name.
        /// </summary>
        public float MP { get => MaintenanceFactor; set => MaintenanceFactor = value; }
        public float XP { get => GridSize; set => GridSize = value; }
        public float LP { get => GridSizeCentimeters; set => GridSizeCentimeters = value; }
        public string DP { get => Name; set => Name = value; }
        public string CP { get => Description; set => Description = value; }
        public string SP { get => Type; set => Type = value; }
        public string IP { get => Reference; set => Reference = value; }
        public string AP { get => Comment; set => Comment = value; }
        public float RP { get => Minimum; set => Minimum = value; }
        public float TP { get => Maximum; set => Maximum = value; }
        public float WP { get => Average; set => Average = value; }
        public float QP { get => Uniformity; set => Uniformity = value; }
        public float HP { get => Height; set => Height = value; }
        public bool VP { get => ShowGrid; set => ShowGrid = value; }
        public bool EP { get => ShowValues; set => ShowValues = value; }
        public float GP { get => OffsetX; set => OffsetX = value; }
        public float YP { get => OffsetY; set => OffsetY = value; }
        public float ZP { get => OffsetZ; set => OffsetZ = value; }
    }

    public sealed partial class GJ
    {
        public string S { get => Name; set => Name = value; }
        public string T { get => Manufacturer; set => Manufacturer = value; }
        public string W { get => Model; set => Model = value; }
        public string Q { get => SerialNumber; set => SerialNumber = value; }
        public string H { get => Port; set => Port = value; }
        public string O { get => Description; set => Description = value; }
        public void K(GJ source) => CopyFrom(source);
    }

    public sealed partial class AJ
    {
        public string S { get => Name; set => Name = value; }
        public string T { get => Category; set => Category = value; }
        public string W { get => Description; set => Description = value; }
        public float Q { get => Value; set => Value = value; }
        public bool H { get => IsDefault; set => IsDefault = value; }
        public string O { get => FileName; set => FileName = value; }
    }

    public sealed partial class PX
    {
        public VirtualNodeType J { get => NodeType; set => NodeType = value; }
        public int L { get => Index; set => Index = value; }
    }

    public sealed partial class TS
    {
        public float SP { get => Red; set => Red = value; }
        public float IP { get => Green; set => Green = value; }
        public float AP { get => Blue; set => Blue = value; }
        public float RP { get => ShadowRed; set => ShadowRed = value; }
        public float TP { get => ShadowGreen; set => ShadowGreen = value; }
        public float WP { get => ShadowBlue; set => ShadowBlue = value; }
        public float QP { get => HighlightRed; set => HighlightRed = value; }
        public float HP { get => HighlightGreen; set => HighlightGreen = value; }
        public float VP { get => HighlightBlue; set => HighlightBlue = value; }
        /// <summary>
        /// GP and YP are methods rather than properties, so each call runs ToXyy or
        /// ToComponentArray.
        /// </summary>
        public WS GP() => ToXyy();
        public float[] YP() => ToComponentArray();
    }

    public sealed partial class YJ
    {
        public string C { get => Name; set => Name = value; }
        public int S { get => Id; set => Id = value; }
        public int T { get => Red; set => Red = value; }
        public int W { get => Green; set => Green = value; }
        public int Q { get => Blue; set => Blue = value; }
        /// <summary>
        /// Static, so H returns what GetCurrent returns without needing an instance.
        /// </summary>
        public static YJ H() => GetCurrent();
    }

    public sealed partial class AX
    {
        public int J { get => Index; }
        public List<XJ> L { get => Images; }
    }

    public sealed partial class CX
    {
        public List<XJ> P { get => Images; }
    }

    public sealed partial class DL
    {
        public int P { get => Value; }
    }

    public sealed partial class CL
    {
        public int J { get => First; }
        public int L { get => Second; }
    }

    public sealed partial class XX
    {
        /// <summary>
        /// Static J gives Instance, so XX.J.L(message) is the alias route to Add.
        /// </summary>
        public static XX J { get => Instance; }
        public void L(string message) => Add(message);
    }

    public sealed partial class SM
    {
        // The day before: spans from the previous day that run past midnight.
        public static CM J(CM days) => ShiftBackward(days);
    }

    public partial class PJ
    {
        public int QP { get => Number; set => Number = value; }
        /// <summary>
        /// DP, SP, IP and AP are virtual, so a class derived from PJ can override them; an override
        /// changes only what the short name does, and code that calls Enabled, SetColor, Intensity
        /// or ColorTemperature directly does not go through it.
        /// </summary>
        public virtual bool DP { get => Enabled; set => Enabled = value; }
        public float[] CP { get => Color; }
        public virtual void SP(float[] values) => SetColor(values);
        /// <summary>
        /// The two SP overloads differ by arity: one passes a whole float array, the other a single
        /// index and value, each to the SetColor of the same shape.
        /// </summary>
        public virtual void SP(int index, float value) => SetColor(index, value);
        public virtual float IP { get => Intensity; set => Intensity = value; }
        public virtual int AP { get => ColorTemperature; set => ColorTemperature = value; }
        public List<float> HP { get => Values; }
        public bool VP { get => IsSelected; set => IsSelected = value; }
    }

    public sealed partial class JJ
    {
        /// <summary>
        /// EP is the TimeSpan held by Rotation, and GP is the flag RotationIsDefault.
        /// </summary>
        public TimeSpan EP { get => Rotation; set => Rotation = value; }
        public bool GP { get => RotationIsDefault; set => RotationIsDefault = value; }
    }

    internal sealed partial class AD
    {
        /// <summary>
        /// AD is internal, so these public aliases are reachable only inside the assembly.
        /// </summary>
        public TimeSpan YP { get => Duration; set => Duration = value; }
        public float ZP { get => UpperLimit; set => UpperLimit = value; }
        public float KP { get => LowerLimit; set => LowerLimit = value; }
        public float[] BP { get => ColorFactors; set => ColorFactors = value; }
        public float NP { get => Opacity; set => Opacity = value; }
        public void LJ() => Release();
    }

    public sealed partial class YC
    {
        public List<DI> C { get => Entries; }
        public TimeSpan S { get => FromTime; set => FromTime = value; }
        public TimeSpan T { get => ToTime; set => ToTime = value; }
    }

    public sealed partial class QC
    {
        /// <summary>
        /// Both constructors cast the CM mode to AnimationMode and chain to the readable
        /// constructors; an enum cast keeps the underlying number, so a CM value with no matching
        /// name passes through without an error.
        /// </summary>
        public QC(float value, CM mode, TimeSpan startTime, TimeSpan endTime, int channel) : this(value, (AnimationMode)mode, startTime, endTime, channel) { }
        public QC(float value, CM mode, TimeSpan startTime, TimeSpan endTime, int channel, TimeSpan time) : this(value, (AnimationMode)mode, startTime, endTime, channel, time) { }
        public float W { get => Value; set => Value = value; }
        /// <summary>
        /// Q converts both ways with the same cast, so writing a CM and reading it back gives the
        /// same number; CM and AnimationMode must keep matching numbers for their names to agree.
        /// </summary>
        public CM Q { get => (CM)Mode; set => Mode = (AnimationMode)value; }
        public TimeSpan H { get => StartTime; set => StartTime = value; }
        public TimeSpan O { get => EndTime; set => EndTime = value; }
        /// <summary>
        /// K reaches Channel, which the options dialog also uses under the name Preset.
        /// </summary>
        public int K { get => Channel; set => Channel = value; }
    }

    public partial struct EC
    {
        /// <summary>
        /// EC is a struct, so setting D or C on a copy, such as an element read from GC.JM, changes
        /// only that copy; list[i].D = x does not compile for a List&lt;EC&gt;.
        /// </summary>
        public int L { get => Index; }
        public string D { get => Name; set => Name = value; }
        public float C { get => Value; set => Value = value; }
    }

    public partial struct VC
    {
        /// <summary>
        /// Both are get-only, so a VC's name and value cannot be changed through these aliases.
        /// </summary>
        public string J { get => Name; }
        public string L { get => Value; }
    }

    public sealed partial class FI
    {
        /// <summary>
        /// PP, JP, MP, XP and LP each take a ZS period and return the readable method's double; by
        /// their readable names, JP and LP are the per-square-metre forms of PP and XP.
        /// </summary>
        public double PP(ZS period) => PowerConsumption(period);
        public double JP(ZS period) => PowerConsumptionPerSquareMeter(period);
        public double MP(ZS period) => PrimaryEnergy(period);
        public double XP(ZS period) => PrimaryEnergyConsumption(period);
        public double LP(ZS period) => PrimaryEnergyConsumptionPerSquareMeter(period);
        public double U() => LightingDesignPower();
        /// <summary>
        /// The two bool arguments are positional and of one type, so passing them swapped compiles;
        /// keep curveType first and noControlSourcesOnly second.
        /// </summary>
        public List<SelbeZo.Controls.ChartPoint> FP(bool curveType, bool noControlSourcesOnly) => CreateProfilePoints(curveType, noControlSourcesOnly);
        /// <summary>
        /// HP returns a new list from GetDayTimeSpans, whereas QP returns nothing and leaves its
        /// work to CompleteTimeList on the list it is given.
        /// </summary>
        public List<QC> HP(List<QC> times, CM day) => GetDayTimeSpans(times, day);
        public void QP(List<QC> times, CM day) => CompleteTimeList(times, day);
    }

    public sealed partial class RP
    {
        /// <summary>
        /// Each copy alias passes its ids in the same order and returns the readable method's int;
        /// several take two or three ints, so an argument swap compiles without notice.
        /// </summary>
        public int L(int roomId) => CopyRoom(roomId);
        public int D(int luminaireId, int controlGroupId) => CopyLuminaire(luminaireId, controlGroupId);
        public int W(int luminaireId, int roomId) => CopyRoomLuminaire(luminaireId, roomId);
        public int Q(int daylightId, int roomId) => CopyDaylight(daylightId, roomId);
        /// <summary>
        /// The order is source daylight, then item, then target daylight.
        /// </summary>
        public int H(int sourceDaylightId, int itemId, int targetDaylightId) => CopyDaylightItem(sourceDaylightId, itemId, targetDaylightId);
        public int O(int controlGroupId, int roomId) => CopyControlGroup(controlGroupId, roomId);
        public int K(int controlGroupId, int roomId, int targetId) => CopyControlGroupWithLuminaires(controlGroupId, roomId, targetId);
        public int U(int sceneId, int roomId) => CopyStaticScene(sceneId, roomId);
        public void FP(int fromSceneId, int toSceneId) => CopySceneContent(fromSceneId, toSceneId);
        public int JP(int planeId, int roomId) => CopyCalculationPlane(planeId, roomId);
        /// <summary>
        /// MP returns MapRooms' bool, not an id like the other copy aliases.
        /// </summary>
        public bool MP(int sourceRoomId, int targetRoomId, bool luminairesOnly) => MapRooms(sourceRoomId, targetRoomId, luminairesOnly);
    }

    // An extension, so that inside RP the name PP still means the project class.
    public static class RPExtensions
    {
        /// <summary>
        /// Called as copier.PP(sceneId, roomId); if RP gains an instance method PP with a matching
        /// signature, C# picks that method over this extension.
        /// </summary>
        public static int PP(this RP copier, int sceneId, int roomId) => copier.CopyDynamicScene(sceneId, roomId);
    }

    public sealed partial class PM
    {
        /// <summary>
        /// LP, DP and CP are read-only, while SP and IP set the fixed panel size.
        /// </summary>
        public bool LP { get => HorizontalScrollBarVisible; }
        public bool DP { get => VerticalScrollBarVisible; }
        public int CP { get => ScrollBarSize; }
        public int SP { get => FixedPanelWidth; set => FixedPanelWidth = value; }
        public int IP { get => FixedPanelHeight; set => FixedPanelHeight = value; }
        public void QJ(int margin, bool visibleOnly) => FitHeightToContent(margin, visibleOnly);
    }

    internal sealed partial class TL
    {
        /// <summary>
        /// S and T return ICryptoTransform objects from CreateDecryptor and CreateEncryptor;
        /// ICryptoTransform extends IDisposable.
        /// </summary>
        public ICryptoTransform S() => CreateDecryptor();
        public ICryptoTransform T() => CreateEncryptor();
        /// <summary>
        /// H returns EncryptKey's bytes, and O hands encrypted key bytes to DecryptKey.
        /// </summary>
        public byte[] H() => EncryptKey();
        public void O(byte[] encryptedKey) => DecryptKey(encryptedKey);
    }

    public sealed partial class HD
    {
        /// <summary>
        /// W and Q are static: W gives Instance and Q calls Reset.
        /// </summary>
        public static HD W { get => Instance; }
        public static void Q() => Reset();
        /// <summary>
        /// Add and remove go straight to DataChanged, so a handler attached through P can be
        /// detached through DataChanged, and the other way round.
        /// </summary>
        public event EventHandler<DJ> P { add => DataChanged += value; remove => DataChanged -= value; }
        public GC H { get => Settings; }
        public string O { get => DataFolderPath; }
        public void K() => Load();
        public void N() => Save();
        public void PP(LJ dataChange) => PerformChangedData(dataChange);
        /// <summary>
        /// OptionsJoins reaches the same methods under other names: GetCurrencies also calls
        /// GetStandardNames, and GetTemperatures also calls GetChromaticities.
        /// </summary>
        public List<string> DP() => GetStandardNames();
        public List<YJ> CP() => GetChromaticities();
        public List<EC> IP() => GetDefaultExposureLevels();
    }

    public sealed partial class GC
    {
        // The start and language settings that the readable class lacks. The default language's text
        // is hidden (id 56836); the code's own plain-text default, YI.F, stands in for it.
        private string language = YI.F, startLanguage = "";
        /// <summary>
        /// The setter passes the value through Language, so assigning CA.P(56836), which is
        /// "S56836", stores YI.F instead; any other value, null included, is stored as given.
        /// </summary>
        public string DX { get => language; set => language = Language(value); }
        /// <summary>
        /// Uses the same mapping as DX, but starts as the empty string rather than YI.F, so an
        /// unset CX reads as empty.
        /// </summary>
        public string CX { get => startLanguage; set => startLanguage = Language(value); }
        /// <summary>
        /// String == compares content exactly and case-sensitively, so only the exact placeholder
        /// text is replaced.
        /// </summary>
        private static string Language(string name) => name == CA.P(56836) ? YI.F : name;
        /// <summary>
        /// RX, TX and FX live in GC itself rather than in a readable member; TX and FX start empty
        /// and RX starts false.
        /// </summary>
        public bool RX { get; set; }
        public string TX { get; set; } = "";
        public string FX { get; set; } = "";

        // Inside namespace A the name GC is this class; the report's calls hand on to the runtime's.
        public static void Collect() => System.GC.Collect();

        /// <summary>
        /// Inside GC, the names PM, CM, IM, SM, XX, LX, AX, TL and CL resolve to these properties
        /// and hide the classes of the same names, so code in GC that means one of those types
        /// needs the A. prefix.
        /// </summary>
        public DisplayMode PM { get => DistributionMode; set => DistributionMode = value; }
        public List<EC> JM { get => Luminaires; }
        public string MM { get => ProjectName; set => ProjectName = value; }
        public LccRange XM { get => LCC_Display_RangeX; set => LCC_Display_RangeX = value; }
        public LccRange LM { get => LCC_Display_RangeD; set => LCC_Display_RangeD = value; }
        public string DM { get => CopyDirectory; set => CopyDirectory = value; }
        public CopyMode CM { get => CopyMode; set => CopyMode = value; }
        public string SM { get => LastExportDirectory; set => LastExportDirectory = value; }
        public GJ IM { get => LuminaireDB; }
        public InformationSettings AM { get => ExportInformation; set => ExportInformation = value; }
        public bool RM { get => ExportInformationFile; set => ExportInformationFile = value; }
        public LightingValueOption TM { get => ExportLightingValue; set => ExportLightingValue = value; }
        public CalculationPlanes WM { get => ExportCalcPlanes; set => ExportCalcPlanes = value; }
        public float QM { get => ExportMaintenanceFactor; set => ExportMaintenanceFactor = value; }
        public string HM { get => ExportDeclaredDataOwnerName; set => ExportDeclaredDataOwnerName = value; }
        public int VM { get => ExportTemplateLuminaireIndex; set => ExportTemplateLuminaireIndex = value; }
        public float EM { get => ExportTemplateLuminaireProbableMaxLoad; set => ExportTemplateLuminaireProbableMaxLoad = value; }
        public string GM { get => ExportLanguage; set => ExportLanguage = value; }
        /// <summary>
        /// YM, OM, ZM and KM are get-only, so their AI timings and FS objects are changed through
        /// what they return, for example with AI.YP to copy another AI's values in.
        /// </summary>
        public AI YM { get => ExportPlanesHorizontal; }
        public AI OM { get => ExportPlanesVertical; }
        public FS ZM { get => ExportBorderDataPlanes; }
        public FS KM { get => ExportCoreOfferLightPlanes; }
        public RenderMode BM { get => ProjectModeDisplay; set => ProjectModeDisplay = value; }
        public int NM { get => LastIntensityMeasurePointsScaling; set => LastIntensityMeasurePointsScaling = value; }
        public string UM { get => DirImageExport; set => DirImageExport = value; }
        public string PX { get => ExportStampUserDefinedBottom; set => ExportStampUserDefinedBottom = value; }
        public int JX { get => MaximumReferencingProgramInstances; set => MaximumReferencingProgramInstances = value; }
        /// <summary>
        /// MX and LL are get-only lists; LL, the PlaneBuffer list of QC, is what the options dialog
        /// reads as Tariffs.
        /// </summary>
        public List<string> MX { get => InterDocumentData; }
        public bool XX { get => UseStandardPanelConfig; set => UseStandardPanelConfig = value; }
        public bool LX { get => UseCustomPanelConfig; set => UseCustomPanelConfig = value; }
        public HC SX { get => LayoutData; set => LayoutData = value; }
        public bool IX { get => ShowPlanes; set => ShowPlanes = value; }
        public bool AX { get => ShowGrids; set => ShowGrids = value; }
        public int WX { get => ContourLabelOffset; set => ContourLabelOffset = value; }
        public bool QX { get => ProjectIsOpening; set => ProjectIsOpening = value; }
        public TimeSpan HX { get => PlayingPosition; set => PlayingPosition = value; }
        public Color VX { get => CalculationPointMarkingColor; set => CalculationPointMarkingColor = value; }
        public int EX { get => CalculationPointMarkingSize; set => CalculationPointMarkingSize = value; }
        public Color GX { get => SupportPointCalculationPointColor; set => SupportPointCalculationPointColor = value; }
        public int YX { get => SupportPointSize; set => SupportPointSize = value; }
        public bool OX { get => ShowSupportPointValues; set => ShowSupportPointValues = value; }
        public bool ZX { get => ShowLegend; set => ShowLegend = value; }
        public int KX { get => MaximumContourLines; set => MaximumContourLines = value; }
        public string BX { get => PlaneValueDecimalDigits; set => PlaneValueDecimalDigits = value; }
        public string NX { get => PlaneIlluminanceUnit; set => PlaneIlluminanceUnit = value; }
        public string UX { get => PlaneLuminanceUnit; set => PlaneLuminanceUnit = value; }
        public string FL { get => CurrentVersion; set => CurrentVersion = value; }
        public bool PL { get => SearchForUpdates; set => SearchForUpdates = value; }
        public double JL { get => GridCellSize; set => GridCellSize = value; }
        public bool ML { get => AutomaticGridCellSize; set => AutomaticGridCellSize = value; }
        public int XL { get => HistoryMenuPos; set => HistoryMenuPos = value; }
        public List<QC> LL { get => PlaneBuffer; }
        public float CL { get => PlaneLegendHeight; set => PlaneLegendHeight = value; }
        public int SL { get => InitialGridSizePlanes; set => InitialGridSizePlanes = value; }
        public int IL { get => InitialGridScalePos; set => InitialGridScalePos = value; }
        public int AL { get => InitialGridScaleInfoWidth; set => InitialGridScaleInfoWidth = value; }
        public int RL { get => InitialGridScaleInfoHeight; set => InitialGridScaleInfoHeight = value; }
        /// <summary>
        /// The type is written with its full namespace, since inside GC a bare TL would resolve to
        /// this property.
        /// </summary>
        public System.Windows.Forms.FormWindowState TL { get => InitialProjectWindowState; set => InitialProjectWindowState = value; }
        public int WL { get => InitialViewMode; set => InitialViewMode = value; }
        public InitialProjectSetupModes HL { get => InitialProjectSetupMode; set => InitialProjectSetupMode = value; }
        public int VL { get => OutputWindowPosition; set => OutputWindowPosition = value; }
    }
}
