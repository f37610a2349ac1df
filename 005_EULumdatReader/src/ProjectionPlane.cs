/*
 * Renders a luminaire's photometric data as the light that falls on a flat rectangle in front of
 * it, as a grey bitmap or as an HDR image. The constructor stores the view settings and builds a
 * sorted C×G grid of samples from the LDT data. GetBitmap and GetHdr then call InterpolateValues,
 * which fills IntensityMatrix pixel by pixel through GetPixelData and the bilinear lookup in
 * GetIntensityForAngle. A type 2 luminaire whose luminous length is large compared with the
 * distance is approximated by averaging horizontally shifted copies of the point-source image. The
 * static MaxIntensity is shared by every instance, so images of the same LDT keep one brightness
 * scale until dynamic tonemapping or a different LDT clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EULumdatReader
{
    public class ProjectionPlane
    {
        /// <summary>
        /// Indexed [row, column] with Height rows. Only InterpolateValues fills it, so it stays all
        /// zero until GetBitmap or GetHdr runs.
        /// </summary>
        public double[,] IntensityMatrix;
        /// <summary>
        /// Indexed [C index][G index], ascending in both after ProjectRays sorts them. Every row
        /// holds the same G angles, which GetIntensityForAngle relies on when it reads G from a
        /// single row.
        /// </summary>
        private Sample[][] samples;
        public double lastInterpolationTime;
        public double lastProjectionTime;
        public double lastImageCreationTime;
        public int lastSubdivisions;

        public LDTFile Ldt { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public double PhysicalWidth { get; private set; }
        public double PhysicalHeight { get; private set; }
        public double ViewingDirection { get; private set; }
        public double Tilt { get; private set; }
        public double RotC90 { get; private set; }
        public double PanX { get; private set; }
        public double PanZ { get; private set; }
        public double GammaCorrection { get; private set; }
        public double Brightness { get; private set; }
        public bool SimulateAttenuation { get; private set; }
        public double Distance { get; private set; }
        public Vector3D N { get; private set; }
        public Vector3D[] Corners { get; private set; }
        public int MaxSubdivisions { get; private set; }

        private List<double> cAngles = new List<double>();
        private List<double> gAngles = new List<double>();

        /// <summary>
        /// Static state is shared by every instance and compared by reference in the constructor to
        /// decide whether MaxIntensity survives into the next plane.
        /// </summary>
        private static LDTFile lastLdt = null;
        private static double lastViewingDirection = 0d;
        /// <summary>
        /// Normalisation ceiling for GetBitmap. Null means the next GetBitmap takes it from its own
        /// InterpolateValues result; after that, later planes reuse it until it is reset.
        /// </summary>
        public static double? MaxIntensity = null;

        public ProjectionPlane(bool dynamicTonemapping, LDTFile ldt, double viewingDirection, double tilt, double rotC90, double distance, double panX = 0d, double panZ = 0d, int width = 512, int height = 512, double physicalWidth = 2d, double physicalHeight = 2d, double gammaCorrection = 1d, double brightness = 1d, bool simulateAttenuation = true, int maxSubdivisions = 50)
        {
            // The cast to object forces a reference comparison, so a separately loaded LDTFile
            // counts as new even if its content is equal.
            if (dynamicTonemapping || (object)lastLdt != (object)ldt)
            {
                MaxIntensity = null;
                lastLdt = ldt;
                lastViewingDirection = viewingDirection;
            }
            Ldt = ldt;
            Width = width;
            Height = height;
            PhysicalWidth = physicalWidth;
            PhysicalHeight = physicalHeight;
            ViewingDirection = viewingDirection;
            Tilt = tilt;
            RotC90 = rotC90;
            PanX = panX;
            PanZ = panZ;
            Brightness = brightness;
            GammaCorrection = gammaCorrection;
            SimulateAttenuation = simulateAttenuation;
            Distance = distance;
            MaxSubdivisions = maxSubdivisions;
            IntensityMatrix = new double[Height, Width];
            ConstructQuad();
            // ProjectRays must fill samples before any GetPixelData or GetIntensityForAngle call,
            // because both index into it.
            ProjectRays();
        }

        private void ConstructQuad()
        {
            // The quad lies in the plane y = Distance and is centred on the y axis, with x
            // spanning PhysicalWidth and z spanning PhysicalHeight. N points from the plane back
            // towards the origin.
            Corners = new Vector3D[4];
            Corners[0] = new Vector3D(-PhysicalWidth / 2d, Distance, -PhysicalHeight / 2d);
            Corners[1] = new Vector3D(PhysicalWidth / 2d, Distance, -PhysicalHeight / 2d);
            Corners[2] = new Vector3D(PhysicalWidth / 2d, Distance, PhysicalHeight / 2d);
            Corners[3] = new Vector3D(-PhysicalWidth / 2d, Distance, PhysicalHeight / 2d);
            N = new Vector3D(0d, -1d, 0d);
        }

        private void ProjectRays()
        {
            Timer timer = new Timer();
            timer.Start();
            cAngles.Clear();
            gAngles.Clear();
            for (int k = 0; k < Ldt.AnglesC.Count; k++)
            {
                // Each C is remapped to (270 − C) mod 360, written with +360 so the operand stays
                // positive for C up to 630: C 0 gives 270, C 90 gives 180, and C 270 gives 0.
                cAngles.Add((630d - Ldt.AnglesC[k]) % 360d);
            }
            for (int k = 0; k < Ldt.AnglesG.Count; k++)
            {
                gAngles.Add(Ldt.AnglesG[k]);
            }
            // Sorting is required because both searches in GetIntensityForAngle assume ascending C
            // and G.
            cAngles.Sort();
            gAngles.Sort();
            samples = new Sample[cAngles.Count][];
            // All rows are allocated before the filling loop starts.
            Parallel.For(0, cAngles.Count, i =>
            {
                samples[i] = new Sample[gAngles.Count];
            });
            Parallel.For(0, cAngles.Count, iC =>
            {
                double cAngle = cAngles[iC];
                for (int iG = 0; iG < gAngles.Count; iG++)
                {
                    double gAngle = gAngles[iG];
                    // Applying the same mapping again recovers the file's C (270 maps back to 0).
                    // EULUMDAT values are per 1000 lm, so they are scaled by the total flux and
                    // then divided by π.
                    double intensity = Ldt.GetIntensityForAngle((630d - cAngle) % 360d, gAngle) * Ldt.Data.TotalLuminousFlux / 1000d / Math.PI;
                    samples[iC][iG] = new Sample { G = gAngle, C = cAngles[iC], Value = intensity };
                }
            });
            lastProjectionTime = timer.ElapsedTime * 1000d;
        }

        /// <summary>
        /// Returns the X and Z of the point where a ray at (c, g) meets the plane y = distance. For
        /// example, c = 0 and g = 90 give the direction (0, 1, 0), t = distance, and the result (0,
        /// 0).
        /// </summary>
        public static double[] Project(double c, double g, double distance, double size)
        {
            double[] result = new double[2];
            double cRadians = Math.PI * ((450d + c) % 360d) / 180d;
            double gRadians = Math.PI * ((180d - g) % 180d) / 180d;
            double dirX = Math.Sin(gRadians) * Math.Cos(cRadians);
            double dirY = Math.Sin(gRadians) * Math.Sin(cRadians);
            double dirZ = Math.Cos(gRadians);
            double normalX = 0d;
            double normalY = -1d;
            double normalZ = 0d;
            // With the normal (0, −1, 0), t reduces to distance / dirY. When dirY is 0 this yields
            // ±∞ or NaN, and a ray pointing away from the plane gives a negative t.
            double t = -distance / (dirX * normalX + dirY * normalY + dirZ * normalZ);
            Vector3D hit = new Vector3D(t * dirX, t * dirY, t * dirZ);
            result[0] = hit.X;
            result[1] = hit.Z;
            return result;
        }

        /// <summary>
        /// Fills IntensityMatrix and returns its largest value. The matrix is cleared and then
        /// accumulated with +=.
        /// </summary>
        private double InterpolateValues()
        {
            Timer timer = new Timer();
            timer.Start();
            List<int> offsets = new List<int>();
            // Ityp 2 is a linear luminaire in EULUMDAT. Only then is its luminous length smeared
            // across the image.
            if (Ldt.Data.Ityp == 2 && MaxSubdivisions > 1 && Ldt.Data.LuminousAreaLengthOrDiameter > 0d)
            {
                double length = Ldt.Data.LuminousAreaLengthOrDiameter;
                double distance = Distance;
                int factor = 5;
                // Smearing applies only when the distance is at most five times the luminous
                // length.
                if (length * factor >= distance)
                {
                    double step = distance / factor;
                    double pixelsPerUnit = Width / PhysicalWidth;
                    // Example: length 1, distance 3, Width 512, PhysicalWidth 2 give step 0.6 and
                    // 256 pixels per unit. The result is min(256, min(50, ceil(1.667) = 2)) = 2.
                    int subdivisions = Math.Min((int)Math.Floor(length * pixelsPerUnit), Math.Min(MaxSubdivisions, (int)Math.Ceiling(length / step)));
                    lastSubdivisions = subdivisions;
                    for (int k = 0; k < subdivisions; k++)
                    {
                        // The offsets are evenly spaced pixel shifts from 0 up to just under the
                        // luminous length. For the example above they are 0 and 128.
                        offsets.Add((int)Math.Round(k * length * pixelsPerUnit / subdivisions));
                    }
                }
            }

            double maxIntensity = 0d;
            object maxSync = new object();
            if (offsets.Count > 1)
            {
                int spread = offsets.Max() - offsets.Min();
                // Source is widened by margin on each side, and its column x holds pixel x −
                // margin. Offsets 0 to spread therefore sample pixels from x − margin to x +
                // margin, which centres the smear. With offsets 0 and 128 and margin 64, each
                // output pixel averages pixels x − 64 and x + 64.
                int margin = spread / 2;
                double[,] source = new double[Height, Width + 2 * margin];
                Parallel.For(0, Height, i =>
                {
                    for (int x = 0; x < Width + 2 * margin; x++)
                    {
                        PixelSampleData pixel = GetPixelData(i, x - margin);
                        source[i, x] = pixel.I;
                    }
                });
                // Cleared because the passes below add into the matrix, which may still hold the
                // previous call's values.
                Array.Clear(IntensityMatrix, 0, IntensityMatrix.Length);
                int subdivisionCount = offsets.Count;
                for (int k = 0; k < subdivisionCount; k++)
                {
                    int offset = offsets[k];
                    bool isLast = k == subdivisionCount - 1;
                    Parallel.For(0, Height, i =>
                    {
                        double rowMax = 0d;
                        for (int x = 0; x < Width; x++)
                        {
                            // The guard keeps x + offset inside the widened source. Since offsets
                            // are at most spread, it never skips a column in practice.
                            if (x + offset < Width + margin * 2 && x + offset >= -margin)
                            {
                                IntensityMatrix[i, x] += source[i, x + offset] / subdivisionCount;
                            }
                            // The maximum is taken only on the last pass, when every pixel has
                            // received all its contributions.
                            if (isLast)
                            {
                                rowMax = Math.Max(rowMax, IntensityMatrix[i, x]);
                            }
                        }
                        if (isLast)
                        {
                            // Per-row maxima are merged under a lock once per row rather than once
                            // per pixel.
                            lock (maxSync)
                            {
                                maxIntensity = Math.Max(maxIntensity, rowMax);
                            }
                        }
                    });
                }
            }
            else
            {
                // With no smearing, each pixel is assigned directly, so the matrix needs no
                // clearing first.
                lastSubdivisions = 1;
                Parallel.For(0, Height, i =>
                {
                    double rowMax = 0d;
                    for (int x = 0; x < Width; x++)
                    {
                        PixelSampleData pixel = GetPixelData(i, x);
                        IntensityMatrix[i, x] = pixel.I;
                        rowMax = Math.Max(pixel.I, rowMax);
                    }
                    lock (maxSync)
                    {
                        maxIntensity = Math.Max(maxIntensity, rowMax);
                    }
                });
            }
            lastInterpolationTime = timer.ElapsedTime * 1000d;
            return maxIntensity;
        }

        public double GetIntensityFromMap(int x, int y)
        {
            // Coordinates are clamped to the edge: x = −3 reads column 0, and x = Width + 5 reads
            // column Width − 1.
            return IntensityMatrix[Math.Max(0, Math.Min(Height - 1, y)), Math.Max(0, Math.Min(Width - 1, x))];
        }

        public double GetIntensityForAngle(double c, double g)
        {
            Sample s00, s01, s10, s11;
            return GetIntensityForAngle(c, g, out s00, out s01, out s10, out s11);
        }

        public double GetIntensityForAngle(double c, double g, out Sample s00, out Sample s01, out Sample s10, out Sample s11)
        {
            int gIndex = 0;
            int cIndex = 1;
            int cCount = samples.Length;
            // The binary search compares c with the midpoint of the C values, which matches the
            // midpoint index only when the angles are evenly spaced.
            if (Ldt.AreCAnglesEvenlySpaced)
            {
                int low = 0;
                int high = cCount - 1;
                while (true)
                {
                    double lowC = samples[low][0].C;
                    double highC = samples[high][0].C;
                    double middleC = lowC + (highC - lowC) / 2d;
                    // Once the range is at most 6 rows wide, a linear scan finds the last row
                    // whose successor has C at least c.
                    if (high - low <= 6)
                    {
                        cIndex = low;
                        // The scan stops at the last row. The modulo then makes the upper row wrap
                        // to row 0, which is handled by adding 360 to cSpan below.
                        while (samples[(cIndex + 1) % cCount][0].C < c && cIndex + 1 < cCount)
                        {
                            cIndex++;
                        }
                        break;
                    }
                    if (c < middleC)
                    {
                        high = (int)Math.Ceiling(low + (high - low) / 2d);
                    }
                    else
                    {
                        low = (int)Math.Floor(low + (high - low) / 2d);
                    }
                }
            }
            else
            {
                cIndex = 0;
                while (samples[(cIndex + 1) % cCount][0].C < c && cIndex + 1 < cCount)
                {
                    cIndex++;
                }
            }

            // Any row serves for the G search because all rows share the same G angles.
            Sample[] row = samples[(cIndex + 1) % cCount];
            int gCount = row.Length;
            if (Ldt.AreGAnglesEvenlySpaced)
            {
                int low = 0;
                int high = gCount - 1;
                while (true)
                {
                    double lowG = row[low].G;
                    double highG = row[high].G;
                    double middleG = lowG + (highG - lowG) / 2d;
                    if (high - low <= 6)
                    {
                        gIndex = low;
                        // The condition gIndex + 2 < gCount keeps gIndex + 1 a valid index, so a g
                        // beyond the last sample uses the last pair. It needs at least two G
                        // angles.
                        while (row[gIndex + 1].G < g && gIndex + 2 < gCount)
                        {
                            gIndex++;
                        }
                        break;
                    }
                    if (g < middleG)
                    {
                        high = (int)Math.Ceiling(low + (high - low) / 2d);
                    }
                    else
                    {
                        low = (int)Math.Floor(low + (high - low) / 2d);
                    }
                }
            }
            else
            {
                gIndex = 0;
                while (row[gIndex + 1].G < g && gIndex + 2 < gCount)
                {
                    gIndex++;
                }
            }

            // The first digit selects G (lower or upper) and the second selects C (lower or upper
            // row).
            s00 = samples[cIndex % cCount][gIndex];
            s01 = samples[(cIndex + 1) % cCount][gIndex];
            s10 = samples[cIndex % cCount][gIndex + 1];
            s11 = samples[(cIndex + 1) % cCount][gIndex + 1];
            double value00 = s00.Value;
            double value10 = s10.Value;
            double value01 = s01.Value;
            double value11 = s11.Value;
            double gSpan = s11.G - s00.G;
            double cSpan = s11.C - s00.C;
            if (cSpan < 0d)
            {
                // Wrap example: with C samples 0 to 345 in steps of 15 and c = 350, the rows are
                // 345 and 0. cSpan is −345 + 360 = 15, so cWeight = 1 − 5/15 = 2/3.
                cSpan += 360d;
            }
            // Each weight belongs to the lower sample. For example, g = 7.5 between G 5 and 10
            // gives gWeight = 1 − 2.5/5 = 0.5.
            double gWeight = 1d - (g - s00.G) / gSpan;
            double cWeight = 1d - (c - s00.C) / cSpan;
            // A zero span (a single C row or duplicate angles) makes the division infinite or NaN.
            // Resetting the weight to 0 gives all of it to the upper C or G sample.
            if (Math.Abs(cSpan) < 0.0001)
            {
                cWeight = 0d;
            }
            if (Math.Abs(gSpan) < 0.0001)
            {
                gWeight = 0d;
            }
            double weight00 = gWeight * cWeight;
            double weight10 = (1d - gWeight) * cWeight;
            double weight01 = gWeight * (1d - cWeight);
            double weight11 = (1d - gWeight) * (1d - cWeight);
            return weight00 * value00 + weight01 * value01 + weight10 * value10 + weight11 * value11;
        }

        public PixelSampleData GetPixelData(int i, int j)
        {
            // Pixel centres are mapped onto the plane. For j = 0, Width 512 and PhysicalWidth 2, x
            // = (0.5/512 − 0.5)·2 ≈ −0.998, plus PanX. z grows with row i, and PanZ is subtracted.
            double x = (float)(((0.5 + j) / Width - 0.5) * PhysicalWidth + PanX);
            double y = (float)Distance;
            double z = (float)(((0.5 + i) / Height - 0.5) * PhysicalHeight - PanZ);
            // Rotates the point about the vertical z axis by ViewingDirection degrees.
            double horizontalAngle = Math.Atan2(x, y) + Math.PI * ViewingDirection / 180d;
            double horizontalRadius = Math.Sqrt(y * y + x * x);
            y = horizontalRadius * Math.Cos(horizontalAngle);
            x = horizontalRadius * Math.Sin(horizontalAngle);
            // Then rotates it in the y–z plane by Tilt degrees.
            double verticalAngle = Math.Atan2(z, y) + Math.PI * Tilt / 180d;
            double verticalRadius = Math.Sqrt(y * y + z * z);
            y = verticalRadius * Math.Cos(verticalAngle);
            z = verticalRadius * Math.Sin(verticalAngle);
            double radius = Math.Sqrt(x * x + y * y + z * z);
            // G is 0 straight down (−z), 90 horizontal and 180 straight up. C is 0 along +y and 90
            // along +x, in [0, 360).
            double gAngle = (180d - 180d * Math.Acos(z / radius) / Math.PI) % 360d;
            double cAngle = (360d + 180d * Math.Atan2(x, y) / Math.PI) % 360d;
            Sample s00, s01, s10, s11;
            double rawIntensity = GetIntensityForAngle(cAngle, gAngle, out s00, out s01, out s10, out s11);
            // Rotations keep the length, so this is Distance over the distance to the pixel, which
            // is the cosine of the ray's angle to the plane normal. A ray 60° off the normal has r
            // = 2·Distance and is halved.
            rawIntensity *= Distance / Math.Sqrt(x * x + y * y + z * z);
            double intensity = rawIntensity;
            if (SimulateAttenuation)
            {
                // Inverse-square falloff with the same r. In the 60° example this is
                // 1/(4·Distance²).
                double attenuation = 1d / (radius * radius);
                intensity *= attenuation;
            }
            return new PixelSampleData
            {
                I_raw = rawIntensity,
                I = intensity,
                C = cAngle,
                G = gAngle,
                S00 = s00,
                S01 = s01,
                S10 = s10,
                S11 = s11,
                Position = new Vector3D(x, y, z)
            };
        }

        public System.Drawing.Bitmap GetBitmap(System.Drawing.Bitmap bmp = null)
        {
            // Interpolation reruns on every call. Its maximum sets the scale only when
            // MaxIntensity is still null.
            double maxIntensity = InterpolateValues();
            if (!MaxIntensity.HasValue)
            {
                MaxIntensity = maxIntensity;
            }
            Timer timer = new Timer();
            timer.Start();
            if (bmp == null)
            {
                bmp = new System.Drawing.Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            }
            // The bitmap is locked as 24-bit RGB whatever its own format, and GDI+ converts the
            // data on UnlockBits. A caller-supplied bitmap must be at least Width × Height.
            System.Drawing.Imaging.BitmapData data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, Width, Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // The buffer covers whole strides, so row padding bytes stay zero when copied.
            byte[] rgbValues = new byte[Height * data.Stride];
            Parallel.For(0, Height, i =>
            {
                for (int j = 0; j < Width; j++)
                {
                    // Example: Brightness 1, an intensity of a quarter of MaxIntensity and gamma 2
                    // give 0.25^0.5 = 0.5, so the level is 127. Values above the maximum are
                    // capped at 255.
                    byte level = (byte)(Math.Pow(Math.Min(1d, Brightness * IntensityMatrix[i, j] / MaxIntensity.Value), 1d / GammaCorrection) * 255d);
                    // Both axes are flipped, so row 0 (lowest z) ends at the bottom of the image
                    // and column 0 at the right.
                    int index = (Height - i - 1) * data.Stride + (Width - j - 1) * 3;
                    rgbValues[index] = level;
                    rgbValues[index + 1] = level;
                    rgbValues[index + 2] = level;
                }
            });
            IntPtr scan0 = data.Scan0;
            System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, scan0, rgbValues.Length);
            bmp.UnlockBits(data);
            lastImageCreationTime = timer.ElapsedTime * 1000d;
            return bmp;
        }

        public unsafe int GetHdr()
        {
            InterpolateValues();
            Timer timer = new Timer();
            timer.Start();
            float[] rgbValues = new float[Width * Height * 3];
            Parallel.For(0, Height, i =>
            {
                for (int p = 0; p < Width; p++)
                {
                    float value = (float)IntensityMatrix[i, p];
                    // Same flip as the bitmap, but without stride padding. Values are stored
                    // unnormalised as three equal floats per pixel.
                    int index = ((Height - i - 1) * Width + Width - p - 1) * 3;
                    rgbValues[index] = value;
                    rgbValues[index + 1] = value;
                    rgbValues[index + 2] = value;
                }
            });
            int hdr;
            // The fixed block pins the array so the pointer stays valid while the native call
            // runs.
            fixed (float* pixels = rgbValues)
            {
                hdr = HdrLibrary.hdrCreateHDRFromRaw(Width, Height, (IntPtr)pixels);
            }
            lastImageCreationTime = timer.ElapsedTime * 1000d;
            return hdr;
        }

        public void SaveHdr(string filepath)
        {
            // Builds a new HDR from a fresh interpolation on each call.
            HdrLibrary.hdrSaveHDR(filepath, GetHdr());
        }

        /// <summary>
        /// One grid point holding its G, its remapped C and the intensity computed in ProjectRays.
        /// </summary>
        public class Sample
        {
            public double G;
            public double C;
            public double Value;
        }

        public class PixelSampleData
        {
            public double I;
            public double I_raw;
            public double G;
            public double C;
            public Vector3D Position;
            public Sample S00;
            public Sample S01;
            public Sample S10;
            public Sample S11;
        }
    }
}
