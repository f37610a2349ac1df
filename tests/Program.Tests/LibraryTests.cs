/*
 * Exercises three shared components outside the main window. An EULUMDAT file written by WriteLdt
 * is read back by LDTFile and projected by ProjectionPlane. The ResourceManager instance is asked
 * for a shipped culture and its messages. A Chart subclass is laid out in a shown form and pressed
 * on one of its points. ProjectTests and ViewTests also call WriteLdt to get a photometry file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using EULumdatReader;
using Melvera.Internationalization;
using SelbeZo.Controls;
using Xunit;

namespace Program.Tests
{
    public class EulumdatTests
    {
        /// <summary>An EULUMDAT file with four C-planes (0, 90, 180, 270) and G angles 0..90.</summary>
        internal static string WriteLdt(string dir, string name = "Test Luminaire", double flux = 2000)
        {
            // The file is plain text with one value per line; the flux is formatted with the
            // invariant culture, so it always has a decimal point whatever the machine's culture.
            var lines = new[] { "Test Maker", "1", "0", "4", "90", "4", "30", "R1", name, "L1", "test.ldt", "2026",
                "1200", "300", "50", "1000", "200", "0", "0", "0", "0", "100", "100", "1", "0", "1", "1", "LED",
                flux.ToString(System.Globalization.CultureInfo.InvariantCulture), "3000", "80", "25" }.ToList();
            // Ten header values of 0.5 sit between the lamp fields and the angle lists.
            lines.AddRange(Enumerable.Repeat("0.5", 10));
            lines.AddRange(new[] { "0", "90", "180", "270", "0", "30", "60", "90" });
            // Writes one row per C-plane, in the order 0, 90, 180, 270: top, 0.8 and 0.3 of top,
            // then 0 at G = 90, so the 90° plane holds 300, 240, 90, 0.
            foreach (double top in new[] { 400d, 300d, 400d, 300d })
                lines.AddRange(new[] { top, top * 0.8, top * 0.3, 0 }.Select(v => v.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            // The file name is fixed, so a second call in the same folder overwrites the first;
            // ProjectTests keeps two files by writing its second luminaire into a subfolder.
            string path = Path.Combine(dir, "test.ldt");
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void ReadsNameFluxAndIntensities()
        {
            var ldt = new LDTFile(WriteLdt(Path.GetTempPath()));
            Assert.Equal("Test Luminaire", ldt.Data.LuminaireName);
            Assert.Equal(2000d, ldt.Data.TotalLuminousFlux);
            // 240 is the 90° plane's 300 times 0.8 at G = 30, checked to six decimals.
            Assert.Equal(240d, ldt.GetIntensityForAngle(90, 30), 6);
            // A C angle of 45 lies between listed planes; the test expects 0 there, not a value
            // between 320 and 240.
            Assert.Equal(0d, ldt.GetIntensityForAngle(45, 30));
        }

        [Fact]
        public void ProjectedPlaneIsBrightestUnderTheLuminaire()
        {
            var ldt = new LDTFile(WriteLdt(Path.GetTempPath()));
            // The test compares only the red channel of the centre of the 64 × 64 image with a
            // pixel near its corner.
            var plane = new ProjectionPlane(true, ldt, 0, -90, 0, 1, width: 64, height: 64);
            using (Bitmap bmp = plane.GetBitmap())
                Assert.True(bmp.GetPixel(32, 32).R > bmp.GetPixel(1, 1).R);
        }

        [Fact]
        public void UnsignedValtarelFileIsRefused()
        {
            string path = Path.Combine(Path.GetTempPath(), "unsigned.valtarel");
            File.WriteAllText(path, "<zopf version=\"1\"><Products /></zopf>");
            // Well-formed content is not enough: the constructor must reject this file with
            // IncorrectFileException.
            Assert.Throws<IncorrectFileException>(() => new LDTFile(path));
        }
    }

    public class TranslationTests
    {
        [Fact]
        public void ReadsShippedTranslations()
        {
            ResourceManager resources = ResourceManager.GetInstance();
            Assert.Contains(resources.GetSupportedLanguages(), c => c.Name == "en-GB");
            Culture culture = Culture.Create("en-GB");
            Assert.Equal("Unnamed", resources.GetLocalizedMessage("OutputModule.Unnamed", culture));
            // An unknown key gives null rather than throwing or echoing the key.
            Assert.Null(resources.GetLocalizedMessage("No.Such.Message", culture));
        }
    }

    public class ChartTests
    {
        private class PressableChart : Chart
        {
            /// <summary>
            /// Press and PaintNow reach the protected handlers directly, so the test needs no real
            /// mouse input or paint message.
            /// </summary>
            public void Press(int x, int y) => OnMouseDown(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, y, 0));

            public void PaintNow()
            {
                using (Graphics g = CreateGraphics())
                    OnPaint(new System.Windows.Forms.PaintEventArgs(g, ClientRectangle));
            }
        }

        [Fact]
        public void SelectingAPointRaisesPointSelected()
        {
            using (var form = new System.Windows.Forms.Form { Width = 700, Height = 400 })
            {
                var chart = new PressableChart { Dock = System.Windows.Forms.DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                chart.ChartList.Add(new ChartItem(chart, new ChartPointList(new[] { 0f, 6f, 24f }, new[] { 0.2f, 0.5f, 0.2f }), Brushes.Yellow));
                // Painted before the press position is computed from the chart's MinX, stepx,
                // verticalLineMax and H.
                chart.PaintNow();
                SelectPointEventArgs selected = null;
                chart.PointSelected += (s, e) => selected = e;
                // Maps the middle point's X value 6 to a pixel with the test's offset of 30; with
                // MinX 0 and stepx 20 this gives 150.
                int x = (int)Math.Round((6f - chart.MinX) * chart.stepx + 30);
                // (100 - 50) / 100 is 0.5, so y lies half of H below verticalLineMax.
                int y = (int)Math.Round(chart.verticalLineMax + chart.H * (100f - 50f) / 100f);
                chart.Press(x, y);
                Assert.NotNull(selected);
                // The X value 6 comes back as six hours, so the chart's X values count hours.
                Assert.Equal(TimeSpan.FromHours(6), selected.Time);
                form.Close();
            }
        }
    }
}
