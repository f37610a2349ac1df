// Stand-in for the Infragistics control library: the tab control (UltraWinTabControl) and its tab elements (UltraWinTabs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs
{
    public class TabRowUIElement : UIElement
    {
        public TabRowUIElement(UIElement parent) : base(parent, null) { }
    }

    public class TabItemUIElement : UIElement
    {
        public TabItemUIElement(UIElement parent, object tab) : base(parent, tab) { }
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Office2007Ribbon, VisualStudio2005 }
    public enum ViewStyle { Default, Office2007 }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; private set; }
    }

    public class UltraTab : SubObjectBase
    {
        string text;
        bool visible = true, enabled = true;
        UltraTabPageControl page;

        public UltraTab() { }
        public UltraTab(bool createTabPage) { if (createTabPage) TabPage = new UltraTabPageControl(); }

        internal UltraTabControl Owner;
        public string Key { get; set; }
        public Appearance Appearance { get; set; }
        public string Text { get { return text; } set { text = value; Owner?.Relayout(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Owner?.Relayout(); } }
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!value && Owner != null && Owner.SelectedTab == this) Owner.SelectedTab = Owner.FirstDisplayedTab;
                Owner?.Relayout();
            }
        }
        public bool Selected
        {
            get { return Owner != null && Owner.SelectedTab == this; }
            set { if (Owner != null && value) Owner.SelectedTab = this; }
        }
        public UltraTabPageControl TabPage
        {
            get { return page; }
            set { page = value; if (value != null) value.Tab = this; Owner?.Relayout(); }
        }
    }

    public class UltraTabPageControl : Panel
    {
        public UltraTab Tab { get; internal set; }
    }

    public class UltraTabSharedControlsPage : Panel
    {
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        readonly List<UltraTab> list = new List<UltraTab>();
        readonly UltraTabControl owner;
        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }
        public UltraTab this[int index] { get { return list[index]; } }
        public UltraTab this[string key] { get { return list.Find(t => t.Key == key); } }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab t in tabs) { t.Owner = owner; list.Add(t); }
            if (owner.SelectedTab == null) owner.SelectedTab = owner.FirstDisplayedTab;
            owner.Relayout();
        }

        public IEnumerator<UltraTab> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    // Tab headers drawn in rows at the top; the page of the selected tab fills the rest.
    public class UltraTabControl : Control, ISupportInitialize
    {
        UltraTab selected;
        UltraTabSharedControlsPage shared;
        TabRowUIElement[] rows = new TabRowUIElement[0];
        int headerHeight;

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public UltraTabsCollection Tabs { get; private set; }
        public Appearance ActiveTabAppearance { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance ClientAreaAppearance { get; set; }
        public Appearance TabHeaderAreaAppearance { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableInteger InterTabSpacing { get; set; }
        public DefaultableInteger SpaceAfterTabs { get; set; }
        public DefaultableInteger SpaceBeforeTabs { get; set; }
        public UltraTabControlStyle Style { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public Size TabPadding { get; set; }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return shared; }
            set { shared = value; Relayout(); }
        }

        public UltraTab FirstDisplayedTab
        {
            get { foreach (UltraTab t in Tabs) if (t.Visible) return t; return null; }
        }

        public UltraTab SelectedTab
        {
            get { return selected; }
            set
            {
                if (selected == value) return;
                selected = value;
                Relayout();
                SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(value));
            }
        }

        public void BeginInit() { }
        public void EndInit() { Relayout(); }

        internal void Relayout() { PerformLayout(); Invalidate(); }

        static int Value(DefaultableInteger i, int dflt) { return i == null ? dflt : i.Value; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Tabs flow into rows of the control's width.
            int gap = Value(InterTabSpacing, 1), x0 = Value(SpaceBeforeTabs, 2), h = Font.Height + 6 + TabPadding.Height * 2;
            var root = new UIElement { Rect = ClientRectangle };
            var list = new List<TabRowUIElement>();
            TabRowUIElement row = null;
            int x = x0;
            foreach (UltraTab t in Tabs)
            {
                if (!t.Visible) continue;
                int w = TextRenderer.MeasureText(t.Text ?? t.Key ?? "", Font).Width + 12 + TabPadding.Width * 2;
                if (row == null || (x + w > Width && x > x0))
                {
                    row = new TabRowUIElement(root) { Rect = new Rectangle(0, list.Count * h, Width, h) };
                    list.Add(row);
                    x = x0;
                }
                new TabItemUIElement(row, t) { Rect = new Rectangle(x, row.Rect.Y, w, h) };
                x += w + gap;
            }
            rows = list.ToArray();
            headerHeight = list.Count * h;
            var client = new Rectangle(0, headerHeight, Width, Math.Max(0, Height - headerHeight));
            if (shared != null) { shared.Bounds = client; shared.SendToBack(); }
            foreach (UltraTab t in Tabs)
            {
                if (t.TabPage == null) continue;
                bool show = t == selected && t.Visible;
                if (show) { t.TabPage.Bounds = client; t.TabPage.BringToFront(); }
                t.TabPage.Visible = show;
            }
            base.OnLayout(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color header = TabHeaderAreaAppearance != null && !TabHeaderAreaAppearance.BackColor.IsEmpty ? TabHeaderAreaAppearance.BackColor : SystemColors.Control;
            using (var b = new SolidBrush(header)) e.Graphics.FillRectangle(b, 0, 0, Width, headerHeight);
            Color client = ClientAreaAppearance != null && !ClientAreaAppearance.BackColor.IsEmpty ? ClientAreaAppearance.BackColor : BackColor;
            using (var b = new SolidBrush(client)) e.Graphics.FillRectangle(b, 0, headerHeight, Width, Height - headerHeight);
            foreach (TabRowUIElement row in rows)
                foreach (UIElement el in row.ChildElements)
                {
                    var t = (UltraTab)el.Context;
                    Appearance a = t == selected ? ActiveTabAppearance ?? t.Appearance ?? Appearance : t.Appearance ?? Appearance;
                    Color back = a != null && !a.BackColor.IsEmpty ? a.BackColor : t == selected ? SystemColors.Window : SystemColors.ControlLight;
                    Color fore = !t.Enabled ? SystemColors.GrayText : a != null && !a.ForeColor.IsEmpty ? a.ForeColor : ForeColor;
                    Rectangle r = el.Rect;
                    using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, t.Text ?? t.Key, Font, r, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (TabRowUIElement row in rows)
                foreach (UIElement el in row.ChildElements)
                    if (el.Rect.Contains(e.Location) && ((UltraTab)el.Context).Enabled) SelectedTab = (UltraTab)el.Context;
        }
    }
}
