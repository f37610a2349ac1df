using System;
using A;

namespace SelbeZo.UI
{
    /// <summary>
    /// The names the timeline settings panel uses for the timeline definition editor.
    /// </summary>
    public partial class TimeAndDaysDefinitions
    {
        /// <summary>What the editor's times describe; only the light timing is used.</summary>
        public enum UnitTypes
        {
            Light
        }

        public UnitTypes UnitType { get; set; }

        public TimeSpan Duration { get { return MSP; } set { MSP = value; } }
        public TimeSpan StartOfDayOffset { get { return LSP; } set { LSP = value; } }
        public TimeSpan EndOfDayOffset { get { return CSP; } set { CSP = value; } }
        public CM StartWeekDay { get { return ISP; } set { ISP = value; } }

        public event EventHandler ModeChanged { add { FS += value; } remove { FS -= value; } }
        public event EventHandler DurationChanged { add { PS += value; } remove { PS -= value; } }
        public event EventHandler StartOfDayOffsetChanged { add { JS += value; } remove { JS -= value; } }
        public event EventHandler EndOfDayOffsetChanged { add { MS += value; } remove { MS -= value; } }
        public event EventHandler StartWeekDayChanged { add { XS += value; } remove { XS -= value; } }

        public void ForFacade(bool isFacade)
        {
            RSP(isFacade);
        }
    }
}
