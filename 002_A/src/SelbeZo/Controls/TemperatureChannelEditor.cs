/*
 * User control pairing a numeric kelvin field with a vertical track bar scaled in hundreds of
 * kelvin, so 6500 K sits at position 65. Typing a value moves the bar through
 * numericNumeric_ValueChanged, and scrolling the bar writes back to the field, clamped to its
 * range. ValueChanged is raised when the field reports a change, except during the Value setter,
 * which sets m_bIgnoreEvent around its write. The WL and IChannelEditor members forward to the
 * control's own properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using A;

namespace SelbeZo.Controls
{
	/// <summary>
	/// Summary description for TemperatureChannelEditor.
	/// </summary>
	public class TemperatureChannelEditor : UserControl, A.WL, IChannelEditor
	{
		private System.ComponentModel.IContainer components = null;

		public TemperatureChannelEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Focus entry and mouse clicks are both routed to the shared handler A.F.J.
			this.numericNumeric.Enter += new System.EventHandler(A.F.J);
			this.numericNumeric.Click += new System.EventHandler(A.F.J);

		}

		#region Properties

		[Category("Appearance")]
		public Color TrackBarFillColor
		{
			get
			{
				return trackBar.FillColor;
			}

			set
			{
				trackBar.FillColor = value;
			}
		}

		[Category("Behavior")]
		[DefaultValue(NumericEditorEx.EI.F)]
		public NumericEditorEx.EI Mode
		{
			get
			{
				return numericNumeric.nMode;
			}

			set
			{
				this.numericNumeric.nMode = value;
			}
		}

		[DefaultValue(6500.0f)]
		[Category("Data")]
		public float Value
		{
			get
			{
				return numericNumeric.fValue;
			}
			set
			{
				// Suppresses ValueChanged for this write, so setting Value from code does not echo
				// to listeners; the bar still moves.
				m_bIgnoreEvent = true;
				numericNumeric.fValue = value;
				m_bIgnoreEvent = false;
			}
		}

		[DefaultValue(2700.0f)]
		[Category("Data")]
		public float Minimum
		{
			get
			{
				return numericNumeric.fMinValue;
			}

			// Keeps min <= max by raising the maximum first, then sets the bar's lower end at one
			// hundredth of the value (2700 gives 27), then raises the current value if it is now
			// below the minimum.
			set
			{
				if (numericNumeric.fMaxValue < value)
				{
					numericNumeric.fMaxValue = value;
				}

				numericNumeric.fMinValue = value;
				trackBar.Minimum = Convert.ToInt32(0.01f * value);

				if (numericNumeric.fValue < value)
				{
					numericNumeric.fValue = value;
				}
			}
		}

		[Category("Data")]
		[DefaultValue(6500.0f)]
		public float Maximum
		{
			get
			{
				return numericNumeric.fMaxValue;
			}

			// Mirror of Minimum: 6500 gives a bar top of 65, and a current value above the new
			// maximum is lowered to it.
			set
			{
				if (numericNumeric.fMinValue > value)
				{
					numericNumeric.fMinValue = value;
				}

				numericNumeric.fMaxValue = value;
				trackBar.Maximum = Convert.ToInt32(0.01f * value);

				if (numericNumeric.fValue > value)
				{
					numericNumeric.fValue = value;
				}
			}
		}
		#endregion Properties

		#region Events

		/// <summary>
		/// True only while the Value setter writes to the field.
		/// </summary>
		private bool m_bIgnoreEvent;
		public event System.EventHandler ValueChanged;

		private void OnValueChanged(object sender, EventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(sender, e);
			}
		}

		#endregion Events

		#region Event Handlers

		/// <summary>
		/// Bound to the bar's Scroll event. A position outside the field's range is clamped and the
		/// bar snaps back: with a range of 2700..6500, position 70 means 7000, so the field gets
		/// 6500 and the bar 65.
		/// </summary>
		private void trackBarMouseMove(object sender, System.EventArgs e)
		{
			float fValue = this.trackBar.Value * 100.0f;
			if (fValue > numericNumeric.fMaxValue)
			{
				numericNumeric.fValue = numericNumeric.fMaxValue;
				trackBar.Value = Convert.ToInt32(0.01f * numericNumeric.fMaxValue);
			}
			else if (fValue < numericNumeric.fMinValue)
			{
				numericNumeric.fValue = numericNumeric.fMinValue;
				trackBar.Value = Convert.ToInt32(0.01f * numericNumeric.fMinValue);
			}
			else
				numericNumeric.fValue = this.trackBar.Value * 100.0f;
		}

		private void numericNumeric_ValueChanged(object sender, System.EventArgs e)
		{
			// Convert.ToInt32 rounds to the nearest integer, so 6549 puts the bar at 65 and 6551
			// at 66.
			trackBar.Value = Convert.ToInt32(0.01f * numericNumeric.fValue);

			if (!m_bIgnoreEvent)
			{
				this.OnValueChanged(this, EventArgs.Empty);
			}
		}

		#endregion Event Handlers

		#region Clean up

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.trackBar = new TrackBarEx();
            this.numericNumeric = new TemperatureNumericEditorEx();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBar
            // 
            this.trackBar.AutoSize = false;
            this.trackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBar.FillColor = System.Drawing.Color.White;
            this.trackBar.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(155)))), ((int)(((byte)(5)))));
            this.trackBar.IsFrameColorInverted = true;
            this.trackBar.Location = new System.Drawing.Point(0, 19);
            this.trackBar.Maximum = 65;
            this.trackBar.Minimum = 27;
            this.trackBar.Name = "trackBar";
            this.trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar.Size = new System.Drawing.Size(39, 321);
            this.trackBar.TabIndex = 0;
            this.trackBar.TickFrequency = 5;
            this.trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBar.Value = 65;
            this.trackBar.Scroll += new System.EventHandler(this.trackBarMouseMove);
            // 
            // numericNumeric
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.numericNumeric.Appearance = appearance1;
            this.numericNumeric.BackColor = System.Drawing.Color.White;
            this.numericNumeric.nMode = NumericEditorEx.EI.J;
            this.numericNumeric.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericNumeric.Location = new System.Drawing.Point(0, 0);
            this.numericNumeric.MaskInput = A.CA.P(66473);
            this.numericNumeric.MaxValue = 6500;
            this.numericNumeric.fMaxValue = 6500F;
            this.numericNumeric.MinValue = 2700;
            this.numericNumeric.fMinValue = 2700F;
            this.numericNumeric.Name = "numericNumeric";
            this.numericNumeric.PromptChar = ' ';
            this.numericNumeric.Size = new System.Drawing.Size(39, 19);
            this.numericNumeric.TabIndex = 11;
            this.numericNumeric.UseAppStyling = false;
            this.numericNumeric.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.numericNumeric.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.numericNumeric.Value = 6500;
            this.numericNumeric.fValue = 6500F;
            this.numericNumeric.ValueChanged += new System.EventHandler(this.numericNumeric_ValueChanged);
            // 
            // TemperatureChannelEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.numericNumeric);
            this.Font = new System.Drawing.Font(CA.P(7112), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "TemperatureChannelEditor";
            this.Size = new System.Drawing.Size(39, 340);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#region Additional Declarations


		private TemperatureNumericEditorEx numericNumeric;
		private TrackBarEx trackBar;


		#endregion Additional Declarations

		/// <summary>
		/// The explicit WL members map straight onto Control.Enabled, Visible and Left.
		/// </summary>
		bool A.WL.Enabled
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

		bool A.WL.Visible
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

		int A.WL.Left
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

		#region IChannelEditor

		private NumericEditorEx.DisplayStyle displayStyle = NumericEditorEx.DisplayStyle.Kelvin;

		/// <summary>
		/// Percent edits a ratio (mode F); Integer and Kelvin edit kelvin as they are (mode J).
		/// </summary>
		public NumericEditorEx.DisplayStyle DisplayStyle
		{
			get
			{
				return displayStyle;
			}
			set
			{
				displayStyle = value;
				Mode = value == NumericEditorEx.DisplayStyle.Percent ? NumericEditorEx.EI.F : NumericEditorEx.EI.J;
			}
		}

		/// <summary>
		/// Adding a handler here adds it to ValueChanged, so the suppression during the Value
		/// setter applies to it too.
		/// </summary>
		public event System.EventHandler ChannelAdjustmentChanged { add { ValueChanged += value; } remove { ValueChanged -= value; } }

		public Color ChannelColor { get { return TrackBarFillColor; } set { TrackBarFillColor = value; } }

		public float KelvinLowValue { get { return Minimum; } set { Minimum = value; } }

		public float KelvinHighValue { get { return Maximum; } set { Maximum = value; } }

		/// <summary>
		/// VGroupMember, ClampVisible and ClampLeft reuse Enabled, Visible and Left.
		/// </summary>
		public bool VGroupMember { get { return Enabled; } set { Enabled = value; } }

		public bool ClampVisible { get { return Visible; } set { Visible = value; } }

		public int ClampLeft { get { return Left; } set { Left = value; } }

		#endregion
	}
}
