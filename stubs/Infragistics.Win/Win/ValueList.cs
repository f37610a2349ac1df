// Stand-in for the Infragistics control library: value list items shown by combo editors and option sets.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    public class ValueListItem : SubObjectBase
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue) { DataValue = dataValue; }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }

        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public CheckState CheckState { get; set; }
        public override string ToString() { return DisplayText ?? (DataValue == null ? string.Empty : DataValue.ToString()); }
    }

    public class ValueListItemsCollection : Collection<ValueListItem>
    {
        internal event EventHandler Changed;

        public new int Add(ValueListItem item) { base.Add(item); return Count - 1; }
        public ValueListItem Add(object dataValue, string displayText) { var item = new ValueListItem(dataValue, displayText); base.Add(item); return item; }
        public ValueListItem Add(object dataValue) { var item = dataValue as ValueListItem ?? new ValueListItem(dataValue); base.Add(item); return item; }
        public void AddRange(ValueListItem[] items) { foreach (ValueListItem item in items) base.Add(item); }

        protected override void InsertItem(int index, ValueListItem item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void SetItem(int index, ValueListItem item) { base.SetItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }
}
