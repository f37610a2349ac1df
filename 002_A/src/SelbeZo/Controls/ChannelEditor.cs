/*
 * Pairs a vertical track bar with a numeric editor so that one channel value can be set by
 * dragging or by typing, and keeps the two in step. The track bar works in integer tenths of the
 * editor's value, so a tick position of 7 stands for 0.7. User edits go through the editor's
 * ValueChanged handler, which moves the bar and raises this control's ValueChanged. The Value
 * setter sets a flag so that its own writes are not reported. The remaining members forward to
 * Enabled, Visible, Left and the range properties under other names.
 */
namespace SelbeZo.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using A;

    public class ChannelEditor : UserControl, ICheckSecure
    {
        /// <summary>
        /// True only while the Value setter writes to the editor. NumericEditorEx1_ValueChanged
        /// reads it to tell a write made in code from a user edit, and skips raising ValueChanged
        /// for the former.
        /// </summary>
        private bool updating = false;
        private IContainer components; 
        private TrackBarEx TrackBarEx1;
        private NumericEditorEx NumericEditorEx1;

        public event EventHandler ValueChanged;

        public ChannelEditor()
        {
            this.InitializeComponent();

            this.NumericEditorEx1.Enter += new EventHandler(ControlFocus.OnGotFocus);
            this.NumericEditorEx1.Click += new EventHandler(ControlFocus.OnGotFocus);      
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.TrackBarEx1 = new TrackBarEx();
            this.NumericEditorEx1 = new NumericEditorEx();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericEditorEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // TrackBarEx1
            // 
            this.TrackBarEx1.AutoSize = false;
            this.TrackBarEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TrackBarEx1.TrackColor = System.Drawing.Color.Empty;
            this.TrackBarEx1.UseTrackColor = true;
            this.TrackBarEx1.LargeChange = 1;
            this.TrackBarEx1.Location = new System.Drawing.Point(0, 19);
            this.TrackBarEx1.Name = "TrackBarEx1";
            this.TrackBarEx1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.TrackBarEx1.Size = new System.Drawing.Size(36, 321);
            this.TrackBarEx1.TabIndex = 0;
            this.TrackBarEx1.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.TrackBarEx1.Scroll += new System.EventHandler(this.TrackBarEx1_Scroll);
            // 
            // NumericEditorEx1
            // 
            appearance1.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.NumericEditorEx1.Appearance = appearance1;
            this.NumericEditorEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.NumericEditorEx1.Location = new System.Drawing.Point(0, 0);
            this.NumericEditorEx1.MaskInput = "nn";
            this.NumericEditorEx1.MaxValue = 100;
            this.NumericEditorEx1.MinValue = 0;
            this.NumericEditorEx1.Name = "NumericEditorEx1";
            this.NumericEditorEx1.PromptChar = ' ';
            this.NumericEditorEx1.Size = new System.Drawing.Size(36, 19);
            this.NumericEditorEx1.TabIndex = 11;
            this.NumericEditorEx1.UseAppStyling = false;
            this.NumericEditorEx1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.NumericEditorEx1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.NumericEditorEx1.ValueChanged += new System.EventHandler(this.NumericEditorEx1_ValueChanged);
            // 
            // ChannelEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TrackBarEx1);
            this.Controls.Add(this.NumericEditorEx1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "ChannelEditor";
            this.Size = new System.Drawing.Size(36, 340);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericEditorEx1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        [System.ComponentModel.Category("Appearance")]
        public Color ChannelColor
        {
            get
            {
                return this.TrackBarEx1.TrackColor;
            }
            set
            {
                this.TrackBarEx1.TrackColor = value;
            }
        }

        [System.ComponentModel.DefaultValue(NumericEditorEx.RuntimeMode.Ratio), System.ComponentModel.Category("Behavior")]
        public NumericEditorEx.RuntimeMode Mode
        {
            get
            {
                return this.NumericEditorEx1.Mode;
            }
            set
            {
                this.NumericEditorEx1.Mode = value;
            }
        }
        [System.ComponentModel.DefaultValue(0f), System.ComponentModel.Category("Data")]
        public float Value
        {
            get { return this.NumericEditorEx1.CurrentValue; }
            set
            {
                this.updating = true;

                this.NumericEditorEx1.CurrentValue = value;

                this.updating = false;
            }
        }
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.DefaultValue(0f)]
        public float Minimum
        {
            get { return this.NumericEditorEx1.Minimum; }
            set
            {
                // Maximum is raised first so that Minimum never ends up above it, and then the
                // current value is pulled up into the new range. Example: with range 0..1 and
                // value 0.3, setting Minimum to 0.5 gives range 0.5..1 and value 0.5.
                if (this.NumericEditorEx1.Maximum < value)
                    this.NumericEditorEx1.Maximum = value;

                this.NumericEditorEx1.Minimum = value;

                if (this.NumericEditorEx1.CurrentValue < value)
                    this.NumericEditorEx1.CurrentValue = value;
            }
        }
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.DefaultValue(1f)]
        public float Maximum
        {
            get { return this.NumericEditorEx1.Maximum; }
            set
            {
                // Works like the Minimum setter in reverse: Minimum is lowered first if needed,
                // then the value is pulled down. Example: with range 0..1 and value 0.8, setting
                // Maximum to 0.6 gives range 0..0.6 and value 0.6.
                if (this.NumericEditorEx1.Minimum > value)
                    this.NumericEditorEx1.Minimum = value;

                this.NumericEditorEx1.Maximum = value;

                if (this.NumericEditorEx1.CurrentValue > value)
                    this.NumericEditorEx1.CurrentValue = value;
            }
        }

        /// <summary>
        /// Subscribers receive whatever sender the caller passes. The only caller passes this
        /// control, so subscribers see the ChannelEditor and not the inner editor.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Turns the bar position into tenths and clamps the result to the editor's range. When the
        /// position is out of range, the bar snaps back to the limit. Example: with Maximum 0.5,
        /// dragging to 7 gives 0.7, so the value becomes 0.5 and the bar is reset to (int)(10 * 0.5
        /// + 0.5) = 5. The + 0.5f rounds to the nearest tick instead of truncating.
        /// </summary>
        private void TrackBarEx1_Scroll(object sender, EventArgs e)
        {
            float newratio = TrackBarEx1.Value * 0.1f;

            if (newratio > this.NumericEditorEx1.Maximum)
            {
                this.NumericEditorEx1.CurrentValue = this.NumericEditorEx1.Maximum;
                this.TrackBarEx1.Value = (int)(10 * this.NumericEditorEx1.Maximum + 0.5f);
            }
            else if (newratio < this.NumericEditorEx1.Minimum)
            {
                this.NumericEditorEx1.CurrentValue = this.NumericEditorEx1.Minimum;
                this.TrackBarEx1.Value = (int)(10 * this.NumericEditorEx1.Minimum + 0.5f);
            }
            else
                this.NumericEditorEx1.CurrentValue = 0.1f * TrackBarEx1.Value;
        }

        private void NumericEditorEx1_ValueChanged(object sender, EventArgs e)
        {
            // Rounds the value to the nearest tenth for the bar, e.g. 0.26 gives (int)(2.6 + 0.5)
            // = 3. The bar is moved on every change, including changes made through the Value
            // setter; only the event is held back.
            this.TrackBarEx1.Value = (int)((10 * this.NumericEditorEx1.CurrentValue) + 0.5f);
            if (!this.updating)
                this.OnValueChanged(this, EventArgs.Empty);
        }

        #region ICheckSecure Member

        bool ICheckSecure.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        bool ICheckSecure.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        int ICheckSecure.Left
        {
            get
            {
                return this.Left;
            }
            set
            {
                this.Left = value; 
            }
        }

        #endregion

        #region IChannelEditor Member

        private NumericEditorEx.DisplayStyle displayStyle;

        /// <summary>
        /// Percent shows the value 0..1 as percent, Integer as 0..255, Kelvin as it is.
        /// </summary>
        public NumericEditorEx.DisplayStyle DisplayStyle
        {
            get { return this.displayStyle; }
            set
            {
                this.displayStyle = value;
                // The editor receives the EI member that has the same underlying value as the
                // chosen style.
                this.NumericEditorEx1.L = (NumericEditorEx.EI)value;
            }
        }

        /// <summary>
        /// Subscribing here is the same as subscribing to ValueChanged, because both names share
        /// one handler list.
        /// </summary>
        public event EventHandler ChannelAdjustmentChanged { add { this.ValueChanged += value; } remove { this.ValueChanged -= value; } }

        public float KelvinLowValue { get { return this.Minimum; } set { this.Minimum = value; } }

        public float KelvinHighValue { get { return this.Maximum; } set { this.Maximum = value; } }

        public bool VGroupMember { get { return this.Enabled; } set { this.Enabled = value; } }

        public bool ClampVisible { get { return this.Visible; } set { this.Visible = value; } }

        public int ClampLeft { get { return this.Left; } set { this.Left = value; } }

        #endregion
    }
}
