using System;

using A;

namespace SelbeZo.UI
{
    /// <summary>
    /// The names the local settings page uses for the weekday boxes (SDP, SD, IDP).
    /// </summary>
    public partial class WeekdaysController
    {
        public CM SelectedDays { get { return SDP; } set { SDP = value; } }
        public event EventHandler SelectionChanged { add { SD += value; } remove { SD -= value; } }
        /// <summary>As a drop-down the boxes show no day labels.</summary>
        public bool IsDropDown { get { return !IDP; } set { IDP = !value; } }
    }
}
