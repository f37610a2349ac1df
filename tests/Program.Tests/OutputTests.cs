/*
 * Exercises the report module end to end. BuildReport fills a FullReport with one room, two
 * luminaires, one control group, a static scene and a dynamic scene, and each test passes it to
 * OutputModule.Instance.Generate before ExportToPDF or Print. The exported file is reopened with
 * PdfSharp to check its page count, creator string and bookmark tree, and the pages those
 * bookmarks point at. The print layout must have the same page count. A cancelled report must
 * yield neither a file nor a layout, and FillPixels renders one chart alone so that fill areas can
 * be compared across data levels.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using SelbeZo.Output;
using SelbeZo.Output.Data;
using SelbeZo.Output.Documents;
using Xunit;
using Reports = Infragistics.Documents.Reports;

namespace Program.Tests
{
    /// <summary>The report module driven as the program drives it (A.RL.LP): fill a FullReport,
    /// generate it, then export it to PDF or lay it out for printing.</summary>
    public class OutputTests
    {
        /// <summary>
        /// One folder per test run: the temp path plus a new GUID in N format (32 hex digits, no
        /// dashes), so pictures and PDFs of separate runs cannot collide. Nothing in this class
        /// deletes it.
        /// </summary>
        private static readonly string Dir = Path.Combine(Path.GetTempPath(), "output-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Writes a 160 x 100 PNG of one solid colour into Dir and returns its path, for use as a
        /// luminaire or scene snapshot. CreateDirectory does nothing when the folder already
        /// exists, so every call may make it.
        /// </summary>
        private static string Picture(string name, Color color)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, name);
            using (var bmp = new Bitmap(160, 100))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(color);
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        internal static FullReport BuildReport()
        {
            // The culture code goes on the module singleton first, so every test that builds a
            // report starts from en-GB, whatever an earlier test left there.
            OutputModule.Instance.CurrentCultureCode = "en-GB";
            var report = new FullReport(SelbeZo.Output.Size.A4) { VivaldiVersion = "3.1.0" };
            report.Project.Name = "Test project";
            report.Project.Description = "An office refurbishment with daylight-linked scenes.";
            report.Project.Country = "United Kingdom";
            report.Project.City = "Leeds";
            report.Project.EmissionRate = 0.45m;
            report.Project.BaseRate = 120m;
            report.Project.Footer1 = "Example footer";
            report.Client.Name = "Client Ltd";
            report.Editor.Name = "Jane Planner";
            // Indexes 0 to 6, one entry per weekday, all given the same single all-day tariff
            // line.
            for (int i = 0; i < 7; i++) report.EnergyTariffs.Data[i] = "00:00 - 24:00: 0.20";

            var room = new RoomData { Name = "Office", Description = "Open-plan office", Length = 8, Width = 6, Height = 3, WorkingDays = 5, WorkingHours = "08:00 - 18:00" };
            // Six downlights at 0.5 W standby each give the total that the first test looks for in
            // the generated model.
            var downlight = new LuminaireData { Name = "Downlight", Number = 6, Power = 18, Standby = 0.5m, Img = Picture("downlight.png", Color.SteelBlue) };
            // Items without a snapshot get the program's blank placeholder: a 24-bit BMP in a .tmp file.
            string blank = Path.GetTempFileName();
            new Bitmap(16, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb).Save(blank, System.Drawing.Imaging.ImageFormat.Bmp);
            var strip = new LuminaireData { Name = "RGB strip", Number = 2, Power = 24, Type = LuminaireData.LuminaireType.RGB, Channels = 3, Img = blank };
            // These are the same objects, not copies, that the group and the scenes' controls
            // below refer to.
            room.Luminaires.Add(downlight);
            room.Luminaires.Add(strip);
            var group = new ControlGroupData { Name = "Group A" };
            group.Luminaires.Add(downlight);
            group.Luminaires.Add(strip);
            room.ControlGroups.Add(group);

            // The static scene dims the downlight to 80 and switches the strip off. Its chart gets
            // two equal points of 0.15 under a maximum of 0.2.
            var still = new StaticSceneData { Name = "Meeting", Img = Picture("meeting.png", Color.Gray), DailyEnergyConsumption = 1.3m, YearlyEnergyCost = 68.2m };
            still.Controls.Add(new ControlData { Luminaire = downlight, I = 80 });
            still.Controls.Add(new ControlData { Luminaire = strip, I = 0, On = false });
            still.EnergyChart.MaxValue = 0.2m;
            still.EnergyChart.AddValue(8, 0, 0, 0.15);
            still.EnergyChart.AddValue(18, 0, 0, 0.15);
            room.Scenes.Add(still);

            // The dynamic scene has two snapshots and one timeline, tied to the strip's control by
            // AddTimeline. Each of the three points ends with a list of three values, one per
            // strip channel (Channels = 3).
            var dynamic = new DynamicSceneData { Name = "Day cycle", DailyEnergyConsumption = 0.9m };
            dynamic.Img.Add(new DynamicSceneImageData { Time = TimeSpan.FromHours(8), Img = Picture("t8.png", Color.Orange) });
            dynamic.Img.Add(new DynamicSceneImageData { Time = TimeSpan.FromHours(12), Img = Picture("t12.png", Color.Gold) });
            var control = new ControlData { Luminaire = strip, I = 50 };
            dynamic.Controls.Add(control);
            var timeline = dynamic.AddTimeline(control);
            timeline.AddValue(8, 0, 0, 20, 255, 0, 0, new System.Collections.Generic.List<int> { 20, 0, 0 });
            timeline.AddValue(12, 0, 0, 90, 255, 0, 0, new System.Collections.Generic.List<int> { 90, 10, 0 });
            timeline.AddValue(18, 0, 0, 40, 255, 0, 0, new System.Collections.Generic.List<int> { 40, 0, 5 });
            dynamic.EnergyChart.MaxValue = 0.2m;
            dynamic.EnergyChart.AddValue(8, 0, 0, 0.05);
            dynamic.EnergyChart.AddValue(12, 0, 0, 0.18);
            dynamic.EnergyChart.AddValue(18, 0, 0, 0.08);
            room.Scenes.Add(dynamic);
            report.Rooms.Add(room);
            return report;
        }

        [Fact]
        public void ExportedPdfHasThePagesAndBookmarksOfTheReport()
        {
            FullReport report = BuildReport();
            OutputModule.Instance.Generate(report);
            using (var model = new MemoryStream())      // the six downlights' standby, 6 x 0.5 W
            {
                ((Reports.Report.Report)typeof(Document).GetField("report", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(report)).Save(model);
                // Document keeps the Infragistics report in a private field named report. Its
                // saved form, read as UTF-8, must contain the standby total before any export
                // happens.
                Assert.Contains("3.0 W", System.Text.Encoding.UTF8.GetString(model.ToArray()));
            }
            string file = Path.Combine(Dir, "report.pdf");
            // Reopening the written file with PdfSharp checks what a viewer would see, rather than
            // the module's own model.
            OutputModule.Instance.ExportToPDF(report, file);

            PdfDocument pdf = PdfReader.Open(file);
            // Cover, TOC, information sheet, overview, two luminaires, control groups, two
            // scenes (the dynamic one runs on) and the scenario summary.
            Assert.InRange(pdf.PageCount, 10, 14);
            // The creator string is built from the VivaldiVersion set in BuildReport.
            Assert.Equal("VIVALDI 3.1.0", pdf.Info.Creator);
            // Top-level bookmarks are the general section and one per room, titled with the room's
            // name.
            Assert.Equal(new[] { "General project information", "Office" }, pdf.Outlines.Select(o => o.Title));
            var room = pdf.Outlines[1];
            Assert.Equal(new[] { "Luminaires", "Control groups", "Static scenes", "Dynamic scenes" }, room.Outlines.Select(o => o.Title));
            Assert.Equal(new[] { "Overview", "Downlight", "RGB strip" }, room.Outlines[0].Outlines.Select(o => o.Title));
            // Within Dynamic scenes, the summary bookmark follows the scene list.
            Assert.Equal(new[] { "Day cycle", "Scenario summary" }, room.Outlines[3].Outlines.Select(o => o.Title));
            // Each luminaire gets its own page, after the three front pages.
            int Page(PdfOutline o) => Array.IndexOf(pdf.Pages.Cast<PdfPage>().ToArray(), o.DestinationPage);
            // Page indexes are zero-based, so the Overview bookmark must land on the fourth page.
            Assert.Equal(3, Page(room.Outlines[0].Outlines[0]));
            // Consecutive indexes show that the two luminaires do not share a page.
            Assert.Equal(Page(room.Outlines[0].Outlines[1]) + 1, Page(room.Outlines[0].Outlines[2]));

            // Printing lays out the same pages.
            Assert.Equal(pdf.PageCount, OutputModule.Instance.Print(report, "printer").Count);
        }

        [Fact]
        public void CancelledReportWritesNoFile()
        {
            FullReport report = BuildReport();
            // Cancel is called before Generate. Export and print must then both do nothing, and
            // Print returns null rather than an empty layout.
            report.Cancel();
            string file = Path.Combine(Dir, "cancelled.pdf");
            OutputModule.Instance.Generate(report);
            OutputModule.Instance.ExportToPDF(report, file);
            Assert.False(File.Exists(file));
            Assert.Null(OutputModule.Instance.Print(report, "printer"));
        }

        /// <summary>Draws a chart as the printer would and counts the pixels of its fill colour.</summary>
        private static int FillPixels(Chart chart, Color fill)
        {
            // A fresh A4 Infragistics report with one section and one segment holds only the
            // chart, so the fill colour can come from nowhere else.
            var report = new Reports.Report.Report();
            chart.Add(report.AddSection().AddSegment(), Reports.Report.PageSizes.A4);
            using (var bmp = new Bitmap(700, 260))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // Only the first generated page is drawn, onto a white 700 x 260 bitmap.
                    // Anything drawn outside the bitmap is not counted.
                    report.Generate()[0].Draw(new Reports.Graphics.Graphics(g));
                }
                int n = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        // A pixel counts when each channel lies within 3 of the fill colour, which
                        // allows for antialiased edges. For example, (254, 241, 194) counts for
                        // (255, 241, 194), but (251, 241, 194) does not.
                        if (Math.Abs(c.R - fill.R) < 4 && Math.Abs(c.G - fill.G) < 4 && Math.Abs(c.B - fill.B) < 4) n++;
                    }
                return n;
            }
        }

        [Fact]
        public void ChartsFillTheAreaUnderTheirData()
        {
            OutputModule.Instance.CurrentCultureCode = "en-GB";
            // Two equal points, at 0 and 24, make the data flat, so the fill is a band whose
            // height follows the value.
            Func<double, EnergyChart> energy = v =>
            {
                var data = new EnergyChartData { MaxValue = 2 };
                data.AddValue(0, 0, 0, v);
                data.AddValue(24, 0, 0, v);
                return new EnergyChart(data);
            };
            Color energyFill = Color.FromArgb(255, 241, 194);
            // On a maximum of 2, levels 0.5 and 1.5 should give about three times the area. The
            // 2.5 to 3.5 range allows for axes and edges, and the 1000-pixel floor proves the
            // colour was found at all.
            int low = FillPixels(energy(0.5), energyFill), high = FillPixels(energy(1.5), energyFill);
            Assert.True(low > 1000, "energy fill " + low);
            Assert.InRange(high / (double)low, 2.5, 3.5);

            Func<double, TimelineChart> timeline = v =>
            {
                var data = new TimelineChartData();
                data.AddValue(0, 0, 0, v, 255, 0, 0);
                data.AddValue(24, 0, 0, v, 255, 0, 0);
                return new TimelineChart(data);
            };
            // The light colour blended 160/255 with white.
            Color red = Color.FromArgb(255, 95, 95);
            // Levels 25 and 75 stand in the same 1:3 ratio, so the timeline fill must scale the
            // same way.
            int dim = FillPixels(timeline(25), red), bright = FillPixels(timeline(75), red);
            Assert.True(dim > 1000, "timeline fill " + dim);
            Assert.InRange(bright / (double)dim, 2.5, 3.5);
        }
    }
}
