/*
 * Extends the numeric editor so that callers work with floats while the editor itself holds whole
 * numbers. In modes F and P, a float from 0 to 1 is multiplied by scale (100 or 255) and rounded;
 * in mode J the number is kept as it is. Setting the mode L resets MaxValue and scale together,
 * and D, C and S convert through that same scale. Mode, ValueType and the named wrappers forward
 * to these members. UpdateAppearance recolours the box after every change to the value or a bound.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinEditors;

namespace SelbeZo.Controls
{
    public class NumericEditorEx : UltraNumericEditor
    {
        /// <summary>
        /// Defaults to F (0), which matches the constructor's maximum of 100 and its scale.
        /// </summary>
        private NumericEditorEx.EI mode;

        /// <summary>
        /// Taken from MaxValue only in the constructor and when L is set. A later S changes
        /// MaxValue but not scale: after L = F, setting S = 0.5 gives MaxValue 50 while scale stays
        /// 100.
        /// </summary>
        private float scale;

        public NumericEditorEx()
        {
            // The input mask comes from CA.P(57989); the space prompt character leaves empty
            // positions blank.
            this.MaskInput = global::A.CA.P(57989);
            base.PromptChar = ' ';
            base.MinValue = 0;
            base.MaxValue = 100;
            scale = (int)base.MaxValue;
        }

        private float Step
        {
            get
            {
                // 0.01 in mode F, 1/255 in mode P and 1 in mode J.
                return 1f / scale;
            }
        }

        [DefaultValue(NumericEditorEx.EI.F)]
        [Category("Behavior")]
        public NumericEditorEx.EI L
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
                if (value == NumericEditorEx.EI.F)
                {
                    base.MaxValue = 100;
                }
                else if (value == NumericEditorEx.EI.J)
                {
                    base.MaxValue = 1;
                }
                else
                {
                    base.MaxValue = 255;
                }
                scale = (int)base.MaxValue;
            }
        }

        [DefaultValue(0f)]
        [Category("Data")]
        public float D
        {
            get
            {
                if (mode == NumericEditorEx.EI.J)
                {
                    return (float)(int)base.Value;
                }
                // In mode F a stored 46 reads as 0.01 * 46 = 0.46; in mode P a stored 128 reads as
                // about 0.502.
                return Step * (int)base.Value;
            }
            set
            {
                int number;
                if (mode == NumericEditorEx.EI.J)
                {
                    number = (int)value;
                }
                else
                {
                    // Rounds half up by adding 0.5 before the truncating cast: 0.456 in mode F
                    // gives (int)(45.6 + 0.5) = 46, and 0.5 in mode P gives (int)(127.5 + 0.5) =
                    // 128.
                    number = (int)(scale * value + 0.5f);
                }
                // Out-of-range values are clamped rather than rejected: 1.2 in mode F gives 120,
                // which is stored as the maximum, 100.
                if (number < (int)base.MinValue)
                {
                    base.Value = base.MinValue;
                }
                else if (number > (int)base.MaxValue)
                {
                    base.Value = base.MaxValue;
                }
                else
                {
                    base.Value = number;
                }
                UpdateAppearance();
            }
        }

        [Category("Data")]
        [DefaultValue(0f)]
        public float C
        {
            get
            {
                if (mode == NumericEditorEx.EI.J)
                {
                    return (float)(int)base.MinValue;
                }
                return Step * (int)base.MinValue;
            }
            set
            {
                if (mode == NumericEditorEx.EI.J)
                {
                    base.MinValue = (int)value;
                }
                else
                {
                    base.MinValue = (int)(scale * value + 0.5f);
                }
                // Equal or crossed bounds make the box read-only. For example, C = 1 in mode F
                // gives a minimum of 100 against a maximum of 100.
                base.ReadOnly = (int)base.MaxValue <= (int)base.MinValue;
                UpdateAppearance();
            }
        }

        [DefaultValue(1f)]
        [Category("Data")]
        public float S
        {
            get
            {
                if (mode == NumericEditorEx.EI.J)
                {
                    return (float)(int)base.MaxValue;
                }
                return Step * (int)base.MaxValue;
            }
            set
            {
                if (mode == NumericEditorEx.EI.J)
                {
                    base.MaxValue = (int)value;
                }
                else
                {
                    base.MaxValue = (int)(scale * value + 0.5f);
                }
                base.ReadOnly = (int)base.MaxValue <= (int)base.MinValue;
                UpdateAppearance();
            }
        }

        protected override void OnValueChanged(EventArgs args)
        {
            base.OnValueChanged(args);
            // Appearance is refreshed after the base class has raised the change, so edits typed
            // by the user are coloured too.
            UpdateAppearance();
        }

        private void UpdateAppearance()
        {
            try
            {
                if (base.Value != null)
                {
                    if (base.ReadOnly)
                    {
                        base.Appearance.BackColor = Color.Transparent;
                    }
                    else
                    {
                        base.Appearance.BackColor = Color.White;
                    }
                    // At the maximum, the text is black, at the minimum red, and in between blue;
                    // the maximum is checked first, so a value equal to both bounds shows black.
                    if (base.ReadOnly || (int)base.Value == (int)base.MaxValue)
                    {
                        base.Appearance.ForeColor = Color.Black;
                    }
                    else if ((int)base.Value == (int)base.MinValue)
                    {
                        base.Appearance.ForeColor = Color.Red;
                    }
                    else
                    {
                        base.Appearance.ForeColor = Color.Blue;
                    }
                }
            }
            catch
            {
                // Any exception while reading or casting the value falls back to black text and
                // leaves the background unchanged.
                base.Appearance.ForeColor = Color.Black;
            }
        }

        public enum EI : int
        {
            /// <summary>
            /// The numbers match RuntimeMode, which Mode casts to and from.
            /// </summary>
            F = 0,
            P = 1,
            J = 2,
        }

        // Names the panels use for the members above.
        private NumericEditorEx.ValueTypes valueType;

        public static NumericEditorEx Create()
        {
            return new NumericEditorEx();
        }

        /// <summary>
        /// Float and CurrentValue are both D, Minimum is C and Maximum is S, so they scale and
        /// clamp in the same way.
        /// </summary>
        public float Float { get { return D; } set { D = value; } }

        public float CurrentValue { get { return D; } set { D = value; } }

        public float Minimum { get { return C; } set { C = value; } }

        public float Maximum { get { return S; } set { S = value; } }

        public NumericEditorEx.RuntimeMode Mode { get { return (NumericEditorEx.RuntimeMode)L; } set { L = (NumericEditorEx.EI)value; } }

        /// <summary>
        /// Percentage edits 0..1 as percent (mode F), DimmerColor 0..1 as 0..255 (mode P) and
        /// Angle360 whole degrees 0..360 as they are (mode J).
        /// </summary>
        public NumericEditorEx.ValueTypes ValueType
        {
            get
            {
                return valueType;
            }
            set
            {
                valueType = value;
                // S has to be set after L, because assigning L in mode J resets MaxValue to 1; the
                // S assignment then raises it to 360.
                L = value == NumericEditorEx.ValueTypes.DimmerColor ? NumericEditorEx.EI.P : value == NumericEditorEx.ValueTypes.Angle360 ? NumericEditorEx.EI.J : NumericEditorEx.EI.F;
                if (value == NumericEditorEx.ValueTypes.Angle360)
                {
                    S = 360;
                }
            }
        }

        /// <summary>
        /// The modes of EI under the names the channel editors use: Ratio is F, Byte is P and
        /// ColorTemperature is J.
        /// </summary>
        public enum RuntimeMode : int
        {
            Ratio = 0,
            Byte = 1,
            ColorTemperature = 2,
        }

        public enum ValueTypes
        {
            Percentage,
            DimmerColor,
            Angle360,
        }

        /// <summary>
        /// Older names of ValueTypes.
        /// </summary>
        public static class ValueKind
        {
            public const NumericEditorEx.ValueTypes Percent = NumericEditorEx.ValueTypes.Percentage;
            public const NumericEditorEx.ValueTypes Angle360 = NumericEditorEx.ValueTypes.Angle360;
        }

        /// <summary>
        /// How a channel editor shows its value: Percent (mode F), Integer (mode P) or Kelvin
        /// (mode J, the value as it is).
        /// </summary>
        public enum DisplayStyle
        {
            Percent = 0,
            Integer = 1,
            Kelvin = 2,
        }
    }
}
