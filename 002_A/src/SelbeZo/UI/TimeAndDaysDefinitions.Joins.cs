using System;

using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>A part of the UI that sets its texts again when the language changes (PJP).</summary>
    public interface IVivaldianoUI : J
    {
    }

    /// <summary>
    /// The names the general properties page uses for the timeline definition editor.
    /// </summary>
    public partial class TimeAndDaysDefinitions
    {
        public enum DisplayMode
        {
            Full,
            Compact
        }

        public DisplayMode Mode
        {
            get { return UCP == UCModeEnum.Fullsize ? DisplayMode.Full : DisplayMode.Compact; }
            set { UCP = value == DisplayMode.Full ? UCModeEnum.Fullsize : UCModeEnum.Compact; }
        }

        public TimelineDefinition TimelineDefinition { get { return PSP; } set { PSP = value; } }
        public TimeSpan TimelineDuration { get { return MSP; } set { MSP = value; } }
        public TimeSpan TimelineStartTime { get { return LSP; } set { LSP = value; } }
        public TimeSpan TimelineEndTime { get { return CSP; } set { CSP = value; } }
        public CM TimelineStartDay { get { return ISP; } set { ISP = value; } }

        public event EventHandler TimelineDefinitionChanged { add { FS += value; } remove { FS -= value; } }
        public event EventHandler TimelineDurationChanged { add { PS += value; } remove { PS -= value; } }
        public event EventHandler TimelineStartTimeChanged { add { JS += value; } remove { JS -= value; } }
        public event EventHandler TimelineEndTimeChanged { add { MS += value; } remove { MS -= value; } }
        public event EventHandler TimelineStartDayChanged { add { XS += value; } remove { XS -= value; } }

        /// <summary>A facade's timeline has no definition choice.</summary>
        public void DataSourceChanged(bool isFacade) { RSP(isFacade); }
        public void reloadLanguage() { PJP(); }
    }
}
