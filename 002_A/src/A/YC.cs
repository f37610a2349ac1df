/*
 * Holds a list of DI entries plus a from/to time window that defaults to the whole day, 0:00 to
 * 23:59; all three are plain stored values with no checks.
 */
using System.Collections.Generic;
using System;

namespace A
{
    //------------------------------------------------------------------------------------------
    //	class containing daylight sequence settings
    //------------------------------------------------------------------------------------------
    /// <summary>
    /// class containing daylight sequence settings
    /// </summary>
    public sealed partial class YC
    {
        private List<DI> timeEntries = new List<DI>();
        private static TimeSpan def_from = new TimeSpan(0, 0, 0); //0:00:00
        private static TimeSpan def_to = new TimeSpan(23, 59, 0);  //23:59:00
        /// <summary>
        /// Each instance copies the static defaults into its own TimeSpan fields; nothing here
        /// keeps FromTime before ToTime.
        /// </summary>
        private TimeSpan fromTime = def_from;
        private TimeSpan toTime = def_to;

        public List<DI> Entries
        {
            get
            {
                return this.timeEntries;
            }
        }

        public TimeSpan FromTime
        {
            set
            {
                fromTime = value;
            }
            get
            {
                return fromTime;
            }
        }

        public TimeSpan ToTime
        {
            set
            {
                toTime = value;
            }
            get
            {
                return toTime;
            }
        }
    }
}
