/*
 * Turns a photometric description into a BasicData header and flat lists of C angles, gamma angles
 * and intensities, then answers point lookups against them. The constructor picks a path from the
 * file name's ending. Text is parsed directly. For a package, the photometry string of the first
 * product's default mode and default LEO goes through the same line parser, and package fields
 * then replace parsed header values. ParseData fills the lists by fixed line positions,
 * CheckAnglesSpacing then inspects them, and GetIntensityForAngle reads Intensities as one block
 * of gamma values per C plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using EULumdatReader.VALTAREL;

namespace EULumdatReader
{
    /// <summary>
    /// Reads a photometric file (.ldt text, or .valtarel package via its embedded photometry) into Data
    /// plus the angle and intensity tables. Any other extension leaves everything empty and the
    /// spacing flags false.
    /// </summary>
    public class LDTFile
    {
        public string Filepath { get; set; }
        /// <summary>
        /// Created up front so callers can read Data even when no file was recognized.
        /// </summary>
        private BasicData data = new BasicData();
        public BasicData Data
        {
            get { return data; }
        }
        /// <summary>
        /// Filled only by ParseData; the getters return the list objects themselves, not copies.
        /// </summary>
        private List<double> anglesC = new List<double>();
        public List<double> AnglesC
        {
            get { return anglesC; }
        }
        private List<double> anglesG = new List<double>();
        public List<double> AnglesG
        {
            get { return anglesG; }
        }
        private List<double> intensities = new List<double>();
        public List<double> Intensities
        {
            get { return intensities; }
        }

        private int numAnglesC;
        private int numAnglesG;

        /// <summary>
        /// Both stay false until CheckAnglesSpacing finds at least two angles in the matching list.
        /// </summary>
        public bool AreCAnglesEvenlySpaced { get; private set; }
        public bool AreGAnglesEvenlySpaced { get; private set; }

        /// <summary>
        /// Leaves all lists empty and both flags false; nothing is read.
        /// </summary>
        public LDTFile()
        {
            Filepath = "";
        }
        public LDTFile(string filepath)
        {
            Filepath = filepath;
            // Matching is case-insensitive on the path's last letters. After parsing, the dimming
            // fields are set to fully dimmable 0 to 100, since the text parser does not read them.
            if (filepath.ToLower().EndsWith("ldt"))
            {
                ParseData(File.OpenRead(Filepath));
                Data.IsDimmable = true;
                Data.MinDimmingRange = 0.0;
                Data.MaxDimmingRange = 100.0;
            }
            else if (filepath.ToLower().EndsWith("valtarel"))
            {
                ValtarelFile valtarel = ValtarelFile.ReadValtarelFile(filepath);
                // FirstOrDefault leaves circuit and dimming characteristic null when absent, and
                // later steps check for that before use.
                Product valtarelProduct = valtarel.Products.FirstOrDefault();
                ElectricCircuit valtarelElectricCircuit = valtarel.ElectricCircuits.FirstOrDefault();
                DimmingCharacteristic valtarelDimmingCharacteristic = valtarel.DimmingCharacteristics.FirstOrDefault();

                Lamp valtarelLamp = null;
                Dimming valtarelDimming = null;

                if (valtarelElectricCircuit != null)
                {
                    valtarelLamp = valtarelElectricCircuit.Lamp;
                    valtarelDimming = valtarelElectricCircuit.Dimming;
                }

                // Only the first product is used, and within it the operating mode and LEO flagged
                // as default; a missing LEO or photometry reference aborts with
                // IncorrectFileException.
                OperatingMode valtarelOperatingMode = valtarelProduct.OperatingModes.FirstOrDefault(a => a.isDefault);
                Leo valtarelLeo = valtarelOperatingMode.Leos.FirstOrDefault(a => a.isDefault);

                if (valtarelLeo == null || valtarelLeo.Photometry == null)
                {
                    throw new IncorrectFileException("This file does not contain photometric data!");
                }

                // The LEO refers to its photometry by id, so the matching entry is looked up in
                // the package's list.
                Photometry valtarelPhotometry = valtarel.Photometries.FirstOrDefault(a => a.id == valtarelLeo.Photometry.refId);
                if (valtarelPhotometry == null || valtarelPhotometry.Data == null)
                {
                    throw new IncorrectFileException("This file does not contain photometric data!");
                }

                // Defaults are set before parsing so a color temperature in the embedded text
                // replaces "standard"; the assignments after ParseData then override parsed values
                // wherever the package has them.
                Data.IsDimmable = true;
                Data.ColorTemperature = "standard";
                Data.MinDimmingRange = 0;
                Data.MaxDimmingRange = 100;
                Data.TypeDIMC = "1";

                // Wrapping the photometry string as a UTF-8 stream lets the same line-based parser
                // read it as if it were a file.
                var dummyLdt = new MemoryStream(Encoding.UTF8.GetBytes(valtarelPhotometry.Data));

                ParseData(dummyLdt);

                // Product name, description, dimensions and manufacturer replace parsed values
                // only when present; these dimensions are taken as given, without the division by
                // 1000 the parser applies.
                if (valtarelProduct.ProductName.HasValue)
                    Data.LuminaireName = valtarelProduct.ProductName.Value;
                if (valtarelProduct.ProductDescription.HasValue)
                    Data.LuminaireDescription = valtarelProduct.ProductDescription.Value;
                if (valtarelProduct.ProductTechnicalData.Height.HasValue)
                    Data.LuminaireHeight = valtarelProduct.ProductTechnicalData.Height.Value;
                if (valtarelProduct.ProductTechnicalData.Width.HasValue)
                    Data.LuminaireWidth = valtarelProduct.ProductTechnicalData.Width.Value;
                if (valtarelProduct.ProductTechnicalData.Length.HasValue)
                    Data.LuminaireLength = valtarelProduct.ProductTechnicalData.Length.Value;
                if (valtarelProduct.ProductManufacturer.HasValue)
                    Data.Manufacturer = valtarelProduct.ProductManufacturer.Value;
                // Flux, power and standby power prefer the first electric circuit's value and fall
                // back to the product's totals; if neither is set, the parsed value (or 0 for
                // standby) remains.
                if (valtarelLamp != null && valtarelLamp.LampFlux.HasValue)
                    Data.TotalLuminousFlux = valtarelLamp.LampFlux.Value;
                else if (valtarelProduct.ProductTechnicalData.TotLampFlux.HasValue)
                    Data.TotalLuminousFlux = valtarelProduct.ProductTechnicalData.TotLampFlux.Value;
                // Three lamp fields are tried in order; with no lamp or none of them set, the
                // value from parsing remains.
                if (valtarelLamp != null && valtarelLamp.ColorTemperature.HasValue)
                    Data.ColorTemperature = valtarelLamp.ColorTemperature.Value;
                else if (valtarelLamp != null && valtarelLamp.ColorTemperature1.HasValue)
                    Data.ColorTemperature = valtarelLamp.ColorTemperature1.Value;
                else if (valtarelLamp != null && valtarelLamp.ColorTemperature2.HasValue)
                    Data.ColorTemperature = valtarelLamp.ColorTemperature2.Value;
                if (valtarelElectricCircuit != null && valtarelElectricCircuit.Power.HasValue)
                    Data.Power = valtarelElectricCircuit.Power.Value;
                else if (valtarelProduct.ProductTechnicalData.TotPower.HasValue)
                    Data.Power = valtarelProduct.ProductTechnicalData.TotPower.Value;
                if (valtarelElectricCircuit != null && valtarelElectricCircuit.StandbyPower.HasValue)
                    Data.StandbyPower = valtarelElectricCircuit.StandbyPower.Value;
                else if (valtarelProduct.ProductTechnicalData.TotStandbyPower.HasValue)
                    Data.StandbyPower = valtarelProduct.ProductTechnicalData.TotStandbyPower.Value;
                // The default TypeDIMC of "1" stays unless the first dimming characteristic
                // supplies one.
                if (valtarelDimmingCharacteristic != null && valtarelDimmingCharacteristic.TypeDIMC != null)
                    Data.TypeDIMC = valtarelDimmingCharacteristic.TypeDIMC;
                // Replaces the true set earlier. It is true only when a default circuit variant's
                // TypeDIMs, split on commas, has an entry equal to 1 or 3. For example, "1,2"
                // counts and "2" does not.
                Data.IsDimmable = valtarelElectricCircuit != null && valtarelElectricCircuit.ElectricCircuitVariants.Where(a => a.Default).Any(a => {
                    var typeDIMs = a.TypeDIMs.ToString().Split(',');
                    return typeDIMs.Contains("1") || typeDIMs.Contains("3");
                });
                // The range comes from the package only when dimmable; otherwise it is reset to 0
                // to 100.
                if (valtarelDimming != null && valtarelDimming.MinDimmingRange.HasValue && Data.IsDimmable)
                    Data.MinDimmingRange = valtarelDimming.MinDimmingRange.Value;
                else
                    Data.MinDimmingRange = 0;
                if (valtarelDimming != null && valtarelDimming.MaxDimmingRange.HasValue && Data.IsDimmable)
                    Data.MaxDimmingRange = valtarelDimming.MaxDimmingRange.Value;
                else
                    Data.MaxDimmingRange = 100;
            }
            else
            {
                // Unrecognized endings return before the spacing check.
                return;
            }
            // Runs only after all angles are loaded, since it reads the finished lists.
            CheckAnglesSpacing();
        }
        /// <summary>
        /// Dispatches on a 1-based line counter, so every line, blank ones included, shifts the
        /// positions; unlisted lines such as 5 and 7 are ignored. Disposing the reader also closes
        /// the stream passed in.
        /// </summary>
        private void ParseData(Stream s)
        {
            using (StreamReader sr = new StreamReader(s))
            {
                int line = 1;
                while (!sr.EndOfStream)
                {
                    string data = sr.ReadLine().Trim();
                    if (line == 1)
                    {
                        Data.Manufacturer = data;
                    }
                    else if (line == 2)
                    {
                        byte tempC = 0;
                        // A failed parse leaves 0.
                        Byte.TryParse(data, out tempC);
                        Data.Ityp = tempC;
                    }
                    else if (line == 3)
                    {
                        byte tempC = 0;
                        Byte.TryParse(data, out tempC);
                        Data.Isym = tempC;
                    }
                    else if (line == 4)
                    {
                        int temp = 0;
                        Int32.TryParse(data, out temp);
                        numAnglesC = temp;
                    }
                    else if (line == 6)
                    {
                        int temp = 0;
                        Int32.TryParse(data, out temp);
                        numAnglesG = temp;
                    }
                    else if (line == 9)
                    {
                        Data.LuminaireName = data;
                    }
                    else if (line == 13)
                    {
                        double temp = 0.0;
                        // Commas become dots so decimal-comma numbers parse under the invariant
                        // culture; TryParse writes 0 when parsing fails.
                        double.TryParse(data.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp);
                        // For example, 1200 in the file is stored as 1.2.
                        Data.LuminaireLength = temp / 1000.0;
                    }
                    else if (line == 14)
                    {
                        double temp = 0.0;
                        double.TryParse(data.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp);
                        Data.LuminaireWidth = temp / 1000.0;
                    }
                    else if (line == 15)
                    {
                        double temp = 0.0;
                        double.TryParse(data.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp);
                        Data.LuminaireHeight = temp / 1000.0;
                    }
                    else if (line == 16)
                    {
                        double temp = 0.0;
                        double.TryParse(data.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp);
                        Data.LuminousAreaLengthOrDiameter = temp / 1000.0;
                    }
                    else if (line == 29)
                    {
                        double temp = 1.0;
                        double.TryParse(data.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp);
                        Data.TotalLuminousFlux = temp;
                    }
                    else if (line == 30)
                    {
                        Data.ColorTemperature = data;
                    }
                    else if (line == 32)
                    {
                        double temp = 0.0;
                        double.TryParse(data.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp);
                        Data.Power = temp;
                    }
                    else if (line >= 43 && line < 43 + numAnglesC)
                    {
                        double temp = 0.0;
                        double.TryParse(data.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp);
                        AnglesC.Add(temp);
                    }
                    else if (line >= 43 + numAnglesC && line < 43 + numAnglesC + numAnglesG)
                    {
                        double temp = 0.0;
                        double.TryParse(data.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp);
                        AnglesG.Add(temp);
                    }
                    else if (line >= 43 + numAnglesC + numAnglesG)
                    {
                        double temp = 0.0;
                        double.TryParse(data.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp);
                        // Every remaining line, up to the end of the stream, is appended as an
                        // intensity.
                        Intensities.Add(temp);
                    }

                    line++;
                }
            }
        }

        /// <summary>
        /// Returns the lowest and highest gamma angle with positive intensity in the C = 0 plane.
        /// First and Last throw InvalidOperationException when no such angle exists, which includes
        /// any file without a C angle of 0 unless Isym is 1.
        /// </summary>
        public double[] GetMinMaxGammaAngles()
        {
            double[] angles = new double[] {
                AnglesG.First(a => GetIntensityForAngle(0, a) > 0), AnglesG.Last (a => GetIntensityForAngle(0, a) > 0) };
            return angles;
        }
        /// <summary>
        /// Looks up an exact stored value with no interpolation. Both angles must match a list
        /// entry within 0.0001, otherwise 0 is returned, as it also is for an Isym outside 0 to 4.
        /// </summary>
        public double GetIntensityForAngle(double C, double G)
        {
            double result = 0;
            switch (Data.Isym)
            {
                case 0:
                    {
                        int iC = AnglesC.FindIndex(a => Math.Abs(C - a) < 0.0001);
                        int iG = AnglesG.FindIndex(a => Math.Abs(G - a) < 0.0001);
                        if (iG < 0 || iC < 0) return result;
                        // This local hides the field and uses the loaded list's count.
                        int numAnglesG = AnglesG.Count;
                        // Intensities holds one run of gamma values per C plane, so plane iC
                        // starts at iC times the gamma count; e.g. 19 gamma angles, iC 2 and iG 5
                        // give index 43.
                        result = Intensities[numAnglesG * iC + iG];
                        break;
                    }
                case 1:
                    {
                        int iG = AnglesG.FindIndex(a => Math.Abs(G - a) < 0.0001);
                        if (iG < 0) return result;
                        // Only the first plane's run is read, whatever C is.
                        result = Intensities[iG];
                        break;
                    }
                case 2:
                    {
                        // C above 180 is mirrored about 180, e.g. 200 becomes 180 - 20 = 160 and
                        // 270 becomes 90.
                        if (C > 180) C = 180 - C % 180;

                        int iC = AnglesC.FindIndex(a => Math.Abs(C - a) < 0.0001);
                        int iG = AnglesG.FindIndex(a => Math.Abs(G - a) < 0.0001);
                        if (iG < 0 || iC < 0) return result;
                        int numAnglesG = AnglesG.Count;
                        result = Intensities[numAnglesG * iC + iG];
                        break;
                    }
                case 3:
                    {
                        double C2 = C;
                        // Maps C onto a stored plane: 0 to 90 becomes 90 to 0, 90 to 270 becomes 0
                        // to 180, and 270 to 360 becomes 180 to 90 once 90 is subtracted; e.g. C
                        // 300 gives 240 - 90 = 150.
                        if (C <= 90)
                            C2 = 180 - C;
                        else if (C >= 270)
                            C2 = 270 - (C - 270);
                        else
                            C2 = C;
                        C2 -= 90;

                        int iC = AnglesC.FindIndex(a => Math.Abs(C2 - a) < 0.0001);
                        int iG = AnglesG.FindIndex(a => Math.Abs(G - a) < 0.0001);
                        if (iG < 0 || iC < 0) return result;
                        int numAnglesG = AnglesG.Count;
                        result = Intensities[numAnglesG * iC + iG];
                        break;
                    }
                case 4:
                    {
                        // C is folded into 0 to 90: e.g. 300 gives 90 - 30 = 60, 200 gives 20, 120
                        // gives 90 - 30 = 60.
                        if (C > 270) C = 90 - C % 90;
                        else if (C >= 180) C = C % 180;
                        else if (C > 90) C = 90 - C % 90;

                        int iC = AnglesC.FindIndex(a => Math.Abs(C - a) < 0.0001);
                        int iG = AnglesG.FindIndex(a => Math.Abs(G - a) < 0.0001);
                        if (iG < 0 || iC < 0) return result;
                        int numAnglesG = AnglesG.Count;
                        result = Intensities[numAnglesG * iC + iG];
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Compares each neighbor difference with the first one, allowing 0.001. For example, 0,
        /// 15, 30, 45 is even, while 0, 15, 30, 40 fails at the third step. A flag is set only when
        /// its list has at least two entries, so calling this again recomputes it.
        /// </summary>
        public void CheckAnglesSpacing()
        {
            if (AnglesC.Count >= 2)
            {
                double diff = AnglesC[1] - AnglesC[0];
                AreCAnglesEvenlySpaced = true;
                for (int i = 1; i < AnglesC.Count - 1; i++)
                {
                    if (Math.Abs(AnglesC[i + 1] - AnglesC[i] - diff) > 0.001)
                    {
                        AreCAnglesEvenlySpaced = false;
                        break;
                    }
                }
            }
            if (AnglesG.Count >= 2)
            {
                double diff = AnglesG[1] - AnglesG[0];
                AreGAnglesEvenlySpaced = true;
                for (int i = 1; i < AnglesG.Count - 1; i++)
                {
                    if (Math.Abs(AnglesG[i + 1] - AnglesG[i] - diff) > 0.001)
                    {
                        AreGAnglesEvenlySpaced = false;
                        break;
                    }
                }
            }
        }
    }
}
