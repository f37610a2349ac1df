// Stand-in for the Infragistics control library: the masked text editor (Infragistics.Win.UltraWinMaskedEdit).
using System;
using System.Linq;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum EditAsType { UseSpecifiedMask, String, Time, TimeSpan, Double, Integer, Date }
    public enum MaskedEditTabNavigation { NextControl, NextSection }

    // A text box whose Value follows the text (a TimeSpan when edited as a time; empty and nullable, DBNull as
    // the library's editors give), raising ValueChanged.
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
            get { return value ?? (Nullable ? (object)DBNull.Value : Text); }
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

        // A mask is typed over: a digit replaces the next digit, stepping over the mask's separators. A
        // mask with literal characters (a time's colons) keeps them, as the library does: a digit takes
        // the next place from the caret (from the start of a selection), at the end of the text after
        // the mask's literals; a literal steps over its own; an empty box takes the mask's form at 0.
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            string mask = InputMask;
            bool literal = IsLiteral(e.KeyChar) && mask.IndexOf(e.KeyChar) >= 0;
            if (!mask.Any(IsLiteral) || !(char.IsDigit(e.KeyChar) || literal))
            {
                if (mask.Length > 0 && char.IsDigit(e.KeyChar) && SelectionLength == 0)
                {
                    int next = SelectionStart;
                    while (next < Text.Length && !char.IsDigit(Text[next])) next++;
                    if (next < Text.Length) Select(next, 1);
                }
                base.OnKeyPress(e);
                return;
            }
            e.Handled = true;
            string text = Text.Length > 0 ? Text : new string(mask.Select(c => IsLiteral(c) ? c : '0').ToArray());
            int at = Math.Min(SelectionStart, text.Length);
            while (at < text.Length && !char.IsDigit(text[at]) && text[at] != e.KeyChar) at++;
            if (at == text.Length)
                while (at < mask.Length && IsLiteral(mask[at]) && mask[at] != e.KeyChar) text += mask[at++];
            if (at >= text.Length && at >= mask.Length) return;
            if (literal && (at < text.Length ? text[at] : mask[at]) != e.KeyChar) return;
            Text = text.Substring(0, at) + e.KeyChar + (at < text.Length ? text.Substring(at + 1) : string.Empty);
            Select(at + 1, 0);
        }

        // The places of a mask are letters, digits and #; the rest is literal.
        static bool IsLiteral(char c) { return !char.IsLetterOrDigit(c) && c != '#' && !char.IsControl(c); }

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
