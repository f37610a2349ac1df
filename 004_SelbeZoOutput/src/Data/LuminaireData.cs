/*
 * Describes one luminaire entry in a report: its identity, texts, power figures, colour and
 * control settings. Each instance takes a sequential Id from a static counter when it is
 * constructed. Power and Standby are per-unit values that TotalPower and TotalStandby multiply by
 * Number, which starts at 1. The Name getter returns a localized unnamed label when the name is
 * null or empty.
 */
using System;

namespace SelbeZo.Output.Data
{
    public class LuminaireData : ControllableData
    {
        /// <summary>
        /// Shared by all instances and incremented in the field initializer, so Ids count up from 0
        /// in construction order. Nothing in the class resets it, so an Id is unique only within
        /// one run.
        /// </summary>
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

        private string img;
        public string Img
        {
            get { return img; }
            set { img = value; }
        }
        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private string manufacturerDescription;
        public string ManufacturerDescription
        {
            get { return manufacturerDescription; }
            set { manufacturerDescription = value; }
        }
        private int number = 1;
        public int Number
        {
            get { return number; }
            set { number = value; }
        }
        private decimal power = 0;
        public decimal Power
        {
            get { return power; }
            set { power = value; }
        }
        public decimal TotalPower
        {
            // Worked out on each read, for example Power 36 with Number 4 gives 144.
            get { return Power * Number; }
        }
        #region Standby
        private decimal standby = 0;
        public decimal Standby
        {
            get { return standby; }
            set { standby = value; }
        }
        /// <summary>
        /// Like TotalPower, the total standby value scales with the luminaire count.
        /// </summary>
        public decimal TotalStandby
        {
            get { return this.Standby * Number; }
        }
        #endregion
        #region Colour Temperature
        /// <summary>
        /// Defaults to 4000, and the setter stores any int without checking it.
        /// </summary>
        private int colourTemperature = 4000;
        public int ColourTemperature
        {
            get { return colourTemperature; }
            set { colourTemperature = value; }
        }
        #endregion
        #region Dimming Type
        private string dimmingCharacteristic = "Linear";
        public string DimmingCharacteristic
        {
            get { return dimmingCharacteristic; }
            set { dimmingCharacteristic = value; }
        }
        #endregion

        /// <summary>
        /// White, LightMixing and ColorCasting are aliases that share the values of
        /// WhiteOrColoured, RGB and VirtualRGB. A switch on Type therefore cannot tell an alias
        /// from its base member, and two case labels with the same value will not compile.
        /// </summary>
        public enum LuminaireType { WhiteOrColoured, RGB, VirtualRGB, TunableWhite, White = WhiteOrColoured, LightMixing = RGB, ColorCasting = VirtualRGB }
        LuminaireType type = LuminaireType.WhiteOrColoured;
        public LuminaireType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// The colour defaults to white; each channel is a byte from 0 to 255.
        /// </summary>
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

        private int channels = 1;
        public int Channels
        {
            get { return channels; }
            set { channels = value; }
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
