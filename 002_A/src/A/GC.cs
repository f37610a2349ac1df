/*
 * Holds program-wide settings and shared state in one object: display options, export choices,
 * panel and layout choices, startup window defaults, and the lists of luminaires, inter-document
 * strings and buffered planes. Almost every member is a private field paired with a property whose
 * getter returns it and whose setter stores the value as given, with no checks, no change
 * notification and no side effects. Collection fields are created with the object and have getters
 * only, so callers share and mutate the same lists but cannot replace them. MaximumPlaneMargin is
 * the one property that computes its value, by scanning the plane buffer.
 */
using SelbeZo.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using System;

namespace A
{
    //------------------------------------------------------------------------------------------
    //	class containing global vars
    //------------------------------------------------------------------------------------------
    /// <summary>
    /// class containing global vars
    /// </summary>
    public sealed partial class GC
    {
        /// <summary>
        /// Backs DistributionMode; with no initializer it holds the default value of its type until
        /// a caller assigns one.
        /// </summary>
        private DisplayMode mode;

        /// <summary>
        /// Created with the object and reachable only through the get-only Luminaires property, so
        /// every holder of that property works on the same list; entries can be added or removed,
        /// but no setter exists to swap the list out.
        /// </summary>
        private List<EC> luminaires = new List<EC>();
        /// <summary>
        /// Constructed eagerly with its parameterless constructor and exposed only through the
        /// get-only LuminaireDB property, so callers cannot replace the instance.
        /// </summary>
        private GJ luminaireDatabase = new GJ();

        /// <summary>
        /// Null until ProjectName is assigned; the setter accepts null or empty text without
        /// complaint.
        /// </summary>
        private string projectName;

        /// <summary>
        /// The X and D ranges live in separate fields behind separate properties, so changing one
        /// never touches the other.
        /// </summary>
        private LccRange lccDisplayRangeX;
        private LccRange lccDisplayRangeD;

        /// <summary>
        /// These copy and export locations start out null or at their default and are stored
        /// exactly as given; nothing here checks that a path exists.
        /// </summary>
        private string copyDirectory;
        private CopyMode copyMode;
        private string lastExportDirectory;
        /// <summary>
        /// Backs ExportInformation, whose name differs from this field, so search by the property
        /// name when tracing its use.
        /// </summary>
        private InformationSettings exportImportInfoSettings;
        private bool exportInformationFile;
        private LightingValueOption exportLightingValue;
        private CalculationPlanes exportCalcPlanes;
        /// <summary>
        /// Starts at 0 and is stored without a range check, so any float, negative values included,
        /// is accepted.
        /// </summary>
        private float exportMaintenanceFactor;
        private string exportDeclaredDataOwnerName;
        /// <summary>
        /// Starts at 0 and is not tied to the Luminaires count in any way, so with two luminaires
        /// in the list a stored value of 3 is still accepted as is.
        /// </summary>
        private int exportTemplateLuminaireIndex;
        private float exportTemplateLuminaireProbableMaxLoad;
        /// <summary>
        /// The only string setting here with a non-null default, so readers see "en" until another
        /// language is assigned.
        /// </summary>
        private string exportLanguage = "en";
        /// <summary>
        /// These four plane containers are created with the object and have getters only, so the
        /// properties hand out these instances rather than null, and callers fill them in place.
        /// </summary>
        private AI exportPlanesHorizontal = new AI();
        private AI exportPlanesVertical = new AI();
        private FS exportBorderDataPlanes = new FS();
        private FS exportCoreOfferLightPlanes = new FS();
        private RenderMode projectModeDisplay;
        /// <summary>
        /// Backs LastIntensityMeasurePointsScaling; the field and property names differ, and the
        /// value starts at 0.
        /// </summary>
        private int intensityScaling;
        private string dirImageExport;
        private string exportStampUserDefinedTop;
        private string exportStampUserDefinedBottom;

        /// <summary>
        /// Starts at 0 until a caller assigns a limit; the setter takes any int.
        /// </summary>
        private int maximumReferencingProgramInstances;
        /// <summary>
        /// Shared list of strings behind the get-only InterDocumentData property; callers add and
        /// remove entries in place.
        /// </summary>
        private List<string> interDocumentData = new List<string>();

