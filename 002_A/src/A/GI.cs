/*
 * Exposes a fixed set of localized message strings as static read-only properties, and each read
 * does a fresh lookup with no cached text. Every string property calls GetString on the object
 * returned by HK.P(). It passes a key built by CA.P from a fixed number, plus the culture held in
 * resourceCulture, so setting Culture changes what all later reads return. A separate, lazily
 * built ResourceManager is available through the ResourceManager property; the string properties
 * shown do not go through it. All members are static, and the constructor does nothing.
 */
namespace A {
    
    
    /// <summary>
    /// These attributes mark the class as tool-generated and tell the debugger to step over its
    /// members.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class GI {
        /// <summary>
        /// Null until the ResourceManager property first builds it, then holds that same instance
        /// for every later read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// The culture passed to every GetString call below. It stays null until Culture is set,
        /// and each getter reads it at call time rather than capturing it.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor has no body; the suppression stops the analysis rule on uncalled private
        /// code from reporting it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GI() {
        }
        
        /// <summary>
        /// Advanced browsability hides this property from the default member lists in the editor;
        /// it stays fully callable.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // There is no lock here, so two threads reading this for the first time together
                // can each build a manager, and whichever assignment runs last is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name comes from CA.P(128077), and resources are searched in the
                    // assembly that contains GI.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::A.CA.P(128077), typeof(GI).Assembly);
                    resourceMan = temp;
                }
                // After the first read this returns the same instance, so the base name and
                // assembly can't change later.
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // No check is made: any value, including null, is stored and handed to every later
                // lookup.
                resourceCulture = value;
            }
        }
        
        internal static string CannotActivate {
            get {
                // Every property below follows this pattern: the number given to CA.P selects the
                // key, and the result is whatever GetString returns for that key under
                // resourceCulture.
                return global::A.HK.P().GetString(global::A.CA.P(128086), resourceCulture);
            }
        }
        
        internal static string CannotCreateDynamicScene {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128115), resourceCulture);
            }
        }
        
        internal static string CannotUseThisVersion {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128164), resourceCulture);
            }
        }
        
        internal static string ColourSystem {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128205), resourceCulture);
            }
        }
        
        internal static string ColourTemperature {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128230), resourceCulture);
            }
        }
        
        internal static string ConfirmDeletingFolder {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128265), resourceCulture);
            }
        }
        
        internal static string ConfirmDeletingGroup {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128308), resourceCulture);
            }
        }
        
        internal static string CountryChangeMessage {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128349), resourceCulture);
            }
        }
        
        internal static string DaylightTime {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128390), resourceCulture);
            }
        }
        
        internal static string DefaultProjectName {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128415), resourceCulture);
            }
        }
        
        internal static string DefaultSceneName {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128452), resourceCulture);
            }
        }
        
        internal static string DifferentDaylightSeqences {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128485), resourceCulture);
            }
        }
        
        internal static string DifferentLuminaires {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128536), resourceCulture);
            }
        }
        
        internal static string DoesNotExist {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128575), resourceCulture);
            }
        }
        
        internal static string DoYouWantToOverwriteAnExistingFile {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128600), resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                // Key number 63266 is the same number YI.RP passes to CA.P for the caption of its
                // error message box.
                return global::A.HK.P().GetString(global::A.CA.P(63266), resourceCulture);
            }
        }
        
        internal static string ErrorDuringSavingConfiguration {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128669), resourceCulture);
            }
        }
        
        internal static string FalseColorImage {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128730), resourceCulture);
            }
        }
        
        internal static string File {
            get {
                // Like Error, Illuminance, Luminance, New and Warning, this uses a key number
                // outside the 128xxx to 130xxx run that the other properties take in declaration
                // order.
                return global::A.HK.P().GetString(global::A.CA.P(85241), resourceCulture);
            }
        }
        
        internal static string FileNamedNotFound {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128761), resourceCulture);
            }
        }
        
        internal static string FilesCountNotCorrect {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128796), resourceCulture);
            }
        }
        
        internal static string HdrImportWarning {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128837), resourceCulture);
            }
        }
        
        internal static string HdrImportWarningText {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128870), resourceCulture);
            }
        }
        
        internal static string Illuminance {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(22916), resourceCulture);
            }
        }
        
        internal static string ImageNotFound {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128911), resourceCulture);
            }
        }
        
        internal static string ImageWillBeClipped {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128938), resourceCulture);
            }
        }
        
        internal static string ImageWillBeClippedDuringGeneration {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(128975), resourceCulture);
            }
        }
        
        internal static string InvalidUIConfigFile {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129044), resourceCulture);
            }
        }
        
        internal static string InvalidSelbeZoProjectFile {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129083), resourceCulture);
            }
        }
        
        internal static string LicenseNotValidMessage {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129140), resourceCulture);
            }
        }
        
        internal static string LuminairePropertiesPasteCaption {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129185), resourceCulture);
            }
        }
        
        internal static string LuminairePropertiesPasteText {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129248), resourceCulture);
            }
        }
        
        internal static string LuminaireTypeColored {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129305), resourceCulture);
            }
        }
        
        internal static string LuminaireTypeRGBW {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129346), resourceCulture);
            }
        }
        
        internal static string LuminaireTypeVirtualRGB {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129381), resourceCulture);
            }
        }
        
        internal static string LuminaireTypeWhite {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129428), resourceCulture);
            }
        }
        
        internal static string Luminance {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(22897), resourceCulture);
            }
        }
        
        internal static string New {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(124241), resourceCulture);
            }
        }
        
        internal static string NoConnectionMessage {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129465), resourceCulture);
            }
        }
        
        internal static string NoLxPanelDetected {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129504), resourceCulture);
            }
        }
        
        internal static string NoSceneSelected {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129539), resourceCulture);
            }
        }
        
        internal static string NoScenesSelected {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129570), resourceCulture);
            }
        }
        
        internal static string NoSticksConnected {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129603), resourceCulture);
            }
        }
        
        internal static string NoValidLicense {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129638), resourceCulture);
            }
        }
        
        internal static string Off {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129667), resourceCulture);
            }
        }
        
        internal static string On {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129674), resourceCulture);
            }
        }
        
        internal static string Percent {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129679), resourceCulture);
            }
        }
        
        internal static string PicturesMergingError {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129694), resourceCulture);
            }
        }
        
        internal static string Pixel {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129735), resourceCulture);
            }
        }
        
        internal static string PixelHeight {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129746), resourceCulture);
            }
        }
        
        internal static string PixelWidth {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129769), resourceCulture);
            }
        }
        
        internal static string PixelWidthHeight {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129790), resourceCulture);
            }
        }
        
        internal static string ProjectFileAlreadyInUse {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129823), resourceCulture);
            }
        }
        
        internal static string ProjectFileIsReadOnly {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129870), resourceCulture);
            }
        }
        
        internal static string RealtimeCalculationSwitchedOff {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129913), resourceCulture);
            }
        }
        
        internal static string ReleaseDate {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129974), resourceCulture);
            }
        }
        
        internal static string SaveProject {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(129997), resourceCulture);
            }
        }
        
        internal static string SelectedImageCannotBeLoadedOrHaveIncompatibleTypeOrSize {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(130020), resourceCulture);
            }
        }
        
        internal static string SomeOfTheSelectedImagesCannotBeLoadedOrHaveIncompatibleTypeOrSize {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(130131), resourceCulture);
            }
        }
        
        internal static string UnableToOpenDALIInterface {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(130263), resourceCulture);
            }
        }
        
        internal static string VersionIsToOld {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(130314), resourceCulture);
            }
        }
        
        internal static string VersionNumber {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(130343), resourceCulture);
            }
        }
        
        internal static string SelbeZoProjectFileCouldntBeSaved {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(130370), resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(63023), resourceCulture);
            }
        }
        
        internal static string WarningAddingLuminaireGroup {
            get {
                return global::A.HK.P().GetString(global::A.CA.P(130441), resourceCulture);
            }
        }
    }
}
