// Stand-in for the Infragistics control library: combo, check, option set and container editors (Infragistics.Win.UltraWinEditors).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    // A drop-down list of value list items; Value is the selected item's DataValue.
    public class UltraComboEditor : Control, ISupportInitialize
    {
        readonly ComboBox combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDown };
        Appearance appearance, buttonAppearance;
        DropDownStyle dropDownStyle;
        bool rebuilding;

        public UltraComboEditor()
        {
            Items = new ValueListItemsCollection();
            Items.Changed += (s, e) => Rebuild();
            combo.SelectedIndexChanged += (s, e) => { if (!rebuilding) OnSelectionChanged(); };
            combo.TextChanged += (s, e) => { if (!rebuilding && combo.SelectedIndex < 0) ValueChanged?.Invoke(this, EventArgs.Empty); };
            combo.KeyDown += (s, e) => OnKeyDown(e);
            combo.KeyPress += (s, e) => OnKeyPress(e);
            combo.Click += (s, e) => OnClick(e);
            Controls.Add(combo);
            Size = new Size(144, 21);
        }

        public ValueListItemsCollection Items { get; private set; }
        public Appearance Appearance { get { return AppearanceHost.Get(ref appearance, OnAppearanceChanged); } set { AppearanceHost.Set(ref appearance, value, OnAppearanceChanged); } }
        /// <summary>
        /// ButtonAppearance is handed out and stored but never applied, and UseFlatMode,
        /// UseOsThemes, UseAppStyling and AlwaysInEditMode below are only stored, while the library
        /// uses them when drawing the editor and its drop-down button.
        /// </summary>
        public Appearance ButtonAppearance { get { return buttonAppearance ?? (buttonAppearance = new Appearance()); } set { buttonAppearance = value; } }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool UseAppStyling { get; set; }
        public bool AlwaysInEditMode { get; set; }
        /// <summary>
        /// LimitToList and Nullable are only stored: typed text that matches no item still becomes
        /// Value as a string, unlike the library, where LimitToList keeps the entry to the list's
        /// items.
        /// </summary>
        public bool LimitToList { get; set; }
        public bool Nullable { get; set; }
        public bool AutoComplete { get { return combo.AutoCompleteMode != AutoCompleteMode.None; } set { combo.AutoCompleteMode = value ? AutoCompleteMode.Append : AutoCompleteMode.None; combo.AutoCompleteSource = value ? AutoCompleteSource.ListItems : AutoCompleteSource.None; } }
        public int DropDownListWidth { get { return combo.DropDownWidth; } set { if (value > 0) combo.DropDownWidth = value; } }
        public int MaxDropDownItems { get { return combo.MaxDropDownItems; } set { combo.MaxDropDownItems = value; } }
        public event EventHandler ValueChanged;
        public event EventHandler SelectionChanged;

        public DropDownStyle DropDownStyle
        {
            get { return dropDownStyle; }
            set { dropDownStyle = value; combo.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public int SelectedIndex { get { return combo.SelectedIndex; } set { combo.SelectedIndex = value >= -1 && value < combo.Items.Count ? value : -1; } }
        public ValueListItem SelectedItem { get { return combo.SelectedItem as ValueListItem; } set { combo.SelectedIndex = value == null ? -1 : Items.IndexOf(value); } }
        public override string Text { get { return combo.Text; } set { combo.Text = value; } }

        public object Value
        {
            get { ValueListItem item = SelectedItem; return item != null ? item.DataValue : (combo.Text.Length > 0 ? combo.Text : null); }
            set
            {
                int index = -1;
                for (int i = 0; i < Items.Count && index < 0; i++)
                    if (Equals(Items[i].DataValue, value)) index = i;
                for (int i = 0; i < Items.Count && index < 0 && value != null; i++)
                    if (Items[i].DataValue != null && Items[i].DataValue.ToString() == value.ToString()) index = i;
                combo.SelectedIndex = index;
                if (index < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown) combo.Text = value == null ? string.Empty : value.ToString();
            }
        }

        // Shows the items again (their texts may have changed) and clears the selection.
        public void Clear()
        {
            Rebuild();
            combo.SelectedIndex = -1;
            if (combo.DropDownStyle == ComboBoxStyle.DropDown) combo.Text = string.Empty;
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); combo.Focus(); }

        void Rebuild()
        {
            object selected = combo.SelectedItem;
            rebuilding = true;
            try
            {
                combo.BeginUpdate();
                combo.Items.Clear();
                foreach (ValueListItem item in Items) combo.Items.Add(item);
                combo.EndUpdate();
                if (selected != null && Items.Contains((ValueListItem)selected)) combo.SelectedItem = selected;
            }
            finally { rebuilding = false; }
            // An item list changed by code selects nothing new: the owner sets the selection after.
            if (combo.SelectedItem != selected && combo.SelectedItem != null) OnSelectionChanged();
        }

        void OnSelectionChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnAppearanceChanged(object sender, EventArgs e) { AppearanceHost.Apply(combo, appearance); }
    }

    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        Appearance appearance, checkedAppearance;
        EditCheckStyle style;

        public new Appearance Appearance { get { return AppearanceHost.Get(ref appearance, OnAppearanceChanged); } set { AppearanceHost.Set(ref appearance, value, OnAppearanceChanged); } }
        public Appearance CheckedAppearance { get { return AppearanceHost.Get(ref checkedAppearance, OnAppearanceChanged); } set { AppearanceHost.Set(ref checkedAppearance, value, OnAppearanceChanged); } }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool UseAppStyling { get; set; }
        public TextRenderingMode TextRenderingMode { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }

        public EditCheckStyle Style
        {
            get { return style; }
            set { style = value; base.Appearance = value == EditCheckStyle.Button || value == EditCheckStyle.Custom ? System.Windows.Forms.Appearance.Button : System.Windows.Forms.Appearance.Normal; }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnCheckedChanged(EventArgs e) { OnAppearanceChanged(this, e); base.OnCheckedChanged(e); }

        void OnAppearanceChanged(object sender, EventArgs e) { AppearanceHost.Apply(this, appearance, Checked ? checkedAppearance : null); }
    }

    // A group of radio buttons, one per item; Value is the checked item's DataValue.
    public class UltraOptionSet : Control, ISupportInitialize
    {
        Appearance appearance;
        int checkedIndex = -1;

        public UltraOptionSet()
        {
            Items = new ValueListItemsCollection();
            Items.Changed += (s, e) => Rebuild();
        }

        public ValueListItemsCollection Items { get; private set; }
        public Appearance Appearance { get { return AppearanceHost.Get(ref appearance, OnAppearanceChanged); } set { AppearanceHost.Set(ref appearance, value, OnAppearanceChanged); } }
        /// <summary>
        /// BorderStyle is only stored and no border is drawn, unlike the library's option set,
        /// which draws its border in this style.
        /// </summary>
        public UIElementBorderStyle BorderStyle { get; set; }
        public int ItemSpacingVertical { get; set; }
        public event EventHandler ValueChanged;

        public int CheckedIndex
        {
            get { return checkedIndex; }
            set
            {
                if (value >= Items.Count) value = -1;
                if (checkedIndex == value) return;
                checkedIndex = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object Value
        {
            get { return checkedIndex >= 0 ? Items[checkedIndex].DataValue : null; }
            set
            {
                int index = -1;
                for (int i = 0; i < Items.Count && index < 0; i++) if (Equals(Items[i].DataValue, value)) index = i;
                CheckedIndex = index;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        void Rebuild()
        {
            Controls.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                int index = i;
                var radio = new RadioButton { Text = Items[i].ToString(), AutoSize = true, Checked = i == checkedIndex };
                radio.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) CheckedIndex = index; };
                Controls.Add(radio);
            }
            if (checkedIndex >= Items.Count) checkedIndex = -1;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int total = 0;
            foreach (Control c in Controls) total += c.PreferredSize.Height + ItemSpacingVertical;
            bool vertical = total <= Height + ItemSpacingVertical;
            int x = 0, y = 0;
            foreach (Control c in Controls)
            {
                c.Location = new Point(x, y);
                if (vertical) y += c.PreferredSize.Height + ItemSpacingVertical; else x += c.PreferredSize.Width + 4;
            }
        }

        void OnAppearanceChanged(object sender, EventArgs e) { AppearanceHost.Apply(this, appearance); }
    }

    /// <summary>
    /// Only the two settings are kept and nothing is done with EditingControl, while the library's
    /// component hosts that control as the editor inside other controls such as grid cells.
    /// </summary>
    public class UltraControlContainerEditor : Component
    {
        public Control EditingControl { get; set; }
        public bool ApplyOwnerAppearanceToEditingControl { get; set; }
    }
}