        /// <summary>
        /// The standard and custom panel flags are independent fields; nothing here keeps them
        /// exclusive, so both can be true or both false at once, and readers decide which one wins.
        /// </summary>
        private bool standardPanelConfig;
        private bool customPanelConfig;
        /// <summary>
        /// Kept as raw text; no parsing or validation happens here, so a malformed configuration
        /// string is stored unchanged.
        /// </summary>
        private string panelConfig;
        /// <summary>
        /// The description text and the layout object are set separately, so nothing here
        /// guarantees the text matches the layout currently held.
        /// </summary>
        private string layoutDescription;
        private HC layoutData;

        /// <summary>
        /// The display toggles below all start false until set.
        /// </summary>
        private bool showPlanes;
        private bool showGrids;
        private bool showGridScales;
        private string gridScalesInUnit;

        /// <summary>
        /// Starts at 0; any int, negative included, is stored.
        /// </summary>
        private int contourLabelOffset;

        /// <summary>
        /// A plain flag with no automatic reset: nothing here clears it, so whoever sets it to true
        /// has to set it back to false when opening ends.
        /// </summary>
        private bool projectIsOpening;

        /// <summary>
        /// Starts at TimeSpan.Zero, the default for the struct.
        /// </summary>
        private System.TimeSpan playingPosition;

        /// <summary>
        /// An unassigned System.Drawing.Color field holds default(Color), which is Color.Empty
        /// rather than a visible colour.
        /// </summary>
        private System.Drawing.Color calculationPointMarkingColor;
        private int calculationPointMarkingSize;

        /// <summary>
        /// Likewise Color.Empty until assigned.
        /// </summary>
        private System.Drawing.Color supportPointCalculationPointColor;

        /// <summary>
        /// These size and count settings start at 0, and the two show flags at false.
        /// </summary>
        private int supportPointSize;
        private bool showSupportPointValues;
        private bool showLegend;
        private int maximumContourLines;
        /// <summary>
        /// Decimal digits and unit labels are held as strings, null until set; nothing here checks
        /// that the digit text is a number.
        /// </summary>
        private string planeValueDecimalDigits;
        private string planeIlluminanceUnit;
        private string planeLuminanceUnit;

        /// <summary>
        /// Stored verbatim; no version parsing or comparison happens in this class.
        /// </summary>
        private string currentVersion;

        private bool searchForUpdates;

        /// <summary>
        /// Starts at 0 and is not checked against any menu length.
        /// </summary>
        private int historyMenuPos;
        /// <summary>
        /// The cell size and the automatic flag are separate settings; nothing here recomputes the
        /// size when the flag changes.
        /// </summary>
        private double gridCellSize;
        private bool automaticGridCellSize;

        /// <summary>
        /// Read by MaximumPlaneMargin on every query; get-only like the other lists.
        /// </summary>
        private List<QC> planeBuffer = new List<QC>();
        private float planeLegendHeight;

        /// <summary>
        /// Startup defaults that hold until a caller overrides them: 50 for the plane grid size and
        /// the scale position, and 900 by 600 for the grid scale info size.
        /// </summary>
        private int initialGridSizePlanes = 50;
        private int initialGridScalePos = 50;
        private int initialGridScaleInfoWidth = 900;
        private int initialGridScaleInfoHeight = 600;
        /// <summary>
        /// Starts as Maximized rather than at the enum's zero value, Normal.
        /// </summary>
        private System.Windows.Forms.FormWindowState initialProjectWindowState = System.Windows.Forms.FormWindowState.Maximized;

        /// <summary>
        /// Starts at 2 rather than 0; what each number means is up to the code that reads it.
        /// </summary>
        private int initialViewMode = 2;

        private bool initialProjectRenderingMode;

        /// <summary>
        /// Holds the default value of its type, since it has no initializer.
        /// </summary>
        private InitialProjectSetupModes initialProjectSetupMode;

        /// <summary>
        /// Output window position defaults to 50.
        /// </summary>
        private int outputWndPos = 50;

