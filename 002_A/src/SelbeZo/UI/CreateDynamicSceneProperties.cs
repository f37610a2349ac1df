/*
 * A WinForms control for setting up a dynamic scene from a list of lamp connections.
 * SetLampConnections loads the connections and a snap step, then InitEntries builds one row per
 * connection, each holding a name label and a duration picker. SaveToSeperator1Panel fills the
 * start and end pickers. Leaving any picker rounds its value to a multiple of the step. Create
 * checks that the start is not after the end, that every row lies between them and that no two
 * rows are equal, and only then passes the connections, bounds and row times on to A.PP.JM.KL.
 * Update and Clear remove the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;
using SelbeZo.Controls;

namespace SelbeZo.UI
{
	public partial class CreateDynamicSceneProperties : UserControl, A.J
	{
		/// <summary>
		/// The controls of one row, plus the id of the lamp connection the row belongs to. The
		/// Duration picker sits inside DurationControl.
		/// </summary>
		private sealed class PanelData
		{
			public int LampConnectionId;

			public UltraLabel Label;

			public Panel DurationControl;

			public TimeSpanPicker24h Duration;
		}

		private IContainer components;

		private UltraButton UpdateButton;

		private UltraButton CreateButton;

		private Panel PanelDimming;

		private Panel m_pnlSeperator1;

		private TimeSpanPicker24h timeSpanPicker24h1;

		private Panel PanelDummy;

		private TimeSpanPicker24h timeSpanPicker24h2;

		private UltraLabel ultraLabel2;

		private UltraLabel lbMinDimValue;

		private UltraLabel lbTiDimValue;

		private UltraLabel H2;

		private UltraScrollBar LpConnectionScrollBar;

		private UltraScrollBar ScheduleScrollBar;

		private UltraLabel ZP;

		/// <summary>
		/// SetLampConnections appends to this list without emptying it, so entries pile up across
		/// calls until Clear is called.
		/// </summary>
		private List<A.KL> m_lampConnections = new List<A.KL>();

		private List<TimeSpan> m_TransitionTime = new List<TimeSpan>();

		/// <summary>
		/// Null until InitEntries has run and again after Clear. CreateButtonClick does nothing
		/// while it is null.
		/// </summary>
		private List<PanelData> m_PanelSceneEventDuration;

		/// <summary>
		/// The snap step used by Time_OnLeaveSnapTimeSpanPicker. It is zero until
		/// SetLampConnections sets it. With a zero step the remainder is NaN and
		/// TimeSpan.FromMinutes(NaN) throws, so snapping needs a nonzero step.
		/// </summary>
		private TimeSpan m_templateDistribution;

		private A.PM m_scrollControlHelper;


        public CreateDynamicSceneProperties()
		{
			InitializeComponent();
			timeSpanPicker24h1.Enter += A.F.J;
			timeSpanPicker24h1.Click += A.F.J;
			timeSpanPicker24h2.Enter += A.F.J;
			timeSpanPicker24h2.Click += A.F.J;
			m_scrollControlHelper = new A.PM(this, PanelDimming, LpConnectionScrollBar, ScheduleScrollBar, ZP);
			m_scrollControlHelper.SP = 230;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CreateDynamicSceneProperties));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			UpdateButton = new Infragistics.Win.Misc.UltraButton();
			CreateButton = new Infragistics.Win.Misc.UltraButton();
			PanelDimming = new System.Windows.Forms.Panel();
			PanelDummy = new System.Windows.Forms.Panel();
			timeSpanPicker24h1 = A.DR.P();
			m_pnlSeperator1 = new System.Windows.Forms.Panel();
			timeSpanPicker24h2 = A.DR.P();
			ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			lbMinDimValue = new Infragistics.Win.Misc.UltraLabel();
			lbTiDimValue = new Infragistics.Win.Misc.UltraLabel();
			H2 = new Infragistics.Win.Misc.UltraLabel();
			LpConnectionScrollBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			ScheduleScrollBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			ZP = new Infragistics.Win.Misc.UltraLabel();
			PanelDimming.SuspendLayout();
			PanelDummy.SuspendLayout();
			m_pnlSeperator1.SuspendLayout();
			SuspendLayout();
			appearance.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance.ImageBackground = (Image)resources.GetObject("UpdateButton.Appearance");
			appearance.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
			appearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			UpdateButton.Appearance = appearance;
			appearance2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance2.ImageBackground = (Image)resources.GetObject("UpdateButton.HotTrackAppearance");
			appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			UpdateButton.HotTrackAppearance = appearance2;
			resources.ApplyResources(UpdateButton, "UpdateButton");
			UpdateButton.Name = "UpdateButton";
			UpdateButton.Padding = new System.Drawing.Size(5, 0);
			UpdateButton.ShowFocusRect = false;
			UpdateButton.ShowOutline = false;
			UpdateButton.UseAppStyling = false;
			UpdateButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			UpdateButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			UpdateButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			UpdateButton.Click += UpdateButtonClick;
			appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance3.ImageBackground = (Image)resources.GetObject("CreateButton.Appearance");
			appearance3.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
			appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			CreateButton.Appearance = appearance3;
			appearance4.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance4.ImageBackground = (Image)resources.GetObject("CreateButton.HotTrackAppearance");
			appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			CreateButton.HotTrackAppearance = appearance4;
			resources.ApplyResources(CreateButton, "CreateButton");
			CreateButton.Name = "CreateButton";
			CreateButton.Padding = new System.Drawing.Size(5, 0);
			CreateButton.ShowFocusRect = false;
			CreateButton.ShowOutline = false;
			CreateButton.UseAppStyling = false;
			CreateButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			CreateButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			CreateButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			CreateButton.Click += CreateButtonClick;
			resources.ApplyResources(PanelDimming, "PanelDimming");
			PanelDimming.Controls.Add(CreateButton);
			PanelDimming.Controls.Add(PanelDummy);
			PanelDimming.Controls.Add(m_pnlSeperator1);
			PanelDimming.Controls.Add(ultraLabel2);
			PanelDimming.Controls.Add(lbMinDimValue);
			PanelDimming.Controls.Add(UpdateButton);
			PanelDimming.Controls.Add(H2);
			PanelDimming.Controls.Add(lbTiDimValue);
			PanelDimming.Name = "PanelDimming";
			resources.ApplyResources(PanelDummy, "PanelDummy");
			PanelDummy.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
			PanelDummy.Controls.Add(timeSpanPicker24h1);
			PanelDummy.Name = "PanelDummy";
			appearance5.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance5.BorderColor = System.Drawing.Color.Gray;
			timeSpanPicker24h1.Appearance = appearance5;
			timeSpanPicker24h1.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
			timeSpanPicker24h1.InputMask = "##:##";
			resources.ApplyResources(timeSpanPicker24h1, "timeSpanPicker24h1");
			timeSpanPicker24h1.XP = TimeSpan.Parse("23:59:59");
			timeSpanPicker24h1.MP = TimeSpan.Parse("00:00:00");
			timeSpanPicker24h1.Name = "timeSpanPicker24h1";
			timeSpanPicker24h1.PromptChar = ' ';
			timeSpanPicker24h1.LP = SelbeZo.Controls.TimeSpanPicker24h.KI.F;
			timeSpanPicker24h1.PP = TimeSpan.Parse("00:00:00");
			timeSpanPicker24h1.UseAppStyling = false;
			timeSpanPicker24h1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			timeSpanPicker24h1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			timeSpanPicker24h1.Leave += Time_OnLeaveSnapTimeSpanPicker;
			resources.ApplyResources(m_pnlSeperator1, "m_pnlSeperator1");
			m_pnlSeperator1.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
			m_pnlSeperator1.Controls.Add(timeSpanPicker24h2);
			m_pnlSeperator1.Name = "m_pnlSeperator1";
			appearance6.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance6.BorderColor = System.Drawing.Color.Gray;
			timeSpanPicker24h2.Appearance = appearance6;
			timeSpanPicker24h2.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Time;
			timeSpanPicker24h2.InputMask = "##:##";
			resources.ApplyResources(timeSpanPicker24h2, "timeSpanPicker24h2");
			timeSpanPicker24h2.XP = TimeSpan.Parse("23:59:59");
			timeSpanPicker24h2.MP = TimeSpan.Parse("00:00:00");
			timeSpanPicker24h2.Name = "timeSpanPicker24h2";
			timeSpanPicker24h2.PromptChar = ' ';
			timeSpanPicker24h2.LP = SelbeZo.Controls.TimeSpanPicker24h.KI.F;
			timeSpanPicker24h2.PP = TimeSpan.Parse("00:00:00");
			timeSpanPicker24h2.UseAppStyling = false;
			timeSpanPicker24h2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			timeSpanPicker24h2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			timeSpanPicker24h2.Leave += Time_OnLeaveSnapTimeSpanPicker;
			appearance7.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
			resources.ApplyResources(appearance7, "appearance7");
			ultraLabel2.Appearance = appearance7;
			resources.ApplyResources(ultraLabel2, "ultraLabel2");
			ultraLabel2.Name = "ultraLabel2";
			ultraLabel2.UseAppStyling = false;
			ultraLabel2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			appearance8.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
			resources.ApplyResources(appearance8, "appearance8");
			lbMinDimValue.Appearance = appearance8;
			resources.ApplyResources(lbMinDimValue, "lbMinDimValue");
			lbMinDimValue.Name = "lbMinDimValue";
			lbMinDimValue.UseAppStyling = false;
			resources.ApplyResources(H2, "H2");
			appearance9.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
			resources.ApplyResources(appearance9, "appearance9");
			H2.Appearance = appearance9;
			H2.Name = "H2";
			H2.UseAppStyling = false;
			appearance10.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
			resources.ApplyResources(appearance10, "appearance10");
			lbTiDimValue.Appearance = appearance10;
			resources.ApplyResources(lbTiDimValue, "lbTiDimValue");
			lbTiDimValue.Name = "lbTiDimValue";
			lbTiDimValue.UseAppStyling = false;
			resources.ApplyResources(LpConnectionScrollBar, "LpConnectionScrollBar");
			LpConnectionScrollBar.Name = "LpConnectionScrollBar";
			LpConnectionScrollBar.NonAutoSize = new System.Drawing.Size(80, 16);
			resources.ApplyResources(ScheduleScrollBar, "ScheduleScrollBar");
			ScheduleScrollBar.Name = "ScheduleScrollBar";
			ScheduleScrollBar.NonAutoSize = new System.Drawing.Size(80, 16);
			resources.ApplyResources(ZP, "ZP");
			ZP.Name = "ZP";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(ZP);
			base.Controls.Add(ScheduleScrollBar);
			base.Controls.Add(LpConnectionScrollBar);
			base.Controls.Add(PanelDimming);
			BackColor = System.Drawing.Color.LightGray;
			Name = "CreateDynamicSceneProperties";
			PanelDimming.ResumeLayout(false);
			PanelDummy.ResumeLayout(false);
			PanelDummy.PerformLayout();
			m_pnlSeperator1.ResumeLayout(false);
			m_pnlSeperator1.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Each id is resolved through A.PP.JM.XM before it is stored. The step must be set before
		/// InitEntries, because building the rows snaps their initial values.
		/// </summary>
		public void SetLampConnections(List<int> lampConnections)
		{
			int connid;
			foreach (int item in lampConnections)
			{
				connid = item;
				m_lampConnections.Add(A.PP.JM.XM(connid));
			}
			m_TransitionTime.Clear();
			m_templateDistribution = A.HD.W.H.YM.CP;
			InitEntries();
		}

		/// <summary>
		/// Lays rows out from y=44 with a 22-pixel pitch, each row 21 pixels high. Row 2, for
		/// example, sits at y=88. Odd rows get shade 222 and even rows 236.
		/// </summary>
		private void InitEntries()
		{
			m_PanelSceneEventDuration = new List<PanelData>();
			PanelDimming.AutoScrollPosition = new System.Drawing.Point(0, 0);
			// Fixed to the 21-pixel row height, so the template controls line up with the
			// generated rows.
			lbMinDimValue.Size = new System.Drawing.Size(lbMinDimValue.Size.Width, 21);
			m_pnlSeperator1.Size = new System.Drawing.Size(m_pnlSeperator1.Size.Width, 21);
			ultraLabel2.Size = new System.Drawing.Size(ultraLabel2.Size.Width, 21);
			PanelDummy.Size = new System.Drawing.Size(PanelDummy.Size.Width, 21);
			int i;
			A.UC pnlLampConnection;
			PanelData sceneEventPanel;
			A.DI scheduleEvent;
			for (i = 0; i < m_lampConnections.Count; i++)
			{
				pnlLampConnection = A.PP.JM.KM(m_lampConnections[i].W);
				sceneEventPanel = new PanelData();
				sceneEventPanel.LampConnectionId = m_lampConnections[i].W;
				sceneEventPanel.Label = new UltraLabel();
				sceneEventPanel.Label.UseAppStyling = false;
				if (i % 2 != 0)
				{
					sceneEventPanel.Label.Appearance.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
				}
				else
				{
					sceneEventPanel.Label.Appearance.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
				}
				sceneEventPanel.Label.Appearance.TextVAlign = VAlign.Middle;
				sceneEventPanel.Label.Location = new System.Drawing.Point(2, 44 + i * 22);
				sceneEventPanel.Label.Size = new System.Drawing.Size(142, 21);
				sceneEventPanel.Label.Text = A.PP.JM.XM(m_lampConnections[i].W).O;
				PanelDimming.Controls.Add(sceneEventPanel.Label);
				sceneEventPanel.DurationControl = new Panel();
				if (i % 2 != 0)
				{
					sceneEventPanel.DurationControl.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
				}
				else
				{
					sceneEventPanel.DurationControl.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
				}
				sceneEventPanel.DurationControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				sceneEventPanel.DurationControl.Location = new System.Drawing.Point(146, 44 + i * 22);
				sceneEventPanel.DurationControl.Size = m_pnlSeperator1.Size;
				// Tab order runs row by row after the separator panel. PanelDummy and then
				// CreateButton follow the last row.
				sceneEventPanel.DurationControl.TabIndex = m_pnlSeperator1.TabIndex + i;
				PanelDimming.Controls.Add(sceneEventPanel.DurationControl);
				sceneEventPanel.Duration = A.DR.P();
				sceneEventPanel.Duration.Location = new System.Drawing.Point(3, 0);
				sceneEventPanel.Duration.Size = new System.Drawing.Size(40, 21);
				sceneEventPanel.Duration.N = false;
				sceneEventPanel.Duration.Appearance.BackColorDisabled = System.Drawing.Color.Transparent;
				sceneEventPanel.Duration.Appearance.BorderColor = System.Drawing.Color.Gray;
				sceneEventPanel.Duration.UseAppStyling = false;
				sceneEventPanel.Duration.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
				sceneEventPanel.Duration.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
				sceneEventPanel.Duration.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
				sceneEventPanel.Duration.Leave += Time_OnLeaveSnapTimeSpanPicker;
				sceneEventPanel.Duration.Enter += A.F.J;
				sceneEventPanel.Duration.Click += A.F.J;
				// A row starts from the existing schedule event's time when there is one, and from
				// zero otherwise.
				scheduleEvent = A.PP.JM.OM(pnlLampConnection.CP, pnlLampConnection.SP);
				if (scheduleEvent != null)
				{
					sceneEventPanel.Duration.PP = scheduleEvent.T;
				}
				else
				{
					sceneEventPanel.Duration.PP = default(TimeSpan);
				}
				// Snaps the initial value straight away, the same way leaving the picker would.
				Time_OnLeaveSnapTimeSpanPicker(sceneEventPanel.Duration, new EventArgs());
				sceneEventPanel.DurationControl.Controls.Add(sceneEventPanel.Duration);
				m_PanelSceneEventDuration.Add(sceneEventPanel);
			}
			PanelDummy.TabIndex = m_pnlSeperator1.TabIndex + m_PanelSceneEventDuration.Count + 1;
			CreateButton.TabIndex = PanelDummy.TabIndex + 1;
			// Puts the closing row one pitch below the last connection row. With 3 rows it lands
			// 88 pixels below lbMinDimValue. Its shade keeps the stripe pattern going, as if it
			// were row number Count.
			ultraLabel2.Location = new System.Drawing.Point(lbMinDimValue.Location.X, lbMinDimValue.Location.Y + m_PanelSceneEventDuration.Count * 22 + 22);
			PanelDummy.Location = new System.Drawing.Point(m_pnlSeperator1.Location.X, m_pnlSeperator1.Location.Y + m_PanelSceneEventDuration.Count * 22 + 22);
			if (m_PanelSceneEventDuration.Count % 2 != 0)
			{
				ultraLabel2.Appearance.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
				PanelDummy.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
			}
			else
			{
				ultraLabel2.Appearance.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
				PanelDummy.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
			}
			SaveToSeperator1Panel();
			int num = 66 + m_PanelSceneEventDuration.Count * 22;
			CreateButton.Location = new System.Drawing.Point(CreateButton.Location.X, num + 3);
			UpdateButton.Location = new System.Drawing.Point(UpdateButton.Location.X, num + 3);
			// The buttons end up 3 pixels below the closing label, and the panel is sized to end 3
			// pixels below CreateButton.
			CreateButton.Top = ultraLabel2.Bottom + 3;
			UpdateButton.Top = ultraLabel2.Bottom + 3;
			PanelDimming.Height = CreateButton.Bottom + 3;
		}

		/// <summary>
		/// Removes and disposes each row's label and duration panel. Disposing the panel also
		/// disposes the picker inside it. The list itself is left as it is, and Clear sets it to
		/// null.
		/// </summary>
		private void ClearLampConnectionRows()
		{
			if (m_PanelSceneEventDuration != null)
			{
				foreach (PanelData item in m_PanelSceneEventDuration)
				{
					PanelDimming.Controls.Remove(item.Label);
					item.Label.Dispose();
					PanelDimming.Controls.Remove(item.DurationControl);
					item.DurationControl.Dispose();
				}
			}
		}

		/// <summary>
		/// Looks only at the first connection. If that connection has a template (CP &gt; 0), the
		/// template's S and T become the start and end. Otherwise the defaults WP and QP are used,
		/// replaced by zero and connectionInfo.XJ.Q when the Facade lookup returns an id above
		/// zero. With no connections, the defaults are used.
		/// </summary>
		private void SaveToSeperator1Panel()
		{
			A.UC pnlLampConnection;
			A.YC scheduleTemplate;

			if (m_lampConnections.Count > 0)
			{
				pnlLampConnection = A.PP.JM.KM(m_lampConnections[0].W);
				if (pnlLampConnection.CP > 0)
				{
					scheduleTemplate = A.PP.JM.YM(pnlLampConnection.CP);
					timeSpanPicker24h2.PP = scheduleTemplate.S;
					timeSpanPicker24h1.PP = scheduleTemplate.T;
					return;
				}
			}
			TimeSpan dimSceneValuesMin2 = A.HD.W.H.YM.WP;
			TimeSpan dimSceneValuesMax2 = A.HD.W.H.YM.QP;
			int lampConnectionId = m_lampConnections.Count > 0 ? A.PP.JM.CM(m_lampConnections[0].W, SelbeZo.Data.NodeType.Facade) : 0;
			if (m_lampConnections.Count > 0 && lampConnectionId > 0)
			{
				A.Q connectionInfo = A.PP.JM.RM(lampConnectionId);
				dimSceneValuesMin2 = TimeSpan.Zero;
				dimSceneValuesMax2 = connectionInfo.XJ.Q;
			}
			timeSpanPicker24h2.PP = dimSceneValuesMin2;
			timeSpanPicker24h1.PP = dimSceneValuesMax2;
		}

		/// <summary>
		/// Compares every pair of rows and skips a row against its own picker. It is true on the
		/// first equal pair, so 00:15, 00:30, 00:15 gives true, while zero or one row gives false.
		/// </summary>
		private bool TransitionTimesIntersect()
		{
			foreach (PanelData item in m_PanelSceneEventDuration)
			{
				foreach (PanelData current2 in m_PanelSceneEventDuration)
				{
					if (current2.Duration != item.Duration)
					{
						TimeSpan b = current2.Duration.PP;
						TimeSpan timeSpanValue = item.Duration.PP;
						if (b.Equals(timeSpanValue))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Both bounds are inclusive. For example, with start 01:00 and end 02:00, a row at 02:00
		/// passes and a row at 02:15 fails.
		/// </summary>
		private bool CorrectTimeOrder()
		{
			if (timeSpanPicker24h2.PP > timeSpanPicker24h1.PP)
			{
				return false;
			}
			foreach (PanelData item in m_PanelSceneEventDuration)
			{
				if (item.Duration.PP > timeSpanPicker24h1.PP ||
				    item.Duration.PP < timeSpanPicker24h2.PP)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Rounds to the nearest multiple of the step, and ties round down. With a 15-minute step,
		/// 00:37 leaves 7, which is at most 7.5, so it becomes 00:30. 00:38 leaves 8, so it becomes
		/// 00:45.
		/// </summary>
		private void Time_OnLeaveSnapTimeSpanPicker(object sender, EventArgs e)
		{
			SelbeZo.Controls.TimeSpanPicker24h time = sender as SelbeZo.Controls.TimeSpanPicker24h;
			TimeSpan timespan = time.PP;
			double num = timespan.TotalMinutes % m_templateDistribution.TotalMinutes;
			if (num <= m_templateDistribution.TotalMinutes / 2.0)
			{
				timespan -= TimeSpan.FromMinutes(num);
				time.PP = timespan;
				return;
			}
			timespan += TimeSpan.FromMinutes(m_templateDistribution.TotalMinutes - num);
			time.PP = timespan;
		}

		/// <summary>
		/// After this, Create is ignored until SetLampConnections builds new rows. The start and
		/// end pickers keep their values.
		/// </summary>
		public void Clear()
		{
			ClearLampConnectionRows();
			m_lampConnections.Clear();
			m_PanelSceneEventDuration = null;
		}

		/// <summary>
		/// A wrong time order returns without any message, while equal row times show a warning.
		/// Transition times are collected in row order, which matches the order of
		/// m_lampConnections. The new id from KL is then passed to A.CC.RP.ZJ.
		/// </summary>
		private void CreateButtonClick(object sender, EventArgs e)
		{
			if (m_PanelSceneEventDuration == null || !CorrectTimeOrder())
			{
				return;
			}
			if (!TransitionTimesIntersect())
			{
				m_TransitionTime = new List<TimeSpan>();
				int num = 0;
				while (num < m_PanelSceneEventDuration.Count)
				{
					m_TransitionTime.Add(m_PanelSceneEventDuration[num].Duration.PP);
					num++;
				}
				int addSchedule = A.PP.JM.KL(m_lampConnections, timeSpanPicker24h2.PP, timeSpanPicker24h1.PP, m_TransitionTime);
				A.CC.RP.ZJ(addSchedule, A.PP.JM.BM(addSchedule).W.WP);
				return;
			}
			MessageBox.Show(A.UA.P("Thereisalreadyascheduleeventforthistimespanitisnotcreated"), A.UA.P("Timesmatchingerror"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void UpdateButtonClick(object sender, EventArgs e)
		{
			Clear();
		}

		/// <summary>
		/// Layout is suspended while A.IR.P runs, so the control is laid out once at the end.
		/// </summary>
		public void UpdateLanguage()
		{
			SuspendLayout();
			A.IR.P(this);
			ResumeLayout();
		}
   }
}
