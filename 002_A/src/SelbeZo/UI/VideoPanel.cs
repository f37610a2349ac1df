/*
 * A settings panel that moves values between its editors and two objects: settings, read from
 * A.HD.W.H in SetData, and the video returned by A.PP.JM.ZI(). SetData fills the editors and must
 * run before GetData or any change handler, because it is the only place that assigns settings.
 * GetData writes every editor back, while the change handlers push single edits into settings as
 * they happen. The New flag and the EnableGetDataFromComponent switch gate those live writes. With
 * preserve-ratio checked, the width and height editors are coupled through cached values, and
 * switching between pixels and percents restores the cached pair for the new unit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win.UltraWinEditors;
using SelbeZo.Controls;
using SelbeZo.Data;

namespace SelbeZo.UI
{
	/// <summary>
	/// Summary description for VideoPanel.
	/// </summary>
	public partial class VideoPanel : UserControl
	{
		/// <summary>
		/// Unit the width and height editors currently show. It is compared in
		/// cboxSizeMode_SelectionChanged to detect a real change of unit.
		/// </summary>
		private SizeMode cdnType;
		/// <summary>
		/// Assigned only in SetData and null until then, so the handlers that write into it need
		/// SetData to have run first.
		/// </summary>
		private A.GC settings;
		/// <summary>
		/// Last width and height the size handlers processed; a ValueChanged whose value equals its
		/// cache does nothing.
		/// </summary>
		private int OldWidthValue;
		private int OldHeightValue;
		/// <summary>
		/// The current size in both units, recomputed after each width or height change, so
		/// ApplySizeMode can show the pair for whichever unit is chosen next.
		/// </summary>
		private int oldPixelWidth;
		private int oldPercentWidth;
		private int oldPixelHeight;
		private int oldPercentHeight;
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.Misc.UltraLabel ultraLabel19;
		private Infragistics.Win.Misc.UltraLabel ultraLabel20;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboxRenderMode;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboxArrowAniEffect;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboxFontName;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor nedArrowAniDuration;
		private Infragistics.Win.Misc.UltraLabel ultraLabel13;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor nedTitleYPosition;
		private Infragistics.Win.Misc.UltraLabel ultraLabel15;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtOutputFolder;
		private Infragistics.Win.Misc.UltraButton cmdBrowse;
		private System.Windows.Forms.FolderBrowserDialog vfbBrow;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBackgroundVideoFilePath;
		private Infragistics.Win.Misc.UltraLabel tlBackgroundThumbnail;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor nedHeight;
		private Infragistics.Win.Misc.UltraLabel ultraLabel24;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor nedWidth;
		private Infragistics.Win.Misc.UltraLabel ultraLabel25;
		private System.Windows.Forms.Panel pnl1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel26;
		private System.Windows.Forms.Panel pnl2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel29;
		private System.Windows.Forms.Panel pnl3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel30;
		private Infragistics.Win.Misc.UltraLabel tlTitle;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutoResize;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPreserveRatio;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel tlSlide;
		private Infragistics.Win.Misc.UltraLabel tlDurationOfVideo;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkCropToFitImage;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutoColor;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor nudMarginRight_Down_Amt;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor nudHeight_Down_Amt;
		private SelbeZo.Controls.TimeSpanPicker24h dtpVideoDuration;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private SelbeZo.Controls.ColorPickInvoker cpkMarginColor;
		private SelbeZo.Controls.ColorPickInvoker cpkVideoFillColor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.Misc.UltraLabel ultraLabel18;
		private Infragistics.Win.Misc.UltraLabel ultraLabel21;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel tlBlankVideoSize;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboxSizeMode;
		/// <summary>
		/// Cleared while the code sets editors itself (construction, SetData, fm_ApplyLanguage), so
		/// handlers that test it don't copy those values into settings.
		/// </summary>
		bool New = true;
		/// <summary>
		/// Backing field of EnableGetDataFromComponent. When false, the change handlers stop
		/// copying into settings, but GetData still copies.
		/// </summary>
		bool getDataEnable = true;

		public VideoPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			New = false;
			InitializeComponent();
			New = true;

			// The same handler, A.F.J, is attached to Enter and Click of each numeric editor.
			nedHeight.Enter += new EventHandler(A.F.J);
			nedHeight.Click += new EventHandler(A.F.J);
			nedWidth.Enter += new EventHandler(A.F.J);
			nedWidth.Click += new EventHandler(A.F.J);

			nedTitleYPosition.Enter += new EventHandler(A.F.J);
			nedTitleYPosition.Click += new EventHandler(A.F.J);
			nedArrowAniDuration.Enter += new EventHandler(A.F.J);
			nedArrowAniDuration.Click += new EventHandler(A.F.J);

			// Runs after InitializeComponent because it rewrites the texts of combo items created
			// there.
			fm_ApplyLanguage();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The items carry SizeMode as DataValue, which the size-mode and auto-resize handlers
			// cast back. Index 0 is Pixels and 1 is Percents, matching the switch below.
			this.cboxSizeMode.Items.Clear();
			this.cboxSizeMode.Items.Add(SizeMode.Pixels, A.UA.P(A.CA.P(113409)));
			this.cboxSizeMode.Items.Add(SizeMode.Percents, A.UA.P(A.CA.P(113450)));
			A.W video = A.PP.JM.ZI();
			if (video != null)
			{
				// Set before SelectedIndex, so the SelectionChanged this raises sees no change of
				// unit and skips ApplySizeMode.
				this.cdnType = video.QJ;
				// UP's Width and Height are the base of every percent conversion. When UP is
				// empty, the size controls are disabled and the size label is hidden.
				if (video.UP.IsEmpty)
				{
					this.tlBlankVideoSize.Visible = false;
					this.chkAutoResize.Enabled = this.chkPreserveRatio.Enabled = this.nedWidth.Enabled = this.nedHeight.Enabled = this.cboxSizeMode.Enabled = false;
				}
				else
				{
					this.tlBlankVideoSize.Visible = true;
					this.tlBlankVideoSize.Text = string.Format(A.UA.P(A.CA.P(113495)), video.UP.Width, video.UP.Height);
					if (video.QJ == SizeMode.Pixels)
					{
						// Only positive stored sizes overwrite the editors; a zero keeps what the
						// editor already holds.
						if (video.RJ > 0)
							this.nedHeight.Value = video.RJ;
						if (video.AJ > 0)
							this.nedWidth.Value = video.AJ;
					}
					else
					{
						// Preserve-ratio is off while both percentages are written, so the width
						// handler doesn't recompute the height just set. Integer division
						// truncates, so an RJ of 360 over a height of 720 gives 50.
						bool tmp = this.chkPreserveRatio.Checked;
						this.chkPreserveRatio.Checked = false;
						this.nedHeight.Value = video.RJ * 100 / video.UP.Height;
						this.nedWidth.Value = video.AJ * 100 / video.UP.Width;
						this.chkPreserveRatio.Checked = tmp;
					}
				}
				// Setting auto-resize runs its handler, which may reset the editors to full size;
				// cboxSizeMode can still be unselected here, so that handler falls back to QJ.
				this.chkAutoResize.Checked = video.TJ;
				this.chkPreserveRatio.Checked = video.WJ;
				switch (video.QJ)
				{
					case SizeMode.Pixels:
						this.cboxSizeMode.SelectedIndex = 0;
						break;
					case SizeMode.Percents:
						this.cboxSizeMode.SelectedIndex = 1;
						break;
				}
			}
			else
			{
				this.tlBlankVideoSize.Visible = false;
			}
		}

		/// <summary>
		/// DefaultValue true matches the initial value of getDataEnable.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Browsable(true)]
		public bool EnableGetDataFromComponent
		{
			get { return getDataEnable; }
			set { getDataEnable = value; }
		}

		/// <summary>
		/// Copies every editor into settings and, when a video exists, the size options into it;
		/// unlike the change handlers, it ignores New and EnableGetDataFromComponent.
		/// </summary>
		public void GetData()
		{
			settings.WX = (int)this.nedTitleYPosition.Value;
			// An invalid path leaves settings.PX unchanged; the check itself warns and restores
			// the editor.
			if (this.IsValidFileName(this.txtBackgroundVideoFilePath.Text))
				settings.PX = this.txtBackgroundVideoFilePath.Text;
			settings.FX = this.txtOutputFolder.Text;

			A.HD.W.PP(A.LJ.XP);

			settings.UM = this.cboxArrowAniEffect.Items[cboxArrowAniEffect.SelectedIndex].ToString();
			settings.NM = int.Parse(this.nedArrowAniDuration.Value.ToString());
			// Index 1 maps to Video and 0 to Single, and any other index leaves BM as it was. The
			// live handler uses the same mapping, and SetData reverses it.
			switch (cboxRenderMode.SelectedIndex)
			{
				case 1:
					settings.BM = RenderMode.Video;
					break;
				case 0:
					settings.BM = RenderMode.Single;
					break;
			}
			settings.QX = this.chkCropToFitImage.Checked;
			settings.HX = dtpVideoDuration.PP;
			settings.VX = cpkMarginColor.C;
			settings.EX = Convert.ToInt32(nudMarginRight_Down_Amt.Value);
			settings.GX = cpkVideoFillColor.C;
			settings.YX = Convert.ToInt32(nudHeight_Down_Amt.Value);
			settings.OX = chkAutoColor.Checked;

			A.W video = A.PP.JM.ZI();
			if (video != null)
			{
				video.TJ = this.chkAutoResize.Checked;
				video.WJ = this.chkPreserveRatio.Checked;
				// AJ and RJ always hold pixels; only QJ records which unit the editors showed.
				video.QJ = this.cdnType;
				if (this.cdnType == SizeMode.Pixels)
				{
					video.AJ = Convert.ToInt32(this.nedWidth.Value);
					video.RJ = Convert.ToInt32(this.nedHeight.Value);
				}
				else
				{
					// Percents are converted back to pixels of UP: 50 percent of a 1600-wide UP
					// stores 800.
					video.AJ = Convert.ToInt32(this.nedWidth.Value) * video.UP.Width / 100;
					video.RJ = Convert.ToInt32(this.nedHeight.Value) * video.UP.Height / 100;
				}
			}

		}

		/// <summary>
		/// Reads settings from A.HD.W.H and fills the editors; when that is null, only the layout
		/// suspend and resume run.
		/// </summary>
		public void SetData()
		{
            this.SuspendLayout();
			settings = A.HD.W.H;
			if (settings != null)
			{
				// Each combo gets a valid selection first, then the stored values overwrite it
				// with New false, so the combo handlers leave settings alone.
				New = false;
				cboxRenderMode.SelectedIndex = 1;
				cboxArrowAniEffect.SelectedIndex = 0;
				if (settings.BM == RenderMode.Video)
				{
					this.cboxRenderMode.SelectedIndex = 1;
				}
				else
				{
					this.cboxRenderMode.SelectedIndex = 0;
				}
                this.nedArrowAniDuration.Value = settings.NM;
				string effect = settings.UM.ToString();
				// The stored effect text is matched against fixed strings to pick an item, and no
				// match leaves index 0 from above. In the last case, 4 modulo the four items added
				// in InitializeComponent gives index 0.
				if (effect == A.CA.P(17084))
					this.cboxArrowAniEffect.SelectedIndex = 0;
				else if (effect == A.CA.P(17091))
					this.cboxArrowAniEffect.SelectedIndex = 1;
				else if (effect == A.CA.P(17098))
					this.cboxArrowAniEffect.SelectedIndex = 2;
				else if (effect == A.CA.P(44965))
					this.cboxArrowAniEffect.SelectedIndex = 3;
				else if (effect == A.CA.P(6263))
					this.cboxArrowAniEffect.SelectedIndex = 4 % this.cboxArrowAniEffect.Items.Count;
				// These path handlers test only getDataEnable, so they run here. The background
				// path is validated and can show its warning.
				this.txtOutputFolder.Text = settings.FX;
				this.txtBackgroundVideoFilePath.Text = settings.PX;

				New = true;
				this.cboxFontName.SelectedIndex = 0;
				// Applies the auto-resize box to the size editors' enabled state.
				UpdateSizeEditorsEnabled();
				
				this.nedTitleYPosition.Value = settings.WX;
				this.chkCropToFitImage.Checked = settings.QX;
				this.dtpVideoDuration.PP = settings.HX;
				this.cpkMarginColor.C = settings.VX;
				this.nudMarginRight_Down_Amt.Value = settings.EX;
				this.cpkVideoFillColor.C = settings.GX;
				this.nudHeight_Down_Amt.Value = settings.YX;
				this.chkAutoColor.Checked = settings.OX;

			}
            this.ResumeLayout();
		}

		void cboxRenderMode_SelectionChanged(object sender, System.EventArgs e)
		{
			// Live counterpart of the render-mode mapping in GetData, gated by New and
			// getDataEnable.
			if (New && getDataEnable)
			{
				this.SuspendLayout();
				switch (cboxRenderMode.SelectedIndex)
				{
					case 1:
						settings.BM = RenderMode.Video;
						break;
					case 0:
						settings.BM = RenderMode.Single;
						break;
				}
                this.ResumeLayout();
            }
		}

		void nedArrowAniDuration_ValueChanged(object sender, System.EventArgs e)
		{
			if (New && getDataEnable)
			{
				this.SuspendLayout();
				// Parses the editor's value text; the editor allows 1 to 1000.
				settings.NM = int.Parse(this.nedArrowAniDuration.Value.ToString());
                this.ResumeLayout();
            }
		}

		void cboxArrowAniEffect_SelectionChanged(object sender, System.EventArgs e)
		{
			if (New && getDataEnable)
			{
				this.SuspendLayout();
				// Stores the selected item's ToString() text; SetData matches stored text to pick
				// the item again.
				settings.UM = this.cboxArrowAniEffect.Items[cboxArrowAniEffect.SelectedIndex].ToString();
                this.ResumeLayout();
            }
		}

		void cmdBrowse_Click(object sender, System.EventArgs e)
		{
			if (New)
			{
                if (this.vfbBrow.ShowDialog() == DialogResult.OK)
                {
                    this.SuspendLayout();
                    // The folder box is read-only, so the user changes it through this dialog. The
                    // assignment raises txtOutputFolder_ValueChanged, which stores the path.
                    this.txtOutputFolder.Text = this.vfbBrow.SelectedPath;
                    this.ResumeLayout();
                }
            }
		}

		void txtOutputFolder_ValueChanged(object sender, System.EventArgs e)
		{
			// Tests only getDataEnable, not New, so changes made by the code are stored too.
			if (getDataEnable)
				settings.FX = txtOutputFolder.Text;
		}

		void txtBackgroundVideoFilePath_ValueChanged(object sender, System.EventArgs e)
		{
			if (getDataEnable)
			{
				if (IsValidFileName(this.txtBackgroundVideoFilePath.Text))
					settings.PX = this.txtBackgroundVideoFilePath.Text;
			}
		}

		/// <summary>
		/// Scans the background-path editor's text against Path.GetInvalidPathChars. At the first
		/// match, it warns with that character, puts back the stored PX and returns false. Putting
		/// the text back raises ValueChanged again, which validates the restored value.
		/// </summary>
		bool IsValidFileName(string filename)
		{
			char[] invalidChars = Path.GetInvalidPathChars();
			string srcPath = txtBackgroundVideoFilePath.Text;
			foreach (char srcStr in srcPath)
			{
				foreach (char destStr in invalidChars)
				{
					if (srcStr == destStr)
					{
						DialogResult myResult;
						myResult = MessageBox.Show(string.Format(A.UA.P(A.CA.P(113548)), srcStr), A.UA.P(A.CA.P(5674)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						txtBackgroundVideoFilePath.Text = settings.PX;
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Acts only for a video with a non-empty UP, so editors that OnLoad disabled for an empty
		/// UP are not enabled here.
		/// </summary>
		void UpdateSizeEditorsEnabled()
		{
			A.W video = A.PP.JM.ZI();
			if (video != null)
			{
				if (!video.UP.IsEmpty)
				{
					this.nedHeight.Enabled = this.nedWidth.Enabled = this.cboxSizeMode.Enabled = !this.chkAutoResize.Checked;
				}
			}
		}

		void chkAutoResize_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateSizeEditorsEnabled();
			// Preserve-ratio and both size editors follow the auto-resize box.
			chkPreserveRatio.Enabled = nedWidth.Enabled = nedHeight.Enabled = !this.chkAutoResize.Checked;
			if (this.chkAutoResize.Checked)
			{
				A.W video = A.PP.JM.ZI();
				if (video == null)
					return;
				SizeMode st;
				// Takes the unit from the combo, falling back to QJ when nothing is selected yet.
				if (this.cboxSizeMode.SelectedItem != null)
					st = (SizeMode)this.cboxSizeMode.SelectedItem.DataValue;
				else
					st = video.QJ;
				// Full size is UP's width and height in pixels, or 100 and 100 in percents;
				// preserve-ratio is then turned on.
				if (st == SizeMode.Pixels)
				{
					this.nedHeight.Value = video.UP.Height;
					this.nedWidth.Value = video.UP.Width;
				}
				else
				{
					this.nedHeight.Value = 100;
					this.nedWidth.Value = 100;
				}
				this.chkPreserveRatio.Checked = true;
			}
		}

		void chkPreserveRatio_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		void nedWidth_ValueChanged_Post(object sender, System.EventArgs e)
		{
			A.W video = A.PP.JM.ZI();
			// Acting only when the value differs from the cached one stops the loop: the width
			// handler sets the height, the height handler would set the width again, and so on.
			// The partner's cache is set just before the partner editor, so its handler sees no change.
			if (this.nedWidth.Value != null && OldWidthValue != Convert.ToInt32(this.nedWidth.Value))
			{
				if (this.chkPreserveRatio.Checked && video != null)
				{
					switch (this.cdnType)
					{
						case SizeMode.Pixels:
							int nValue = Convert.ToInt32(this.nedWidth.Value);
							float fWHRatio;
							int nNeedHeight;
							// Example: a 1600x800 UP gives a ratio of 2, so a width of 1000 sets
							// the height to 500. The result is clamped to 0 through
							// nedHeight.MaxValue, which is 8000.
							fWHRatio = ((float)video.UP.Width) / ((float)video.UP.Height);
							nNeedHeight = (int)(nValue / fWHRatio);
							OldHeightValue = Math.Min(Math.Max(0, nNeedHeight), Convert.ToInt32(this.nedHeight.MaxValue));
							this.nedHeight.Value = OldHeightValue;
							break;
						case SizeMode.Percents:
							// In percents, both sides take the same number, since equal
							// percentages keep UP's proportions.
							OldHeightValue = Convert.ToInt32(this.nedWidth.Value);
							this.nedHeight.Value = this.nedWidth.Value;
							break;
					}
				}
				// Both caches are refreshed from the editors, then both units are derived. For a
				// 1600-wide UP, 50 percent gives 800 pixels, and 400 pixels give 25 percent.
				OldWidthValue = Convert.ToInt32(this.nedWidth.Value);
				OldHeightValue = Convert.ToInt32(this.nedHeight.Value);
				if (video != null)
				{
					if (this.cdnType == SizeMode.Percents)
					{
						oldPercentWidth = OldWidthValue;
						oldPercentHeight = OldHeightValue;
						oldPixelWidth = oldPercentWidth * video.UP.Width / 100;
						oldPixelHeight = oldPercentHeight * video.UP.Height / 100;
					}
					else if (this.cdnType == SizeMode.Pixels)
					{
						oldPixelWidth = OldWidthValue;
						oldPixelHeight = OldHeightValue;
						oldPercentWidth = oldPixelWidth * 100 / video.UP.Width;
						oldPercentHeight = oldPixelHeight * 100 / video.UP.Height;
					}
				}
			}
		}

		void nedHeight_ValueChanged_Post(object sender, System.EventArgs e)
		{
			// Mirror of the width handler: with a 1600x800 UP, a height of 300 sets the width to
			// 600, clamped to nedWidth.MaxValue.
			if (OldHeightValue != Convert.ToInt32(this.nedHeight.Value))
			{
				A.W video = A.PP.JM.ZI();
				if (this.chkPreserveRatio.Checked && video != null)
				{
					switch (this.cdnType)
					{
						case SizeMode.Pixels:
							int nValue = Convert.ToInt32(this.nedHeight.Value);
							float fWHRatio;
							int nNeedWidth;
							fWHRatio = ((float)video.UP.Width) / ((float)video.UP.Height);
							nNeedWidth = (int)(nValue * fWHRatio);
							OldWidthValue = Math.Min(Math.Max(0, nNeedWidth), Convert.ToInt32(this.nedWidth.MaxValue));
							this.nedWidth.Value = OldWidthValue;
							break;
						case SizeMode.Percents:
							OldWidthValue = Convert.ToInt32(this.nedHeight.Value);
							this.nedWidth.Value = this.nedHeight.Value;
							break;
					}
				}
				OldWidthValue = Convert.ToInt32(this.nedWidth.Value);
				OldHeightValue = Convert.ToInt32(this.nedHeight.Value);
				if (video != null)
				{
					if (this.cdnType == SizeMode.Percents)
					{
						oldPercentWidth = OldWidthValue;
						oldPercentHeight = OldHeightValue;
						oldPixelWidth = oldPercentWidth * video.UP.Width / 100;
						oldPixelHeight = oldPercentHeight * video.UP.Height / 100;
					}
					else if (this.cdnType == SizeMode.Pixels)
					{
						oldPixelWidth = OldWidthValue;
						oldPixelHeight = OldHeightValue;
						oldPercentWidth = oldPixelWidth * 100 / video.UP.Width;
						oldPercentHeight = oldPixelHeight * 100 / video.UP.Height;
					}
				}
			}
		}

		void nedTitleYPosition_ValueChanged(object sender, System.EventArgs e)
		{
			// Gated only by getDataEnable.
			if (getDataEnable)
				settings.WX = (int)this.nedTitleYPosition.Value;
		}

		internal void FocusBackgroundVideoFilePath()
		{
			this.txtBackgroundVideoFilePath.Focus();
		}

		void txtBackgroundVideoFilePath_Leave(object sender, System.EventArgs e)
		{
			// An emptied path shows a warning and moves focus back into the editor.
			if (this.txtBackgroundVideoFilePath.Text.Length == 0)
			{
				System.Windows.Forms.DialogResult myResult;
				myResult = MessageBox.Show(A.UA.P(A.CA.P(113615)), A.UA.P(A.CA.P(5674)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtBackgroundVideoFilePath.Focus();
			}
		}

		/// <summary>
		/// Relabels the panel with New false. When A.F.L() returns false, A.IR.P is applied and the
		/// two render-mode items get new texts; the size label is then refreshed from UP.
		/// </summary>
		internal void fm_ApplyLanguage()
		{
			this.SuspendLayout();
			New = false;
			if (!A.F.L())
			{
				A.IR.P(this);
				cboxRenderMode.Items[0].DisplayText = A.UA.P(A.CA.P(113680));
				cboxRenderMode.Items[1].DisplayText = A.UA.P(A.CA.P(113727));
			}
			new Infragistics.Win.ValueListItem(true, A.UA.P(A.CA.P(113770)));
			new Infragistics.Win.ValueListItem(false, A.UA.P(A.CA.P(113805)));
			
			A.W video = A.PP.JM.ZI();
			if (video != null)
			{
				this.tlBlankVideoSize.Text = string.Format(A.UA.P(A.CA.P(113495)), video.UP.Width, video.UP.Height);
			}
            this.ResumeLayout();
            New = true;
		}

		void cboxSizeMode_SelectionChanged(object sender, System.EventArgs e)
		{
			// Only SizeMode data values count. cdnType is updated before ApplySizeMode, which
			// switches on it, and ApplySizeMode runs only when the unit really changed.
			if (this.cboxSizeMode.SelectedItem.DataValue is SizeMode)
			{
				bool tmp = (this.cdnType != (SizeMode)this.cboxSizeMode.SelectedItem.DataValue);
				this.cdnType = (SizeMode)this.cboxSizeMode.SelectedItem.DataValue;
				if (tmp) ApplySizeMode();
			}
		}

		void ApplySizeMode()
		{
			// The caches are copied first because writing the editors below raises their handlers,
			// which recompute all four caches from a half-updated pair; the copies are restored at
			// the end.
			int pixelWidth = this.oldPixelWidth;
			int pixelHeight = this.oldPixelHeight;
			int percentWidth = this.oldPercentWidth;
			int percentHeight = this.oldPercentHeight;
			A.W video = A.PP.JM.ZI();
			if (video != null)
			{
				bool tmp;
				switch (this.cdnType)
				{
					case SizeMode.Pixels:
						tmp = chkPreserveRatio.Checked;
						// Preserve-ratio is off while both values are written, so neither handler
						// overwrites the other.
						this.chkPreserveRatio.Checked = false;
						this.nedWidth.Value = pixelWidth;
						this.nedHeight.Value = pixelHeight;
						this.chkPreserveRatio.Checked = tmp;
						break;
					case SizeMode.Percents:
						tmp = chkPreserveRatio.Checked;
						this.chkPreserveRatio.Checked = false;
						this.nedWidth.Value = percentWidth;
						this.nedHeight.Value = percentHeight;
						this.chkPreserveRatio.Checked = tmp;
						break;
				}
			}
			this.oldPixelWidth = pixelWidth;
			this.oldPixelHeight = pixelHeight;
			this.oldPercentWidth = percentWidth;
			this.oldPercentHeight = percentHeight;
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

		/// <summary>
		/// The ranges set here are used above: width and height of 0 to 8000 bound the ratio clamp.
		/// The item orders of cboxRenderMode and cboxArrowAniEffect fix the indices used in GetData
		/// and SetData.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            this.txtOutputFolder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cboxFontName = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.nedArrowAniDuration = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.nedTitleYPosition = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel19 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel20 = new Infragistics.Win.Misc.UltraLabel();
            this.cboxRenderMode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboxArrowAniEffect = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmdBrowse = new Infragistics.Win.Misc.UltraButton();
            this.vfbBrow = new System.Windows.Forms.FolderBrowserDialog();
            this.txtBackgroundVideoFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tlBackgroundThumbnail = new Infragistics.Win.Misc.UltraLabel();
            this.nedHeight = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel24 = new Infragistics.Win.Misc.UltraLabel();
            this.nedWidth = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel25 = new Infragistics.Win.Misc.UltraLabel();
            this.pnl1 = new System.Windows.Forms.Panel();
            this.ultraLabel26 = new Infragistics.Win.Misc.UltraLabel();
            this.pnl2 = new System.Windows.Forms.Panel();
            this.ultraLabel29 = new Infragistics.Win.Misc.UltraLabel();
            this.pnl3 = new System.Windows.Forms.Panel();
            this.ultraLabel30 = new Infragistics.Win.Misc.UltraLabel();
            this.tlTitle = new Infragistics.Win.Misc.UltraLabel();
            this.chkAutoResize = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkPreserveRatio = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.tlSlide = new Infragistics.Win.Misc.UltraLabel();
            this.tlDurationOfVideo = new Infragistics.Win.Misc.UltraLabel();
            this.chkCropToFitImage = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAutoColor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.nudMarginRight_Down_Amt = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.nudHeight_Down_Amt = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel21 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.tlBlankVideoSize = new Infragistics.Win.Misc.UltraLabel();
            this.cboxSizeMode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cpkVideoFillColor = new SelbeZo.Controls.ColorPickInvoker();
            this.cpkMarginColor = new SelbeZo.Controls.ColorPickInvoker();
            this.dtpVideoDuration = new SelbeZo.Controls.TimeSpanPicker24h();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFontName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nedArrowAniDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nedTitleYPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxRenderMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxArrowAniEffect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackgroundVideoFilePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nedHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nedWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoResize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPreserveRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCropToFitImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginRight_Down_Amt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight_Down_Amt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxSizeMode)).BeginInit();
            this.SuspendLayout();
            // 
            // txtOutputFolder
            // 
            resources.ApplyResources(this.txtOutputFolder, "txtOutputFolder");
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.Gray;
            this.txtOutputFolder.Appearance = appearance1;
            this.txtOutputFolder.BackColor = System.Drawing.Color.White;
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.ReadOnly = true;
            this.txtOutputFolder.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.txtOutputFolder.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.txtOutputFolder.ValueChanged += new System.EventHandler(this.txtOutputFolder_ValueChanged);
            // 
            // cboxFontName
            // 
            appearance2.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.Gray;
            this.cboxFontName.Appearance = appearance2;
            appearance3.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance3.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
            this.cboxFontName.ButtonAppearance = appearance3;
            this.cboxFontName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "Default Item";
            this.cboxFontName.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
            resources.ApplyResources(this.cboxFontName, "cboxFontName");
            this.cboxFontName.Name = "cboxFontName";
            this.cboxFontName.Nullable = false;
            this.cboxFontName.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cboxFontName.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // nedArrowAniDuration
            // 
            appearance4.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Gray;
            this.nedArrowAniDuration.Appearance = appearance4;
            resources.ApplyResources(this.nedArrowAniDuration, "nedArrowAniDuration");
            this.nedArrowAniDuration.MaskInput = "nn";
            this.nedArrowAniDuration.MaxValue = 1000;
            this.nedArrowAniDuration.MinValue = 1;
            this.nedArrowAniDuration.Name = "nedArrowAniDuration";
            this.nedArrowAniDuration.PromptChar = ' ';
            this.nedArrowAniDuration.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.nedArrowAniDuration.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.nedArrowAniDuration.Value = 25;
            this.nedArrowAniDuration.ValueChanged += new System.EventHandler(this.nedArrowAniDuration_ValueChanged);
            // 
            // ultraLabel13
            // 
            resources.ApplyResources(appearance5, "appearance8");
            appearance5.ForceApplyResources = "";
            this.ultraLabel13.Appearance = appearance5;
            resources.ApplyResources(this.ultraLabel13, "label_13");
            this.ultraLabel13.Name = "label_13";
            // 
            // nedTitleYPosition
            // 
            appearance6.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance6.BorderColor = System.Drawing.Color.Gray;
            this.nedTitleYPosition.Appearance = appearance6;
            resources.ApplyResources(this.nedTitleYPosition, "nedTitleYPosition");
            this.nedTitleYPosition.MaskInput = "nn";
            this.nedTitleYPosition.MaxValue = 100;
            this.nedTitleYPosition.MinValue = 1;
            this.nedTitleYPosition.Name = "nedTitleYPosition";
            this.nedTitleYPosition.PromptChar = ' ';
            this.nedTitleYPosition.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.nedTitleYPosition.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.nedTitleYPosition.Value = 100;
            this.nedTitleYPosition.ValueChanged += new System.EventHandler(this.nedTitleYPosition_ValueChanged);
            // 
            // ultraLabel15
            // 
            resources.ApplyResources(appearance7, "appearance10");
            appearance7.ForceApplyResources = "";
            this.ultraLabel15.Appearance = appearance7;
            resources.ApplyResources(this.ultraLabel15, "label_15");
            this.ultraLabel15.Name = "label_15";
            // 
            // ultraLabel9
            // 
            resources.ApplyResources(appearance8, "appearance11");
            appearance8.ForceApplyResources = "";
            this.ultraLabel9.Appearance = appearance8;
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            // 
            // ultraLabel10
            // 
            resources.ApplyResources(appearance9, "appearance12");
            appearance9.ForceApplyResources = "";
            this.ultraLabel10.Appearance = appearance9;
            resources.ApplyResources(this.ultraLabel10, "ultraLabel10");
            this.ultraLabel10.Name = "ultraLabel10";
            // 
            // ultraLabel11
            // 
            resources.ApplyResources(appearance10, "appearance13");
            appearance10.ForceApplyResources = "";
            this.ultraLabel11.Appearance = appearance10;
            resources.ApplyResources(this.ultraLabel11, "ultraLabel11");
            this.ultraLabel11.Name = "ultraLabel11";
            // 
            // ultraLabel12
            // 
            resources.ApplyResources(appearance11, "appearance14");
            appearance11.ForceApplyResources = "";
            this.ultraLabel12.Appearance = appearance11;
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // ultraLabel19
            // 
            resources.ApplyResources(appearance12, "appearance15");
            appearance12.ForceApplyResources = "";
            this.ultraLabel19.Appearance = appearance12;
            resources.ApplyResources(this.ultraLabel19, "ultraLabel19");
            this.ultraLabel19.Name = "ultraLabel19";
            // 
            // ultraLabel20
            // 
            resources.ApplyResources(appearance13, "appearance16");
            appearance13.ForceApplyResources = "";
            this.ultraLabel20.Appearance = appearance13;
            resources.ApplyResources(this.ultraLabel20, "ultraLabel20");
            this.ultraLabel20.Name = "ultraLabel20";
            // 
            // cboxRenderMode
            // 
            appearance14.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.Gray;
            this.cboxRenderMode.Appearance = appearance14;
            appearance15.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance15.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance15.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance6.ImageBackground")));
            this.cboxRenderMode.ButtonAppearance = appearance15;
            this.cboxRenderMode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem2.DataValue = ((short)(0));
            valueListItem3.DataValue = ((short)(1));
            this.cboxRenderMode.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2,
            valueListItem3});
            resources.ApplyResources(this.cboxRenderMode, "cboxRenderMode");
            this.cboxRenderMode.Name = "cboxRenderMode";
            this.cboxRenderMode.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cboxRenderMode.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cboxRenderMode.SelectionChanged += new System.EventHandler(this.cboxRenderMode_SelectionChanged);
            // 
            // cboxArrowAniEffect
            // 
            appearance16.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance16.BorderColor = System.Drawing.Color.Gray;
            this.cboxArrowAniEffect.Appearance = appearance16;
            appearance17.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance17.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance17.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance18.ImageBackground")));
            this.cboxArrowAniEffect.ButtonAppearance = appearance17;
            this.cboxArrowAniEffect.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem4.DataValue = "*^Mountain";
            valueListItem5.DataValue = "*^Around";
            valueListItem6.DataValue = "*^Diagnoal";
            valueListItem7.DataValue = "*^FitImage";
            this.cboxArrowAniEffect.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7});
            resources.ApplyResources(this.cboxArrowAniEffect, "cboxArrowAniEffect");
            this.cboxArrowAniEffect.Name = "cboxArrowAniEffect";
            this.cboxArrowAniEffect.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cboxArrowAniEffect.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cboxArrowAniEffect.SelectionChanged += new System.EventHandler(this.cboxArrowAniEffect_SelectionChanged);
            // 
            // cmdBrowse
            // 
            resources.ApplyResources(this.cmdBrowse, "cmdBrowse");
            appearance18.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance18.ImageBackground = global::SelbeZo.Properties.Resources.VIVALDI_MANAGER_BROWSE_BUTTON_BORDER_PNG;
            appearance18.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 5, 5, 5);
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.cmdBrowse.Appearance = appearance18;
            appearance19.ImageBackground = global::SelbeZo.Properties.Resources.VIVALDI_MANAGER_SELECTBUTTON_ACTIVE_PNG;
            this.cmdBrowse.HotTrackAppearance = appearance19;
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.UseAppStyling = false;
            this.cmdBrowse.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmdBrowse.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cmdBrowse.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // txtBackgroundVideoFilePath
            // 
            appearance20.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance20.BorderColor = System.Drawing.Color.Gray;
            this.txtBackgroundVideoFilePath.Appearance = appearance20;
            resources.ApplyResources(this.txtBackgroundVideoFilePath, "txtBackgroundVideoFilePath");
            this.txtBackgroundVideoFilePath.Name = "txtBackgroundVideoFilePath";
            this.txtBackgroundVideoFilePath.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.txtBackgroundVideoFilePath.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.txtBackgroundVideoFilePath.ValueChanged += new System.EventHandler(this.txtBackgroundVideoFilePath_ValueChanged);
            this.txtBackgroundVideoFilePath.Leave += new System.EventHandler(this.txtBackgroundVideoFilePath_Leave);
            // 
            // tlBackgroundThumbnail
            // 
            resources.ApplyResources(appearance21, "appearance24");
            appearance21.ForceApplyResources = "";
            this.tlBackgroundThumbnail.Appearance = appearance21;
            resources.ApplyResources(this.tlBackgroundThumbnail, "tlBackgroundThumbnail");
            this.tlBackgroundThumbnail.Name = "tlBackgroundThumbnail";
            // 
            // nedHeight
            // 
            appearance22.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance22.BorderColor = System.Drawing.Color.Gray;
            this.nedHeight.Appearance = appearance22;
            resources.ApplyResources(this.nedHeight, "nedHeight");
            this.nedHeight.MaskInput = "nnnnn";
            this.nedHeight.MaxValue = 8000;
            this.nedHeight.MinValue = 0;
            this.nedHeight.Name = "nedHeight";
            this.nedHeight.PromptChar = ' ';
            this.nedHeight.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.nedHeight.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.nedHeight.ValueChanged += new System.EventHandler(this.nedHeight_ValueChanged_Post);
            // 
            // ultraLabel24
            // 
            resources.ApplyResources(appearance23, "appearance26");
            appearance23.ForceApplyResources = "";
            this.ultraLabel24.Appearance = appearance23;
            resources.ApplyResources(this.ultraLabel24, "ultraLabel24");
            this.ultraLabel24.Name = "ultraLabel24";
            // 
            // nedWidth
            // 
            appearance24.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance24.BorderColor = System.Drawing.Color.Gray;
            this.nedWidth.Appearance = appearance24;
            resources.ApplyResources(this.nedWidth, "nedWidth");
            this.nedWidth.MaskInput = "nnnnn";
            this.nedWidth.MaxValue = 8000;
            this.nedWidth.MinValue = 0;
            this.nedWidth.Name = "nedWidth";
            this.nedWidth.PromptChar = ' ';
            this.nedWidth.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.nedWidth.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.nedWidth.ValueChanged += new System.EventHandler(this.nedWidth_ValueChanged_Post);
            // 
            // ultraLabel25
            // 
            resources.ApplyResources(appearance25, "appearance28");
            appearance25.ForceApplyResources = "";
            this.ultraLabel25.Appearance = appearance25;
            resources.ApplyResources(this.ultraLabel25, "ultraLabel25");
            this.ultraLabel25.Name = "ultraLabel25";
            // 
            // pnl1
            // 
            resources.ApplyResources(this.pnl1, "pnl1");
            this.pnl1.BackColor = System.Drawing.Color.DarkGray;
            this.pnl1.Name = "pnl1";
            // 
            // ultraLabel26
            // 
            appearance26.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel26.Appearance = appearance26;
            resources.ApplyResources(this.ultraLabel26, "ultraLabel26");
            this.ultraLabel26.Name = "ultraLabel26";
            // 
            // pnl2
            // 
            resources.ApplyResources(this.pnl2, "pnl2");
            this.pnl2.BackColor = System.Drawing.Color.DarkGray;
            this.pnl2.Name = "pnl2";
            // 
            // ultraLabel29
            // 
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel29.Appearance = appearance27;
            resources.ApplyResources(this.ultraLabel29, "ultraLabel29");
            this.ultraLabel29.Name = "ultraLabel29";
            // 
            // pnl3
            // 
            resources.ApplyResources(this.pnl3, "pnl3");
            this.pnl3.BackColor = System.Drawing.Color.DarkGray;
            this.pnl3.Name = "pnl3";
            // 
            // ultraLabel30
            // 
            appearance28.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel30.Appearance = appearance28;
            resources.ApplyResources(this.ultraLabel30, "ultraLabel30");
            this.ultraLabel30.Name = "ultraLabel30";
            // 
            // tlTitle
            // 
            resources.ApplyResources(appearance29, "appearance32");
            appearance29.ForceApplyResources = "";
            this.tlTitle.Appearance = appearance29;
            resources.ApplyResources(this.tlTitle, "tlTitle");
            this.tlTitle.Name = "tlTitle";
            // 
            // chkAutoResize
            // 
            resources.ApplyResources(this.chkAutoResize, "chkAutoResize");
            this.chkAutoResize.Name = "chkAutoResize";
            this.chkAutoResize.CheckedChanged += new System.EventHandler(this.chkAutoResize_CheckedChanged);
            // 
            // chkPreserveRatio
            // 
            resources.ApplyResources(this.chkPreserveRatio, "chkPreserveRatio");
            this.chkPreserveRatio.Name = "chkPreserveRatio";
            this.chkPreserveRatio.CheckedChanged += new System.EventHandler(this.chkPreserveRatio_CheckedChanged);
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(appearance30, "appearance33");
            appearance30.ForceApplyResources = "";
            this.ultraLabel3.Appearance = appearance30;
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(appearance31, "appearance34");
            appearance31.ForceApplyResources = "";
            this.ultraLabel7.Appearance = appearance31;
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(appearance32, "appearance35");
            appearance32.ForceApplyResources = "";
            this.ultraLabel6.Appearance = appearance32;
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(appearance33, "appearance36");
            appearance33.ForceApplyResources = "";
            this.ultraLabel5.Appearance = appearance33;
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(appearance34, "appearance37");
            appearance34.ForceApplyResources = "";
            this.ultraLabel4.Appearance = appearance34;
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // tlSlide
            // 
            resources.ApplyResources(appearance35, "appearance38");
            appearance35.ForceApplyResources = "";
            this.tlSlide.Appearance = appearance35;
            resources.ApplyResources(this.tlSlide, "tlSlide");
            this.tlSlide.Name = "tlSlide";
            // 
            // tlDurationOfVideo
            // 
            resources.ApplyResources(appearance36, A.CA.P(21412));
            appearance36.ForceApplyResources = "";
            this.tlDurationOfVideo.Appearance = appearance36;
            resources.ApplyResources(this.tlDurationOfVideo, "tlDurationOfVideo");
            this.tlDurationOfVideo.Name = "tlDurationOfVideo";
            // 
            // chkCropToFitImage
            // 
            appearance37.Image = global::SelbeZo.Properties.Resources.VIVALDI_UNSELECT_PNG;
            appearance37.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance37.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.chkCropToFitImage.Appearance = appearance37;
            appearance38.Image = global::SelbeZo.Properties.Resources.VIVALDI_SELECT_PNG;
            this.chkCropToFitImage.CheckedAppearance = appearance38;
            resources.ApplyResources(this.chkCropToFitImage, "chkCropToFitImage");
            this.chkCropToFitImage.Name = "chkCropToFitImage";
            this.chkCropToFitImage.Style = Infragistics.Win.EditCheckStyle.CheckBox;
            // 
            // chkAutoColor
            // 
            appearance39.Image = global::SelbeZo.Properties.Resources.VIVALDI_UNSELECT_PNG;
            appearance39.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance39.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.chkAutoColor.Appearance = appearance39;
            appearance40.Image = global::SelbeZo.Properties.Resources.VIVALDI_SELECT_PNG;
            this.chkAutoColor.CheckedAppearance = appearance40;
            resources.ApplyResources(this.chkAutoColor, "chkAutoColor");
            this.chkAutoColor.Name = "chkAutoColor";
            this.chkAutoColor.Style = Infragistics.Win.EditCheckStyle.CheckBox;
            // 
            // nudMarginRight_Down_Amt
            // 
            resources.ApplyResources(this.nudMarginRight_Down_Amt, "nudMarginRight_Down_Amt");
            this.nudMarginRight_Down_Amt.MaskInput = "nn";
            this.nudMarginRight_Down_Amt.MaxValue = 144;
            this.nudMarginRight_Down_Amt.MinValue = 2;
            this.nudMarginRight_Down_Amt.Name = "nudMarginRight_Down_Amt";
            this.nudMarginRight_Down_Amt.PromptChar = ' ';
            this.nudMarginRight_Down_Amt.Value = 12;
            // 
            // nudHeight_Down_Amt
            // 
            resources.ApplyResources(this.nudHeight_Down_Amt, "nudHeight_Down_Amt");
            this.nudHeight_Down_Amt.MaskInput = "nn";
            this.nudHeight_Down_Amt.MaxValue = 100;
            this.nudHeight_Down_Amt.MinValue = 0;
            this.nudHeight_Down_Amt.Name = "nudHeight_Down_Amt";
            this.nudHeight_Down_Amt.PromptChar = ' ';
            this.nudHeight_Down_Amt.Value = 50;
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel8
            // 
            resources.ApplyResources(appearance41, A.CA.P(29444));
            appearance41.ForceApplyResources = "";
            this.ultraLabel8.Appearance = appearance41;
            resources.ApplyResources(this.ultraLabel8, "ultraLabel8");
            this.ultraLabel8.Name = "ultraLabel8";
            // 
            // ultraLabel18
            // 
            resources.ApplyResources(appearance42, A.CA.P(23269));
            appearance42.ForceApplyResources = "";
            this.ultraLabel18.Appearance = appearance42;
            resources.ApplyResources(this.ultraLabel18, "ultraLabel18");
            this.ultraLabel18.Name = "ultraLabel18";
            // 
            // ultraLabel21
            // 
            resources.ApplyResources(appearance43, A.CA.P(29113));
            appearance43.ForceApplyResources = "";
            this.ultraLabel21.Appearance = appearance43;
            resources.ApplyResources(this.ultraLabel21, "ultraLabel21");
            this.ultraLabel21.Name = "ultraLabel21";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(appearance44, A.CA.P(29376));
            appearance44.ForceApplyResources = "";
            this.ultraLabel1.Appearance = appearance44;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // tlBlankVideoSize
            // 
            resources.ApplyResources(appearance45, A.CA.P(27368));
            appearance45.ForceApplyResources = "";
            this.tlBlankVideoSize.Appearance = appearance45;
            resources.ApplyResources(this.tlBlankVideoSize, "tlBlankVideoSize");
            this.tlBlankVideoSize.Name = "tlBlankVideoSize";
            // 
            // cboxSizeMode
            // 
            appearance46.BackColorDisabled = System.Drawing.Color.Transparent;
            appearance46.BorderColor = System.Drawing.Color.Gray;
            this.cboxSizeMode.Appearance = appearance46;
            appearance47.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance47.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance47.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance20.ImageBackground")));
            this.cboxSizeMode.ButtonAppearance = appearance47;
            this.cboxSizeMode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cboxSizeMode, "cboxSizeMode");
            this.cboxSizeMode.Name = "cboxSizeMode";
            this.cboxSizeMode.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cboxSizeMode.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cboxSizeMode.SelectionChanged += new System.EventHandler(this.cboxSizeMode_SelectionChanged);
            // 
            // cpkVideoFillColor
            // 
            this.cpkVideoFillColor.S = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.cpkVideoFillColor, "cpkVideoFillColor");
            this.cpkVideoFillColor.D = new System.Drawing.Size(12, 8);
            this.cpkVideoFillColor.Name = "cpkVideoFillColor";
            // 
            // cpkMarginColor
            // 
            this.cpkMarginColor.S = System.Drawing.Color.DimGray;
            this.cpkMarginColor.C = System.Drawing.Color.White;
            resources.ApplyResources(this.cpkMarginColor, "cpkMarginColor");
            this.cpkMarginColor.D = new System.Drawing.Size(12, 8);
            this.cpkMarginColor.Name = "cpkMarginColor";
            // 
            // dtpVideoDuration
            // 
            this.dtpVideoDuration.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.TimeSpan;
            this.dtpVideoDuration.InputMask = "hhh:mm:ss";
            resources.ApplyResources(this.dtpVideoDuration, "dtpVideoDuration");
            this.dtpVideoDuration.XP = System.TimeSpan.Parse("127.23:59:59");
            this.dtpVideoDuration.MP = System.TimeSpan.Parse("-127.23:59:59");
            this.dtpVideoDuration.Name = "dtpVideoDuration";
            this.dtpVideoDuration.N = true;
            this.dtpVideoDuration.PromptChar = ' ';
            this.dtpVideoDuration.LP = SelbeZo.Controls.TimeSpanPicker24h.KI.F;
            this.dtpVideoDuration.PP = System.TimeSpan.Parse("00:05:00");
            // 
            // VideoPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.cboxArrowAniEffect);
            this.Controls.Add(this.cboxSizeMode);
            this.Controls.Add(this.tlBlankVideoSize);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraLabel21);
            this.Controls.Add(this.ultraLabel18);
            this.Controls.Add(this.ultraLabel8);
            this.Controls.Add(this.cpkVideoFillColor);
            this.Controls.Add(this.cpkMarginColor);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.dtpVideoDuration);
            this.Controls.Add(this.nudHeight_Down_Amt);
            this.Controls.Add(this.nudMarginRight_Down_Amt);
            this.Controls.Add(this.chkAutoColor);
            this.Controls.Add(this.chkCropToFitImage);
            this.Controls.Add(this.tlSlide);
            this.Controls.Add(this.tlDurationOfVideo);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.ultraLabel7);
            this.Controls.Add(this.chkPreserveRatio);
            this.Controls.Add(this.chkAutoResize);
            this.Controls.Add(this.ultraLabel30);
            this.Controls.Add(this.ultraLabel29);
            this.Controls.Add(this.ultraLabel26);
            this.Controls.Add(this.pnl3);
            this.Controls.Add(this.pnl2);
            this.Controls.Add(this.pnl1);
            this.Controls.Add(this.tlBackgroundThumbnail);
            this.Controls.Add(this.txtBackgroundVideoFilePath);
            this.Controls.Add(this.nedHeight);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.ultraLabel6);
            this.Controls.Add(this.ultraLabel24);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.nedWidth);
            this.Controls.Add(this.ultraLabel15);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.tlTitle);
            this.Controls.Add(this.ultraLabel25);
            this.Controls.Add(this.nedTitleYPosition);
            this.Controls.Add(this.ultraLabel13);
            this.Controls.Add(this.ultraLabel20);
            this.Controls.Add(this.cboxFontName);
            this.Controls.Add(this.nedArrowAniDuration);
            this.Controls.Add(this.ultraLabel19);
            this.Controls.Add(this.ultraLabel12);
            this.Controls.Add(this.ultraLabel11);
            this.Controls.Add(this.ultraLabel9);
            this.Controls.Add(this.cboxRenderMode);
            this.Controls.Add(this.ultraLabel10);
            this.Name = "VideoPanel";
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxFontName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nedArrowAniDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nedTitleYPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxRenderMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxArrowAniEffect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackgroundVideoFilePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nedHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nedWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoResize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPreserveRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCropToFitImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginRight_Down_Amt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight_Down_Amt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxSizeMode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
