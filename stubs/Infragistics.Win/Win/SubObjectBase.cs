// Stand-in for the Infragistics control library: the base of the settings objects.
using System;

namespace Infragistics.Shared
{
    public class SubObjectBase
    {
        public string ForceApplyResources { get; set; }
        public object Tag { get; set; }
        internal event EventHandler Changed;
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }
}