        /// <summary>
        /// The distribution mode of the point luminaires
        /// </summary>
        public DisplayMode DistributionMode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }
        /// <summary>
        /// The loaded Luminaires
        /// </summary>
        public List<EC> Luminaires
        {
            // Returns the shared list itself, so changes made through the result are seen by every
            // other caller of Luminaires.
            get
            {
                return this.luminaires;
            }
        }
        /// <summary>
        /// The project name
        /// </summary>
        public string ProjectName
        {
            get
            {
                return this.projectName;
            }
            set
            {
                this.projectName = value;
            }
        }
        /// <summary>
        /// LCC Luminance Display Range
        /// </summary>
        public LccRange LCC_Display_RangeX
        {
            get
            {
                return lccDisplayRangeX;
            }
            set
            {
                lccDisplayRangeX = value;
            }
        }
        /// <summary>
        /// LCC Luminance Display Range
        /// </summary>
        public LccRange LCC_Display_RangeD
        {
            get
            {
                return lccDisplayRangeD;
            }
            set
            {
                lccDisplayRangeD = value;
            }
        }
        /// <summary>
        /// copy directory for copy and rename mode
        /// </summary>
        public string CopyDirectory
        {
            get
            {
                return this.copyDirectory;
            }
            set
            {
                this.copyDirectory = value;
            }
        }
        /// <summary>
        /// Copy mode for copy process
        /// </summary>
        public CopyMode CopyMode
        {
            get
            {
                return this.copyMode;
            }
            set
            {
                this.copyMode = value;
            }
        }
        /// <summary>
        /// last export directory
        /// </summary>
        public string LastExportDirectory
        {
            get
            {
                return this.lastExportDirectory;
            }
            set
            {
                this.lastExportDirectory = value;
            }
        }
        /// <summary>
        /// Luminaire Library
        /// </summary>
        public GJ LuminaireDB
        {
            // Returns the instance created with this object; there is no setter.
            get
            {
                return this.luminaireDatabase;
            }
        }
        /// <summary>
        /// extended info about a luminaire
        /// </summary>
        public InformationSettings ExportInformation
        {
            get
            {
                return this.exportImportInfoSettings;
            }
            set
            {
                this.exportImportInfoSettings = value;
            }
        }
        public bool ExportInformationFile
        {
            get
            {
                return exportInformationFile;
            }
            set
            {
                exportInformationFile = value;
            }
        }
        public LightingValueOption ExportLightingValue
        {
            get
            {
                return exportLightingValue;
            }
            set
            {
                exportLightingValue = value;
            }
        }
        public CalculationPlanes ExportCalcPlanes
        {
            get
            {
                return exportCalcPlanes;
            }
            set
            {
                exportCalcPlanes = value;
            }
        }
        public float ExportMaintenanceFactor
        {
            get
            {
                return exportMaintenanceFactor;
            }
            set
            {
                exportMaintenanceFactor = value;
            }
        }
        public string ExportDeclaredDataOwnerName
        {
            get
            {
                return exportDeclaredDataOwnerName;
            }
            set
            {
                exportDeclaredDataOwnerName = value;
            }
        }
        public int ExportTemplateLuminaireIndex
        {
            get
            {
                return exportTemplateLuminaireIndex;
            }
            set
            {
                exportTemplateLuminaireIndex = value;
            }
        }
        public float ExportTemplateLuminaireProbableMaxLoad
        {
            get
            {
                return exportTemplateLuminaireProbableMaxLoad;
            }
            set
            {
                exportTemplateLuminaireProbableMaxLoad = value;
            }
        }
        public string ExportLanguage
        {
            get
            {
                return exportLanguage;
            }
            set
            {
                exportLanguage = value;
            }
        }
        public AI ExportPlanesHorizontal
        {
            get
            {
                return exportPlanesHorizontal;
            }
        }
        public AI ExportPlanesVertical
        {
            get
            {
                return exportPlanesVertical;
            }
        }
        /// <summary>
        /// AUXILIARY PLANES: border data
        /// </summary>
        public FS ExportBorderDataPlanes
        {
            get
            {
                return exportBorderDataPlanes;
            }
        }
        /// <summary>
        /// AUXILIARY PLANES: core of offer on light
        /// </summary>
        public FS ExportCoreOfferLightPlanes
        {
            get
            {
                return exportCoreOfferLightPlanes;
            }
        }
        public RenderMode ProjectModeDisplay
        {
            get
            {
                return this.projectModeDisplay;
            }
            set
            {
                this.projectModeDisplay = value;
            }
        }
        public int LastIntensityMeasurePointsScaling
        {
            get
            {
                return intensityScaling;
            }
            set
            {
                intensityScaling = value;
            }
        }
        public string DirImageExport
        {
            get
            {
                return dirImageExport;
            }
            set
            {
                dirImageExport = value;
            }
        }
        public string ExportStampUserDefinedTop
        {
            get
            {
                return exportStampUserDefinedTop;
            }
            set
            {
                exportStampUserDefinedTop = value;
            }
        }
        public string ExportStampUserDefinedBottom
        {
            get
            {
                return exportStampUserDefinedBottom;
            }
            set
            {
                exportStampUserDefinedBottom = value;
            }
        }
        /// <summary>
        /// maximum number of program instances that are allowed to share filenames for inter-document communication
        /// </summary>
        public int MaximumReferencingProgramInstances
        {
            get
            {
                return maximumReferencingProgramInstances;
            }
            set
            {
                maximumReferencingProgramInstances = value;
            }
        }

