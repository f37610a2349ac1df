/*
 * Edits the rotation of one background object on a storey, shown both as a track bar and as
 * "hours:minutes" text. SetCurrentBackground stores the storey and object number, and every later
 * read or write looks the objects up again through GetCurrentBackgroundProperties; it does nothing
 * if the floor background, the area object or the background instance is missing. Moving the track
 * bar writes the text, then UpdateBackgroundRotation parses that text into the object's Rotation,
 * triggers the apply action and refreshes both controls from the stored value. Typed text is
 * committed on Leave or on Return.
 */
using System;
using System.Windows.Forms;
using VividObject;
using VividMap;
using VividMap.Operations;
using VividConfig;
using FloorBackgroundClass = A.UC;
using VividAreaObject = A.AD;
using BackgroundInstanceClass = A.DC;
using UIAreaPositioner = A.PM;

namespace SelbeZo.UI
{
    public partial class FacadeBackgroundInstanceProperties : UserControl, IUIArea
    {
		private int fld_storey = 0;
		private int fld_backgroundNr = 0;
		private bool lockUpdate = false;
		private UIAreaPositioner _POSITIONER;

        public FacadeBackgroundInstanceProperties()
        {
            InitializeComponent();

			_POSITIONER = new UIAreaPositioner(this, panelBackgroundContent2, ultraScrollBarPropertiesH, ultraScrollBarProperties, labelProperties);
			// Must follow InitializeComponent, because the positioner is built from panels, scroll
			// bars and a label that method creates.
			_POSITIONER.ScrollPanelTop(Margin.Top, true);
        }

        #region Generic Events

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			#region Vivid Licence

			// Runs the licence check each time the control loads, after base.OnLoad has raised the
			// Load event.
			LicenceMan.CheckLicence();

			#endregion Vivid Licence
		}

		#endregion Generic Events

		public void SetCurrentBackground(int storey, int backgroundNr)
		{
			fld_storey = storey;
			fld_backgroundNr = backgroundNr;
			UpdateForm();
		}

		private void GetCurrentBackgroundProperties(out FloorBackgroundClass floorBackground, out VividAreaObject vividObject, out BackgroundInstanceClass background)
		{
			floorBackground = null;
			vividObject = null;
			background = null;

			floorBackground = ConfigManager.VividConfigManager.GetFloorBackgroundByFloorIndex(fld_storey);
			if (floorBackground == null)
			{
				return;
			}

			// The cast uses as, so an object of another type counts as missing, just like a null
			// lookup result.
			vividObject = ProjectAreaManager.CurrentProjectArea.GetObject(fld_storey, fld_backgroundNr) as VividAreaObject;
			if (vividObject == null)
			{
				return;
			}

			background = ConfigManager.VividConfigManager.GetBackground(vividObject.Number);
		}

		private void UpdateForm()
		{
			FloorBackgroundClass fb;
			VividAreaObject vividObject;
			BackgroundInstanceClass bi;
			GetCurrentBackgroundProperties(out fb, out vividObject, out bi);
			if (fb == null || vividObject == null || bi == null)
			{
				return;
			}
			lockUpdate = true;
			// With the designer's Maximum of 2400, the scale is 2400 / 24 = 100 steps per hour; a
			// rotation of 6 h 30 min gives 6.5 × 100 = 650. The value is clamped into the track
			// bar's range, because assigning an out-of-range Value throws.
			trackBarRotation.Value = Math.Max(trackBarRotation.Minimum, Math.Min(trackBarRotation.Maximum, Convert.ToInt32(vividObject.Rotation.TotalHours * (trackBarRotation.Maximum / 24))));
			// Minutes are not zero-padded, so 6 h 5 min shows as "6:5"; UpdateBackgroundRotation
			// parses that form back the same way.
			textEditorTime.Text = string.Format("{0}:{1}", Convert.ToInt32(Math.Floor(vividObject.Rotation.TotalHours)), vividObject.Rotation.Minutes);
			textEditorTime.Update();
			lockUpdate = false;
		}

		public void InvokeUpdateFormLayout()
		{
			this.SuspendLayout();
			IRUtility.AlignControlsVertically(this);
			this.ResumeLayout();
		}

        private void trackBarRotation_Scroll(object sender, EventArgs e)
        {
            // The cast to double keeps fractional hours: a value of 650 becomes 650 / 100 = 6.5
            // hours, written as "6:30".
            TimeSpan timespan = TimeSpan.FromHours((double)trackBarRotation.Value / (trackBarRotation.Maximum / 24));
            textEditorTime.Text = string.Format("{0}:{1}", (int)Math.Floor(timespan.TotalHours), timespan.Minutes);
            UpdateBackgroundRotation();
        }

        private void TriggerApplyAction()
        {
            MainForm.Instance.ActionManager.InVM_Coordinates_StorePoints(true);
        }

        private void UpdateBackgroundRotation()
        {
            FloorBackgroundClass floorBackground;
            VividAreaObject vividObject;
            BackgroundInstanceClass background;
            GetCurrentBackgroundProperties(out floorBackground, out vividObject, out background);
            if (floorBackground == null || vividObject == null || background == null)
            {
                return;
            }

            // rotation:
            string[] ts = textEditorTime.Text.Split(':');
            // Text with no colon, or with a part that is not an integer, leaves the rotation
            // unchanged, but UpdateForm below still rewrites the text from the stored rotation.
            // Parts after the second are ignored, so "6:30:10" sets 6:30.
            if (ts.Length >= 2)
            {
                int hours, minutes;
                if (int.TryParse(ts[0], out hours))
                {
                    if (int.TryParse(ts[1], out minutes))
                    {
                        // TimeSpan carries surplus minutes into hours, so "1:90" is stored as 2 h
                        // 30 min.
                        TimeSpan ts2 = new TimeSpan(hours, minutes, 0);
                        vividObject.Rotation = ts2;
                        TriggerApplyAction();
                    }
                }
            }

            // Syncs the track bar to the stored rotation and rewrites the text in its canonical
            // form, for example "01:90" becomes "2:30".
            UpdateForm();
        }

        private void textEditorTime_Leave(object sender, EventArgs e)
        {
            UpdateBackgroundRotation();
        }

        private void textEditorTime_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateBackgroundRotation();
            }
        }
    }
}
