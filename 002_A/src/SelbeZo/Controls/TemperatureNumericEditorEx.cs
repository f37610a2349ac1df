/*
 * Numeric editor for a color temperature. By default it is limited to 2700..6500 and four input
 * digits. The float Value, Minimum and Maximum it exposes are stored in the base editor as whole
 * numbers. In ColorTemperature mode values are truncated to integers; in any other mode they are
 * multiplied by a conversion ratio and rounded on the way in, and divided by that ratio on the way
 * out. Every change to the value or the range recolors the editor to show whether it is read-only
 * or sits at a limit.
 */
namespace SelbeZo.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinEditors;

    public class TemperatureNumericEditorEx : UltraNumericEditor
    {
        /// <summary>
        /// Factor between the public value and the stored integer outside ColorTemperature mode.
        /// Nothing in this class sets it to anything but 1, so in practice the conversion only
        /// rounds.
        /// </summary>
        private float temperature_conversion_ratio = 1f;
        private NumericEditorEx.RuntimeMode mode = NumericEditorEx.RuntimeMode.ColorTemperature;

        public TemperatureNumericEditorEx()
        {
            this.MaskInput = "nnnn"; 
            this.PromptChar = ' ';

            this.MinValue = 2700;
            this.MaxValue = 6500;

            this.temperature_conversion_ratio = 1f;
        }

        private float InverseRatio
        {
            get { return 1f / this.temperature_conversion_ratio; }
        }

        [System.ComponentModel.DefaultValue(NumericEditorEx.RuntimeMode.ColorTemperature), System.ComponentModel.Category("Behavior")]
        public NumericEditorEx.RuntimeMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        [System.ComponentModel.DefaultValue(0f), System.ComponentModel.Category("Data")]
        public float CurrentValue
        {
            get
            {
                if (this.mode == NumericEditorEx.RuntimeMode.ColorTemperature)
                    return (int)this.Value;
                else
                    return InverseRatio * (int)this.Value;
            }

            set
            {
                int val;

                // Example: 3000.7 is stored as 3000 in ColorTemperature mode, but as (int)(1 *
                // 3000.7 + 0.5) = 3001 in any other mode. A result outside the range is clamped to
                // MinValue or MaxValue instead of being rejected.
                if (this.mode == NumericEditorEx.RuntimeMode.ColorTemperature)
                    val = (int)value;
                else
                    val = (int)(temperature_conversion_ratio * value + 0.5f);

                if (val < (int)this.MinValue)
                    this.Value = this.MinValue;
                else if (val > (int)this.MaxValue)
                    this.Value = this.MaxValue;
                else
                    base.Value = val;

                this.UpdateColors();
            }
        }
        
        [System.ComponentModel.DefaultValue(2700f), System.ComponentModel.Category("Data")]
        public float Minimum
        { 
            get
            {
                if (mode == NumericEditorEx.RuntimeMode.ColorTemperature)
                    return (int)this.MinValue;
                else
                    return InverseRatio * (int)this.MinValue;
            }
            set
            {
                if (this.mode == NumericEditorEx.RuntimeMode.ColorTemperature)
                    this.MinValue = (int)value;
                else
                    this.MinValue = (int)(temperature_conversion_ratio * value + 0.5f);

                // A Minimum at or above Maximum, such as 6500..6500, makes the editor read-only.
                // The Maximum setter repeats this check, so the flag is correct whichever bound is
                // set last.
                this.ReadOnly = (int)this.MaxValue <= (int)this.MinValue;

                this.UpdateColors();
            }
        }

        [System.ComponentModel.DefaultValue(1f), System.ComponentModel.Category("Data")]
        public float Maximum
        {
            get
            {
                if (this.mode == NumericEditorEx.RuntimeMode.ColorTemperature)
                    return (int)this.MaxValue;
                else
                    return InverseRatio * (int)this.MaxValue;
            }
            set
            {
                if (this.mode == NumericEditorEx.RuntimeMode.ColorTemperature)
                    this.MaxValue = (int)value;
                else
                    this.MaxValue = (int)(temperature_conversion_ratio * value + 0.5f);

                this.ReadOnly = (int)this.MaxValue <= (int)this.MinValue;

                this.UpdateColors();
            }
        }

        protected override void OnValueChanged(EventArgs args)
        {
            base.OnValueChanged(args);
            this.UpdateColors();
        }

        /// <summary>
        /// Picks colors from the current state. The background is transparent when read-only and
        /// white otherwise. The text is black when read-only or at the maximum, red at the minimum
        /// and blue in between. The maximum is tested first, so a value equal to both limits shows
        /// black. Nothing changes while the base value is null, and any exception falls back to
        /// black text.
        /// </summary>
        private void UpdateColors()
        {
            try
            {
                if (base.Value != null)
                {

                    // Update background colors.
                    this.Appearance.BackColor = this.ReadOnly ? Color.Transparent : Color.White;

                    if (this.ReadOnly || (int)this.Value == (int)this.MaxValue)
                        this.Appearance.ForeColor = Color.Black;
                    else if ((int)this.Value == (int)this.MinValue)
                        this.Appearance.ForeColor = Color.Red;
                    else
                        this.Appearance.ForeColor = Color.Blue;
                }
            }
            catch
            {
                this.Appearance.ForeColor = Color.Black;
            }
        }

        // Names TemperatureChannelEditor uses for the members above.
        public float fValue { get { return this.CurrentValue; } set { this.CurrentValue = value; } }

        public float fMinValue { get { return this.Minimum; } set { this.Minimum = value; } }

        public float fMaxValue { get { return this.Maximum; } set { this.Maximum = value; } }

        /// <summary>
        /// Converts between the two enum types by their underlying values, in both directions.
        /// </summary>
        public NumericEditorEx.EI nMode { get { return (NumericEditorEx.EI)this.Mode; } set { this.Mode = (NumericEditorEx.RuntimeMode)value; } }
    }
}
