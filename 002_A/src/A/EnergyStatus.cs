/*
 * Computes lighting power and energy figures for the room ID that A.PP.JM.CM resolves from a
 * luminaire ID, using node lookups on A.PP.JM. The power methods (BasePower, LightingDesignPower,
 * NominalPower, PowerAt, SchedulePower) sum node powers and divide by 1000, and BasePower and
 * LightingDesignPower cache their first result. CreateProfilePoints samples PowerAt over a day to
 * build a chart curve, and CalculateWorkingHours integrates that curve, or a fixed on-window
 * rectangle, with the trapezoid rule. Calculate splits each weekday into light-value intervals
 * through GetDayTimeSpans and CompleteTimeList, integrates each interval, and stores the sums in a
 * private Statistics object. The period getters create that object on first use and scale it to
 * week, month and year.
 */
using System;
using Period = A.FI.ZS;
using EnergyStatus = A.FI;

#pragma warning disable
namespace A
{

    using System.Collections.Generic;

    using SelbeZo.Controls;
    using SelbeZo.Data;

    /// <summary>
    /// Calculates the power and energy consumption of the lighting in a room.
    /// </summary>
    public sealed partial class FI
    {
        #region private fields

        /// <summary>
        /// Luminaire ID given to the constructor; time-setting and room-node lookups are keyed on
        /// it.
        /// </summary>
        private int _luminaireId;
        /// <summary>
        /// Room ID resolved once in the constructor; the workplane and luminaire lookups use it,
        /// while the per-square-meter methods resolve it again from _luminaireId.
        /// </summary>
        private int _roomId;
        /// <summary>
        /// When true, CreateProfilePoints, CalculateWorkingHours and SchedulePower ignore the
        /// time-setting node and use the workplane's fixed on-window at NominalPower instead.
        /// </summary>
        private bool         _noControlSourcesOnly;
        /// <summary>
        /// Null until Calculate runs; the period getters call Calculate when it is null, so the
        /// figures are computed once per instance.
        /// </summary>
        private Statistics _statistics;
        /// <summary>
        /// Cached LightingDesignPower result; only valid once _lightingDesignPowerCalculated is
        /// set, and never reset afterwards.
        /// </summary>
        private double         _lightingDesignPower;
        private bool         _lightingDesignPowerCalculated;
        /// <summary>
        /// Cached BasePower result, guarded by _basePowerCalculated and never reset, so later node
        /// changes are not reflected by this instance.
        /// </summary>
        private double         _basePower;
        private bool         _basePowerCalculated;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="EnergyStatus"/> class.
        /// </summary>
        /// <param name="luminaireID">ID of the luminaire.</param>
        public FI(int luminaireID)
        {
            // Only this overload leaves _noControlSourcesOnly false, which selects the
            // schedule-based profile whenever a time-setting node exists.
            _luminaireId = luminaireID;
            _roomId = A.PP.JM.CM(luminaireID, NodeType.Room);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnergyStatus"/> class.
        /// </summary>
        /// <param name="luminaireID">ID of the luminaire.</param>
        /// <param name="noControlSourcesOnly">if set to <c>true</c> [no control sources only].</param>
        public FI(int luminaireID, bool noControlSourcesOnly)
        {
            _luminaireId = luminaireID;
            _roomId = A.PP.JM.CM(luminaireID, NodeType.Room);
            this._noControlSourcesOnly = noControlSourcesOnly;
        }
        #endregion
        #region consts
        /// <summary>
        /// Number of weeks in a year.
        /// </summary>
        public static double WeeksPerYear = (365 / 7.0);

        /// <summary>
        /// Number of weeks in a month.
        /// </summary>
        public static double WeeksPerMonth = WeeksPerYear / 12;

        /// <summary>
        /// End-of-day bound for the interval lists; TimeSpan(24, 0, 0) equals one day, so intervals
        /// end at 24:00 rather than wrapping to 0.
        /// </summary>
        private static TimeSpan OneDay = new TimeSpan(24, 0, 0);
        #endregion

        #region public members

        /// <summary>
        /// Calculates this instance.
        /// </summary>
        public void Calculate()
        {
            // The workplane is looked up before the cache check, so repeated calls still perform
            // this lookup even when nothing else runs.
            W workplaneNode = A.PP.JM.AM(_roomId);
            if (_statistics != null) return;

            // The Statistics object is stored before the null check, so a missing workplane leaves
            // an all-zero result cached and later calls do not retry: with no working days and
            // zero idle value, every day, week, month and year figure is 0.
            _statistics = new Statistics();
            if (workplaneNode == null) return;

            // Setting WorkingDays also recounts the working-day flags that YearValue and the idle
            // getters use.
            _statistics.WorkingDays = workplaneNode.XJ.S;
            _statistics.Factor = A.PP.JM.IM.RP.D;

            List<QC> timelyLightValuesList = new List<QC>(A.PP.JM.IM.RP.J);
            // Base power held for a whole day; for example a BasePower of 0.05 gives 1.2, which
            // YearValue applies to each non-working day.
            _statistics.IdleDayValue = BasePower() * 24;

            //starting with Monday
            for (CM cm = CM.Monday; cm <= CM.Sunday; cm = (CM) ((int) cm*2 ))
            {
                // Splits the day into back-to-back intervals, each carrying one light value, then
                // pads the list so that it also covers 0:00 to 24:00.
                List<QC> workingDays = GetDayTimeSpans(timelyLightValuesList, cm);
                CompleteTimeList(workingDays, cm);

                double workingHours = 0;
                double powerConsumption = 0;
                foreach (QC value in workingDays)
                {
                    // Despite its name, the returned value is the trapezoid area of the power
                    // curve over the interval (power times hours), or base power times duration on
                    // a non-working day.
                    double hours = CalculateWorkingHours(value.H, value.O, cm);
                    workingHours += hours;
                    // Consumption weights each interval's area by its light value W and rounds
                    // each term to four places; padding intervals carry A.PP.JM.IM.RP.L as W.
                    powerConsumption += Math.Round(hours * value.W, 4, MidpointRounding.AwayFromZero);
                }

                // Days was pre-filled with all seven keys by the Statistics constructor, so
                // indexing by each weekday here cannot miss.
                _statistics.Days[cm].Value = workingHours;
                _statistics.Days[cm].Consumption = powerConsumption;
            }
        }

        /// <summary>
        /// Sums the base power of the workplane and its luminaires.
        /// </summary>
        /// <returns></returns>
        public double BasePower()
        {
            // Returns the first computed value on every later call.
            if (_basePowerCalculated) return _basePower;

            W workplaneNode = A.PP.JM.AM(_roomId);
            // Starts from the workplane's LJ and adds DM for every luminaire returned by both XX
            // and LX for the room.
            double power = workplaneNode.LJ;

            foreach (MJ lum in A.PP.JM.XX(_roomId))
            {
                power += lum.DM;
            }

            foreach (MJ lum in A.PP.JM.LX(_roomId))
            {
                power += lum.DM;
            }

            // Divides by 1000 once at the end; for example LJ 20 plus two luminaires of DM 15
            // gives 50, stored and returned as 0.05.
            _basePower = power / 1000;
            _basePowerCalculated = true;
            return power/1000;
        }

        /// <summary>
        /// Sums the lighting design power.
        /// </summary>
        /// <returns></returns>
        public double LightingDesignPower()
        {
            // Also caches 0 when no workplane exists, which CreateProfilePoints uses as an early
            // exit.
            if (_lightingDesignPowerCalculated)
            {
                return _lightingDesignPower;
            }

            // roomNode is only consulted when workplaneNode.QP is set, to check program
            // references.
            UC roomNode = A.PP.JM.KM(_luminaireId);
            W workplaneNode = A.PP.JM.AM(_roomId);
            double power = 0;

            if (workplaneNode != null)
            {
                power += workplaneNode.DJ;

                foreach (MJ lum in A.PP.JM.XX(_roomId))
                {
                    // With QP set, an XX luminaire counts only if some PJ in roomNode.LP
                    // references it, either directly through TM of its QP or as a member of the
                    // group that ZM returns for that QP; otherwise it is skipped.
                    if (workplaneNode.QP)
                    {
                        if ( ! roomNode.LP.Exists(delegate(PJ prog)
                            {
                                RD group = A.PP.JM.ZM(prog.QP);
                                if (group != null)
                                {
                                    // Membership is decided by comparing each member's TM result
                                    // with lum using ==.
                                    return group.D.Exists(delegate(int id) { return A.PP.JM.TM(id) == lum; });
                                }
                                return A.PP.JM.TM(prog.QP) == lum;
                            }))
                        {
                            continue;
                        }
                    }
                    power += lum.LM;
                }

                // LX luminaires add their LM without the program-reference check.
                foreach (MJ lum in A.PP.JM.LX(_roomId))
                {
                    power += lum.LM;
                }
            }

            // Result is 0 when the workplane is missing, since power stays at its initial value.
            _lightingDesignPower = power/1000;
            _lightingDesignPowerCalculated = true;
            return power/1000;
        }

        /// <summary>
        /// Creates the profile points.
        /// </summary>
        /// <param name="curveType">if set to <c>true</c> [curve continues after 24 hours].</param>
        /// <param name="noControlSourcesOnly">if set to <c>true</c> [only high profile is considered].</param>
        /// <returns></returns>
        public List<ChartPoint> CreateProfilePoints(bool curveType,bool noControlSourcesOnly)
        {
            List<ChartPoint> points = new List<ChartPoint>();

            // Exits without recomputing when the cached lighting design power is already known to
            // be 0.
            if (_lightingDesignPowerCalculated && _lightingDesignPower == 0) //no control source is available.
            {
                return points;
            }

            // Computes and caches the lighting design power when it was not yet known; a zero
            // result yields an empty curve.
            if (LightingDesignPower() == 0) //no lighting design exists.
            {
                return points;
            }

            UC roomNode = A.PP.JM.KM(_luminaireId);
            if (roomNode == null)
            {
                return points;
            }

            // The branch is chosen by the time-setting node and the _noControlSourcesOnly field
            // set in the constructor.
            XS timeSettingNode = A.PP.JM.BM(_luminaireId);
            if (timeSettingNode != null && ! _noControlSourcesOnly)
            {
                // Curve spans a full day by default; with curveType it ends at the time-setting
                // node's O, and a base-power segment up to 24 is appended later.
                TimeSpan timespan = TimeSpan.FromDays(1);
                
                if (curveType)
                {
                    timespan = timeSettingNode.O;
                }

                List<double> pointArray = new List<double>();
                // The first chart point is base power at 0; because 0 is also in pointArray, a
                // second point at 0 with PowerAt(0) follows after sorting.
                points.Add(new ChartPoint(0, (float) BasePower()));
                pointArray.Add(0);

                for (int i = 0; i < timeSettingNode.Q.Count; i++)
                {
                    MI progNode = timeSettingNode.Q[i];

                    //diese schritte dienen der Berechnung der optimalen Kurvendarstellung
                    if (progNode.S.Count > 0)
                    {
                        // Adds a sample just before the program's first scene so the chart shows
                        // the level before the program starts; Contains avoids adding the same
                        // marker twice, and markers beyond the curve's end are skipped.
                        if ( ! pointArray.Contains(progNode.S[0].EP.TotalHours - 0.000000001))
                        {
                            if (progNode.S[0].EP.TotalHours <= timespan.TotalHours)
                            {
                                pointArray.Add(progNode.S[0].EP.TotalHours - 0.000000001);
                            }
                        }

                        // Matching marker just after the last scene, so the level after the
                        // program ends is also sampled.
                        if (! pointArray.Contains(progNode.S[progNode.S.Count - 1].EP.TotalHours + 0.000000001))
                        {
                            if (progNode.S[progNode.S.Count - 1].EP.TotalHours <= timespan.TotalHours)
                            {
                                pointArray.Add(progNode.S[progNode.S.Count - 1].EP.TotalHours + 0.000000001);
                            }
                        }

                        foreach (JJ scene in progNode.S)
                        {
                            // Stops at the first scene at or after the curve end; the break means
                            // later scenes are skipped, which holds only if S is ordered by EP.
                            if (!(timespan > scene.EP))
                            {
                                break;
                            }

                            pointArray.Add(scene.EP.TotalHours);
                            // When LT is false for the program's C, PowerAt steps instead of
                            // interpolating, so samples on both sides of the scene time draw a
                            // vertical edge; for a scene at 8h the samples are 7.999999999, 8 and
                            // 8.000000001.
                            if (!A.PP.JM.LT(progNode.C))
                            {
                                pointArray.Add(scene.EP.TotalHours + 0.000000001);
                                pointArray.Add(scene.EP.TotalHours - 0.000000001);
                            }
                        }
                    }
                }

                // Last sample just before the curve end, followed by a closing point at base
                // power, so the curve drops to base at the end; for an end of 18h the samples are
                // 17.99999999 and then (18, base).
                pointArray.Add(timespan.TotalHours - 0.00000001);
                // Sorting is needed because markers from several programs are appended program by
                // program; identical scene times from different programs can still appear twice.
                pointArray.Sort();

                // jetzt figure punkte erstellen
                foreach (double sekunden in pointArray)
                {
                    // Each x value is in hours, not seconds, since all entries come from
                    // TotalHours.
                    double y = PowerAt(sekunden);
                    points.Add(new ChartPoint((float) sekunden, (float) y));
                }

                points.Add(new ChartPoint((float) timespan.TotalHours, (float) BasePower()));
                if (curveType)
                {
                    points.Add(new ChartPoint(24, (float) BasePower()));
                }
            }
            else
            {
                // Without a schedule, the curve is a rectangle: base power outside the workplane's
                // XJ.T to XJ.W window and NominalPower inside, with tiny offsets giving vertical
                // edges; for T=8h and W=18h the points are (0,b), (7.99999999,b), (8,n), (18,n),
                // (18.00000001,b), (24,b).
                points.Add(new ChartPoint(0, (float) BasePower()));
                W workplaneNode = A.PP.JM.AM(_roomId);

                points.Add(new ChartPoint((float) workplaneNode.XJ.T.TotalHours - 0.00000001f, (float) BasePower()));
                points.Add(new ChartPoint((float) workplaneNode.XJ.T.TotalHours, (float) NominalPower()));
                points.Add(new ChartPoint((float) (workplaneNode.XJ.W.TotalHours), (float) NominalPower()));
                points.Add(new ChartPoint((float) workplaneNode.XJ.W.TotalHours + 0.00000001f, (float) BasePower()));
                points.Add(new ChartPoint(24, (float) BasePower()));
            }

            return points;
        }

        /// <summary>
        /// Powers the consumption.
        /// </summary>
        /// <param name="period">The period.</param>
        /// <returns></returns>
        public double PowerConsumption(Period period)
        {
            // Lazily runs Calculate so the period getters can be called in any order.
            if (_statistics == null) Calculate();

            switch (period)
            {
                case Period.Day:
                    return _statistics.DayValue;
                case Period.Week:
                    return _statistics.WeekValue;
                case Period.Month:
                    return _statistics.MonthValue;
                case Period.Year:
                    return _statistics.YearValue;
                default:
                    // Returns 0 for any value outside the four periods; the aliases F, P, J and L
                    // share their values and hit the matching cases.
                    return 0;
            }
        }

        /// <summary>
        /// Powers the consumption_ pro_ square meter.
        /// </summary>
        /// <param name="period">The period.</param>
        /// <returns></returns>
        public double PowerConsumptionPerSquareMeter(Period period)
        {
            // Resolves the room again from the luminaire ID rather than using _roomId.
            W workplaneNode = A.PP.JM.AM(A.PP.JM.CM(_luminaireId, NodeType.Room));
            double value = 0;

            if (workplaneNode != null)
                value = PowerConsumption(period) / workplaneNode.HJ.O;

            // A zero area gives Infinity, or NaN when the consumption is also 0, and both are
            // reported as 0.
            if (double.IsNaN(value) || double.IsInfinity(value))
                return 0;
            return value;
        }

        /// <summary>
        /// Primaries the energy.
        /// </summary>
        /// <param name="period">The period.</param>
        /// <returns></returns>
        public double PrimaryEnergy(Period period)
        {
            if (_statistics == null) Calculate();

            switch (period)
            {
                case Period.Day:
                    return _statistics.DayConsumption;
                case Period.Week:
                    return _statistics.WeekConsumption;
                case Period.Month:
                    return _statistics.MonthConsumption;
                case Period.Year:
                    return _statistics.YearConsumption;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Primaries the energy consumption.
        /// </summary>
        /// <param name="period">The period.</param>
        /// <returns></returns>
        public double PrimaryEnergyConsumption(Period period)
        {
            if (_statistics == null) Calculate();

            switch (period)
            {
                case Period.Day:
                    // Scales the integrated power by A.PP.JM.IM.IP.Q; for example a DayValue of
                    // 2.5 with Q 2.6 gives 6.5.
                    return _statistics.DayValue*A.PP.JM.IM.IP.Q;
                case Period.Week:
                    return _statistics.WeekValue*A.PP.JM.IM.IP.Q;
                case Period.Month:
                    return _statistics.MonthValue*A.PP.JM.IM.IP.Q;
                case Period.Year:
                    return _statistics.YearValue*A.PP.JM.IM.IP.Q;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Primaries the energy_ per square meter.
        /// </summary>
        /// <param name="period">The period.</param>
        /// <returns></returns>
        public double PrimaryEnergyConsumptionPerSquareMeter(Period period)
        {
            // Same lookup and division as PowerConsumptionPerSquareMeter, applied to the Q-scaled
            // values.
            W workplaneNode = A.PP.JM.AM(A.PP.JM.CM(_luminaireId, NodeType.Room));
            double value = 0;

            if (workplaneNode != null)
                value = PrimaryEnergyConsumption(period) / workplaneNode.HJ.O;

            // Division by a zero area is reported as 0 instead of Infinity or NaN.
            if (double.IsNaN(value) || double.IsInfinity(value))
                return 0;
            return value;
        }

        /// <summary>
        /// Overall nominal power.
        /// </summary>
        /// <returns></returns>
        public double NominalPower()
        {
            UC roomNode = A.PP.JM.KM(_luminaireId);
            double nominalPower = 0;

            W workplaneNode = A.PP.JM.AM(_roomId);
            if (workplaneNode == null)
            {
                // Returns -1 without dividing by 1000, so callers such as SchedulePower and the
                // rectangle profile can receive this sentinel.
                return -1;
            }

            //Add workplane power
            nominalPower += workplaneNode.DJ;

            if (roomNode != null)
            {
                //add lighting design power
                foreach (PJ progNode in roomNode.LP)
                {
                    // Programs with DP set take their power from OneSourceMaxPower, using the PJ
                    // itself as the scene; the others fall back to the TJ of a direct luminaire or
                    // of each group member.
                    if (progNode.DP)
                    {
                        nominalPower += OneSourceMaxPower(progNode.QP, progNode);
                        continue;
                    }
                    
                    MJ directLuminaire = A.PP.JM.TM(progNode.QP);
                    if (directLuminaire != null)
                    {
                        nominalPower += directLuminaire.TJ;
                        continue;
                    }

                    // An ID that resolves to neither a luminaire nor a group adds nothing.
                    RD directGroup = A.PP.JM.ZM(progNode.QP);
                    if (directGroup != null)
                    {
                        foreach (int luminaireInGroup in directGroup.D)
                        {
                            MJ directLuminaireInGroup = A.PP.JM.TM(luminaireInGroup);
                            if (directLuminaireInGroup != null)
                            {
                                nominalPower +=  directLuminaireInGroup.TJ;
                            }
                        }
                    }
                }

                // Adds the DM of DX luminaires that pass CC.RP.EP for this luminaire ID; PowerAt
                // applies the same filter.
                foreach (int lum in A.PP.JM.DX(_roomId))
                {
                    //Not direct, not illum, not dynamic, no prognode
                    if (CC.RP.EP(_luminaireId, lum))
                    {
                        MJ luminaireNode = A.PP.JM.TM(lum);
                        if (luminaireNode != null)
                        {
                            nominalPower += luminaireNode.DM;
                        }
                    }
                }

            }

            // Sum is in the node units divided by 1000, matching BasePower and PowerAt.
            return nominalPower/1000;
        }

        /// <summary>
        /// Calculates the power of given time point.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <returns></returns>
        public double PowerAt(double x)
        {

            // x is a time of day in hours; with no time-setting node only the workplane's LJ
            // contributes.
            XS timeSettingNode = A.PP.JM.BM(_luminaireId);
            W workplaneNode = A.PP.JM.AM(_roomId);
            double nominalPower = 0;
            bool foundProg;
            bool dynamic = false;

            if (timeSettingNode != null)
            {
                for (int i = 0; i < timeSettingNode.Q.Count; i++)
                {
                    MI progNode = timeSettingNode.Q[i];

                    // scene1 holds the previous scene in the walk below; the early continue for x
                    // before the first scene ensures it is replaced by a real scene before any
                    // interval match uses it.
                    JJ scene1 = new JJ();
                    foundProg = false;

                    if (progNode.S.Count > 0)
                    {
                        //check for area lights (no 24 hour fixture)
                        if (x < progNode.S[0].EP.TotalHours)
                        {
                            // A time before the program's first scene uses a default-constructed
                            // scene, the same level as after the last scene.
                            nominalPower += OneSourceMaxPower(progNode.C, new PJ());
                            continue;
                        }

                        //search in progNodes
                        foreach (JJ scene2 in progNode.S)
                        {

                            // Exact equality works because CreateProfilePoints samples exactly at
                            // each scene's TotalHours.
                            if (scene2.EP.TotalHours == x)
                            {
                                nominalPower += OneSourceMaxPower(progNode.C, scene2);
                                foundProg = true;

                                // Any scene with positive IP marks the result dynamic, which
                                // switches the workplane term from LJ to DJ at the end.
                                if (scene2.IP > 0.0f) dynamic = true;

                                break;
                            }
                                // search interval
                            if (scene2.EP.TotalHours > x)
                            {
                                // Stops without adding power only when scene1 is null.
                                if (scene1 == null) break;

                                if (A.PP.JM.LT(progNode.C))
                                {
                                    double power1 = OneSourceMaxPower(progNode.C, scene1);
                                    double power2 = OneSourceMaxPower(progNode.C, scene2);

                                    double interval1 = x - scene1.EP.TotalHours;
                                    double interval2 = scene2.EP.TotalHours - x;
                                    // Linear interpolation weights each end by the distance to the
                                    // other; with scene1 at 8h giving 100, scene2 at 10h giving
                                    // 200 and x 9.5: (1.5*200 + 0.5*100)/2 = 175.
                                    nominalPower +=
                                        ((interval1*power2) + (interval2*power1))/(interval1 + interval2);
                                }
                                else
                                {
                                    // Without interpolation the level of the earlier scene holds
                                    // until the next scene time.
                                    nominalPower += OneSourceMaxPower(progNode.C, scene1);
                                }
                                // Either end of the interval having positive IP marks the result
                                // dynamic.
                                if (scene1.IP > 0.0f || scene2.IP > 0.0f) dynamic = true;
                                foundProg = true;
                                break;
                            }
                            
                            scene1 = scene2;
                        }
                        // Reached only when x lies after the last scene, since every other case
                        // breaks out of the scene loop.
                        if (!foundProg)
                            //in last interval (auto off)
                            nominalPower += OneSourceMaxPower(progNode.C, new PJ());
                    }
                        //no timesetting progs.Count because all progNodes have infinite light
                    else
                    {
                        // A program without scenes always contributes its default-scene power.
                        nominalPower += OneSourceMaxPower(progNode.C, new PJ());
                    }
                }

                foreach (int lum in A.PP.JM.DX(_roomId))
                {
                    //Not direct, not illum, not dynamic, no progNode
                    if (CC.RP.EP(_luminaireId, lum))
                    {
                        if (A.PP.JM.TM(lum) != null)
                            nominalPower += A.PP.JM.TM(lum).DM;
                    }
                }
            }

            // Dynamic is set if any program matched a scene with positive IP; the workplane then
            // adds DJ instead of LJ.
            if (dynamic) nominalPower += workplaneNode.DJ;
            else
            nominalPower += workplaneNode.LJ;

            // Scales like the other power methods so the curve and BasePower share units.
            return nominalPower/1000;
        }

        /// <summary>
        /// Calculates Schedule power i.e. maxPower at end of period.
        /// </summary>
        /// <returns></returns>
        public double SchedulePower()
        {
            XS timeSettingNode = A.PP.JM.BM(_luminaireId);

            if (timeSettingNode != null)
            {
                if ( ! _noControlSourcesOnly)
                {
                    // Power at the schedule's end time O; the same condition decides between the
                    // schedule-based and rectangle profiles.
                    return PowerAt(timeSettingNode.O.TotalHours);
                }
            }

            // Can return -1 when the workplane is missing.
            return NominalPower();
        }

        /// <summary>
        /// Schedule power per square meter.
        /// </summary>
        /// <returns></returns>
        public double SchedulePowerPerSquareMeter()
        {
            W workplaneNode = A.PP.JM.AM(A.PP.JM.CM(_luminaireId, NodeType.Room));
            double value = 0;

            if (workplaneNode != null)
            {
                // Uses the same area lookup and NaN/Infinity handling as the other
                // per-square-meter methods.
                value = SchedulePower() / workplaneNode.HJ.O;
            }

            if (double.IsInfinity(value) || double.IsNaN(value))
            {
                return 0;
            }
            return value;
        }
        #endregion

        #region private members

        /// <summary>
        /// lampID may be a luminaire or a group ID; groups are summed recursively over their member
        /// IDs, and an ID that is neither yields 0.
        /// </summary>
        private double OneSourceMaxPower(int lampID, PJ sceneNode)
        {
            MJ luminaireNode = A.PP.JM.TM(lampID);
            double nominalPower = 0;

            if (luminaireNode != null)
            {
                double power = 0;
                // Derives a level from the scene per luminaire type; a type not listed leaves
                // power at 0, which falls back to DM.
                switch (luminaireNode.WJ)
                {
                    case LuminaireType.White:
                    case LuminaireType.Colored:
                    case LuminaireType.TunableWhite:
                        power = sceneNode.IP;
                        break;

                    case LuminaireType.VirtualRGB:
                        // Averages the three CP channels and scales by IP; for CP 90, 60, 30 the
                        // average is 60, which is then multiplied by IP.
                        power = sceneNode.CP[0]/3 + sceneNode.CP[1]/3 + sceneNode.CP[2]/3;
                        power *= sceneNode.IP;
                        break;

                    case LuminaireType.RGBW:
                        power = SC.P(luminaireNode, sceneNode);
                        break;
                }

                // A positive level is passed to the luminaire's CM together with lampID; zero or
                // negative levels, including default scenes, fall back to DM.
                if (power > 0)
                {
                    nominalPower = luminaireNode.CM(lampID, power);
                }
                else
                {
                    nominalPower = luminaireNode.DM;
                }
            }
            else //luminaire is group
            {
                RD groupNode = A.PP.JM.ZM(lampID);
                if (groupNode != null)
                {
                    // add up group
                    foreach (int luminaire in groupNode.D)
                    {
                        // Nested groups are handled by the same recursion, summing each member's
                        // power for the same scene.
                        nominalPower += OneSourceMaxPower(luminaire, sceneNode);
                    }
                }
            }

            return nominalPower;
        }

        /// <summary>
        /// Maxs the float value.
        /// </summary>
        /// <returns></returns>
        private float MaxLightValue()
        {
            // Starts at 0, so an empty list or one with only negative W values returns 0.
            float value = 0;

            foreach (QC progNode in A.PP.JM.IM.RP.J)
            {
                value = Math.Max(value, progNode.W);
            }
            return value;
        }

        //Berechnung der http://de.wikipedia.org/wiki/Trapezregel
        /// <summary>
        /// Calculates the working hour
        /// </summary>
        /// <param name="timespan1">The timespan1.</param>
        /// <param name="timespan2">The timespan2.</param>
        /// <param name="today">The today.</param>
        /// <returns></returns>
        private double CalculateWorkingHours(TimeSpan timespan1, TimeSpan timespan2, CM today)
        {
            // An empty or reversed interval has no area.
            if (timespan1 >= timespan2) return 0;
            XS timesettingNode = A.PP.JM.BM(_luminaireId);
            W workplaneNode = A.PP.JM.AM(_roomId);
            double summe = 0;

            // On a day whose flag is not in the workplane's XJ.S, only base power counts, in the
            // else branch below.
            if ((workplaneNode.XJ.S & today) != 0)
            {
                List<ChartPoint> points;
                if (timesettingNode != null && ! _noControlSourcesOnly)
                {
                    // Profile points are in ascending x order, so trimming keeps the inner part of
                    // the curve in order.
                    points = new List<ChartPoint>(CreateProfilePoints(false, false)); //Zeitlich sortiert ;)

                    for (int i = 0; i < points.Count; i++)
                    {
                        ChartPoint point = points[i];

                        // Drops points on or outside the interval bounds; the index steps back
                        // after each removal so the next point, shifted into this slot, is still
                        // checked.
                        if (point.X <= timespan1.TotalHours)
                        {
                            points.Remove(point);
                            i--;
                        }
                        else if (point.X >= timespan2.TotalHours)
                        {
                            points.Remove(point);
                            i--;
                        }
                    }

                    // Exact boundary values from PowerAt are added at both ends, so the area
                    // covers precisely timespan1 to timespan2 even when the curve has no point
                    // there.
                    points.Insert(0, new ChartPoint((float) timespan1.TotalHours, (float) PowerAt(timespan1.TotalHours)));
                    points.Add(new ChartPoint((float) timespan2.TotalHours, (float) PowerAt(timespan2.TotalHours)));
                }
                else
                {
                    points = new List<ChartPoint>();

                    // In this branch SchedulePower always returns NominalPower, because it uses
                    // PowerAt only under the opposite condition.
                    TimeSpan timeSpanFrom = workplaneNode.XJ.T;
                    TimeSpan timeSpanTo = workplaneNode.XJ.W;

                    //Über nacht Einsatz außerhalb beider timespans? erstmal nicht berücksichtigt, weil selten
                    if (timeSpanTo <= timespan1)
                    {
                        // The on-window ends before the interval starts, so the whole interval is
                        // at base power.
                        points.Add(new ChartPoint((float) timespan1.TotalHours, (float) BasePower()));
                        points.Add(new ChartPoint((float) timespan2.TotalHours, (float) BasePower()));
                    }
                    else if (timeSpanTo <= timespan2 && timeSpanTo >= timespan1 && timeSpanFrom <= timespan1) //source on later in day
                    {
                        // The window covers the start and ends inside: full power until
                        // timeSpanTo, then a vertical drop to base; the repeated x gives that step
                        // zero width.
                        points.Add(new ChartPoint((float) timespan1.TotalHours, (float) SchedulePower()));
                        points.Add(new ChartPoint((float) timeSpanTo.TotalHours, (float) SchedulePower()));
                        points.Add(new ChartPoint((float) timeSpanTo.TotalHours, (float) BasePower()));
                        points.Add(new ChartPoint((float) timespan2.TotalHours, (float) BasePower()));
                    }
                    else if (timeSpanFrom <= timespan1 && timeSpanTo >= timespan2)
                    {
                        // The window covers the whole interval, so the full power holds
                        // throughout.
                        points.Add(new ChartPoint((float) timespan1.TotalHours, (float) SchedulePower()));
                        points.Add(new ChartPoint((float) timespan2.TotalHours, (float) SchedulePower()));
                    }
                    else if (timeSpanFrom >= timespan1 && timeSpanTo <= timespan2)
                    {
                        // The window lies inside the interval: base, a step up at timeSpanFrom, a
                        // step down at timeSpanTo, then base.
                        points.Add(new ChartPoint((float) timespan1.TotalHours, (float) BasePower()));
                        points.Add(new ChartPoint((float) timeSpanFrom.TotalHours, (float) BasePower()));
                        points.Add(new ChartPoint((float) timeSpanFrom.TotalHours, (float) SchedulePower()));
                        points.Add(new ChartPoint((float) timeSpanTo.TotalHours, (float) SchedulePower()));
                        points.Add(new ChartPoint((float) timeSpanTo.TotalHours, (float) BasePower()));
                        points.Add(new ChartPoint((float) timespan2.TotalHours, (float) BasePower()));
                    }
                    else if (timeSpanFrom >= timespan1 && timeSpanTo >= timespan2)
                    {
                        // The window starts inside the interval and runs past its end; if it
                        // starts only after timespan2, the interval stays at base.
                        if (timeSpanFrom <= timespan2)
                        {
                            points.Add(new ChartPoint((float) timespan1.TotalHours, (float) BasePower()));
                            points.Add(new ChartPoint((float) timeSpanFrom.TotalHours, (float) BasePower()));
                            points.Add(new ChartPoint((float) timeSpanFrom.TotalHours, (float) SchedulePower()));
                            points.Add(new ChartPoint((float) timespan2.TotalHours, (float) SchedulePower()));
                        }
                        else
                        {
                            points.Add(new ChartPoint((float) timespan1.TotalHours, (float) BasePower()));
                            points.Add(new ChartPoint((float) timespan2.TotalHours, (float) BasePower()));
                        }
                    }
                }

                //Trapezregel

                for (int i = 0; i < points.Count - 1; i++)
                {
                    double x1 = points[i].X;
                    double x2 = points[i + 1].X;
                    double y1 = points[i].Y;
                    double y2 = points[i + 1].Y;
                    double h = x2 - x1;

                    // Trapezoid rule; points (8, 2) and (10, 4) give (2 + 4) * 2 / 2 = 6, and
                    // equal x values add zero.
                    summe += (y1 + y2) * h / 2;
                }
            }
            else
            {
                // Example: 8 hours at a base power of 0.05 gives 0.4.
                summe = (timespan2.TotalHours - timespan1.TotalHours) * BasePower();
            }
            // Rounds to four places, half away from zero, like the consumption terms in Calculate.
            return Math.Round(summe, 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Sorts the time list. With complements
        ///                                              CM.All
        /// </summary>
        /// <param name="lightOntList">The light ont list.</param>
        /// <param name="currentDayOfTheWeek">The current day of the week.</param>
        public void CompleteTimeList(List<QC> lightOntList, CM currentDayOfTheWeek)
        {
            // An empty list becomes one padding interval from 0:00 to 24:00 carrying
            // A.PP.JM.IM.RP.L.
            if (lightOntList.Count > 0)
            {
                lightOntList.Sort();

                // Pads the start of the day with RP.L when the first interval starts after
                // midnight.
                if (lightOntList[0].H > TimeSpan.Zero)
                {
                    lightOntList.Insert(0, new QC(A.PP.JM.IM.RP.L, currentDayOfTheWeek, TimeSpan.Zero, lightOntList[0].H, -1));
                }

                // Pads the end of the day up to OneDay when the last interval stops earlier.
                if (lightOntList[lightOntList.Count - 1].O < OneDay)
                {
                    lightOntList.Add(new QC(A.PP.JM.IM.RP.L, currentDayOfTheWeek, lightOntList[lightOntList.Count - 1].O, OneDay, -1));
                }

                // Gap fillers are appended at the end rather than inserted, so the list is not in
                // time order afterwards; Calculate only sums the entries, so order does not matter
                // there.
                for (int i = 0; i < lightOntList.Count - 1; i++)
                {
                    if (lightOntList[i].O < lightOntList[i + 1].H)
                    {
                        lightOntList.Add(new QC(A.PP.JM.IM.RP.L, currentDayOfTheWeek, lightOntList[i].O, lightOntList[i + 1].H, -1));
                    }
                }
            }
            else
            {
                lightOntList.Add(new QC(A.PP.JM.IM.RP.L, currentDayOfTheWeek, TimeSpan.Zero, OneDay, -1));
            }
        }

        /// <summary>
        /// Returns relevant TimeSpans for one day
        /// </summary>
        /// <param name="lightOntList">The light ont list.</param>
        /// <param name="currentDayOfTheWeek">The current day of the week.</param>
        /// <returns></returns>
        public List<QC> GetDayTimeSpans(List<QC> lightOntList, CM currentDayOfTheWeek)
        {
            List<QC> times = new List<QC>();

            foreach (QC programm in lightOntList)
            {
                //add regular sets
                if ((programm.Q & currentDayOfTheWeek) != 0)
                {
                    // A program whose start is not before its end runs from its start to 24:00 on
                    // this day; the part after midnight is handled by the check below for the
                    // following day.
                    if (programm.H < programm.O) times.Add(new QC(programm.W, currentDayOfTheWeek, programm.H, programm.O, -1));
                    else times.Add(new QC(programm.W, currentDayOfTheWeek, programm.H, OneDay, -1));

                }

                //fügt vom Vortag abgehende roomNode, die noch bis zum aktuellen Tage brennen
                if ((SM.J(currentDayOfTheWeek) & programm.Q) != 0)
                {
                    // Only a strict wrap (H > O) adds the part from 0:00 to O; a program with H
                    // equal to O gets no such part.
                    if (programm.H > programm.O)
                    {
                        times.Add(new QC(programm.W, currentDayOfTheWeek, TimeSpan.Zero, programm.O, -1,programm.H - TimeSpan.FromDays(1)));
                    }
                }
            }

            // Sortieren, um aufeinanderfolgende Timespanne zu erzeugen, die den gesamten Tag abdecken

            times.Sort();

            //einzelne timespans erzeugen
            List<TimeSpan> tempDates = new List<TimeSpan>();
            // All start and end times become boundaries; sorting and removing adjacent duplicates
            // leaves each distinct time once.
            foreach (QC value in times)
            {
                tempDates.Add(value.H);
                tempDates.Add(value.O);
            }

            tempDates.Sort();

            // After a removal the index steps back so that a run of three or more equal times
            // collapses to one.
            for (int i = 0; i < tempDates.Count - 1; i++)
            {
                if (tempDates[i] == tempDates[i + 1])
                {
                    tempDates.RemoveAt(i + 1);
                    i--;
                }
            }

            //Liste besteht nach letztem Bereinigen aus aufeinanderfolgenden intervallen
            List<QC> resultList = new List<QC>();

            // Each pair of neighbouring boundaries forms one interval; with programs 8–12 and
            // 10–14 the intervals are 8–10, 10–12 and 12–14, so the result has one fewer entry
            // than boundaries and is empty for empty input.
            for (int i = 0; i < tempDates.Count - 1; i++)
            {
                resultList.Add(GetOverlappingTimeSpan(times, tempDates[i], tempDates[i + 1]));
            }

            return resultList;
        }

        /// <summary>
        /// Gets the overlapping timespan.
        /// </summary>
        /// <param name="allTimes">All times.</param>
        /// <param name="timespanfrom">The timespanfrom.</param>
        /// <param name="timespantill">The timespantill.</param>
        /// <returns></returns>
        public QC GetOverlappingTimeSpan(List<QC> allTimes, TimeSpan timespanfrom, TimeSpan timespantill)
        {
            List<QC> times = new List<QC>();

            foreach (QC tp in allTimes)
            {
                //eingrenzen auf relevante times
                if (tp.H <= timespanfrom)
                {
                    if (tp.O >= timespantill)
                    {
                        times.Add(tp);
                    }
                }
            }
            times.Sort();

            // Fallback for an interval inside a gap between programs, such as 10–12 between 8–10
            // and 12–14: it gets A.PP.JM.IM.RP.L and CM.All.
            QC t = new QC(A.PP.JM.IM.RP.L, CM.All, timespanfrom, timespantill, -1);

            if (times.Count > 0)
            {
                // When several programs cover the interval, the last one after sorting supplies W
                // and Q.
                t = times[times.Count - 1];
            }
            // Returns a new QC with the chosen W and Q but the requested bounds, so the stored
            // programs are not changed.
            return new QC(t.W, t.Q, timespanfrom, timespantill, -1);
        }
        #endregion

        #region Helpclasses

        /// <summary>
        /// Class for double 
        /// </summary>
        private sealed class DayValues
        {
            /// <summary>
            /// Per-day integrated power area, summed over the day's intervals in Calculate.
            /// </summary>
            private double _value;

            /// <summary>
            /// Per-day sum of each interval's area times its light value.
            /// </summary>
            private double _consumption;

            public double Value
            {
                get { return _value; }
                set { _value = value; }
            }

            public double Consumption
            {
                get { return _consumption; }
                set { _consumption = value; }
            }
        }

        #endregion

        #region Helpclasses

        /// <summary>
        /// Holds the per-weekday sums from Calculate and derives the period totals from them, the
        /// working-day flags and the idle day value.
        /// </summary>
        private sealed class Statistics
        {
            private double _idleDayValue;
            private double _factor;
            private int _workingDayCount;
            private CM _workingDays;

            /// <summary>
            /// Keyed by the single-day flags; the constructor fills all seven so Calculate and the
            /// sums can index any weekday.
            /// </summary>
            private Dictionary<CM, DayValues> _days = new Dictionary<CM, DayValues>();

            public Statistics()
            {
                Days.Add(CM.Monday, new DayValues());
                Days.Add(CM.Tuesday, new DayValues());
                Days.Add(CM.Wednesday, new DayValues());
                Days.Add(CM.Thursday, new DayValues());
                Days.Add(CM.Friday, new DayValues());
                Days.Add(CM.Saturday, new DayValues());
                Days.Add(CM.Sunday, new DayValues());
            }

            public Dictionary<CM, DayValues> Days
            {
                get { return _days; }
            }

            public double IdleDayValue
            {
                get { return _idleDayValue; }
                set { _idleDayValue = value; }
            }

            public double DayValue
            {
                get
                {
                    // With no working days, Monday's value is used; otherwise the loop finds the
                    // lowest set flag, e.g. a set whose lowest bit is 4 gives Math.Pow(2, 2) and
                    // that day's value.
                    if (_workingDays == 0) return Days[CM.Monday].Value;
                    int days = (int)_workingDays;
                    int shiftCount = 0;
                    while (days%2 == 0)
                    {
                        days = days/2;
                        shiftCount++;
                    }
                    return Days[(CM)(Math.Pow(2, shiftCount))].Value;
                }
            }

            /// <summary>
            /// Sums all seven days, working or not.
            /// </summary>
            public double WeekValue
            {
                get
                {
                    double result = 0;
                    for (CM cm = CM.Monday; cm <= CM.Sunday; cm = (CM)((int)cm * 2))
                    {
                        result += _days[cm].Value;
                    }
                    return result;
                }
            }

            public double IdleWeekValue
            {
                // Idle value times the number of non-working days; 5 working days give 2 idle
                // days.
                get { return _idleDayValue*(7 - _workingDayCount); }
            }

            public double MonthValue
            {
                // A twelfth of YearValue, so months are equal.
                get { return ((YearValue / 12)); }
            }

            public double IdleYearValue
            {
                // Assumes 52 weeks; 5 working days give 104 idle days.
                get { return _idleDayValue * (52 * (7 - _workingDayCount)); }
            }

            public double YearValue
            {
                get
                {
                    // With 5 working days: DayValue * (365 - 104) + IdleDayValue * 104, i.e. 261
                    // working days at the representative DayValue.
                    return DayValue * ((365 - 52 * (7 - _workingDayCount))) + _idleDayValue * (52 * (7 - _workingDayCount));
                }
            }

            public double Factor
            {
                get { return _factor; }
                set { _factor = value; }
            }

            public double DayConsumption
            {
                // Monday's consumption stands for a day, whether or not Monday is a working day.
                get { return _days[CM.Monday].Consumption; }
            }

            public double SaturdayConsumption
            {
                get { return _days[CM.Saturday].Consumption; }
            }

            public double WeekConsumption
            {
                get
                {
                    double result = 0;
                    for (CM cm = CM.Monday; cm <= CM.Sunday; cm = (CM)((int)cm * 2))
                    {
                        result += _days[cm].Consumption;
                    }
                    return result;
                }
            }

            public double MonthConsumption
            {
                get { return (YearConsumption / 12); }
            }

            public double YearConsumption
            {
                // Uses WeeksPerYear (365 / 7, about 52.14) rather than the 52 weeks used by
                // YearValue.
                get { return WeekConsumption * EnergyStatus.WeeksPerYear; }
            }

            public CM WorkingDays
            {
                get { return _workingDays; }
                // The setter recounts the flags each time, so _workingDayCount stays in step with
                // _workingDays.
                set
                {
                    _workingDays = value;
                    CountWorkingDays();
                }
            }

            /// <summary>
            /// Counts each set day flag; Monday to Friday gives 5, and flags other than the seven
            /// days are ignored.
            /// </summary>
            private void CountWorkingDays()
            {
                _workingDayCount = 0;

                if ((_workingDays & CM.Monday) > 0)
                {
                    _workingDayCount++;
                }
                if ((_workingDays & CM.Tuesday) > 0)
                {
                    _workingDayCount++;
                }
                if ((_workingDays & CM.Wednesday) > 0)
                {
                    _workingDayCount++;
                }
                if ((_workingDays & CM.Thursday) > 0)
                {
                    _workingDayCount++;
                }
                if ((_workingDays & CM.Friday) > 0)
                {
                    _workingDayCount++;
                }
                if ((_workingDays & CM.Saturday) > 0)
                {
                    _workingDayCount++;
                }
                if ((_workingDays & CM.Sunday) > 0)
                {
                    _workingDayCount++;
                }
            }
        }
        #endregion

        /// <summary>
        /// Time period of a consumption value.
        /// </summary>
        public enum ZS
        {
            /// <summary>
            /// One day
            /// </summary>
            Day,
            /// <summary>
            /// One week
            /// </summary>
            Week,
            /// <summary>
            /// One month
            /// </summary>
            Month,
            /// <summary>
            /// One year
            /// </summary>
            Year,
            /// <summary>
            /// These aliases share the values of Day, Week, Month and Year, so each behaves exactly
            /// like its named period in the switches above.
            /// </summary>
            F = Day,
            P = Week,
            J = Month,
            L = Year
        }
    }
}
