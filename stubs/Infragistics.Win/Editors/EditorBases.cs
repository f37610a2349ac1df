// Stand-in for the Infragistics control library: the text-box based editor bases (Infragistics.Win.UltraWinEditors).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double, Decimal }

    // Text box with the settings that every editor shares.
    public class TextEditorControlBase : TextBox, ISupportInitialize
    {
        Appearance appearance, buttonAppearance;
        public Appearance Appearance { get { return AppearanceHost.Get(ref appearance, OnAppearanceChanged); } set { AppearanceHost.Set(ref appearance, value, OnAppearanceChanged); } }
        public Appearance ButtonAppearance { get { return buttonAppearance ?? (buttonAppearance = new Appearance()); } set { buttonAppearance = value; } }
        /// <summary>
        /// UseFlatMode, UseOsThemes, UseAppStyling and AlwaysInEditMode are only stored in this
        /// stub and change nothing, while the library uses these settings to choose how its editors
        /// are drawn and when they are in edit mode.
        /// </summary>
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool UseAppStyling { get; set; }
        public bool AlwaysInEditMode { get; set; }
        // A text box cannot be transparent: it keeps its own colour then.
        public override System.Drawing.Color BackColor { get { return base.BackColor; } set { if (value.A == 255) base.BackColor = value; } }

        public void BeginInit() { }
        public void EndInit() { }

        void OnAppearanceChanged(object sender, EventArgs e) { AppearanceHost.Apply(this, appearance); }
    }

    public class UltraWinEditorMaskedControlBase : TextEditorControlBase
    {
        public char PromptChar { get; set; } = '_';
        public bool Nullable { get; set; }
        public Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation TabNavigation { get; set; }
    }

    public class UltraTextEditor : TextEditorControlBase
    {
        public object Value { get { return Text; } set { Text = value == null ? string.Empty : value.ToString(); } }
        public event EventHandler ValueChanged;
        public event EventHandler AfterExitEditMode;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ValueChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); AfterExitEditMode?.Invoke(this, EventArgs.Empty); }
    }

    // Edits a number: typing updates Value, Up/Down and the wheel step it, leaving the box clamps and reformats.
    public class UltraNumericEditor : UltraWinEditorMaskedControlBase
    {
        object value = 0, minValue = int.MinValue, maxValue = int.MaxValue;
        bool showing;

        public UltraNumericEditor() { ShowValue(); }

        public NumericType NumericType { get; set; }
        /// <summary>
        /// MaskInput is not enforced as an input mask here: any text can be typed, and the mask
        /// only sets how many decimals are shown and stepped, whereas the library limits typing to
        /// what the mask allows.
        /// </summary>
        public string MaskInput { get; set; } = string.Empty;
        public string FormatString { get; set; } = string.Empty;
        public string NullText { get; set; } = string.Empty;
        /// <summary>
        /// SpinButtonDisplayStyle is only stored, so no spin buttons are drawn and stepping comes
        /// only from the Up and Down keys and the wheel, unlike the library, which shows spin
        /// buttons according to this setting.
        /// </summary>
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public object MinValue { get { return Coerce(minValue); } set { minValue = value; } }
        public object MaxValue { get { return Coerce(maxValue); } set { maxValue = value; } }
        public event EventHandler ValueChanged;

        public object Value
        {
            get { return Coerce(value); }
            set
            {
                if (Equals(Coerce(this.value), Coerce(value))) return;
                this.value = value;
                if (!showing) ShowValue();
                OnValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnValueChanged(EventArgs args) { ValueChanged?.Invoke(this, args); }

        int Decimals
        {
            get
            {
                string mask = MaskInput ?? string.Empty;
                int dot = mask.IndexOf('.');
                if (dot < 0) return 0;
                int n = 0;
                while (dot + 1 + n < mask.Length && (char.IsDigit(mask[dot + 1 + n]) || mask[dot + 1 + n] == 'n')) n++;
                return mask.StartsWith("{") && n > 0 ? int.Parse(mask.Substring(dot + 1, n)) : n;
            }
        }

        void ShowValue()
        {
            showing = true;
            try
            {
                object value = Coerce(this.value);
                var f = value as IFormattable;
                string fmt = FormatString ?? string.Empty;
                bool usable = fmt.IndexOfAny(new[] { '0', '#' }) >= 0 || System.Text.RegularExpressions.Regex.IsMatch(fmt, "^[A-Za-z][0-9]?$");
                if (value == null) Text = NullText ?? string.Empty;
                else if (f != null && usable) Text = f.ToString(fmt, null);
                else if (f != null && !(value is int) && Decimals > 0) Text = f.ToString("F" + Decimals, null);
                else Text = value.ToString();
            }
            finally { showing = false; }
        }

        // Numbers come back in the type that NumericType names.
        object Coerce(object v)
        {
            if (!(v is IConvertible) || v is string) return v;
            try { return Convert(System.Convert.ToDouble(v)); } catch (Exception) { return v; }
        }

        object Convert(double d)
        {
            if (NumericType == NumericType.Double) return d;
            if (NumericType == NumericType.Decimal) return (decimal)d;
            return (int)Math.Round(d);
        }

        double Clamp(double d)
        {
            try
            {
                if (minValue != null && d < System.Convert.ToDouble(minValue)) d = System.Convert.ToDouble(minValue);
                if (maxValue != null && d > System.Convert.ToDouble(maxValue)) d = System.Convert.ToDouble(maxValue);
            }
            catch (Exception) { }
            return d;
        }

        bool TryParse(out double d)
        {
            string t = Text.Trim();
            return double.TryParse(t, System.Globalization.NumberStyles.Float, null, out d)
                || double.TryParse(t.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (showing) return;
            double d;
            if (TryParse(out d) && Clamp(d) == d) { showing = true; try { Value = Convert(d); } finally { showing = false; } }
            else if (Text.Trim().Length == 0 && Nullable) { showing = true; try { Value = null; } finally { showing = false; } }
        }

        protected override void OnLeave(EventArgs e)
        {
            double d;
            if (TryParse(out d)) Value = Convert(Clamp(d));
            ShowValue();
            base.OnLeave(e);
        }

        void Step(int direction)
        {
            if (ReadOnly) return;
            double d = 0;
            try { if (value != null) d = System.Convert.ToDouble(value); } catch (Exception) { }
            Value = Convert(Clamp(d + direction * (NumericType == NumericType.Integer ? 1 : Math.Pow(10, -Decimals))));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) { Step(e.KeyCode == Keys.Up ? 1 : -1); e.Handled = true; }
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Focused && e.Delta != 0) Step(Math.Sign(e.Delta));
        }
    }

    // Edits a date: the text shows the date and typing a valid date sets DateTime and Value.
    public class UltraDateTimeEditor : UltraWinEditorMaskedControlBase
    {
        object value;
        bool showing;

        /// <summary>
        /// No drop-down calendar is offered, unlike the library's date editor: a date is entered
        /// only as typed text that DateTime.TryParse accepts, and MaskInput does not act as a mask
        /// but only chooses between the short date and the general date-and-time format.
        /// </summary>
        public string MaskInput { get; set; } = string.Empty;
        public event EventHandler ValueChanged;
        public DateTime DateTime { get { return value is DateTime ? (DateTime)value : DateTime.Today; } set { Value = value; } }

        public object Value
        {
            get { return value; }
            set
            {
                if (Equals(this.value, value)) return;
                this.value = value;
                if (!showing) { showing = true; Text = value is DateTime ? ((DateTime)value).ToString((MaskInput ?? string.Empty).Contains(":") ? "g" : "d") : string.Empty; showing = false; }
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            DateTime d;
            if (!showing && DateTime.TryParse(Text, out d)) { showing = true; try { Value = d; } finally { showing = false; } }
        }
    }
}
