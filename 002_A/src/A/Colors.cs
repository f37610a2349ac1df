/*
 * YJ.GetCurrent builds a colour setting for the id read from HD.W.H.KX. It takes the name of the
 * first matching entry in the list from HD.W.CP(), and that name decides whether the channels are
 * fixed at white or taken from VI.J. SkyColorTable.GetColor pads a static keyframe table so it
 * spans a whole day, then blends RGB linearly between the two keyframes around a given time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ColorSetting = A.YJ;


namespace A
{
    public sealed partial class YJ
    {
        private string name;

        private int id;

        private int red;

        private int green;

        private int blue;

        public YJ()
        {
        }

        public YJ(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public int Red
        {
            get
            {
                return this.red;
            }
            set
            {
                this.red = value;
            }
        }

        public int Green
        {
            get
            {
                return this.green;
            }
            set
            {
                this.green = value;
            }
        }

        public int Blue
        {
            get
            {
                return this.blue;
            }
            set
            {
                this.blue = value;
            }
        }

        public static ColorSetting GetCurrent()
        {
            ColorSetting current = new ColorSetting();
            current.id = HD.W.H.KX;
            // Linear scan that stops at the first entry with a matching id. If none matches, name
            // stays null.
            using (List<ColorSetting>.Enumerator enumerator = HD.W.CP().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ColorSetting color = enumerator.Current;
                    if (color.id == current.id)
                    {
                        current.name = color.name;
                        break;
                    }
                }
            }
            // Both a null name (no match) and a name equal to the looked-up string, ignoring case
            // under the invariant culture, give white (255 per channel), and VI.J is never called.
            if (current.name == null || current.name.Equals(CA.P(39045), StringComparison.InvariantCultureIgnoreCase))
            {
                current.red = 255;
                current.green = 255;
                current.blue = 255;
            }
            else
            {
                // The returned array is read at indexes 0, 1 and 2 as red, green and blue, so it
                // needs at least three elements.
                int[] rgb = VI.J(current.id);
                current.red = rgb[0];
                current.green = rgb[1];
                current.blue = rgb[2];
            }
            return current;
        }
    }

    public sealed class SkyColorTable
    {
        private static Keyframe[] Keyframes = new Keyframe[] 
        {
            new Keyframe(0, 0, 40, 42, 84),
            new Keyframe(24, 0, 255, 255, 255),
        };

        public SkyColorTable()
        {
        }

        public static int[] GetColor(TimeSpan time)
        {
            double minutes = time.TotalMinutes;
            List<Keyframe> frames = new List<Keyframe>(SkyColorTable.Keyframes);
            // If the table starts after minute 0, a copy of the first colour is put at 0:00. If it
            // ends before minute 1440 (24 × 60), the first colour is appended at 24:00, so the day
            // wraps back to its start colour.
            if (frames.First<Keyframe>().TotalMinutes > 0d)
            {
                int[] firstRgb = frames.First<Keyframe>().Rgb;
                Keyframe start = new Keyframe(0, 0, firstRgb[0], firstRgb[1], firstRgb[2]);
                frames.Insert(0, start);
            }
            if (frames.Last<Keyframe>().TotalMinutes < 1440d)
            {
                int[] wrapRgb = frames.First<Keyframe>().Rgb;
                Keyframe end = new Keyframe(24, 0, wrapRgb[0], wrapRgb[1], wrapRgb[2]);
                frames.Add(end);
            }
            int previous = 0;
            int next = 1;
            while (next < frames.Count)
            {
                double nextMinutes = frames[next].TotalMinutes;
                // The first frame at or after the time is the right end of the span, and the frame
                // before it is the left end. For 12:00, minutes is 720, the span is 0 to 1440 and
                // ratio is 0.5.
                if (minutes <= nextMinutes)
                {
                    double previousMinutes = frames[previous].TotalMinutes;
                    double ratio = (minutes - previousMinutes) / (nextMinutes - previousMinutes);
                    int[] from = frames[previous].Rgb;
                    int[] to = frames[next].Rgb;
                    // Convert.ToInt32 rounds halves to even. At 12:00, red is 0.5 × 215 + 40 =
                    // 147.5, giving 148; green 148.5 gives 148; blue 169.5 gives 170. A negative
                    // time gives a negative ratio and extrapolates beyond the first colour.
                    int[] result = new int[]
                    {
                        Convert.ToInt32(ratio * (to[0] - from[0]) + from[0]), 
                        Convert.ToInt32(ratio * (to[1] - from[1]) + from[1]), Convert.ToInt32(ratio * (to[2] - 
                        from[2]) + from[2]), } ;
                        return result; 
                }
                previous = next;
                next++;
            }
            // Reached only when the time is past the last frame, such as more than 24 hours. The
            // last frame's own array is returned, not a copy.
            int[] lastRgb = frames.Last<Keyframe>().Rgb;
            return lastRgb ;
        }

        private sealed class Keyframe
        {
            public int[] Rgb;
            public int Hour;

            public int Minute;

            public Keyframe(int hour, int minute, int red, int green, int blue)
            {
                this.Hour = hour;
                this.Minute = minute;
                int[] rgb = new int[3];
                rgb[0] = red;
                rgb[1] = green;
                rgb[2] = blue;
                this.Rgb = rgb;
            }

            public double TotalMinutes
            {
                get
                {
                    return this.Hour * 60 + this.Minute;
                }
            }
        }

    }
}
