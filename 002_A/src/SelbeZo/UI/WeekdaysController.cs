/*
 * Shows seven day checkboxes, optionally under labels, and exposes the checked days as a CM flags
 * value. Reading SDP builds the value from the boxes, and writing it sets the boxes with events
 * suppressed, so SD is raised only by individual checkbox changes made outside that setter. IDP
 * switches between a labelled and a compact layout through UpdateLayout, and PJP refreshes the
 * label texts.
 */
using A;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelbeZo.UI
{
	public partial class WeekdaysController : UserControl, J
	{
		[Browsable(true), Category("Misc")]
		public event EventHandler SD;

		[Category("Property Changed"), Browsable(true), DefaultValue("Monday | Tuesday | Wednesday | Thursday | Friday")]
		public CM SDP
		{
			get
			{
				// Each checked box adds a distinct power of two, so the sum equals the bitwise OR
				// of those bits; Monday and Friday checked give 1 + 16 = 17.
				CM cm = CM.None;
				cm += (this.mondayCheck.Checked ? 1 : 0);
				cm += (this.tuesdayCheck.Checked ? 2 : 0);
				cm += (this.wednesdayCheck.Checked ? 4 : 0);
				cm += (this.thursdayCheck.Checked ? 8 : 0);
				cm += (this.fridayCheck.Checked ? 16 : 0);
				cm += (this.saturdayCheck.Checked ? 32 : 0);
				return cm + (this.sundayCheck.Checked ? 64 : 0);
			}
			set
			{
				// Without this flag, each of the seven assignments below could raise SD, once per
				// box that changes.
				this.suppressEvents = true;
				this.mondayCheck.Checked = ((value & CM.Monday) != CM.None);
				this.tuesdayCheck.Checked = ((value & CM.Tuesday) != CM.None);
				this.wednesdayCheck.Checked = ((value & CM.Wednesday) != CM.None);
				this.thursdayCheck.Checked = ((value & CM.Thursday) != CM.None);
				this.fridayCheck.Checked = ((value & CM.Friday) != CM.None);
				this.saturdayCheck.Checked = ((value & CM.Saturday) != CM.None);
				this.sundayCheck.Checked = ((value & CM.Sunday) != CM.None);
				this.suppressEvents = false;
			}
		}

		[Category("Layout"), DefaultValue(true), Browsable(true)]
		public bool IDP
		{
			get
			{
				return this.showLabels;
			}
			set
			{
				// The field is stored before UpdateLayout runs because UpdateLayout reads it to
				// choose the layout.
				this.showLabels = value;
				this.UpdateLayout();
			}
		}

		public WeekdaysController()
		{
			this.InitializeComponent();
		}

		private void OnWeekdaysChanged(object sender, EventArgs e)
		{
			if (this.SD != null)
			{
				// The sender passed in is forwarded unchanged, and DayCheck_CheckedChanged always
				// passes this control.
				this.SD(sender, e);
			}
		}

		private void DayCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.suppressEvents)
			{
				this.OnWeekdaysChanged(this, new EventArgs());
			}
		}

		private void UpdateLayout()
		{
			// With labels, the boxes sit in a row at y=18, 30 px apart, and the minimum size
			// matches the designer size of 214x33. Without labels, they move to y=2, 16 px apart,
			// and the minimum size is cleared.
			this.mondayLabel.Visible = (this.tuesdayLabel.Visible = (this.wednesdayLabel.Visible = (this.thursdayLabel.Visible = (this.fridayLabel.Visible = (this.saturdayLabel.Visible = (this.sundayLabel.Visible = this.showLabels))))));
			if (this.showLabels)
			{
				this.mondayCheck.Location = new Point(3, 18);
				this.tuesdayCheck.Location = new Point(33, 18);
				this.wednesdayCheck.Location = new Point(63, 18);
				this.thursdayCheck.Location = new Point(93, 18);
				this.fridayCheck.Location = new Point(123, 18);
				this.saturdayCheck.Location = new Point(153, 18);
				this.sundayCheck.Location = new Point(183, 18);
				base.MinimumSize = new Size(214, 33);
				return;
			}
			this.mondayCheck.Location = new Point(2, 2);
			this.tuesdayCheck.Location = new Point(18, 2);
			this.wednesdayCheck.Location = new Point(34, 2);
			this.thursdayCheck.Location = new Point(50, 2);
			this.fridayCheck.Location = new Point(66, 2);
			this.saturdayCheck.Location = new Point(82, 2);
			this.sundayCheck.Location = new Point(98, 2);
			base.MinimumSize = default(Size);
		}

		public void PJP()
		{
			// The label texts are set inside a suspended layout, so the autosized labels are laid
			// out once rather than seven times.
			base.SuspendLayout();
			this.mondayLabel.Text = UA.P(CA.P(39177));
			this.tuesdayLabel.Text = UA.P(CA.P(39214));
			this.wednesdayLabel.Text = UA.P(CA.P(39253));
			this.thursdayLabel.Text = UA.P(CA.P(39296));
			this.fridayLabel.Text = UA.P(CA.P(39337));
			this.saturdayLabel.Text = UA.P(CA.P(39374));
			this.sundayLabel.Text = UA.P(CA.P(39415));
			base.ResumeLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The designer positions match the labelled branch of UpdateLayout, and all seven boxes
		/// share one CheckedChanged handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.mondayLabel = new Infragistics.Win.Misc.UltraLabel();
			this.tuesdayLabel = new Infragistics.Win.Misc.UltraLabel();
			this.wednesdayLabel = new Infragistics.Win.Misc.UltraLabel();
			this.thursdayLabel = new Infragistics.Win.Misc.UltraLabel();
			this.fridayLabel = new Infragistics.Win.Misc.UltraLabel();
			this.saturdayLabel = new Infragistics.Win.Misc.UltraLabel();
			this.sundayLabel = new Infragistics.Win.Misc.UltraLabel();
			this.mondayCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.tuesdayCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.wednesdayCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.thursdayCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.fridayCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.saturdayCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.sundayCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			base.SuspendLayout();
			this.mondayLabel.AutoSize = true;
			this.mondayLabel.Font = new Font(CA.P(7112), 8.25f);
			this.mondayLabel.Location = new Point(0, 2);
			this.mondayLabel.Name = CA.P(39452);
			this.mondayLabel.Size = new Size(27, 14);
			this.mondayLabel.TabIndex = 1;
			this.mondayLabel.Text = CA.P(39465);
			this.mondayLabel.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.tuesdayLabel.AutoSize = true;
			this.tuesdayLabel.Font = new Font(CA.P(7112), 8.25f);
			this.tuesdayLabel.Location = new Point(30, 2);
			this.tuesdayLabel.Name = CA.P(39472);
			this.tuesdayLabel.Size = new Size(25, 14);
			this.tuesdayLabel.TabIndex = 2;
			this.tuesdayLabel.Text = CA.P(39485);
			this.tuesdayLabel.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.wednesdayLabel.AutoSize = true;
			this.wednesdayLabel.Font = new Font(CA.P(7112), 8.25f);
			this.wednesdayLabel.Location = new Point(60, 2);
			this.wednesdayLabel.Name = CA.P(39492);
			this.wednesdayLabel.Size = new Size(29, 14);
			this.wednesdayLabel.TabIndex = 3;
			this.wednesdayLabel.Text = CA.P(39505);
			this.wednesdayLabel.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.thursdayLabel.AutoSize = true;
			this.thursdayLabel.Font = new Font(CA.P(7112), 8.25f);
			this.thursdayLabel.Location = new Point(90, 2);
			this.thursdayLabel.Name = CA.P(39512);
			this.thursdayLabel.Size = new Size(25, 14);
			this.thursdayLabel.TabIndex = 4;
			this.thursdayLabel.Text = CA.P(39525);
			this.thursdayLabel.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.fridayLabel.AutoSize = true;
			this.fridayLabel.Font = new Font(CA.P(7112), 8.25f);
			this.fridayLabel.Location = new Point(120, 2);
			this.fridayLabel.Name = CA.P(39532);
			this.fridayLabel.Size = new Size(19, 14);
			this.fridayLabel.TabIndex = 5;
			this.fridayLabel.Text = CA.P(39545);
			this.fridayLabel.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.saturdayLabel.AutoSize = true;
			this.saturdayLabel.Font = new Font(CA.P(7112), 8.25f);
			this.saturdayLabel.Location = new Point(150, 2);
			this.saturdayLabel.Name = CA.P(39552);
			this.saturdayLabel.Size = new Size(23, 14);
			this.saturdayLabel.TabIndex = 6;
			this.saturdayLabel.Text = CA.P(39565);
			this.saturdayLabel.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.sundayLabel.AutoSize = true;
			this.sundayLabel.Font = new Font(CA.P(7112), 8.25f);
			this.sundayLabel.Location = new Point(180, 2);
			this.sundayLabel.Name = CA.P(39572);
			this.sundayLabel.Size = new Size(26, 14);
			this.sundayLabel.TabIndex = 7;
			this.sundayLabel.Text = CA.P(39585);
			this.sundayLabel.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.mondayCheck.Location = new Point(3, 18);
			this.mondayCheck.Name = CA.P(39592);
			this.mondayCheck.Size = new Size(13, 13);
			this.mondayCheck.TabIndex = 8;
			this.mondayCheck.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.mondayCheck.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.mondayCheck.CheckedChanged += this.DayCheck_CheckedChanged;
			this.tuesdayCheck.Location = new Point(33, 18);
			this.tuesdayCheck.Name = CA.P(39607);
			this.tuesdayCheck.Size = new Size(13, 13);
			this.tuesdayCheck.TabIndex = 9;
			this.tuesdayCheck.Text = CA.P(39622);
			this.tuesdayCheck.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.tuesdayCheck.CheckedChanged += this.DayCheck_CheckedChanged;
			this.wednesdayCheck.Location = new Point(63, 18);
			this.wednesdayCheck.Name = CA.P(39657);
			this.wednesdayCheck.Size = new Size(13, 13);
			this.wednesdayCheck.TabIndex = 10;
			this.wednesdayCheck.Text = CA.P(39672);
			this.wednesdayCheck.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.wednesdayCheck.CheckedChanged += this.DayCheck_CheckedChanged;
			this.thursdayCheck.Location = new Point(93, 18);
			this.thursdayCheck.Name = CA.P(39707);
			this.thursdayCheck.Size = new Size(13, 13);
			this.thursdayCheck.TabIndex = 11;
			this.thursdayCheck.Text = CA.P(39722);
			this.thursdayCheck.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.thursdayCheck.CheckedChanged += this.DayCheck_CheckedChanged;
			this.fridayCheck.Location = new Point(123, 18);
			this.fridayCheck.Name = CA.P(39757);
			this.fridayCheck.Size = new Size(13, 13);
			this.fridayCheck.TabIndex = 12;
			this.fridayCheck.Text = CA.P(39772);
			this.fridayCheck.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.fridayCheck.CheckedChanged += this.DayCheck_CheckedChanged;
			this.saturdayCheck.Location = new Point(153, 18);
			this.saturdayCheck.Name = CA.P(39807);
			this.saturdayCheck.Size = new Size(13, 13);
			this.saturdayCheck.TabIndex = 13;
			this.saturdayCheck.Text = CA.P(39822);
			this.saturdayCheck.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.saturdayCheck.CheckedChanged += this.DayCheck_CheckedChanged;
			this.sundayCheck.Location = new Point(183, 18);
			this.sundayCheck.Name = CA.P(39857);
			this.sundayCheck.Size = new Size(13, 13);
			this.sundayCheck.TabIndex = 14;
			this.sundayCheck.Text = CA.P(39872);
			this.sundayCheck.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			this.sundayCheck.CheckedChanged += this.DayCheck_CheckedChanged;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.sundayCheck);
			base.Controls.Add(this.saturdayCheck);
			base.Controls.Add(this.fridayCheck);
			base.Controls.Add(this.thursdayCheck);
			base.Controls.Add(this.wednesdayCheck);
			base.Controls.Add(this.tuesdayCheck);
			base.Controls.Add(this.mondayCheck);
			base.Controls.Add(this.sundayLabel);
			base.Controls.Add(this.saturdayLabel);
			base.Controls.Add(this.fridayLabel);
			base.Controls.Add(this.thursdayLabel);
			base.Controls.Add(this.wednesdayLabel);
			base.Controls.Add(this.tuesdayLabel);
			base.Controls.Add(this.mondayLabel);
			base.Name = CA.P(39907);
			base.Size = new Size(214, 33);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// This flag is true only while the SDP setter runs.
		/// </summary>
		private bool suppressEvents;

		/// <summary>
		/// The starting value is true to match the labelled layout built by InitializeComponent.
		/// </summary>
		private bool showLabels = true;

		private IContainer components;

		private Infragistics.Win.Misc.UltraLabel mondayLabel;

		private Infragistics.Win.Misc.UltraLabel tuesdayLabel;

		private Infragistics.Win.Misc.UltraLabel wednesdayLabel;

		private Infragistics.Win.Misc.UltraLabel thursdayLabel;

		private Infragistics.Win.Misc.UltraLabel fridayLabel;

		private Infragistics.Win.Misc.UltraLabel saturdayLabel;

		private Infragistics.Win.Misc.UltraLabel sundayLabel;

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor mondayCheck;

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor tuesdayCheck;

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor wednesdayCheck;

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor thursdayCheck;

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor fridayCheck;

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor saturdayCheck;

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor sundayCheck;
	}
}
