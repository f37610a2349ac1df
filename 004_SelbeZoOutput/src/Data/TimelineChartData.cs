/*
 * Holds the point series for time-based charts. ChartData gives the shared axis range: 00:00 to
 * 24:00 for time and 0 to 1 for values by default. EnergyChartData collects EnergyChartValue
 * points. TimelineChartData collects TimelineChartValue points, which can also carry a colour
 * temperature, an RGB colour and an int list. The AddValue overloads build a TimeSpan from hours,
 * minutes and seconds and cast the double to decimal before appending. Points stay in the order
 * they were added; nothing here sorts them or checks them against the axis range.
 */
using System;
using System.Collections.Generic;

namespace SelbeZo.Output.Data
{
    /// <summary>
    /// A class, so the points in a list are shared references: changing a point read from Values
    /// changes the stored one.
    /// </summary>
    public class TimelineChartValue
    {
        public TimeSpan Time;
        public decimal Intensity;
        public int Temperature;
        public List<int> IC;
        public byte R;
        public byte G;
        public byte B;
        /// <summary>
        /// Fields that the chosen constructor does not set keep their defaults: Temperature is 0,
        /// R, G and B are 0 (black), and IC is null.
        /// </summary>
        public TimelineChartValue(TimeSpan time, decimal intensity)
        {
            Time = time;
            Intensity = intensity;
        }
        public TimelineChartValue(TimeSpan time, decimal intensity, int temperature, byte r, byte g, byte b)
        {
            Time = time;
            Intensity = intensity;
            Temperature = temperature;
            R = r;
            G = g;
            B = b;
        }
        public TimelineChartValue(TimeSpan time, decimal intensity, byte r, byte g, byte b)
        {
            Time = time;
            Intensity = intensity;
            R = r;
            G = g;
            B = b;
        }
        /// <summary>
        /// The list reference is stored as given, so later changes the caller makes to that list
        /// show through here.
        /// </summary>
        public TimelineChartValue(TimeSpan time, decimal intensity, byte r, byte g, byte b, List<int> ic)
        {
            Time = time;
            Intensity = intensity;
            R = r;
            G = g;
            B = b;
            IC = ic;
        }
    }

    /// <summary>
    /// A struct, so reading an element from Values gives a copy, and changing that copy leaves the
    /// list unchanged.
    /// </summary>
    public struct EnergyChartValue
    {
        public TimeSpan Time;
        public decimal Value;
        public EnergyChartValue(TimeSpan time, decimal value)
        {
            Time = time;
            Value = value;
        }
    }

    public class ChartData
    {
        private TimeSpan timeStart = new TimeSpan(0, 0, 0);
        public TimeSpan TimeStart
        {
            get { return timeStart; }
            set { timeStart = value; }
        }
        /// <summary>
        /// new TimeSpan(24, 0, 0) equals one day, so the default range covers a whole day.
        /// </summary>
        private TimeSpan timeEnd = new TimeSpan(24, 0, 0);
        public TimeSpan TimeEnd
        {
            get { return timeEnd; }
            set { timeEnd = value; }
        }
        decimal minValue = 0;
        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }
        decimal maxValue = 1;
        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }
    }
    public class EnergyChartData : ChartData
    {
        List<EnergyChartValue> values = new List<EnergyChartValue>();
        public List<EnergyChartValue> Values
        {
            get { return values; }
        }
        /// <summary>
        /// new TimeSpan(h, m, s) normalizes parts that are out of range, so (0, 90, 0) becomes
        /// 01:30:00. The decimal cast throws OverflowException for NaN, infinity or values beyond
        /// decimal's range.
        /// </summary>
        public void AddValue(int h, int m, int s, double v)
        {
            Values.Add(new EnergyChartValue(new TimeSpan(h, m, s), (decimal)v));
        }
        /// <summary>
        /// An auto property that defaults to false.
        /// </summary>
        public bool Transparency { get; set; }
    }
    public class TimelineChartData : ChartData
    {
        List<TimelineChartValue> values = new List<TimelineChartValue>();
        public List<TimelineChartValue> Values
        {
            get { return values; }
        }
        public void AddValue(int h, int m, int s, double v)
        {
            Values.Add(new TimelineChartValue(new TimeSpan(h, m, s), (decimal)v));
        }
        /// <summary>
        /// The only overload that sets Temperature; the other overloads leave it at 0.
        /// </summary>
        public void AddValue(int h, int m, int s, double v, int t, byte r, byte g, byte b)
        {
            Values.Add(new TimelineChartValue(new TimeSpan(h, m, s), (decimal)v, t, r, g, b));
        }
        public void AddValue(int h, int m, int s, double v, byte r, byte g, byte b)
        {
            Values.Add(new TimelineChartValue(new TimeSpan(h, m, s), (decimal)v, r, g, b));
        }
        public void AddValue(int h, int m, int s, double v, byte r, byte g, byte b, List<int> ic)
        {
            Values.Add(new TimelineChartValue(new TimeSpan(h, m, s), (decimal)v, r, g, b, ic));
        }
        /// <summary>
        /// Defaults to true, like the Dimmable flags on luminaires and groups.
        /// </summary>
        private bool dimmable = true;
        public bool Dimmable
        {
            get { return dimmable; }
            set { dimmable = value; }
        }
    }
}
