/*
 * Describes one room for a report. It holds a name and description, dimensions, a working
 * schedule, the lighting items placed in the room, and which report sections to include. Each
 * instance takes a sequential Id from its own static counter, which is separate from the one in
 * LuminaireData. Dimension setters clamp negatives to zero and WorkingDays is held between 0 and
 * 7, so Area is never negative. The luminaire, control group, scene and calculation plane lists
 * are created once and filled by callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelbeZo.Output.Data
{
    /// <summary>
    /// A hold for generic parameters of a room
    /// </summary>
    public class RoomData
    {
        private static int nextId = 0;
        private int id = nextId++;
        public int Id
        {
            get { return id; }
        }

        private string name;
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                {
                    return Melvera.Internationalization.ResourceManager.GetInstance().GetLocalizedMessage("OutputModule.Unnamed", OutputModule.Instance.CurrentCulture);
                }
                else return name;
            }
            set { name = value; }
        }
        string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        #region Dimensions
        decimal length = 0;
        public decimal Length
        {
            get { return length; }
            // Math.Max turns a negative input into 0, so setting -2.5 stores 0 while 3.2 is stored
            // unchanged.
            set { length = Math.Max(0, value); }
        }
        decimal width = 0;
        public decimal Width
        {
            get { return width; }
            set { width = Math.Max(0, value); }
        }
        decimal height = 0;
        public decimal Height
        {
            get { return height; }
            set { height = Math.Max(0, value); }
        }
        /// <summary>
        /// Floor area only, Height is not used. For example, Width 4 and Length 6 give 24. It is
        /// worked out on each read, so it follows later dimension changes.
        /// </summary>
        public decimal Area
        {
            get { return Width * Length;  }
        }
        #endregion
        #region Working Hours
        string classification = "";
        public string Classification
        {
            get { return classification; }
            set { classification = value; }
        }
        int workingDays = 5;
        public int WorkingDays
        {
            get { return workingDays; }
            // Clamped in two steps: Min turns 9 into 7, Max turns -1 into 0, and 5 stays 5.
            set { workingDays = Math.Max(0, Math.Min(7, value)); }
        }
        /// <summary>
        /// Free text that is not parsed; the setter accepts any format.
        /// </summary>
        string workingHours = "08:00 - 16:00";
        public string WorkingHours
        {
            get { return workingHours; }
            set { workingHours = value; }
        }
        #endregion

        // Lighting system data
        List<LuminaireData> luminaires = new List<LuminaireData>();
        /// <summary>
        /// Nothing in this class keeps these lists consistent with each other. Luminaires inside
        /// ControlGroups[i].Luminaires are not added here automatically.
        /// </summary>
        public List<LuminaireData> Luminaires { get { return luminaires; } }
        List<ControlGroupData> controlGroups = new List<ControlGroupData>();
        public List<ControlGroupData> ControlGroups { get { return controlGroups; } }
        List<SceneData> scenes = new List<SceneData>();
        public List<SceneData> Scenes { get { return scenes; } }

        List<CalculationPlaneData> calculationPlanes = new List<CalculationPlaneData>();
        public List<CalculationPlaneData> CalculationPlanes { get { return calculationPlanes; } }

        #region Report Content Settings
        /// <summary>
        /// Both report section flags default to true, so a new room includes both sections.
        /// </summary>
        private bool includeLuminairesOverview = true;
        public bool IncludeLuminairesOverview
        {
            get { return includeLuminairesOverview; }
            set { includeLuminairesOverview = value; }
        }
        private bool includePhotometricEvaluation = true;
        public bool IncludePhotometricEvaluation
        {
            get { return includePhotometricEvaluation; }
            set { includePhotometricEvaluation = value; }
        }
        #endregion
    }
}
