/*
 * Holds the luminaire header that LDTFile fills: text fields, dimensions, flux and power from the
 * photometric text, plus dimming and color values that a package file can override.
 */
using System;

namespace EULumdatReader
{
    public class BasicData
    {
        public String Manufacturer { get; set; }
        public byte Ityp { get; set; }
        /// <summary>
        /// Isym selects how GetIntensityForAngle folds C angles onto stored planes; values 0 to 4
        /// are handled.
        /// </summary>
        public byte Isym { get; set; }
        public String LuminaireName { get; set; }
        public String LuminaireDescription { get; set; }
        /// <summary>
        /// The text parser stores dimensions as the file's number divided by 1000.
        /// </summary>
        public double LuminaireLength { get; set; }
        public double LuminaireWidth { get; set; }
        public double LuminaireHeight { get; set; }
        public double LuminousAreaLengthOrDiameter { get; set; }
        public double Power { get; set; }
        public double StandbyPower { get; set; }
        public double TotalLuminousFlux { get; set; }
        public Boolean IsDimmable { get; set; }
        public double MinDimmingRange { get; set; }
        public double MaxDimmingRange { get; set; }
        public String ColorTemperature { get; set; }
        public String TypeDIMC { get; set; }
    }
}
