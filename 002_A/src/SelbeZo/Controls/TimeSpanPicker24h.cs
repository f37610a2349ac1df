/*
 * A masked edit box, built on the UltraMaskedEdit control, that edits a duration between MP and XP
 * (zero to one full day by default) as hours and minutes, or also seconds when precision is KI.P.
 * The box text and the TimeSpan in current are kept in step. OnEnter saves the parts shown.
 * OnValueChanged and the Up and Down keys turn typed text or steps into PP. OnLeave fills blank
 * parts from the saved ones, clamps to the range and rewrites the text. A full day is shown as
 * hour 24 rather than as TimeSpan text. The region at the end adds alias properties over PP, MP,
 * XP, LP, N and JP.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;
using System.Resources;
using System.ComponentModel;

namespace SelbeZo.Controls
{
    internal sealed class TimeSpanPicker24h : UltraMaskedEdit
    {
        /// <summary>
        /// Precision: F reads and shows hours and minutes only, and P adds seconds. LP chooses it
        /// and swaps the mask to match.
        /// </summary>
        public enum KI
        {
            F,
            P
        }

        /// <summary>
        /// The parts of the value as they stood on entering the box. OnValueChanged and OnLeave
        /// fall back to them for any part left blank.
        /// </summary>
        private int enteredHour;
        private int enteredMinute;
        private int enteredSecond;
        /// <summary>
        /// Step sizes for the Up and Down keys; the caret position picks which one is used.
        /// </summary>
        private TimeSpan oneSecond = new TimeSpan(0, 0, 1);
        private TimeSpan oneMinute = new TimeSpan(0, 1, 0);
        private TimeSpan oneHour = new TimeSpan(1, 0, 0);
        /// <summary>
        /// Bounds start at zero and one day. MP and XP overwrite them and also push them to the
        /// base control's MinValue and MaxValue.
        /// </summary>
        private TimeSpan minimum = new TimeSpan();
        /// <summary>
        /// The last accepted time. PP reads it back clamped into minimum..maximum, so it may
        /// briefly lie outside the range.
        /// </summary>
        private TimeSpan current;
        private TimeSpan maximum = TimeSpan.FromDays(1);
        private KI precision;

        /// <summary>
        /// Starts at precision F with the same mask that UpdateInputMask picks for F.
        /// </summary>
        public TimeSpanPicker24h()
        {
            this.precision = KI.F;
            this.MaskText = A.CA.P(12688);
        }

        protected override void OnEnter(EventArgs e)
        {
            string[] sVal;
            // Value's text is split on ':' into hour, minute and second parts.
            sVal = this.Value.ToString().Split(':');
            if (!this.Value.ToString().Equals(string.Empty))
            {
                // The hour is parsed as a number with a comma or a point as the decimal mark, then
                // rounded by Convert.ToInt32, where 2.5 gives 2. Hour 24 is the full-day form, so
                // minute and second are forced to zero whatever the text holds.
                if (Convert.ToInt32(double.Parse(sVal[0].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture)) == 24)
                {
                    this.enteredHour = 24;
                    this.enteredMinute = 0;
                    this.enteredSecond = 0;
                }
                else
                {
                    this.enteredHour = string.IsNullOrEmpty(sVal[0]) ? 0 : Convert.ToInt32(double.Parse(sVal[0].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
                    if (sVal.Length > 1)
                    {
                        this.enteredMinute = string.IsNullOrEmpty(sVal[1]) ? 0 : int.Parse(sVal[1]);
                        this.enteredSecond = 0;
                    }
                    // Seconds are kept only at precision P. At F a third part is ignored and the
                    // saved second is zero.
                    if (sVal.Length > 2 && this.LP == KI.P)
                    {
                        this.enteredSecond = string.IsNullOrEmpty(sVal[2]) ? 0 : int.Parse(sVal[2]);
                    }
                    else
                    {
                        this.enteredSecond = 0;
                    }
                }
            }

            base.OnEnter(e);
        }

        /// <summary>
        /// Private names for the base control's prompt character, input mask and edit type.
        /// OnCreateControl and UpdateInputMask set these.
        /// </summary>
        private char MaskPromptChar
        {
            get
            {
                return base.PromptChar;
            }
            set
            {
                base.PromptChar = value;
            }
        }

        private string MaskText
        {
            get
            {
                return base.InputMask;
            }
            set
            {
                base.InputMask = value;
            }
        }

        private EditAsType EditAsMode
        {
            get
            {
                return base.EditAs;
            }
            set
            {
                base.EditAs = value;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.enteredHour = 0;
            this.enteredMinute = 0;
            this.enteredSecond = 0;
            // Value then holds text, the form that every Split(':') in this class reads back.
            this.EditAsMode = EditAsType.String;
            this.MaskPromptChar = ' ';
            // PP clamps current, which is still zero here, into the range. A minimum above zero
            // therefore shows as the opening time.
            this.Value = this.PP.ToString();
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // An empty box that allows null is left as it is: nothing is parsed, stored or raised.
            if (this.JP)
            {
                if (this.N)
                {
                    return;
                }
            }

            string[] sVal;
            // Parsing reads Text, not Value. A blank hour or minute falls back to the part saved
            // on entering.
            sVal = this.Text.Split(':');
            int iHour = string.IsNullOrEmpty(sVal[0]) ? this.enteredHour : Convert.ToInt32(double.Parse(sVal[0].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
            int iMinute = string.IsNullOrEmpty(sVal[1]) ? this.enteredMinute : int.Parse(sVal[1]);
            int iSecond = 0;
            // Seconds are read only at precision P. A missing or blank second takes the saved one.
            if (this.LP == KI.P)
            {
                iSecond = sVal.Length > 2 ? (string.IsNullOrEmpty(sVal[2]) ? this.enteredSecond : int.Parse(sVal[2])) : this.enteredSecond;
            }

            // An hour above 24 rewrites Text from the typed minute and second, and the hour is
            // then taken as 23.
            if (iHour > 24)
            {
                System.Text.StringBuilder sbHour = new StringBuilder(A.CA.P(131168));
                sbHour.Append(String.Format(A.CA.P(131175), iMinute.ToString())).Append(A.CA.P(46696)).Append(String.Format(A.CA.P(131175), iSecond.ToString()));
                this.Text = sbHour.ToString();
                iHour = 23;
            }
            // At most one of minute and second is corrected per change. A minute above 59 is
            // rewritten and taken as 59, and the second is checked only when the minute was in
            // range.
            if (iMinute > 59)
            {
                System.Text.StringBuilder sbMinute = new StringBuilder(String.Format(A.CA.P(131175), iHour.ToString())).Append(A.CA.P(131188)).Append(String.Format(A.CA.P(131175), iSecond.ToString()));
                this.Text = sbMinute.ToString();
                iMinute = 59;
            }
            else if (iSecond > 59)
            {
                System.Text.StringBuilder sbSecond = new StringBuilder(String.Format(A.CA.P(131175), iHour.ToString())).Append(A.CA.P(46696)).Append(String.Format(A.CA.P(131175), iMinute.ToString())).Append(A.CA.P(131197));
                this.Text = sbSecond.ToString();
                iSecond = 59;
            }

            // Below the minimum, or with a blank hour or minute, nothing is stored and the base
            // event is not raised. Example: minimum 8:30 and typed 8:15 give floor 8, which is not
            // below 8, then 8*60+15 = 495 < 510, so the method returns.
            if (string.IsNullOrEmpty(sVal[0]) || iHour < Math.Floor(this.minimum.TotalHours))
            {
                return;
            }
            if (string.IsNullOrEmpty(sVal[1]) || iHour * 60 + iMinute < this.minimum.TotalMinutes)
            {
                return;
            }

            // The total in seconds is compared only when the text has a third part.
            if (sVal.Length > 2)
            {
                if (string.IsNullOrEmpty(sVal[2]) || iHour * 3600 + iMinute * 60 + iSecond < this.minimum.TotalSeconds)
                {
                    return;
                }
            }

            TimeSpan tempvalue = new TimeSpan();
            // A Value that parses as a TimeSpan is stored as it is. Otherwise hour 24 with minute
            // 0 is stored as one full day.
            if (TimeSpan.TryParse(this.Value.ToString(), out tempvalue))
            {
                this.PP = TimeSpan.Parse(this.Value.ToString());
            }
            else if (iHour == 24 && iMinute == 0)
            {
                this.PP = TimeSpan.FromDays(1);
            }
            else
            {
                if (sVal.Length == 2)
                {
                    if (string.IsNullOrEmpty(sVal[0]) || string.IsNullOrEmpty(sVal[1]))
                    {
                        if (iHour > 24 || iMinute > 60)
                        {
                            this.PP = this.current;
                            System.Media.SystemSounds.Beep.Play();
                        }
                    }
                }
                else if (sVal.Length > 2)
                {
                    // With three filled parts, the parsed hour, minute and second form the stored
                    // time directly.
                    if (!string.IsNullOrEmpty(sVal[0]) && !string.IsNullOrEmpty(sVal[1]) && !string.IsNullOrEmpty(sVal[2]))
                    {
                        if (iHour <= 24 && iMinute <= 60 && iSecond <= 60)
                        {
                            this.PP = new TimeSpan(iHour, iMinute, iSecond);
                        }
                    }
                }
                else
                {
                    this.PP = this.current;
                    System.Media.SystemSounds.Beep.Play();
                }
            }
            // Reached only when no early return was taken, so rejected input never raises the base
            // event.
            base.OnValueChanged(e);
        }

        /// <summary>
        /// Passes through to the base control's Nullable. JP, OnValueChanged and NullableTime rely
        /// on it to leave the box empty.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        public bool N
        {
            get
            {
                return base.Nullable;
            }
            set
            {
                base.Nullable = value;
            }
        }

        /// <summary>
        /// Stores the current text as PP. A parseable Value is stored directly, hour 24 with minute
        /// 0 becomes XP, and anything else restores the last time with a beep. Here a blank hour or
        /// minute counts as zero, not as the saved part.
        /// </summary>
        private void ValidateText(object sender, EventArgs e)
        {
            string[] sVal;
            sVal = this.Text.Split(':');
            int iHour = string.IsNullOrEmpty(sVal[0]) ? 0 : Convert.ToInt32(double.Parse(sVal[0].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
            int iMinute = string.IsNullOrEmpty(sVal[1]) ? 0 : int.Parse(sVal[1]);

            TimeSpan tempvalue = new TimeSpan();
            if (TimeSpan.TryParse(this.Value.ToString(), out tempvalue))
            {
                this.PP = TimeSpan.Parse(this.Value.ToString());
            }
            else if (iHour == 24 && iMinute == 0)
            {
                this.PP = this.XP;
            }
            else
            {
                this.PP = this.current;
                System.Media.SystemSounds.Beep.Play();
            }
        }

        /// <summary>
        /// The raw base Value, without the clamp that PP applies. NullableTime sets it to null to
        /// empty the box.
        /// </summary>
        [Browsable(true)]
        public object FP
        {
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }

        [DefaultValue("00:00")]
        [Browsable(true)]
        public TimeSpan PP
        {
            get
            {
                // Clamps current into minimum..maximum. Example: current 25 h with maximum one day
                // gives 24 h, and current 1 h with minimum 2 h gives 2 h.
                return TimeSpan.FromTicks(Math.Max(Math.Min(maximum.Ticks, current.Ticks), minimum.Ticks));
            }
            set
            {
                // Goes on when the value differs from current or the base Value is not that same
                // TimeSpan, so a text Value is refreshed even when current already matches.
                if (current != value || ((base.Value is TimeSpan) && ((TimeSpan)this.Value != value) || !(base.Value is TimeSpan)))
                {
                    TimeSpan v = TimeSpan.FromTicks(Math.Max(Math.Min(maximum.Ticks, value.Ticks), minimum.Ticks));
                    v = value;
                    // Nothing is written when the base Value already holds a TimeSpan with exactly
                    // these ticks.
                    if (this.FP is TimeSpan && ((TimeSpan)this.FP).Ticks == v.Ticks)
                        return;

                    current = v;

                    // One full day is written as FullDayText for the current precision, because
                    // its TimeSpan text would read as one day. Other times are written only while
                    // the control is enabled, so a disabled box keeps its old text even though
                    // current changes.
                    if (current == TimeSpan.FromDays(1))
                        if (this.precision == KI.F)
                            base.Value = FullDayText(KI.F);
                        else
                            base.Value = FullDayText(KI.P);
                    else if (base.Enabled)
                        this.Value = current.ToString();
                }
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            string[] sVal;
            // Reads Value, not Text. A box that is not empty is rebuilt from its parts below.
            sVal = this.Value.ToString().Split(':');
            if (!JP)
            {
                int iHour = string.IsNullOrEmpty(sVal[0]) ? enteredHour : Convert.ToInt32(double.Parse(sVal[0].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
                int iMinute = sVal.Length > 1 ? (string.IsNullOrEmpty(sVal[1]) ? this.enteredMinute : int.Parse(sVal[1])) : this.enteredMinute;
                int iSecond = 0;
                if (precision == KI.P)
                {
                    iSecond = sVal.Length > 2 ? (string.IsNullOrEmpty(sVal[2]) ? this.enteredSecond : int.Parse(sVal[2])) : this.enteredSecond;
                }

                // Blank or missing parts take the values saved on entering. At precision F the
                // second does not enter the sum.
                if (string.IsNullOrEmpty(sVal[0]))
                {
                    iHour = this.enteredHour;
                }
                if (sVal.Length < 2 || string.IsNullOrEmpty(sVal[1]))
                {
                    iMinute = this.enteredMinute;
                }
                if (sVal.Length < 3 || string.IsNullOrEmpty(sVal[2]))
                {
                    iSecond = this.enteredSecond;
                }

                // The parts are summed as hours, so out-of-range parts carry over. Example: 1 hour
                // and 90 minutes give 1 + 1.5 = 2.5 h, that is 2:30.
                this.current = TimeSpan.FromHours(iHour + iMinute / 60d + (precision == KI.P ? iSecond / 3600d : 0d));

                // The sum is clamped to MP..XP before it is shown.
                if (this.current < this.minimum)
                {
                    this.current = this.minimum;
                }
                if (this.current > this.maximum)
                {
                    this.current = this.maximum;
                }
            }

            // A day or more shows as hour 24 with seconds, whatever the precision. Shorter times
            // show as TimeSpan text.
            if (this.current >= TimeSpan.FromDays(1))
            {
                Text = FullDayText(KI.P);
            }
            else
            {
                Text = this.current.ToString();
            }

            // The base leave handling runs only while the control is enabled.
            if (base.Enabled)
            {
                base.OnLeave(e);
            }

        }

        /// <summary>
        /// True when the base Value is null or its text is empty. Every empty-box check in this
        /// class goes through here.
        /// </summary>
        public bool JP
        {
            get
            {
                return base.Value != null ? string.IsNullOrEmpty(this.Value.ToString()) : true;
            }
        }

        /// <summary>
        /// Also sets the base MinValue. Changing it does not rewrite current, but the next PP read
        /// returns the clamped value.
        /// </summary>
        [Browsable(true)]
        [DefaultValue("00:00:00")]
        public TimeSpan MP
        {
            get
            {
                return this.minimum;
            }
            set
            {
                this.minimum = value;
                base.MinValue = value;
            }
        }

        /// <summary>
        /// Also sets the base MaxValue. The same note as for MP applies: current is clamped only
        /// when read through PP.
        /// </summary>
        [DefaultValue("1:00:00")]
        [Browsable(true)]
        public TimeSpan XP
        {
            get
            {
                return this.maximum;
            }
            set
            {
                this.maximum = value;
                base.MaxValue = value;
            }
        }

        /// <summary>
        /// Changing precision swaps the input mask at once. The stored time keeps any seconds it
        /// had.
        /// </summary>
        [Browsable(true)]
        [DefaultValue("Minutes")]
        public KI LP
        {
            get
            {
                return precision;
            }
            set
            {
                precision = value;
                this.UpdateInputMask();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                // The caret index picks the field: 6 or later steps seconds, 3 to 5 steps minutes,
                // and below 3 steps hours. Up stops at XP. Example: with XP one day and the time
                // 23:30, an hour step gives one day, since 23:30 is above 24:00 minus 1 hour.
                if (base.SelectionStart >= 6)
                {
                    this.PP = this.current < XP ? (PP + oneSecond) : (XP);
                }
                else if (base.SelectionStart >= 3)
                {
                    this.PP = this.current <= XP - oneMinute ? (PP + oneMinute) : (XP);
                }
                else
                {
                    this.PP = this.current <= XP - oneHour ? (PP + oneHour) : (XP);
                }
                // Marking the key handled keeps the base control from acting on Up itself.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (base.SelectionStart >= 6)
                {
                    // Down stops at MP in the same way, checked against the clamped PP.
                    this.PP = PP > MP ? (PP - oneSecond) : (MP);
                }
                else if (base.SelectionStart >= 3)
                {
                    this.PP = this.PP >= this.MP + oneMinute ? (PP - oneMinute) : (MP);
                }
                else
                {
                    this.PP = this.PP >= this.MP + oneHour ? (PP - oneHour) : (MP);
                }
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Picks one mask for F and another for P. The F mask is the one the constructor sets.
        /// </summary>
        private void UpdateInputMask()
        {
            if (this.precision == KI.F)
                this.MaskText = A.CA.P(12688);
            else
                this.MaskText = A.CA.P(47976);
        }

        /// <summary>
        /// Maps top-row and keypad digit keys to 0 through 9. Any other key gives -1.
        /// </summary>
        private int GetDigit(Keys key)
        {
            switch (key)
            {
            case Keys.D0:
            case Keys.NumPad0:
                return 0;
            case Keys.D1:
            case Keys.NumPad1:
                return 1;
            case Keys.D2:
            case Keys.NumPad2:
                return 2;
            case Keys.D3:
            case Keys.NumPad3:
                return 3;
            case Keys.D4:
            case Keys.NumPad4:
                return 4;
            case Keys.D5:
            case Keys.NumPad5:
                return 5;
            case Keys.D6:
            case Keys.NumPad6:
                return 6;
            case Keys.D7:
            case Keys.NumPad7:
                return 7;
            case Keys.D8:
            case Keys.NumPad8:
                return 8;
            case Keys.D9:
            case Keys.NumPad9:
                return 9;
            default:
                return -1;
            }
        }

        public void SP()
        {
        }

        #region Names the panels use

        /// <summary>
        /// Plain storage behind InvalidEntryByUser, Mode, DisplayMode and LocalTimeMode.
        /// </summary>
        private bool invalidEntry;
        private RangeMode rangeMode;
        private DisplayModes displayMode;
        private TimeMode timeMode;

        public static TimeSpanPicker24h Create()
        {
            return new TimeSpanPicker24h();
        }

        /// <summary>
        /// A full day as the box shows it (hour 24, zero minutes and, at precision P, seconds), the
        /// form OnValueChanged reads back as one day; the hidden texts for it are placeholders.
        /// </summary>
        private static string FullDayText(KI precision) { return precision == KI.P ? "24:00:00" : "24:00"; }

        /// <summary>
        /// TimeValue and TimeSpan are other names for PP, so they clamp and write the box the same
        /// way.
        /// </summary>
        public TimeSpan TimeValue { get { return PP; } set { PP = value; } }

        public TimeSpan TimeSpan { get { return PP; } set { PP = value; } }

        /// <summary>
        /// The time as PP gives it, read and set as a TimeSpan; setting null empties the box.
        /// </summary>
        public TimeOfDay Time
        {
            // Wraps the clamped PP, so an empty box still yields a TimeOfDay rather than null.
            get { return new TimeOfDay(PP); }
            // A non-null TimeOfDay passes its wrapped TimeSpan on through NullableTime to PP.
            set { NullableTime = value == null ? (TimeSpan?)null : value.Value; }
        }

        /// <summary>
        /// Null empties the box (it then reads as empty until a time is set).
        /// </summary>
        public TimeSpan? NullableTime
        {
            get
            {
                // Null when JP reports an empty box, otherwise the clamped PP.
                return JP ? (TimeSpan?)null : PP;
            }
            set
            {
                if (value.HasValue)
                {
                    PP = value.Value;
                    return;
                }
                // N is switched on so the base accepts a null Value, then put back. Current
                // returns to minimum, so a later PP read gives MP.
                bool nullable = N;
                N = true;
                current = minimum;
                FP = null;
                N = nullable;
            }
        }

        /// <summary>
        /// Empty and IsEmpty both read JP.
        /// </summary>
        public bool Empty { get { return JP; } }

        public bool IsEmpty { get { return JP; } }

        /// <summary>
        /// Another name for N.
        /// </summary>
        public bool AllowNull { get { return N; } set { N = value; } }

        /// <summary>
        /// Set by the panel when the time entered cannot be used.
        /// </summary>
        public bool InvalidEntryByUser { get { return invalidEntry; } set { invalidEntry = value; } }

        /// <summary>
        /// Read-only view of the flag that InvalidEntryByUser sets.
        /// </summary>
        public bool HasInvalidEntry { get { return invalidEntry; } }

        /// <summary>
        /// These alias pairs all forward to MP and XP, so each setter also updates the base
        /// MinValue or MaxValue.
        /// </summary>
        public TimeSpan MinTime { get { return MP; } set { MP = value; } }

        public TimeSpan MaxTime { get { return XP; } set { XP = value; } }

        public TimeSpan MinTimeValue { get { return MP; } set { MP = value; } }

        public TimeSpan MaxTimeValue { get { return XP; } set { XP = value; } }

        public TimeSpan MinimumValue { get { return MP; } set { MP = value; } }

        public TimeSpan MaximumValue { get { return XP; } set { XP = value; } }

        public TimeSpan MinTimeSpan { get { return MP; } set { MP = value; } }

        public TimeSpan MaxTimeSpan { get { return XP; } set { XP = value; } }

        /// <summary>
        /// Another name for LP; setting it swaps the mask as well.
        /// </summary>
        public KI Format { get { return LP; } set { LP = value; } }

        /// <summary>
        /// Seconds are shown and edited (precision P); the picker holds no finer step.
        /// </summary>
        public bool ShowMilliseconds { get { return LP == KI.P; } set { LP = value ? KI.P : KI.F; } }

        /// <summary>
        /// Mode, DisplayMode and LocalTimeMode only store the value they are given.
        /// </summary>
        public RangeMode Mode { get { return rangeMode; } set { rangeMode = value; } }

        public DisplayModes DisplayMode { get { return displayMode; } set { displayMode = value; } }

        public TimeMode LocalTimeMode { get { return timeMode; } set { timeMode = value; } }

        /// <summary>
        /// The time stays between MP and XP.
        /// </summary>
        public enum RangeMode
        {
            Between
        }

        public enum DisplayModes
        {
            Default,
            Compact
        }

        public enum TimeMode
        {
            TimeOfDay,
            TotalSeconds
        }

        /// <summary>
        /// Names of the precisions KI used as Format.
        /// </summary>
        public static class DisplayFormat
        {
            /// <summary>
            /// Names for the two KI values, so callers can write Format =
            /// DisplayFormat.HoursMinutesSeconds.
            /// </summary>
            public const KI HoursMinutes = KI.F;
            public const KI HoursMinutesSeconds = KI.P;
        }

        /// <summary>
        /// The same two constants under a second class name.
        /// </summary>
        public static class FormatType
        {
            public const KI HoursMinutes = KI.F;
            public const KI HoursMinutesSeconds = KI.P;
        }

        /// <summary>
        /// A time that the picker's Time gives and takes: it converts to and from TimeSpan, and
        /// null stands for an empty box.
        /// </summary>
        public sealed class TimeOfDay
        {
            /// <summary>
            /// Readonly, so each TimeOfDay keeps the time it was built with.
            /// </summary>
            public readonly TimeSpan Value;

            public TimeOfDay(TimeSpan value)
            {
                Value = value;
            }

            public static implicit operator TimeSpan(TimeOfDay time)
            {
                // A null TimeOfDay converts to zero instead of throwing.
                return ReferenceEquals(time, null) ? TimeSpan.Zero : time.Value;
            }

            public static implicit operator TimeOfDay(TimeSpan time)
            {
                return new TimeOfDay(time);
            }

            public override string ToString()
            {
                // Text as TimeSpan formats it, so one full day reads as one day, not as hour 24.
                return Value.ToString();
            }
        }

        #endregion
    }
}
