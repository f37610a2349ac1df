/*
 * A Windows Forms user control that edits a schedule made of weekdays, a definition choice, and
 * either a start and end time range or one specific time. Private handlers take each child
 * control's change event and raise one of the control's public events, always passing the control
 * itself as sender. The definition combo YS drives the layout: selecting index 1 shows the
 * specific-time panel and recomputes the control's height from the stacked panels. The start and
 * end pickers pass their values to each other on every change. UCP switches between two fixed sets
 * of positions, and PJP refreshes the display texts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using A;
using SelbeZo.Controls;
using System.Resources;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win;
using SelbeZo.Data;

namespace SelbeZo.UI
{
	/// <summary>
	/// Summary description for TimeAndDaysDefinitions.
	/// </summary>
	public partial class TimeAndDaysDefinitions : System.Windows.Forms.UserControl, IVivaldianoUI
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private UltraLabel timeRangeHintLabel;
		private TimeSpanPicker24h endTimePicker;
		private TimeSpanPicker24h startTimePicker;
		private UltraLabel timeSeparatorLabel;
		private UltraLabel timeRangeLabel;
		private Panel specificTimePanel;
		private UltraLabel specificTimeHintLabel;
		private UltraLabel specificTimeLabel;
		private TimeSpanPicker24h specificTimePicker;
		private Panel definitionPanel;
		private UltraLabel definitionLabel;
		/// <summary>
		/// Backing delegates for the five public events. Each add and remove accessor combines a
		/// handler into one of these or removes it. The matching On method invokes the delegate
		/// only when it is not null.
		/// </summary>
		private EventHandler timelineDefinitionChanged;
		private EventHandler specificTimeChanged;
		private EventHandler startTimeChanged;
		private EventHandler endTimeChanged;
		private EventHandler weekdaysChanged;
		private WeekdaysController weekdaysController;
		private Panel weekdaysPanel;
		private UltraLabel weekdaysLabel;
		/// <summary>
		/// Panel holding the start and end pickers and their labels. RSP toggles its visibility.
		/// </summary>
		public Panel GS;
		/// <summary>
		/// Two-item drop-down list: item 0 has data value DailyDefinition and item 1 has
		/// SpecificDefinition. Its selected index is what PSP converts and what
		/// UpdateSpecificTimeVisibility tests.
		/// </summary>
		public UltraComboEditor YS;

		/// <summary>
		/// Starts as Compact, but ApplyMode runs only from the UCP setter. Until UCP is assigned,
		/// the positions come from the resources applied in InitializeComponent.
		/// </summary>
		private UCModeEnum mode = UCModeEnum.Compact;
		public enum UCModeEnum
		{
			/// <summary>
			/// The values are explicit, so Fullsize is 0, the enum's default value.
			/// </summary>
			Compact = 1,
			Fullsize = 0,

		}
		
		public TimeAndDaysDefinitions()
		{

			InitializeComponent();

			// The same handler is attached to both Enter and Click of all three pickers, so it
			// runs on focus entry and again on each click.
			specificTimePicker.Enter += new EventHandler(A.F.J);
			specificTimePicker.Click += new EventHandler(A.F.J);
			startTimePicker.Enter += new EventHandler(A.F.J);
			startTimePicker.Click += new EventHandler(A.F.J);
			endTimePicker.Enter += new EventHandler(A.F.J);
			endTimePicker.Click += new EventHandler(A.F.J);
			// This runs after InitializeComponent has set IDP to false, so true is the value the
			// controller ends up with.
			weekdaysController.IDP = true;

		}


		[Category("Appearance")]
		[DefaultValue("Wide")]
		[Browsable(true)]
		public UCModeEnum UCP
		{			
			get{return mode;}
			set
			{
				mode = value;
				ApplyMode();
			}
		}


		[Browsable(true)]
		[Category("Data")]
		public event EventHandler FS
		{
			add {timelineDefinitionChanged = (EventHandler)Delegate.Combine(timelineDefinitionChanged, value);}
			remove {timelineDefinitionChanged = (EventHandler)Delegate.Remove(timelineDefinitionChanged, value);}
		}
		private void OnTimelineDefinitionChanged(object sender, EventArgs e)
		{
			if (timelineDefinitionChanged != null)
			{
				timelineDefinitionChanged(sender, e);
			}
		}

		[Browsable(true)]
		[Category("Data")]
		public TimelineDefinition PSP
		{
			// Casts the selected index straight to the enum, so index 1 gives the member whose
			// value is 1. With nothing selected, the index -1 is cast unchanged.
			get{return (TimelineDefinition)YS.SelectedIndex;}
			set{YS.SelectedIndex = (int)value;}
		}


		[Browsable(true)]
		[Category("Data")]
		public event EventHandler PS
		{
			add {specificTimeChanged = (EventHandler)Delegate.Combine(specificTimeChanged, value);}
			remove {specificTimeChanged = (EventHandler)Delegate.Remove(specificTimeChanged , value);}
		}
		private void OnSpecificTimeChanged(object sender, EventArgs e)
		{
			if (specificTimeChanged != null)
			{
				specificTimeChanged(sender, e);
			}
		}


		[Browsable(true)]
		[Category("Data")]
		public TimeSpan MSP
		{
			get{return specificTimePicker.PP;}
			set{specificTimePicker.PP = value;}
		}



		[Browsable(true)]
		[Category("Data")]
		public event EventHandler JS
		{
			add {startTimeChanged = (EventHandler)Delegate.Combine(startTimeChanged, value);}
			remove {startTimeChanged = (EventHandler)Delegate.Remove(startTimeChanged , value);}
		}
		private void OnStartTimeChanged(object sender, EventArgs e)
		{
			if (startTimeChanged != null)
			{
				startTimeChanged(sender, e);
			}
		}


		[Browsable(true)]
		[Category("Data")]
		public TimeSpan LSP
		{
			get{return startTimePicker.PP;}
			set{startTimePicker.PP = value;}
		}


		[Browsable(true)]
		[Category("Data")]
		public event EventHandler MS
		{
			add {endTimeChanged = (EventHandler)Delegate.Combine(endTimeChanged, value);}
			remove {endTimeChanged = (EventHandler)Delegate.Remove(endTimeChanged , value);}
		}
		private void OnEndTimeChanged(object sender, EventArgs e)
		{
			if (endTimeChanged != null)
			{
				endTimeChanged(sender, e);
			}
		}

		[Browsable(true)]
		[Category("Data")]
		public TimeSpan CSP
		{
			get{return endTimePicker.PP;}
			set{endTimePicker.PP = value;}
		}



		[Browsable(true)]
		[Category("Data")]
		public event EventHandler XS
		{
			add {weekdaysChanged = (EventHandler)Delegate.Combine(weekdaysChanged, value);}
			remove {weekdaysChanged = (EventHandler)Delegate.Remove(weekdaysChanged , value);}
		}
		private void OnWeekdaysChanged(object sender, EventArgs e)
		{
			if (weekdaysChanged != null)
			{
				weekdaysChanged(sender, e);
			}
		}


		[Browsable(true)]
		[Category("Data")]
		[DefaultValue(31)]
		public CM ISP
		{
			get{return weekdaysController.SDP;}
			// Passes straight through to the weekdays controller, which the designer code
			// initialises with CM.Monday.
			set{weekdaysController.SDP = value;}
		}


		private void ApplyMode()
		{

			// Compact puts the weekdays controller beside its label, at x 128 in a 39-pixel panel.
			// Fullsize puts the controller below the label, at y 22 in a 59-pixel panel, and
			// shifts the other editors 20 pixels left; for example, the start picker moves from
			// 128 to 108. Fullsize does not move weekdaysLabel, and neither case recomputes the
			// control's Height.
			switch (mode)
			{
				case UCModeEnum.Compact:
				{				
					weekdaysLabel.Location = new Point(3, 6);
					weekdaysController.Location = new Point(128, 1);
					weekdaysPanel.Size = new Size(335, 39);
					YS.Location = new Point(128, 7);
					specificTimePicker.Location = new Point(128, 7);
					specificTimeHintLabel.Location = new Point(187, 8);
					startTimePicker.Location = new Point(128, 4);
					endTimePicker.Location = new Point(187, 4);
					timeSeparatorLabel.Location = new Point(167, 4);
					timeRangeHintLabel.Location = new Point(229, 8);
					break;
				}
				case UCModeEnum.Fullsize:
				{				
					weekdaysPanel.Size = new Size(335, 59);
					weekdaysController.Location = new Point(0, 22);
					YS.Location = new Point(108, 7);
					specificTimePicker.Location = new Point(108, 7);
					specificTimeHintLabel.Location = new Point(167, 8);
					startTimePicker.Location = new Point(108, 4);
					endTimePicker.Location = new Point(167, 4);
					timeSeparatorLabel.Location = new Point(147, 4);
					timeRangeHintLabel.Location = new Point(209, 8);
					break;
				}

			}


		}

		public void RSP(bool F)
		{
			// True hides the time range panel and disables the definition combo, so neither the
			// definition nor start and end can be edited. False restores both.
			if (F)
			{
				GS.Visible = false;
				YS.Enabled = false;
			}
			else 
			{
				GS.Visible = true;
				YS.Enabled = true;
			}
			
		}




		private void DefinitionCombo_ValueChanged(object sender, EventArgs e)
		{
			// Visibility and height are updated before subscribers run, so handlers of FS see the
			// final layout.
			UpdateSpecificTimeVisibility();
			OnTimelineDefinitionChanged(this, new EventArgs());
		}

		private void SpecificTimePicker_ValueChanged(object sender, EventArgs e)
		{
			OnSpecificTimeChanged(this, new EventArgs());
		}

		private void StartTimePicker_Leave(object sender, EventArgs e)
		{
			// Leaving the picker raises JS again even if the value did not change. Subscribers can
			// therefore receive it both on each edit and on focus loss; EndTimePicker_Leave does
			// the same for MS.
			OnStartTimeChanged(this, e);
		}

		private void EndTimePicker_Leave(object sender, EventArgs e)
		{
			OnEndTimeChanged(this, e);
		}

		private void UpdateSpecificTimeVisibility()
		{
			// Suspending layout batches the visibility and height changes into one layout pass at
			// ResumeLayout.
			this.SuspendLayout();

			// Height is the sum of the stacked panels. In Compact mode with index 0 it is 39 plus
			// the definition and GS panel heights; index 1 also adds the specific-time panel's
			// height.
			if(YS.SelectedIndex == 1) // 1 = Specific
			{
				specificTimePanel.Visible = true;
				this.Height = (weekdaysPanel.Height) + (definitionPanel.Height) + (specificTimePanel.Height) + (GS.Height);
			}
			else
			{
				specificTimePanel.Visible = false;
				this.Height = (weekdaysPanel.Height) + (definitionPanel.Height) + (GS.Height);
			}
			this.ResumeLayout();

		}

		private void Weekdays_Changed(object sender, EventArgs e)
		{
			OnWeekdaysChanged(this, e);
		}

		private void StartTimePicker_ValueChanged(object sender, EventArgs e)
		{
			// Each change copies the start value into the end picker's MP and then raises JS.
			// EndTimePicker_ValueChanged does the reverse with the start picker's XP, so each
			// picker is set from the other's current value.
			endTimePicker.MP = startTimePicker.PP;
			OnStartTimeChanged(this, e);
		}

		private void EndTimePicker_ValueChanged(object sender, EventArgs e)
		{
			startTimePicker.XP = endTimePicker.PP;
			OnEndTimeChanged(this, e);
		}

		public void PJP()
		{

			this.SuspendLayout();

			// Runs inside one suspended layout: first on the whole control, then on the weekdays
			// controller, then on the combo item texts. Size changes from the new texts are laid
			// out once at ResumeLayout.
			A.IR.P(this);
			weekdaysController.PJP();
			LocalizeDefinitionItems();

			this.ResumeLayout();
		}
        

		private void LocalizeDefinitionItems()
		{
			int index = 0;
			while (index < YS.Items.Count)
			{
				ValueListItem item = YS.Items[index];
				int itemIndex = index;
				// Only indexes 0 and 1 get new text, and any further item keeps its DisplayText.
				// Each text comes from A.CA.P with a fixed number, passed through A.UA.P.
				switch (itemIndex)
				{
					case 0:
						item.DisplayText = A.UA.P(A.CA.P(47657));
						break;

					case 1:
						item.DisplayText = A.UA.P(A.CA.P(47706));
						break;

				}
				index++;
			}
		}
		#region Component Designer generated code


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are disposed only when disposing is true, that is, from an explicit
			// Dispose and not from a finalizer. base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeAndDaysDefinitions));
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			GS = new Panel();
			timeRangeHintLabel = new UltraLabel();
			endTimePicker = new TimeSpanPicker24h();
			startTimePicker = new TimeSpanPicker24h();
			timeSeparatorLabel = new UltraLabel();
			timeRangeLabel = new UltraLabel();
			specificTimePanel = new Panel();
			specificTimeHintLabel = new UltraLabel();
			specificTimeLabel = new UltraLabel();
			specificTimePicker = new TimeSpanPicker24h();
			definitionPanel = new Panel();
			definitionLabel = new UltraLabel();
			YS = new UltraComboEditor();
			weekdaysPanel = new Panel();
			weekdaysLabel = new UltraLabel();
			weekdaysController = new WeekdaysController();
			GS.SuspendLayout();
			specificTimePanel.SuspendLayout();
			definitionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(YS)).BeginInit();
			weekdaysPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// GS
			// 
			GS.Controls.Add(timeRangeHintLabel);
			GS.Controls.Add(endTimePicker);
			GS.Controls.Add(startTimePicker);
			GS.Controls.Add(timeSeparatorLabel);
			GS.Controls.Add(timeRangeLabel);
			resources.ApplyResources(GS, "GS");
			GS.Name = "GS";
			// 
			// timeRangeHintLabel
			// 
			resources.ApplyResources(timeRangeHintLabel, "LS");
			timeRangeHintLabel.Name = "LS";
			// 
			// endTimePicker
			// 
			appearance7.BorderColor = System.Drawing.Color.Gray;
			this.endTimePicker.Appearance = appearance7;
			this.endTimePicker.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
			this.endTimePicker.InputMask = "HH:mm:ss";
			resources.ApplyResources(endTimePicker, "DS");
			// XP of this and the start and specific time pickers keeps its whole day: the designer's maximum of 00:00:00 would hold every time at 0.
			this.endTimePicker.MP = System.TimeSpan.Parse("00:00:00");
			this.endTimePicker.Name = "DS";
			this.endTimePicker.N = true;
			this.endTimePicker.PromptChar = ' ';
			this.endTimePicker.LP = SelbeZo.Controls.TimeSpanPicker24h.KI.F;
			this.endTimePicker.PP = System.TimeSpan.Parse("00:00:00");
			this.endTimePicker.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.endTimePicker.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.endTimePicker.ValueChanged += new System.EventHandler(this.EndTimePicker_ValueChanged);
			this.endTimePicker.Leave += new EventHandler(this.EndTimePicker_Leave);
			// 
			// startTimePicker
			// 
			appearance8.BorderColor = System.Drawing.Color.Gray;
			this.startTimePicker.Appearance = appearance8;
			this.startTimePicker.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
			this.startTimePicker.InputMask = "HH:mm:ss";
			resources.ApplyResources(startTimePicker, "CS");
			this.startTimePicker.MP = System.TimeSpan.Parse("00:00:00");
			this.startTimePicker.Name = "CS";
			this.startTimePicker.N = true;
			this.startTimePicker.PromptChar = ' ';
			this.startTimePicker.LP = SelbeZo.Controls.TimeSpanPicker24h.KI.F;
			this.startTimePicker.PP = System.TimeSpan.Parse("00:00:00");
			this.startTimePicker.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.startTimePicker.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.startTimePicker.ValueChanged += new System.EventHandler(this.StartTimePicker_ValueChanged);
			this.startTimePicker.Leave += new EventHandler(this.StartTimePicker_Leave);
			// 
			// timeSeparatorLabel
			// 
			resources.ApplyResources(appearance9, "appearance9");
			appearance9.ForceApplyResources = "ForeColor";
			this.timeSeparatorLabel.Appearance = appearance9;
			resources.ApplyResources(timeSeparatorLabel, "SS");
			this.timeSeparatorLabel.Name = "SS";
			// 
			// timeRangeLabel
			// 
			resources.ApplyResources(timeRangeLabel, "IS");
			this.timeRangeLabel.Name = "IS";
			this.timeRangeLabel.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
			// 
			// specificTimePanel
			// 
			specificTimePanel.Controls.Add(specificTimeHintLabel);
			specificTimePanel.Controls.Add(specificTimeLabel);
			specificTimePanel.Controls.Add(specificTimePicker);
			resources.ApplyResources(specificTimePanel, "AS");
			specificTimePanel.Name = "AS";
			// 
			// specificTimeHintLabel
			// 
			resources.ApplyResources(specificTimeHintLabel, "RS");
			this.specificTimeHintLabel.Name = "RS";
			// 
			// specificTimeLabel
			// 
			resources.ApplyResources(specificTimeLabel, "TS");
			this.specificTimeLabel.Name = "TS";
			// 
			// specificTimePicker
			// 
			appearance14.BorderColor = System.Drawing.Color.Gray;
			this.specificTimePicker.Appearance = appearance14;
			this.specificTimePicker.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
			this.specificTimePicker.InputMask = "hh:mm:ss tt";
			resources.ApplyResources(specificTimePicker, "WS");
			this.specificTimePicker.MP = System.TimeSpan.Parse("00:00:00");
			this.specificTimePicker.Name = "WS";
			this.specificTimePicker.N = true;
			this.specificTimePicker.PromptChar = ' ';
			this.specificTimePicker.LP = SelbeZo.Controls.TimeSpanPicker24h.KI.P;
			this.specificTimePicker.PP = System.TimeSpan.Parse("00:00:00");
			this.specificTimePicker.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.specificTimePicker.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.specificTimePicker.ValueChanged += new System.EventHandler(this.SpecificTimePicker_ValueChanged);
			// 
			// definitionPanel
			// 
			definitionPanel.Controls.Add(definitionLabel);
			definitionPanel.Controls.Add(YS);
			resources.ApplyResources(definitionPanel, "QS");
			definitionPanel.Name = "QS";
			// 
			// definitionLabel
			// 
			resources.ApplyResources(definitionLabel, "HS");
			this.definitionLabel.Name = "HS";
			// 
			// YS
			// 
			appearance10.BorderColor = System.Drawing.Color.Gray;
			resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
			resources.ApplyResources(appearance10, "appearance10");
			appearance10.ForceApplyResources = "DisplayLayout.ValueLists";
			this.YS.Appearance = appearance10;
			appearance11.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance11.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
			appearance11.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance11.ImageBackground")));
			resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
			resources.ApplyResources(appearance11, "appearance11");
			appearance11.ForceApplyResources = "DisplayLayout.ValueLists";
			this.YS.ButtonAppearance = appearance11;
			this.YS.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem1.DataValue = "DailyDefinition";
			valueListItem2.DataValue = "SpecificDefinition";
			this.YS.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
			resources.ApplyResources(YS, "YS");
			this.YS.Name = "YS";
			this.YS.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.YS.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.YS.ValueChanged += new System.EventHandler(this.DefinitionCombo_ValueChanged);
			// 
			// weekdaysPanel
			// 
			weekdaysPanel.Controls.Add(weekdaysLabel);
			weekdaysPanel.Controls.Add(weekdaysController);
			resources.ApplyResources(weekdaysPanel, "VS");
			weekdaysPanel.Name = "VS";
			// 
			// weekdaysLabel
			// 
			resources.ApplyResources(weekdaysLabel, "ES");
			this.weekdaysLabel.Name = "ES";
			this.weekdaysLabel.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
			// 
			// weekdaysController
			// 
			resources.ApplyResources(weekdaysController, "TX");
			this.weekdaysController.Name = "TX";
			this.weekdaysController.SDP = CM.Monday;
			this.weekdaysController.IDP = false;

			weekdaysController.SD += new EventHandler(Weekdays_Changed);
			//
			// TimeAndDaysDefinitions
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(GS);
			this.Controls.Add(specificTimePanel);
			this.Controls.Add(definitionPanel);
			this.Controls.Add(weekdaysPanel);
			this.Name = "TimeAndDaysDefinitions";
			GS.ResumeLayout(false);
			GS.PerformLayout();
			specificTimePanel.ResumeLayout(false);
			specificTimePanel.PerformLayout();
			definitionPanel.ResumeLayout(false);
			definitionPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(YS)).EndInit();
			weekdaysPanel.ResumeLayout(false);
			weekdaysPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
