/*
 * Holds the per-scene data used for output. SceneData keeps an identity, a name and description, a
 * list of controls, twenty energy, cost and CO2 figures, an energy chart and an output flag.
 * StaticSceneData adds one image string. DynamicSceneData adds a list of DynamicSceneImageData
 * entries, each pairing an image string with a time, and a table that links each control to its
 * own timeline chart. Nothing in these classes calculates a figure from another, so callers must
 * set each value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelbeZo.Output;
using SelbeZo.Output.Data;
using Melvera.Internationalization;

namespace SelbeZo.Output.Data {

    /// <summary>
    /// Holds the data of a single scene including controls and images to be printed.
    /// </summary>
    public class SceneData {

        // unique sequential id
        private static int nextId = 0;
        /// <summary>
        /// The counter is static in the base class, so SceneData, StaticSceneData and
        /// DynamicSceneData all draw from one sequence. If three scenes of any kind are built in
        /// turn, they get ids 0, 1 and 2. There is no setter, so the id stays fixed for the life of
        /// the object.
        /// </summary>
        private int id = nextId++;

        // node id set by adapter
        private int nodeId;

        // name of the scene
        private string name;

        // description of the scene
        private string description;

        // the controls for this scene
        private List<ControlData> controls = new List<ControlData>();

        /// <summary>
        /// Total consumption for each of the four periods. All four start at zero. This class never
        /// derives weekly, monthly or yearly from daily, so each one must be set on its own.
        /// </summary>
        private decimal dailyEnergyConsumption = 0;
        private decimal weeklyEnergyConsumption = 0;
        private decimal monthlyEnergyConsumption = 0;
        private decimal yearlyEnergyConsumption = 0;

        /// <summary>
        /// Per-area versions of the consumption totals. They are stored as given and are not
        /// divided from the totals here.
        /// </summary>
        private decimal dailyEnergyConsumptionPerArea = 0;
        private decimal weeklyEnergyConsumptionPerArea = 0;
        private decimal monthlyEnergyConsumptionPerArea = 0;
        private decimal yearlyEnergyConsumptionPerArea = 0;

        /// <summary>
        /// Costs for each period. Like the other figures, they stay zero unless a caller assigns
        /// them.
        /// </summary>
        private decimal dailyEnergyCost = 0;
        private decimal weeklyEnergyCost = 0;
        private decimal monthlyEnergyCost = 0;
        private decimal yearlyEnergyCost = 0;

        /// <summary>
        /// CO2 emission totals for each period, stored independently of the consumption values.
        /// </summary>
        private decimal dailyCo2Emission = 0;
        private decimal weeklyCo2Emission = 0;
        private decimal monthlyCo2Emission = 0;
        private decimal yearlyCo2Emission = 0;
        
        /// <summary>
        /// Per-area CO2 figures. No link to the totals above is enforced.
        /// </summary>
        private decimal dailyCo2EmissionPerArea = 0;
        private decimal weeklyCo2EmissionPerArea = 0;
        private decimal monthlyCo2EmissionPerArea = 0;
        private decimal yearlyCo2EmissionPerArea = 0;

        // the energy chart
        private EnergyChartData energyChart = new EnergyChartData();

        // should this scene be output?
        private bool output = true;

        // The unique sequential id
        public int Id {
            get {
                return id;
            }
        }

        // The node id set by adapter
        public int NodeId {
            get {
                // Defaults to 0 until an adapter assigns it.
                return nodeId;
            }
            set {
                nodeId = value;
            }
        }
        
        // The name of the scene
        public String Name {
            get {
                // The stored name is returned only when it is neither null nor empty. Otherwise a
                // localized "OutputModule.Unnamed" text is looked up on every read, using the
                // current culture of the OutputModule instance. The stored field is never changed
                // by this, so after setting Name to "" a read returns the localized fallback, not
                // "".
                if (!String.IsNullOrEmpty(name)) return name;
                return ResourceManager.GetInstance().GetLocalizedMessage("OutputModule.Unnamed", OutputModule.Instance.CurrentCulture);
            }
            set {
                name = value;
            }
        }

        // The description of the scene
        public String Description {
            get {
                // Unlike Name, there is no fallback here, so this may return null or an empty
                // string.
                return description;
            }
            set {
                description = value;
            }
        }

        // The controls
        public List<ControlData> Controls {
            get {
                // Returns the live list and has no setter. Callers add or remove controls on this
                // same instance, and those changes show up in every later read.
                return controls;
            }
        }

        public decimal DailyEnergyConsumption {
            get {
                return dailyEnergyConsumption;
            }
            set {
                dailyEnergyConsumption = value;
            }
        }

        public decimal WeeklyEnergyConsumption {
            get {
                return weeklyEnergyConsumption;
            }
            set {
                weeklyEnergyConsumption = value;
            }
        }

        public decimal MonthlyEnergyConsumption {
            get {
                return monthlyEnergyConsumption;
            }
            set {
                monthlyEnergyConsumption = value;
            }
        }

        public decimal YearlyEnergyConsumption {
            get {
                return yearlyEnergyConsumption;
            }
            set {
                yearlyEnergyConsumption = value;
            }
        }

        public decimal DailyEnergyConsumptionPerArea {
            get {
                return dailyEnergyConsumptionPerArea;
            }
            set {
                dailyEnergyConsumptionPerArea = value;
            }
        }

        public decimal WeeklyEnergyConsumptionPerArea {
            get {
                return weeklyEnergyConsumptionPerArea;
            }
            set {
                weeklyEnergyConsumptionPerArea = value;
            }
        }

        public decimal MonthlyEnergyConsumptionPerArea {
            get {
                return monthlyEnergyConsumptionPerArea;
            }
            set {
                monthlyEnergyConsumptionPerArea = value;
            }
        }

        public decimal YearlyEnergyConsumptionPerArea {
            get {
                return yearlyEnergyConsumptionPerArea;
            }
            set {
                yearlyEnergyConsumptionPerArea = value;
            }
        }

        public decimal DailyEnergyCost {
            get {
                return dailyEnergyCost;
            }
            set {
                dailyEnergyCost = value;
            }
        }

        public decimal WeeklyEnergyCost {
            get {
                return weeklyEnergyCost;
            }
            set {
                weeklyEnergyCost = value;
            }
        }

        public decimal MonthlyEnergyCost {
            get {
                return monthlyEnergyCost;
            }
            set {
                monthlyEnergyCost = value;
            }
        }

        public decimal YearlyEnergyCost {
            get {
                return yearlyEnergyCost;
            }
            set {
                yearlyEnergyCost = value;
            }
        }

        public decimal DailyCo2Emission {
            get {
                return dailyCo2Emission;
            }
            set {
                dailyCo2Emission = value;
            }
        }

        public decimal WeeklyCo2Emission {
            get {
                return weeklyCo2Emission;
            }
            set {
                weeklyCo2Emission = value;
            }
        }

        public decimal MonthlyCo2Emission {
            get {
                return monthlyCo2Emission;
            }
            set {
                monthlyCo2Emission = value;
            }
        }

        public decimal YearlyCo2Emission {
            get {
                return yearlyCo2Emission;
            }
            set {
                yearlyCo2Emission = value;
            }
        }

        public decimal DailyCo2EmissionPerArea {
            get {
                return dailyCo2EmissionPerArea;
            }
            set {
                dailyCo2EmissionPerArea = value;
            }
        }

        public decimal WeeklyCo2EmissionPerArea {
            get {
                return weeklyCo2EmissionPerArea;
            }
            set {
                weeklyCo2EmissionPerArea = value;
            }
        }

        public decimal MonthlyCo2EmissionPerArea {
            get {
                return monthlyCo2EmissionPerArea;
            }
            set {
                monthlyCo2EmissionPerArea = value;
            }
        }

        public decimal YearlyCo2EmissionPerArea {
            get {
                return yearlyCo2EmissionPerArea;
            }
            set {
                yearlyCo2EmissionPerArea = value;
            }
        }

        // The energy chart
        public EnergyChartData EnergyChart {
            get {
                // The chart is created along with the scene, and this getter always returns that
                // same object, so callers fill it in place.
                return energyChart;
            }
        }

        // True if this scene should be output, false otherwise
        public bool Output {
            get {
                // Defaults to true, so a scene is output unless it is explicitly turned off.
                return output;
            }
            set {
                output = value;
            }
        }
    }

    /// <summary>
    /// Holds the data of a single scene including controls and an image to be printed.
    /// </summary>
    public class StaticSceneData : SceneData {

        // the image
        private String img;

        // The image
        public String Img {
            get {
                // May be null until it is assigned.
                return img;
            }
            set {
                img = value;
            }
        }
    }

    /// <summary>
    /// Holds a dynamic scene image and the time at which this image becomes applicable.
    /// </summary>
    public struct DynamicSceneImageData {

        // the image
        private String img;

        // the time
        private TimeSpan time;

        // The image
        public String Img {
            get {
                // A default DynamicSceneImageData has a null image and a time of TimeSpan.Zero.
                return img;
            }
            set {
                img = value;
            }
        }

        // The time
        public TimeSpan Time {
            get {
                // The time from which this image applies.
                return time;
            }
            set {
                time = value;
            }
        }
    }

    /// <summary>
    /// Holds the data of a single scene including controls and dynamic images to be printed.
    /// </summary>
    public class DynamicSceneData : SceneData {
        // list of images
        private List<DynamicSceneImageData> img = new List<DynamicSceneImageData>();

        // mapping from controls to timelines
        private Hashtable timelines = new Hashtable();

        /// <summary>
        /// DynamicSceneImageData is a struct, so Img[i] gives back a copy. To change an entry, read
        /// it into a variable, change that copy and assign it back to Img[i]. Writing Img[i].Img =
        /// x does not compile.
        /// </summary>
        public List<DynamicSceneImageData> Img {
            get {
                return img;
            }
        }

        /// <summary>
        /// Keys are ControlData objects and values are TimelineChartData. The Hashtable is untyped,
        /// so readers must cast both.
        /// </summary>
        internal Hashtable Timelines {
            get {
                return timelines;
            }
        }

        public TimelineChartData AddTimeline(ControlData control) {
            // A new chart is created on every call, even when the control already has one.
            TimelineChartData result = new TimelineChartData();
            // Setting through the Hashtable indexer replaces any existing entry for the same
            // control instead of throwing, so the earlier chart is dropped from the table. A null
            // control throws ArgumentNullException, because Hashtable keys cannot be null.
            Timelines[control] = result;
            // The caller gets the same instance that is stored in Timelines, so filling the
            // returned chart also fills the stored one.
            return result;
        }
    }
}
