/*
 * Draws intensity samples against time as a filled, coloured chart, using members inherited from
 * Chart. Plot first picks a time-tick interval and snaps Data.TimeStart and Data.TimeEnd outward
 * to it, writing both back into Data, and then maps every sample to a point. It then paints in
 * layers: the grey grid and labels, the coloured area, grid lines tinted over that area, the
 * outline, the sample markers and the frame. Later layers paint over earlier ones, so their order
 * decides what stays visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infragistics.Documents.Reports.Graphics;

using SelbeZo.Output.Data;


namespace SelbeZo.Output.Documents
{
    public class TimelineChart : Chart
    {
        /// <summary>
        /// Set by the constructor and read by Plot. Plot also rewrites its TimeStart and TimeEnd.
        /// </summary>
        protected TimelineChartData Data;

        public TimelineChart(TimelineChartData data)
        {
            Data = data;

            // Fixes the top of the vertical scale at 100 on the caller's own object, which matches
            // the "I [%]" caption. MinValue is left as supplied.
            Data.MaxValue = 100;
        }

        protected override void Plot()
        {
            // With no samples nothing is drawn at all, not even base.Plot. Later steps index
            // points[0] and points[N - 1], and those need at least one sample.
            if (Data.Values.Count == 0) return;
            
            base.Plot();

            int N = Data.Values.Count;

            // Searches for a tick interval in seconds. It starts at 3600 and halves down to 900,
            // and each pass multiplies the candidate until the range holds at most 24 intervals.
            float securityPeriod = 3600;
            float dTime = 0;

            float timePeriod = securityPeriod * 1;
            do
            {
                timePeriod = securityPeriod;

                // Rounds the start down and the end up to whole multiples of the candidate
                // interval. Each finer candidate divides the one before it, so later passes keep
                // the range set by the 3600 s pass.
                Data.TimeStart = new TimeSpan(0, 0, (int)(Math.Floor(Data.TimeStart.TotalSeconds / timePeriod) * timePeriod));
                Data.TimeEnd = new TimeSpan(0, 0, (int)(Math.Ceiling(Data.TimeEnd.TotalSeconds / timePeriod) * timePeriod));
                dTime = (float)(Data.TimeEnd.TotalSeconds - Data.TimeStart.TotalSeconds);

                int timeIterate = 0;
                do
                {
                    // Finds the smallest multiplier k with floor(dTime / (k * interval)) <= 24.
                    // For a 48 h range at 3600 s, k = 1 gives 48 and k = 2 gives 24, so ticks fall
                    // every 7200 s.
                    timeIterate++;
                } while ((int)(dTime / (timeIterate * timePeriod)) > 24);
                timePeriod *= timeIterate;

                // Example: samples from 00:10 to 02:50 snap to 0..10800 s. That gives 3 intervals
                // at 3600 s, then 6 at 1800 s, then 12 at 900 s. At 900 s the break fires, so
                // ticks land every 15 minutes.
                if (securityPeriod > 900) securityPeriod /= 2;
                else break;
            } while (dTime / timePeriod < 12);


            // Value range used for vertical scaling; zero when MinValue equals MaxValue, which
            // puts every point on the bottom line.
            float iScale = (float)(Data.MaxValue - Data.MinValue);
            List<Point> points = new List<Point>();
            for (int n = 0; n < N; n++)
            {
                // The horizontal position is the sample's offset in seconds from the snapped
                // start, scaled by x / dTime into the span from PL to PL + W.
                float x = (float)(Data.Values[n].Time.TotalSeconds - Data.TimeStart.TotalSeconds);
                float z = (float)Data.Values[n].Intensity - (float)Data.MinValue;

                // The vertical position is measured from the PT + H baseline toward PT. With a
                // range of 0 to 100, an intensity of 25 sits a quarter of H from the baseline, and
                // larger intensities give smaller y.
                points.Add(new Point(mm(S * (PL + x / dTime * W)), mm(S * (PT + H - (iScale != 0 ? z / iScale * H : 0)))));
            }

            //GridY
            for (int tick = 0; tick < TicksV - 1; tick++)
            {
                // Draws grey rows and value labels for ticks 0 to TicksV - 2, starting at PT. The
                // labels count down from MaxValue in steps of iScale / (TicksV - 1), so with
                // TicksV = 6 and a range of 0 to 100 they read 100, 80, 60, 40, 20.
                C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(new Infragistics.Documents.Reports.Graphics.Color(215, 215, 215)) { Width = mm(0.05) };
                C.DrawLine(
                    mm(S * PL), (mm(S * (PT + (H / (TicksV - 1)) * tick))),
                    mm(S * (PL + W)), (mm(S * (PT + (H / (TicksV - 1)) * tick))));
                C.Brush = new SolidColorBrush(Colors.Black);
                C.Font = new Font("Arial", 7);
                float z = (float)Data.MaxValue - (float)tick * (iScale / (TicksV - 1));
                // Each label is right-aligned to the left edge by subtracting its own rendered
                // width.
                C.DrawString(mm(S * PL) - C.GetStringWidth(z.ToString("0")), mm(S * (PT + (H / (TicksV - 1)) * tick - 1.3)), z.ToString("0"));
            }
            // The baseline row falls outside the loop, so its MinValue label is drawn here. The
            // baseline line itself comes from the frame at the end.
            float z2 = (float)Data.MinValue;
            C.DrawString(mm(S * PL) - C.GetStringWidth(z2.ToString("0")), mm(S * (PT + H - 1.3)), z2.ToString("0"));
            C.DrawString(mm(3), mm(S * 1), "I [%]");

            //GridX
            bool drawPlot = true;
            // Draws vertical grey lines every timePeriod seconds. The line at x = dTime is skipped
            // because the right frame edge covers that position.
            for (int tp = 0; timePeriod * tp <= dTime; tp++)
            {
                float x = timePeriod * tp;
                C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(new Infragistics.Documents.Reports.Graphics.Color(215, 215, 215)) { Width = mm(0.05) };
                if (x < dTime)
                {
                    C.DrawLine(
                        mm(S * (PL + ((double)x / dTime) * W)), mm(S * PT),
                        mm(S * (PL + ((double)x / dTime) * W)), mm(S * (PT + H)));
                }
                // drawPlot flips on every step, so only every other tick gets a label. When there
                // are fewer than 12 intervals, every tick is labelled.
                if (drawPlot || (dTime / timePeriod < 12))
                {
                    TimeSpan t = TimeSpan.FromSeconds(x + (float)Data.TimeStart.TotalSeconds);
                    C.Brush = new SolidColorBrush(Colors.Black);
                    C.Font = new Font("Arial", 7);
                    // Math.Floor(TotalHours) is used instead of Hours, so a tick 26 hours after
                    // midnight reads 26:00 rather than wrapping to 02:00.
                    C.DrawString(mm(S * (PL + ((double)x / dTime) * W - 3)), mm(S * (PT + H + 1)), string.Format("{0:00}:{1:00}",
                        (int)Math.Floor(t.TotalHours), t.Minutes));
                }
                drawPlot = !drawPlot;
            }

            //Plot
            for (int n = 1; n < N; n++)
            {
                // Builds the coloured area as one quadrilateral per pair of neighbouring samples.
                // Segments wholly outside the horizontal range are skipped. The others are clipped
                // to it, and the y value and colour at each clipped end are recomputed at fraction
                // xa or xb along the original segment.
                float x1 = points[n - 1].X;
                float y1 = points[n - 1].Y;

                float x2 = points[n].X;
                float y2 = points[n].Y;

                byte[] color1 = { Data.Values[n - 1].R, Data.Values[n - 1].G, Data.Values[n - 1].B };
                byte[] color2 = { Data.Values[n].R, Data.Values[n].G, Data.Values[n].B };

                float xmin = mm(S * PL);
                float xmax = mm(S * (PL + W));
                if (x2 < xmin || x1 > xmax) continue;

                if (x2 > xmax) x2 = xmax;
                if (x1 < xmin) x1 = xmin;

                // Example: a segment from x = 10 to x = 30, clipped at xmin = 15, gives xa = 0.25.
                // So y1 and color1 come from a quarter of the way between the two samples.
                float xa = (x1 - points[n - 1].X) / (points[n].X - points[n - 1].X);
                y1 = Lerp(points[n - 1].Y, points[n].Y, xa);
                color1[0] = (byte)Lerp(Data.Values[n - 1].R, Data.Values[n].R, xa);
                color1[1] = (byte)Lerp(Data.Values[n - 1].G, Data.Values[n].G, xa);
                color1[2] = (byte)Lerp(Data.Values[n - 1].B, Data.Values[n].B, xa);

                float xb = (x2 - points[n - 1].X) / (points[n].X - points[n - 1].X);
                y2 = Lerp(points[n - 1].Y, points[n].Y, xb);
                color2[0] = (byte)Lerp(Data.Values[n - 1].R, Data.Values[n].R, xb);
                color2[1] = (byte)Lerp(Data.Values[n - 1].G, Data.Values[n].G, xb);
                color2[2] = (byte)Lerp(Data.Values[n - 1].B, Data.Values[n].B, xb);


                // Each colour is mixed with white at a 160/255 weight, so a channel becomes
                // 160/255 * c + about 95. Pure red (255, 0, 0) therefore fills as roughly (255,
                // 95, 95).
                float alphamult = 160f / 255f;

                C.Brush = new LinearGradientBrush(
                    new Infragistics.Documents.Reports.Graphics.Color(
                        (byte)((alphamult * color1[0]) + ((1 - alphamult) * 255)),
                        (byte)((alphamult * color1[1]) + ((1 - alphamult) * 255)),
                        (byte)((alphamult * color1[2]) + ((1 - alphamult) * 255))),
                    new Infragistics.Documents.Reports.Graphics.Color(
                        (byte)((alphamult * color2[0]) + ((1 - alphamult) * 255)),
                        (byte)((alphamult * color2[1]) + ((1 - alphamult) * 255)),
                        (byte)((alphamult * color2[2]) + ((1 - alphamult) * 255)))
                );

                Point[] polygon = new Point[4];

                // When Dimmable, the top edge runs straight between the two clipped heights.
                // Otherwise the previous sample's height is held flat across the segment, which
                // gives a step.
                if (Data.Dimmable)
                {
                    polygon[0] = new Point(x1, y1);
                    polygon[1] = new Point(x2, y2);
                }
                else
                {
                    polygon[0] = new Point(x1, points[n - 1].Y);
                    polygon[1] = new Point(x2, points[n - 1].Y);
                }

                polygon[2] = new Point(x2, mm(S * (PT + H)));
                polygon[3] = new Point(x1, mm(S * (PT + H)));

                C.FillPolygon(polygon);
            }

            //Fill to end
            if (!Data.Dimmable && points[N - 1].X < mm(S * (PL + W)))
            {
                // For non-dimmable data whose last sample ends early, its level is held out to the
                // right edge. This reuses whatever C.Brush the segment loop left behind, normally
                // the last segment's gradient.
                Point[] polyLegend = new Point[4];
                polyLegend[0] = points[N - 1];
                polyLegend[1] = new Point(mm(S * (PL + W)), points[N - 1].Y);
                polyLegend[2] = new Point(mm(S * (PL + W)), mm(S * (PT + H)));
                polyLegend[3] = new Point(points[N - 1].X, mm(S * (PT + H)));

                C.FillPolygon(polyLegend);
            }

            //GridX
            for (int tp = 0; timePeriod * tp < dTime; tp++)
            {
                // Redraws each vertical grid line inside the coloured area, from the curve down to
                // the baseline. The first segment whose end reaches xx sets the top y and the pen
                // colour. If none qualifies, kz stays on the baseline and the line has zero
                // length.
                double x = timePeriod * tp;
                float xx = mm(S * (PL + ((double)x / dTime) * W));
                float kz = mm(S * (PT + H));

                C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(new Infragistics.Documents.Reports.Graphics.Color(255, 0, 255)) { Width = mm(0.05) };

                if (xx > points[0].X)
                {
                    for (int n = 1; n < N; n++)
                    {
                        if (points[n].X < xx) continue;
                        float xa = (xx - points[n - 1].X) / (points[n].X - points[n - 1].X);

                        float alphamult = 160f / 255f;
                        // Blends grid grey 215 with the sample colour at the same 160/255 weight,
                        // so a channel of 255 gives about 240 and a channel of 0 about 80.
                        // Math.Min keeps the value in range for Convert.ToByte, which rounds and
                        // throws above 255.
                        C.Pen.Color = new Infragistics.Documents.Reports.Graphics.Color(
                            Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(Data.Values[n - 1].R, Data.Values[n].R, xa))),
                            Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(Data.Values[n - 1].G, Data.Values[n].G, xa))),
                            Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(Data.Values[n - 1].B, Data.Values[n].B, xa))));

                        if (Data.Dimmable)
                            kz = Lerp(points[n - 1].Y, points[n].Y, xa);
                        else
                            kz = points[n - 1].Y;

                        break;
                    }
                }

                C.DrawLine(xx, kz, xx, mm(S * (PT + H)));
            }

            //GridY Plot
            for (int ty = 0; ty < TicksV - 1; ty++)
            {
                // Redraws each grid row inside the coloured area as a rectangle mm(0.05) tall
                // centred on yy. Larger y lies toward the baseline, so yy >= y means the row is on
                // the filled side at that end.
                float yy = mm(S * (PT + H / (TicksV - 1) * ty));
                // These serve as scratch values for the crossing points below. Clipping in this
                // loop uses cxmin and cxmax.
                float xmin = mm(S * PL);
                float xmax = mm(S * (PL + W));

                for (int n = 1; n < N; n++)
                {
                    float x1 = points[n - 1].X;
                    float y1 = points[n - 1].Y;

                    float x2 = points[n].X;
                    float y2 = points[n].Y;

                    byte[] color1 = { Data.Values[n - 1].R, Data.Values[n - 1].G, Data.Values[n - 1].B };
                    byte[] color2 = { Data.Values[n].R, Data.Values[n].G, Data.Values[n].B };

                    float cxmin = mm(S * PL);
                    float cxmax = mm(S * (PL + W));
                    if (x2 < cxmin || x1 > cxmax) continue;

                    if (x2 > cxmax) x2 = cxmax;
                    if (x1 < cxmin) x1 = cxmin;

                    float xa = (x1 - points[n - 1].X) / (points[n].X - points[n - 1].X);
                    y1 = Lerp(points[n - 1].Y, points[n].Y, xa);
                    color1[0] = (byte)Lerp(Data.Values[n - 1].R, Data.Values[n].R, xa);
                    color1[1] = (byte)Lerp(Data.Values[n - 1].G, Data.Values[n].G, xa);
                    color1[2] = (byte)Lerp(Data.Values[n - 1].B, Data.Values[n].B, xa);


                    float xb = (x2 - points[n - 1].X) / (points[n].X - points[n - 1].X);
                    y2 = Lerp(points[n - 1].Y, points[n].Y, xb);
                    color2[0] = (byte)Lerp(Data.Values[n - 1].R, Data.Values[n].R, xb);
                    color2[1] = (byte)Lerp(Data.Values[n - 1].G, Data.Values[n].G, xb);
                    color2[2] = (byte)Lerp(Data.Values[n - 1].B, Data.Values[n].B, xb);


                    float alphamult = 160f / 255f;

                    // Covers the case where the row is filled along the whole segment: past both
                    // heights when dimmable, or past the held level otherwise. Lerp at 0 and at 1
                    // gives color1 and color2.
                    if ((Data.Dimmable && yy >= y1 && yy >= y2) || (!Data.Dimmable &&
                        yy >= points[n - 1].Y))
                    {
                        C.Brush = new LinearGradientBrush(
                            new Infragistics.Documents.Reports.Graphics.Color(
                                System.Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[0], color2[0], 0))),
                                System.Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[1], color2[1], 0))),
                                System.Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[2], color2[2], 0)))),
                            new Infragistics.Documents.Reports.Graphics.Color(
                                System.Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[0], color2[0], 1))),
                                System.Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[1], color2[1], 1))),
                                System.Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[2], color2[2], 1)))));
                        C.FillRectangle(x1, yy - mm(0.025), x2 - x1, mm(0.05));
                    }
                    else if (Data.Dimmable && yy < y1 && yy >= y2)
                    {
                        // Here the row crosses the sloped top edge and is filled only toward x2,
                        // with the fraction measured back from x2. For y1 = 30, y2 = 10 and yy =
                        // 20 the fraction is 0.5, so the rectangle starts at the midpoint.
                        float intersectionX = (yy - y2) / (y1 - y2);
                        xmin = x2 - intersectionX * (x2 - x1);
                        C.Brush = new LinearGradientBrush(
                            new Infragistics.Documents.Reports.Graphics.Color(
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[0], color2[0], 1 - intersectionX))),
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[1], color2[1], 1 - intersectionX))),
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[2], color2[2], 1 - intersectionX)))),
                            new Infragistics.Documents.Reports.Graphics.Color(
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[0], color2[0], 1))),
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[1], color2[1], 1))),
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[2], color2[2], 1)))));
                        C.FillRectangle(xmin, yy - mm(0.025), x2 - xmin, mm(0.05));
                    }
                    else if (Data.Dimmable && yy >= y1 && yy < y2)
                    {
                        // The mirror case, filled only from x1. For y1 = 10, y2 = 30 and yy = 20,
                        // intersectionX is 0.5, so the rectangle stops at the midpoint.
                        float intersectionX = (yy - y1) / (y2 - y1);

                        xmax = Lerp(x1, x2, intersectionX);

                        C.Brush = new LinearGradientBrush(
                            new Infragistics.Documents.Reports.Graphics.Color(
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[0], color2[0], 0))),
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[1], color2[1], 0))),
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[2], color2[2], 0)))),
                            new Infragistics.Documents.Reports.Graphics.Color(
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[0], color2[0], intersectionX))),
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[1], color2[1], intersectionX))),
                                Convert.ToByte(System.Math.Min(255, 215 * (1 - alphamult) + (alphamult) * Lerp(color1[2], color2[2], intersectionX)))));
                        C.FillRectangle(x1, yy - mm(0.025), xmax - x1, mm(0.05));
                    }
                }
            }
            

            //Plot
            C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(Colors.Black) { Width = mm(0.1) };
            // Dimmable data gets a black outline of straight lines through the clipped heights.
            // All points are collected into one list for a single DrawLines call.
            if (Data.Dimmable)
            {
                List<Point> lines = new List<Point>();

                int LC = points.Count;
                for (int n = 1; n < LC; n++)
                {
                    float x1 = points[n - 1].X;
                    float y1 = points[n - 1].Y;

                    float x2 = points[n].X;
                    float y2 = points[n].Y;

                    float xmin = mm(S * PL);
                    float xmax = mm(S * (PL + W));
                    if (x2 < xmin || x1 > xmax) continue;

                    if(x2 > xmax) x2 = xmax;
                    if(x1 < xmin) x1 = xmin;

                    float xa = (x1 - points[n - 1].X) / (points[n].X - points[n - 1].X);
                    y1 = Lerp(points[n - 1].Y, points[n].Y, xa);

                    float xb = (x2 - points[n - 1].X) / (points[n].X - points[n - 1].X);
                    y2 = Lerp(points[n - 1].Y, points[n].Y, xb);

                    lines.Add(new Point(x1, y1));
                    lines.Add(new Point(x2, y2));
                }

                // With one sample, or with every segment outside the range, the list stays empty
                // and no outline is drawn.
                if (lines.Count >= 2) C.DrawLines(lines.ToArray());
            }
            else
            {
                List<Point> lines = new List<Point>();

                int LC = points.Count;
                for (int n = 1; n < LC; n++)
                {
                    float x1 = points[n - 1].X;
                    float y1 = points[n - 1].Y;

                    float x2 = points[n].X;
                    float y2 = points[n].Y;

                    float xmin = mm(S * PL);
                    float xmax = mm(S * (PL + W));
                    if (x2 < xmin || x1 > xmax) continue;

                    if (x2 > xmax) x2 = xmax;
                    if (x1 < xmin) x1 = xmin;

                    // Draws the step outline: across at the previous height, then over to the next
                    // height. The repeated corner point adds no visible line.
                    lines.Add(new Point(x1, y1));
                    lines.Add(new Point(x2, y1));
                    lines.Add(new Point(x2, y1));
                    lines.Add(new Point(x2, y2));
                }

                if (lines.Count >= 2) C.DrawLines(lines.ToArray());
            }

            //Points
            for (int n = 0; n < N; n++)
            {
                // Each sample inside the horizontal range gets a thin line down to the baseline.
                // Samples outside the range get neither a line nor a marker.
                if (points[n].X < mm(S * PL) || points[n].X > mm(S * (PL + W))) continue;
                Infragistics.Documents.Reports.Graphics.Point[] line = new Point[2];
                line[0] = points[n];
                line[1] = new Point(points[n].X, mm(S * (PT + H)));
                C.DrawLines(line);
            }

            C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(Colors.Black) { Width = mm(0.3) };
            for (int n = 0; n < N; n++)
            {
                if (points[n].X < mm(S * PL) || points[n].X > mm(S * (PL + W))) continue;
                Infragistics.Documents.Reports.Graphics.Point[] pin = new Point[2];
                // Each marker is an X of two diagonal strokes reaching mm(0.5) from the sample
                // point in each direction.
                pin[0] = new Point(points[n].X + mm(0.5), points[n].Y + mm(0.5));
                pin[1] = new Point(points[n].X + mm(-0.5), points[n].Y + mm(-0.5));
                C.DrawLines(pin);
                pin[0] = new Point(points[n].X + mm(-0.5), points[n].Y + mm(0.5));
                pin[1] = new Point(points[n].X + mm(0.5), points[n].Y + mm(-0.5));
                C.DrawLines(pin);
            }

            // The frame is drawn last so its edges sit on top of the fill and of the grid lines
            // that end at the border.
            C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(Colors.Black) { Width = mm(0.1) };
            C.DrawLine(mm(S * PL), mm(S * PT), mm(S * PL), mm(S * (PT + H)));
            C.DrawLine(mm(S * (PL + W)), mm(S * PT), mm(S * (PL + W)), mm(S * (PT + H)));
            C.DrawLine(mm(S * PL), mm(S * PT), mm(S * (PL + W)), mm(S * PT));
            C.DrawLine(mm(S * PL), mm(S * (PT + H)), mm(S * (PL + W)), mm(S * (PT + H)));
        }
   }
}
