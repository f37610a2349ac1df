// Stand-in for the Infragistics control library: the toolbars manager, shown through WinForms tool strips and menus.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        internal readonly List<UltraToolbarsDockArea> Areas = new List<UltraToolbarsDockArea>();
        readonly Dictionary<Control, ContextMenuStrip> contextMenus = new Dictionary<Control, ContextMenuStrip>();
        ContextMenuStrip popup;
        internal int Updating;

        public UltraToolbarsManager()
        {
            Tools = new RootToolsCollection(this);
            Toolbars = new UltraToolbarsCollection(this);
            MenuSettings = new MenuSettings();
            DockAreaAppearance = new Appearance();
        }

        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

        public RootToolsCollection Tools { get; private set; }
        public UltraToolbarsCollection Toolbars { get; private set; }
        public MenuSettings MenuSettings { get; private set; }
        public Appearance DockAreaAppearance { get; private set; }
        public DefaultableBoolean AlwaysShowMenusExpanded { get; set; }
        public int DesignerFlags { get; set; }
        public Control DockWithinContainer { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public ToolbarStyle Style { get; set; }

        public event ToolClickEventHandler ToolClick;
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;
        public event ToolDropdownEventHandler AfterToolCloseup;

        public void BeginInit() { Updating++; }
        public void EndInit() { EndUpdate(); }
        public void BeginUpdate() { Updating++; }
        public void EndUpdate() { if (Updating > 0) Updating--; StructureChanged(); }

        // Right-clicking the control shows the popup menu tool of that key (null removes the menu).
        public void SetContextMenuUltra(Control control, string popupMenuKey)
        {
            ContextMenuStrip menu;
            if (popupMenuKey == null) { control.ContextMenuStrip = null; return; }
            if (!contextMenus.TryGetValue(control, out menu))
            {
                menu = NewMenu();
                menu.Opening += (s, e) =>
                {
                    int i = Tools.IndexOf((string)menu.Tag);
                    var p = i < 0 ? null : Tools[i] as PopupMenuTool;
                    if (p == null) e.Cancel = true; else Fill(menu.Items, p);
                };
                contextMenus[control] = menu;
            }
            menu.Tag = popupMenuKey;
            control.ContextMenuStrip = menu;
        }

        public void ShowPopup(string popupMenuKey) { ShowPopup(popupMenuKey, Cursor.Position); }

        public void ShowPopup(string popupMenuKey, Point screenPoint)
        {
            var p = (PopupMenuTool)Tools[popupMenuKey];
            if (popup == null) popup = NewMenu();
            Fill(popup.Items, p);
            popup.Tag = popupMenuKey;
            popup.Show(screenPoint);
        }

        ContextMenuStrip NewMenu()
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add(new ToolStripMenuItem());
            menu.Closed += (s, e) =>
            {
                int i = Tools.IndexOf((string)menu.Tag);
                if (i >= 0) AfterToolCloseup?.Invoke(this, new ToolDropdownEventArgs(Tools[i]));
            };
            return menu;
        }

        // Opening a menu raises BeforeToolDropdown and rebuilds its items; submenus are built ahead (for their shortcuts).
        internal void Fill(ToolStripItemCollection items, PopupMenuTool menu, int depth = 0)
        {
            if (depth == 0) BeforeToolDropdown?.Invoke(this, new BeforeToolDropdownEventArgs(menu));
            items.Clear();
            foreach (ToolBase t in menu.Tools)
            {
                if (t.InstanceProps.IsFirstInGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(CreateItem(t, true, depth + 1));
            }
        }

        internal ToolStripItem CreateItem(ToolBase tool, bool inMenu, int depth = 1)
        {
            ToolStripItem item;
            var menu = tool as PopupMenuTool;
            if (menu != null)
            {
                var dd = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                if (depth < 8) Fill(dd.DropDownItems, menu, depth);
                if (dd.DropDownItems.Count == 0) dd.DropDownItems.Add(new ToolStripMenuItem());
                dd.DropDownOpening += (s, e) => Fill(dd.DropDownItems, menu);
                dd.DropDownClosed += (s, e) => AfterToolCloseup?.Invoke(this, new ToolDropdownEventArgs(menu));
                item = dd;
            }
            else
            {
                item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                item.Click += (s, e) => Click(tool);
            }
            item.Tag = tool;
            Sync(item);
            return item;
        }

        void Click(ToolBase tool)
        {
            var state = tool as StateButtonTool;
            if (state != null) state.Checked = !state.Checked;
            else RaiseToolClick(tool);
        }

        // ToolClick goes to the tool of that key, to the clicked instance and to the manager.
        internal void RaiseToolClick(ToolBase tool)
        {
            var e = new ToolClickEventArgs(tool);
            ToolBase root = tool.Root;
            root.RaiseToolClick(e);
            if (root != tool) tool.RaiseToolClick(e);
            ToolClick?.Invoke(this, e);
        }

        static void Sync(ToolStripItem item)
        {
            var tool = (ToolBase)item.Tag;
            SharedProps sp = tool.SharedProps;
            item.Text = sp.Caption ?? tool.Key;
            item.Enabled = sp.Enabled;
            item.Available = tool.VisibleResolved;
            Appearance a = sp.AppearancesSmall.AppearanceOrNull ?? sp.AppearancesLarge.AppearanceOrNull;
            item.Image = a == null ? null : a.Image as Image;
            var mi = item as ToolStripMenuItem;
            if (mi != null) try { mi.ShortcutKeys = (Keys)sp.Shortcut; } catch (InvalidEnumArgumentException) { }
            var state = tool as StateButtonTool;
            if (state != null)
            {
                if (mi != null) mi.Checked = state.Checked;
                var b = item as ToolStripButton;
                if (b != null) b.Checked = state.Checked;
            }
        }

        // Mirrors the settings of a key to every item shown for it.
        internal void SyncItems(string key)
        {
            foreach (UltraToolbarsDockArea area in Areas)
                foreach (Control c in area.Controls)
                    if (c is ToolStrip) SyncItems(((ToolStrip)c).Items, key);
            foreach (ContextMenuStrip m in contextMenus.Values) SyncItems(m.Items, key);
            if (popup != null) SyncItems(popup.Items, key);
        }

        static void SyncItems(ToolStripItemCollection items, string key)
        {
            foreach (ToolStripItem i in items)
            {
                var t = i.Tag as ToolBase;
                if (t != null && t.Key == key) Sync(i);
                var dd = i as ToolStripDropDownItem;
                if (dd != null && dd.HasDropDownItems) SyncItems(dd.DropDownItems, key);
            }
        }

        internal void StructureChanged()
        {
            if (Updating > 0) return;
            foreach (UltraToolbarsDockArea area in Areas) area.Rebuild();
        }

        // Every placement of a key: the root tool, its instances in the root menus and on the toolbars.
        internal List<ToolBase> Instances(string key)
        {
            var list = new List<ToolBase>();
            foreach (ToolBase t in Tools)
            {
                if (t.Key == key) list.Add(t);
                var menu = t as PopupMenuTool;
                if (menu != null) foreach (ToolBase c in menu.Tools) if (c.Key == key) list.Add(c);
            }
            foreach (UltraToolbar bar in Toolbars)
                foreach (ToolBase t in bar.Tools) if (t.Key == key) list.Add(t);
            return list;
        }
    }

    // Shows the manager's toolbars of one side as tool strips (a bar of menus as a menu strip).
    public class UltraToolbarsDockArea : Control
    {
        UltraToolbarsManager manager;
        DockedPosition position;

        public DockedPosition DockedPosition
        {
            get { return position; }
            set
            {
                position = value;
                Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom
                    : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
                Rebuild();
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set
            {
                manager?.Areas.Remove(this);
                manager = value;
                manager?.Areas.Add(this);
                Rebuild();
            }
        }

        internal void Rebuild()
        {
            if (manager == null || manager.Updating > 0) return;
            bool vertical = position == DockedPosition.Left || position == DockedPosition.Right;
            SuspendLayout();
            while (Controls.Count > 0) Controls[0].Dispose();
            int extent = 0;
            foreach (UltraToolbar bar in manager.Toolbars)
            {
                if (bar.DockedPosition != position) continue;
                bool menuBar = bar.Tools.Count > 0;
                foreach (ToolBase t in bar.Tools) menuBar &= t is PopupMenuTool;
                ToolStrip strip = menuBar ? new MenuStrip() : new ToolStrip();
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
                if (vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                foreach (ToolBase t in bar.Tools)
                {
                    if (t.InstanceProps.IsFirstInGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    strip.Items.Add(manager.CreateItem(t, menuBar));
                }
                Controls.Add(strip);
                strip.BringToFront();
                extent += vertical ? strip.PreferredSize.Width : strip.PreferredSize.Height;
            }
            if (vertical) Width = extent; else Height = extent;
            ResumeLayout();
        }
    }
}