        public List<string> InterDocumentData
        {
            get
            {
                return this.interDocumentData;
            }
        }
        /// <summary>
        /// use standard panel with 4 views?
        /// </summary>
        public bool UseStandardPanelConfig
        {
            get
            {
                return standardPanelConfig;
            }
            set
            {
                standardPanelConfig = value;
            }
        }
        /// <summary>
        /// project uses custom panels (4 views)?
        /// </summary>
        public bool UseCustomPanelConfig
        {
            get
            {
                return customPanelConfig;
            }
            set
            {
                customPanelConfig = value;
            }
        }
        /// <summary>
        /// row-spliced panel configuration string
        /// </summary>
        public string PanelConfig
        {
            get
            {
                return panelConfig;
            }
            set
            {
                panelConfig = value;
            }
        }
        /// <summary>
        /// info about the last window layout loaded
        /// </summary>
        public string LayoutDescription
        {
            get
            {
                return layoutDescription;
            }
            set
            {
                layoutDescription = value;
            }
        }
        /// <summary>
        /// description of last window layout loaded
        /// </summary>
        public HC LayoutData
        {
            get
            {
                return layoutData;
            }
            set
            {
                layoutData = value;
            }
        }
        public bool ShowPlanes
        {
            get
            {
                return showPlanes;
            }
            set
            {
                showPlanes = value;
            }
        }

        public bool ShowGrids
        {
            get
            {
                return showGrids;
            }
            set
            {
                showGrids = value;
            }
        }

        public bool ShowGridScales
        {
            get
            {
                return showGridScales;
            }
            set
            {
                showGridScales = value;
            }
        }

        public string GridScalesInUnit
        {
            get
            {
                return gridScalesInUnit;
            }
            set
            {
                gridScalesInUnit = value;
            }
        }

