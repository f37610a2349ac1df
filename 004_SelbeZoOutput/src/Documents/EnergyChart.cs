/*
 * Draws a time‑based line chart into the drawing surface inherited from Chart: a shaded area under
 * the curve, grid lines, value and time labels, the curve itself, and a frame. Plot first rounds
 * Data.TimeStart and Data.TimeEnd outward to a tick interval of at least 900 seconds and writes
 * them back to Data. It then maps every value to one page point and reuses that list for the area
 * fill, both grid‑line passes and the curve. The drawing order matters: the grid lines are painted
 * over the filled area, and the curve and frame are drawn last so they stay on top.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.Reports.Graphics;
using SelbeZo.Output.Data;

namespace SelbeZo.Output.Documents
{
    public class EnergyChart : Chart
    {
        /// <summary>
        /// Plot reads the values and range from this object and also assigns the rounded TimeStart
        /// and TimeEnd back to it.
        /// </summary>
        protected EnergyChartData Data;

        public EnergyChart(EnergyChartData data)
        {
            this.Data = data;
        }

        protected override void Plot()
        {
            // With no values nothing is drawn, not even base.Plot or the frame; later passes also
            // read chartPoints[0], which needs at least one value.
            if (Data.Values.Count == 0)
            {
                return;
            }

            base.Plot();

            int nValues = Data.Values.Count;

            // Round timespan and determine time interval
            float timeInterval = 60 * 60;
            float timeSpan = 0f;
            float tickIntervalTime = timeInterval;

            bool forceDaily = false;
            // Starts at 3600 s and halves down to 900 s until at least 12 ticks fit. For a 6 h
            // span: 3600 gives 6 ticks, so it retries with 1800 and gets 12. For a 2 h span it
            // goes 2, 4, then 8 ticks at 900 s and stops there. Each finer rounding keeps the
            // bounds already widened by the coarser one, because a multiple of 3600 is also a
            // multiple of 1800 and 900.
            do
            {
                tickIntervalTime = timeInterval;

                Data.TimeStart = new TimeSpan(0, 0, (int)(Math.Floor(Data.TimeStart.TotalSeconds / tickIntervalTime) * tickIntervalTime));
                Data.TimeEnd = new TimeSpan(0, 0, (int)(Math.Ceiling(Data.TimeEnd.TotalSeconds / tickIntervalTime) * tickIntervalTime));
                timeSpan = (float)(Data.TimeEnd.TotalSeconds - Data.TimeStart.TotalSeconds);

                int count = 0;
                // Finds the smallest multiple of the interval that gives at most 24 ticks; for 48
                // h at 3600 s, count is 2 and ticks fall every 2 h.
                do
                {
                    count++;
                } while ((int)(timeSpan / (count * tickIntervalTime)) > 24);

                tickIntervalTime *= count;

                // Once the interval reaches 900 it is not halved again; forceDaily ends the outer
                // loop even with fewer than 12 ticks.
                if (timeInterval > 900)
                {
                    timeInterval /= 2;
                }
                else
                {
                    forceDaily = true;
                }
            } while ((timeSpan / tickIntervalTime) < 12 && !forceDaily);

            // Determine range
            float valRange = (float)(Data.MaxValue - Data.MinValue);

            float x0;
            float y0;

            List<Infragistics.Documents.Reports.Graphics.Point> chartPoints = new List<Infragistics.Documents.Reports.Graphics.Point>();

            // Compute chart points
            for (int i = 0; i < nValues; i++)
            {
                // X is seconds since the rounded start; Y is the offset above MinValue.
                x0 = (float)(Data.Values[i].Time.TotalSeconds - Data.TimeStart.TotalSeconds);
                y0 = (float)Data.Values[i].Value - (float)Data.MinValue;

                // Y is subtracted from the bottom edge, so larger values get smaller page Y; if
                // MaxValue equals MinValue every point sits on the bottom edge.
                chartPoints.Add(new Infragistics.Documents.Reports.Graphics.Point(mm(S * (PL + x0 / timeSpan * W)), mm(S * (PT + H - (valRange != 0 ? y0 / valRange * H : 0)))));
            }

            // Plot scaling units
            for (int i = 0; i < TicksV - 1; i++)
            {
                // TicksV - 1 equal bands; this loop draws the top line of each band and its label,
                // leaving the bottom line to the frame.
                C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(new Color((byte)215, (byte)215, (byte)215));
                C.Pen.Width = mm(0.05d);
                C.DrawLine(mm(S * PL), mm(S * (PT + (H / (TicksV - 1)) * i)), mm(S * (PL + W)), mm(S * (PT + (H / (TicksV - 1)) * i)));

                C.Brush = new SolidColorBrush(Colors.Black);
                C.Font = new Infragistics.Documents.Reports.Graphics.Font("Arial", (float)7);

                // Labels count down from the top; with MaxValue 100, MinValue 0 and TicksV 5 they
                // read 100, 75, 50, 25.
                y0 = (float)Data.MaxValue - i * (valRange / (TicksV - 1));

                // Values above 10 are shown without decimals, smaller ones with two.
                string txt = (y0 > 10 ? y0.ToString("0") : y0.ToString("0.00"));

                // Subtracting the text width right‑aligns the label against the left edge of the
                // plot.
                C.DrawString(mm(S * PL) - C.GetStringWidth(txt), mm(S * (PT + H / (TicksV - 1) * i - 1.3)), txt);
            }

            // The loop stops one band short, so the bottom label, MinValue, is drawn here.
            y0 = (float)Data.MinValue;

            string txt2 = (y0 > 10 ? y0.ToString("0") : y0.ToString("0.00"));

            C.DrawString(mm(S * PL) - C.GetStringWidth(txt2), mm(S * (PT + H - 1.3)), txt2);

            // Units
            C.DrawString(mm(3), mm(S * 1), "[kW]");

            // Plot time units
            bool labelTick = true;
            // The <= lets a tick at exactly timeSpan get a label, while the x0 < timeSpan check
            // skips its line because the frame's right edge is there.
            for (int k = 0; (tickIntervalTime * k) <= timeSpan; k++)
            {
                x0 = tickIntervalTime * k;

                C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(new Color((byte)215, (byte)215, (byte)215));
                C.Pen.Width = mm(0.05d);

                if (x0 < timeSpan)
                {
                    C.DrawLine(mm(S * (PL + x0 / timeSpan * W)), mm(S * PT), mm(S * (PL + x0 / timeSpan * W)), mm(S * (PT + H)));
                }

                // Every other tick is labelled when there are 12 or more; with fewer, every tick
                // is labelled.
                if (labelTick || timeSpan / tickIntervalTime < 12)
                {
                    TimeSpan time = TimeSpan.FromSeconds(Data.TimeStart.TotalSeconds + x0);

                    C.Brush = new SolidColorBrush(Colors.Black);
                    C.Font = new Infragistics.Documents.Reports.Graphics.Font("Arial", (float)7);

                    // TotalHours is used so times past a day keep counting, for example 25:00
                    // rather than 01:00.
                    C.DrawString(mm(S * (PL + x0 / timeSpan * W - 3)), mm(S * (PT + H + 1)), string.Format("{0:00}:{1:00}", (int)Math.Floor(time.TotalHours), time.Minutes)); 
                }

                labelTick = !labelTick;
            }

            // Plot area below the line
            for (int i = 1; i < nValues; i++)
            {
                // Each pair of neighbouring points gives one shaded quadrilateral down to the
                // bottom edge.
                float p1X = chartPoints[i - 1].X;
                float p1Y = chartPoints[i - 1].Y;
                float p2X = chartPoints[i].X;
                float p2Y = chartPoints[i].Y;

                float lBound = mm(S * PL);
                float uBound = mm(S * (PL + W));

                // Segments wholly outside the plot's horizontal bounds are skipped; partly outside
                // ones are clipped to the bounds.
                if (p2X < lBound || p1X > uBound)
                {
                    continue;
                }

                if (p2X > uBound)
                {
                    p2X = uBound;
                }
                if (p1X < lBound)
                {
                    p1X = lBound;
                }

                if (p1X == p2X) continue;

                // After clipping, Y is recomputed at the new X from the fraction along the
                // original segment; clipping halfway along gives the midpoint Y.
                float x1p1 = (p1X - chartPoints[i - 1].X) / (chartPoints[i].X - chartPoints[i - 1].X);
                p1Y = Lerp(chartPoints[i - 1].Y, chartPoints[i].Y, x1p1);

                float x1p2 = (p2X - chartPoints[i - 1].X) / (chartPoints[i].X - chartPoints[i - 1].X);
                p2Y = Lerp(chartPoints[i - 1].Y, chartPoints[i].Y, x1p2);

                // Shadow
                C.Brush = new SolidColorBrush(new Color((byte)255, (byte)241, (byte)194));

                // Corners go top‑left, top‑right, bottom‑right, bottom‑left so the polygon does
                // not cross itself.
                Infragistics.Documents.Reports.Graphics.Point[] ps = new Infragistics.Documents.Reports.Graphics.Point[4];
                ps[0] = new Infragistics.Documents.Reports.Graphics.Point(p1X, p1Y);
                ps[1] = new Infragistics.Documents.Reports.Graphics.Point(p2X, p2Y);
                ps[2] = new Infragistics.Documents.Reports.Graphics.Point(p2X, mm(S * (PT + H)));
                ps[3] = new Infragistics.Documents.Reports.Graphics.Point(p1X, mm(S * (PT + H)));

                C.FillPolygon(ps);
            }

            // Vertical gridlines
            C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(new Color((byte)0xff, (byte)0x00, (byte)0xff));
            C.Pen.Width = mm(0.05d);
            C.Pen.Color = new Color((byte)236, (byte)220, (byte)173);

            // One line per time tick, drawn only from the curve down to the bottom edge so it
            // shows inside the shaded area.
            for (int i = 0; (tickIntervalTime * i) < timeSpan; i++)
            {
                float x1 = mm(S * (PL + (tickIntervalTime * i) / timeSpan * W));
                float y1 = mm(S * (PT + H));

                // If the tick lies at or before the first point, or no point reaches it, y1 stays
                // at the bottom and the line has zero length.
                if (x1 > chartPoints[0].X)
                {
                    for (int k = 1; k < nValues; k++)
                    {
                        if (chartPoints[k].X >= x1)
                        {
                            float xp1 = (x1 - chartPoints[k - 1].X) / (chartPoints[k].X - chartPoints[k - 1].X);
                            y1 = Lerp(chartPoints[k - 1].Y, chartPoints[k].Y, xp1);

                            break;
                        }
                    }
                }

                C.DrawLine(x1, y1, x1, mm(S * (PT + H)));
            }

            C.Brush = new SolidColorBrush(new Color((byte)236, (byte)220, (byte)173));

            // Horizontal gridlines
            for (int i = 0; i < TicksV - 1; i++)
            {
                // Each horizontal grid line is drawn as thin rectangles, piece by piece, only
                // where the curve lies above it.
                float y1 = mm(S * (PT + (H / (TicksV - 1)) * i));
                float xStart = mm(S * PL);
                float x1 = mm(S * (PL + W));

                for (int k = 1; k < nValues; k++)
                {
                    float Xp1 = chartPoints[k - 1].X;
                    float Yp1 = chartPoints[k - 1].Y;
                    float Xp2 = chartPoints[k].X;
                    float Yp2 = chartPoints[k].Y;

                    float minX = mm(S * PL);
                    float maxX = mm(S * (PL + W));

                    if (Xp2 < minX || Xp1 > maxX)
                    {
                        continue;
                    }

                    if (Xp2 > maxX)
                    {
                        Xp2 = maxX;
                    }
                    if (Xp1 < minX)
                    {
                        Xp1 = minX;
                    }

                    if (Xp1 == Xp2) continue;

                    float x1p1 = (Xp1 - chartPoints[k - 1].X) / (chartPoints[k].X - chartPoints[k - 1].X);
                    Yp1 = Lerp(chartPoints[k - 1].Y, chartPoints[k].Y, x1p1);

                    float x1p2 = (Xp2 - chartPoints[k - 1].X) / (chartPoints[k].X - chartPoints[k - 1].X);
                    Yp2 = Lerp(chartPoints[k - 1].Y, chartPoints[k].Y, x1p2);

                    // Page Y grows downward, so y1 >= both Y values means the whole segment is
                    // above the grid line and the full width is filled.
                    if (y1 >= Yp1 && y1 >= Yp2)
                    {
                        C.FillRectangle(Xp1, y1 - mm(0.025d), (Xp2 - Xp1), mm(0.05d));
                    }
                    else if (y1 < Yp1 && y1 >= Yp2)
                    {
                        // The curve falls through the line; the crossing X is found from the right
                        // end, and the fill runs from there to Xp2.
                        float yP1 = (y1 - Yp2) / (Yp1 - Yp2);
                        xStart = Xp2 - yP1 * (Xp2 - Xp1);
                        C.FillRectangle(xStart, y1 - mm(0.025d), (Xp2 - xStart), mm(0.05d));
                    }
                    else if (y1 >= Yp1 && y1 < Yp2)
                    {
                        // The curve rises through the line; with Yp1 10, Yp2 30 and y1 20 the
                        // fraction is 0.5 and the fill stops at the segment's midpoint.
                        float yP1 = (y1 - Yp1) / (Yp2 - Yp1);
                        x1 = Lerp(Xp1, Xp2, yP1);
                        C.FillRectangle(Xp1, y1 - mm(0.025d), (x1 - Xp1), mm(0.05d));
                    }
                }
            }

            // Plot line
            C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(new Color((byte)255, (byte)205, (byte)28));
            C.Pen.Width = mm(0.1d);

            // Holds both clipped endpoints of every visible segment, so shared vertices appear
            // twice in the polyline.
            List<Infragistics.Documents.Reports.Graphics.Point> prices = new List<Infragistics.Documents.Reports.Graphics.Point>();
            int nPoints = chartPoints.Count;
            for (int i = 1; i < nPoints; i++)
            {
                float x0a = chartPoints[i - 1].X;
                float y0a = chartPoints[i - 1].Y;
                float x0b = chartPoints[i].X;
                float y0b = chartPoints[i].Y;

                float bx0 = mm(S * PL);
                float bx1 = mm(S * (PL + W));

                if (x0b < bx0 || x0a > bx1)
                {
                    continue;
                }

                if (x0b > bx1)
                {
                    x0b = bx1;
                }
                if (x0a < bx0)
                {
                    x0a = bx0;
                }

                if (x0a == x0b) continue;

                float u = (x0a - chartPoints[i - 1].X) / (chartPoints[i].X - chartPoints[i - 1].X);
                y0a = Lerp(chartPoints[i - 1].Y, chartPoints[i].Y, u);

                float v = (x0b - chartPoints[i - 1].X) / (chartPoints[i].X - chartPoints[i - 1].X);
                y0b = Lerp(chartPoints[i - 1].Y, chartPoints[i].Y, v);

                prices.Add(new Infragistics.Documents.Reports.Graphics.Point(x0a, y0a));
                prices.Add(new Infragistics.Documents.Reports.Graphics.Point(x0b, y0b));
            }
            // DrawLines is only called when at least one visible segment added a pair of points.
            if (prices.Count >= 2)
            {
                C.DrawLines(prices.ToArray());
            }
                
            // Frame
            C.Pen = new Infragistics.Documents.Reports.Graphics.Pen(Colors.Black);
            C.Pen.Width = mm(0.1d);
            // The frame's four edges are drawn last, over the grid lines, fill and curve.
            C.DrawLine(mm(S * PL), mm(S * PT), mm(S * PL), mm(S * (PT + H)));
            C.DrawLine(mm(S * (PL + W)), mm(S * PT), mm(S * (PL + W)), mm(S * (PT + H)));
            C.DrawLine(mm(S * PL), mm(S * PT), mm(S * (PL + W)), mm(S * PT));
            C.DrawLine(mm(S * PL), mm(S * (PT + H)), mm(S * (PL + W)), mm(S * (PT + H)));
        }
    }
}
