/*
 * Holds lighting results per calculation plane. A CalculationPlaneData has a name, two flags and a
 * list of per-scene entries. Each entry pairs a SceneData with six CalculationPlaneValue results,
 * min/avg/max for E and for L, and each value keeps a threshold next to a total. Reading a name
 * may go through OutputModule.Instance, whose CurrentCulture picks the language of the fallback
 * text.
 */
using System.Collections.Generic;

namespace SelbeZo.Output.Data
{
    public struct CalculationPlanePerSceneValues 
    {
        /// <summary>
        /// Has no storage of its own; the name always comes from the assigned Scene.
        /// </summary>
        public string Name { get { return Scene.Name; } }
        public SceneData Scene;
        public CalculationPlaneValue EMin;
        public CalculationPlaneValue EAvg;
        public CalculationPlaneValue EMax;
        public CalculationPlaneValue LMin;
        public CalculationPlaneValue LAvg;
        public CalculationPlaneValue LMax;
    }
    public struct CalculationPlaneValue
    {
        public CalculationPlaneValue(decimal threshold, decimal total)
        {
            Threshold = threshold;
            Total = total;
        }
        public decimal Threshold;
        public decimal Total;
    }
    public class CalculationPlaneData
    {
        private string name = "";
        public string Name
        {
            get
            {
                // An empty name, which is the initial value, is replaced by the localized
                // "OutputModule.Unnamed" text, and the stored field stays empty.
                if (name.Length <= 0)
                {
                    return Melvera.Internationalization.ResourceManager.GetInstance().GetLocalizedMessage("OutputModule.Unnamed", OutputModule.Instance.CurrentCulture);
                }
                else return name;
            }
            set { name = value; }
        }
        bool luminance = true;
        public bool Luminance
        {
            get { return luminance; }
            set { luminance = value; }
        }
        bool illuminance = false;
        public bool Illuminance
        {
            get { return illuminance; }
            set { illuminance = value; }
        }
        /// <summary>
        /// Created once and exposed without a setter, so callers add scenes to this same list.
        /// </summary>
        List<CalculationPlanePerSceneValues> scenes = new List<CalculationPlanePerSceneValues>();
        public List<CalculationPlanePerSceneValues> Scenes { get { return scenes; } }
    }
}
