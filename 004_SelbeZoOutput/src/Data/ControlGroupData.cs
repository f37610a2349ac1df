/*
 * Describes a named group of luminaires that are controlled together, and derives from
 * ControllableData. It owns a list of LuminaireData and an RGB colour that starts at white (255,
 * 255, 255). Its Output and Dimmable flags both start true. An empty name is shown as the
 * localized unnamed text in the culture of OutputModule.Instance.
 */
using System.Collections.Generic;

namespace SelbeZo.Output.Data
{
    public class ControlGroupData : ControllableData
    {
        string name = "";
        public string Name
        {
            get
            {
                if (name.Length <= 0)
                {
                    return Melvera.Internationalization.ResourceManager.GetInstance().GetLocalizedMessage("OutputModule.Unnamed", OutputModule.Instance.CurrentCulture);
                }
                else return name;
            }
            set { name = value; }
        }
        /// <summary>
        /// The list object is fixed for the group's lifetime, so membership changes go through
        /// Luminaires.Add and Remove.
        /// </summary>
        List<LuminaireData> luminaires = new List<LuminaireData>();
        public List<LuminaireData> Luminaires { get { return luminaires; } }

        byte r = 255;
        public byte R
        {
            get { return r; }
            set { r = value; }
        }

        byte g = 255;
        public byte G
        {
            get { return g; }
            set { g = value; }
        }

        byte b = 255;
        public byte B
        {
            get { return b; }
            set { b = value; }
        }

        private bool output = true;
        public bool Output
        {
            get { return output; }
            set { output = value; }
        }
        private bool dimmable = true;
        public bool Dimmable
        {
            get { return dimmable; }
            set { dimmable = value; }
        }
    }
}