        public int ContourLabelOffset
        {
            get
            {
                return contourLabelOffset;
            }
            set
            {
                contourLabelOffset = value;
            }
        }
        public bool ProjectIsOpening
        {
            get
            {
                return projectIsOpening;
            }
            set
            {
                projectIsOpening = value;
            }
        }
        /// <summary>
        /// Any TimeSpan, negative included, is stored; nothing here clamps it to a timeline length.
        /// </summary>
        public TimeSpan PlayingPosition
        {
            get
            {
                return this.playingPosition;
            }
            set
            {
                this.playingPosition = value;
            }
        }
        public System.Drawing.Color CalculationPointMarkingColor
        {
            get
            {
                return this.calculationPointMarkingColor;
            }
            set
            {
                this.calculationPointMarkingColor = value;
            }
        }
        public int CalculationPointMarkingSize
        {
            get
            {
                return this.calculationPointMarkingSize;
            }
            set
            {
                this.calculationPointMarkingSize = value;
            }
        }
        public System.Drawing.Color SupportPointCalculationPointColor
        {
            get
            {
                return this.supportPointCalculationPointColor;
            }
            set
            {
                this.supportPointCalculationPointColor = value;
            }
        }
        public int SupportPointSize
        {
            get
            {
                return this.supportPointSize;
            }
            set
            {
                this.supportPointSize = value;
            }
        }
        public bool ShowSupportPointValues
        {
            get
            {
                return this.showSupportPointValues;
            }
            set
            {
                this.showSupportPointValues = value;
            }
        }
        public bool ShowLegend
        {
            get
            {
                return this.showLegend;
            }
            set
            {
                this.showLegend = value;
            }
        }
        public int MaximumContourLines
        {
            get
            {
                return this.maximumContourLines;
            }
            set
            {
                this.maximumContourLines = value;
            }
        }
        public string PlaneValueDecimalDigits
        {
            get
            {
                return this.planeValueDecimalDigits;
            }
            set
            {
                this.planeValueDecimalDigits = value;
            }
        }
        public string PlaneIlluminanceUnit
        {
            get
            {
                return this.planeIlluminanceUnit;
            }
            set
            {
                this.planeIlluminanceUnit = value;
            }
        }
        public string PlaneLuminanceUnit
        {
            get
            {
                return this.planeLuminanceUnit;
            }
            set
            {
                this.planeLuminanceUnit = value;
            }
        }
        public string CurrentVersion
        {
            get
            {
                return this.currentVersion;
            }
            set
            {
                this.currentVersion = value;
            }
        }
        public bool SearchForUpdates
        {
            get
            {
                return this.searchForUpdates;
            }
            set
            {
                this.searchForUpdates = value;
            }
        }
        public int HistoryMenuPos
        {
            get
            {
                return this.historyMenuPos;
            }
            set
            {
                this.historyMenuPos = value;
            }
        }
        /// <summary>
        /// Returns the live list; adding or removing entries changes what MaximumPlaneMargin
        /// reports on its next read.
        /// </summary>
        public List<QC> PlaneBuffer
        {
            get
            {
                return this.planeBuffer;
            }
        }
        /// <summary>
        /// Computed on each read rather than cached: walks planeBuffer and returns the largest W,
        /// never below 0. For W values 1.5, 3.2 and 2.0 the result is 3.2; an empty buffer, or one
        /// whose W values are all 0 or negative, yields 0.
        /// </summary>
        public float MaximumPlaneMargin
        {
            get
            {
                // Starting at 0 is what makes 0 the floor for an empty or all-negative buffer.
                float maximumMarginHeigth = 0;
                QC objPlane;
                // The using block disposes the enumerator when the loop ends, as foreach would;
                // changing the list during this loop makes List<T> throw
                // InvalidOperationException.
                using (List<QC>.Enumerator enumerator = this.planeBuffer.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        objPlane = enumerator.Current;
                        // Strict greater-than keeps the first of equal maxima; since only the
                        // value is returned, ties make no difference.
                        if (objPlane.W > maximumMarginHeigth)
                        {
                            maximumMarginHeigth = objPlane.W;
                        }
                    }
                }
                return maximumMarginHeigth;
            }
        }
        public float PlaneLegendHeight
        {
            get
            {
                return planeLegendHeight;
            }
            set
            {
                planeLegendHeight = value;
            }
        }
        public int InitialGridSizePlanes
        {
            get
            {
                return this.initialGridSizePlanes;
            }
            set
            {
                this.initialGridSizePlanes = value;
            }
        }
        public int InitialGridScalePos
        {
            get
            {
                return this.initialGridScalePos;
            }
            set
            {
                this.initialGridScalePos = value;
            }
        }
        public int InitialGridScaleInfoWidth
        {
            get
            {
                return this.initialGridScaleInfoWidth;
            }
            set
            {
                this.initialGridScaleInfoWidth = value;
            }
        }
        public int InitialGridScaleInfoHeight
        {
            get
            {
                return this.initialGridScaleInfoHeight;
            }
            set
            {
                this.initialGridScaleInfoHeight = value;
            }
        }
        public System.Windows.Forms.FormWindowState InitialProjectWindowState
        {
            get
            {
                return this.initialProjectWindowState;
            }
            set
            {
                this.initialProjectWindowState = value;
            }
        }
        public int InitialViewMode
        {
            get
            {
                return initialViewMode;
            }
            set
            {
                initialViewMode = value;
            }
        }
        public bool InitialProjectRenderingMode
        {
            get
            {
                return this.initialProjectRenderingMode;
            }
            set
            {
                this.initialProjectRenderingMode = value;
            }
        }
        public double GridCellSize
        {
            get
            {
                return this.gridCellSize;
            }
            set
            {
                this.gridCellSize = value;
            }
        }
        public bool AutomaticGridCellSize
        {
            get
            {
                return this.automaticGridCellSize;
            }
            set
            {
                this.automaticGridCellSize = value;
            }
        }
        public InitialProjectSetupModes InitialProjectSetupMode
        {
            get
            {
                return initialProjectSetupMode;
            }
            set
            {
                initialProjectSetupMode = value;
            }
        }
        /// <summary>
        /// position of the output window
        /// </summary>
        public int OutputWindowPosition
        {
            get
            {
                return outputWndPos;
            }
            set
            {
                outputWndPos = value;
            }
        }
    }
}
