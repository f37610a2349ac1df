using System;

namespace SelbeZo.UI
{
    /// <summary>MainForm.Dispatch's status notice of the control panel (its luminairePanel).</summary>
    public partial class ControlPanel
    {
        /// <summary>The panel shows its state itself and reports none to the status bar.</summary>
        internal event EventHandler<AppStatusEventArgs> StatusChanged { add { } remove { } }
    }
}
