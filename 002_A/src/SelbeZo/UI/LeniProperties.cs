/*
 * Shows a scrolling properties view with two sections, each shown or hidden according to what the
 * machine manager reports as enabled. The constructor builds the designer controls and hands the
 * outer panel, both scroll bars and the top label to a PropertiesMgt with a MinHeight of 260. On
 * load, unless CommonFunctions.IsExpired returns true, the control refreshes section visibility
 * and subscribes to the manager's connection and parameter-change events. Dispose removes both
 * subscriptions.
 */
using System;
using System.Windows.Forms;
using SelbeZo;

namespace SelbeZo.UI
{
    public partial class LeniProperties : UserControl, IProperties
    {
        private bool _init;

        private int _goboIndex = 0;
        private PropertiesMgt _propMgt;
        // ---------------------------------------------------------------------------
        public LeniProperties()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the panel, scroll bars and label
            // passed here are created there.
            _propMgt = new PropertiesMgt(this, panel, verScroll, horScroll, topLabel);
            _propMgt.MinHeight = 260;
            _propMgt.InitPadding(Margin.Top, true);
        }
        // ---------------------------------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // When this check fails, the sections keep their designer visibility and no manager
            // events are hooked, so neither event handler ever runs.
            if (!CommonFunctions.IsExpired())
            {
                UpdatePype();
                MachineManager.MgrInstance.GoboMcConnected += new EventHandler<EventArgs>(_machineInst_GoboMcConnected);
                MachineManager.MgrInstance.ParameterValueChanged += new EventHandler<ParameterEventArgs>(_machineInst_ParameterValueChanged);
            }
        }// ---------------------------------------------------------------------------
        public void SetGoboIndex(int index)
        {
            _goboIndex = index;

            MachineManager.MgrInstance.GetGoboMC(_goboIndex);
            _init = true;
            _init = false;
            UpdatePype();
        }

        /// <summary>
        /// Each section follows one manager flag: IsPlayerEnabled drives the limit panel and
        /// IsGoboEnabled drives the gobo panel.
        /// </summary>
        private void UpdatePype()
        {
            if (MachineManager.MgrInstance.IsPlayerEnabled())
                pnlLimitPanel.Visible = true;
            else
                pnlLimitPanel.Visible = false;
            

            if (MachineManager.MgrInstance.IsGoboEnabled())
                pnlGoboPanel.Visible = true;
            else
                pnlGoboPanel.Visible = false;

            // Padding is recomputed after visibility changes so that the scroll layout matches the
            // panels now shown. The call is skipped while no PropertiesMgt is assigned.
            if (_propMgt != null)
                _propMgt.InitPadding(Margin.Top, true);
        }
        // ---------------------------------------------------------------------------
        public void UpdateLanguage()
        {
            // Layout is suspended so that relabelling every control through I18NHelper causes one
            // relayout at ResumeLayout instead of one for each text change.
            SuspendLayout();
            I18NHelper.ApplyLanguage(this);
            _init = true;
            _init = false;
            ResumeLayout();
        }
        // ---------------------------------------------------------------------------
        #region Event Handler
        private void rbGoboOption_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void winspeedEditor_ValueChanged(object sender, EventArgs e)
        {
        }

        private void numGoboParam2_ValueChanged(object sender, EventArgs e)
        {
        }

        private void numGoboParam3_ValueChanged(object sender, EventArgs e)
        {
        }

        private void btncImgSeqMtik_Click(object sender, EventArgs e)
        {
           
        }

        private void btnLimitReset_Click(object sender, EventArgs e)
        {
        }

        private void lpropMtikDirImgSeqName_ValueChanged(object sender, EventArgs e)
        {
            
        }

        private void lpropMtikDirImgSeqMb_ValueChanged(object sender, EventArgs e)
        {
           
        }

        private void lpropMtikDirImgSeqWidth_ValueChanged(object sender, EventArgs e)
        {
       
        }

        private void lpropMtikDirImgSeqHeight_ValueChanged(object sender, EventArgs e)
        {
           
        }

        private void lpropMtikDirImgSeqBitDepth_ValueChanged(object sender, EventArgs e)
        {
           
        }

        private void lpropMtikDirImgSeqColorMode_ValueChanged(object sender, EventArgs e)
        {

        }

        private void _machineInst_ParameterValueChanged(object sender, ParameterEventArgs e)
        {
            // The refresh runs only when the manager returns a device for the current index. On a
            // null result nothing changes. Calling SetGoboIndex with the same index reapplies
            // section visibility.
            GOBO_MC_OSLight goboMc = MachineManager.MgrInstance.GetGoboMC(_goboIndex);
            if (goboMc != null)
            {
                _init = true;
                SetGoboIndex(_goboIndex);
                _init = false;
            }
        }

        private void _machineInst_GoboMcConnected(object sender, EventArgs e)
        {
            // A newly connected device can change which sections are enabled, so visibility is
            // recomputed.
            UpdatePype();
            
        }

        // ---------------------------------------------------------------------------
        // dispose resources used in this class
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate built from the same target and method removes the earlier
                // subscription, because delegate equality compares both. This stops the manager's
                // event lists from keeping a reference to the disposed control.
                MachineManager.MgrInstance.GoboMcConnected -= new EventHandler<EventArgs>(_machineInst_GoboMcConnected);
                MachineManager.MgrInstance.ParameterValueChanged -= new EventHandler<ParameterEventArgs>(_machineInst_ParameterValueChanged);
                if (components != null)
                {
                    components.Dispose();
                }
                
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
