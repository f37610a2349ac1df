// Stand-in for the Infragistics control library: the masked text editor (Infragistics.Win.UltraWinMaskedEdit).
using System;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum EditAsType { UseSpecifiedMask, String, Time, TimeSpan, Double, Integer, Date }
    public enum MaskedEditTabNavigation { NextControl, NextSection }

    // A text box whose Value follows the text (a TimeSpan when edited as a time), raising ValueChanged.
    public class UltraMaskedEdit : UltraWinEditorMaskedControlBase
    {
        object value;
        bool showing;

        public EditAsType EditAs { get; set; }
        public string InputMask { get; set; } = string.Empty;
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public bool NonAutoSize { get; set; }
        public bool ShowSpinButtons { get; set; }
        public new int Padding { get; set; }
        public event EventHandler ValueChanged;

        public object Value
        {
            get { return value ?? (Nullable ? null : Text); }
            set
            {
                value = Masked(value);
                if (Equals(this.value, value)) return;
                this.value = value;
                if (!showing) { showing = true; try { Text = value == null ? string.Empty : value.ToString(); } finally { showing = false; } }
                OnValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnValueChanged(EventArgs e) { ValueChanged?.Invoke(this, e); }

        // A time mask has no field for fractions of a second: a time text keeps whole seconds.
        static object Masked(object value)
        {
            TimeSpan t;
            string text = value as string;
            return text != null && TimeSpan.TryParse(text, out t) && t.Ticks % TimeSpan.TicksPerSecond != 0 ? TimeSpan.FromSeconds(Math.Floor(t.TotalSeconds)).ToString() : value;
        }

        // A mask is typed over: a digit replaces the next digit, stepping over the mask's separators.
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (InputMask.Length > 0 && char.IsDigit(e.KeyChar) && SelectionLength == 0)
            {
                int at = SelectionStart;
                while (at < Text.Length && !char.IsDigit(Text[at])) at++;
                if (at < Text.Length) Select(at, 1);
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (showing) return;
            TimeSpan t;
            object v = Text;
            if ((EditAs == EditAsType.Time || EditAs == EditAsType.TimeSpan) && TimeSpan.TryParse(Text, out t)) v = t;
            else if (Text.Length == 0 && Nullable) v = null;
            showing = true;
            try { Value = v; } finally { showing = false; }
        }
    }
}
