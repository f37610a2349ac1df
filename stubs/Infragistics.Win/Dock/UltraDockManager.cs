// Stand-in for the Infragistics control library: the dock manager; each pane shows its control in a captioned window docked at a side of the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom }

    /// <summary>
    /// Of the Allow flags, only AllowClose is read here (by the window's close box); the rest are
    /// stored but change nothing, whereas the Infragistics dock manager applies them to docking,
    /// dragging, floating, pinning and resizing.
    /// </summary>
    public class DockablePaneSettings : SubObjectBase
    {
        Appearance tab, selectedTab;
        public DefaultableBoolean AllowClose { get; set; }
        public DefaultableBoolean AllowDockAsTab { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDragging { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowMaximize { get; set; }
        public DefaultableBoolean AllowMinimize { get; set; }
        public DefaultableBoolean AllowPin { get; set; }
        public DefaultableBoolean AllowResize { get; set; }
        /// <summary>
        /// The tab appearances are stored but never used, since this stub never draws tabs.
        /// </summary>
        public Appearance TabAppearance { get { return tab ?? (tab = new Appearance()); } set { tab = value; } }
        public Appearance SelectedTabAppearance { get { return selectedTab ?? (selectedTab = new Appearance()); } set { selectedTab = value; } }
    }

    public abstract class DockablePaneBase : SubObjectBase
    {
        string text;
        internal UltraDockManager Manager;
        internal bool Closed;

        protected DockablePaneBase() { Settings = new DockablePaneSettings(); }

        public DockablePaneSettings Settings { get; internal set; }
        public string TextTab { get; set; }
        public string Text { get { return text; } set { text = value; Refresh(); } }

        public void Show() { Closed = false; Manager?.Arrange(); }
        public void Close() { Closed = true; Manager?.Arrange(); }
        public bool Activate() { Show(); return Focus(); }

        internal virtual void Refresh() { }
        internal virtual bool Focus() { return false; }
    }

    public class DockableControlPane : DockablePaneBase
    {
        internal DockAreaPane Area;
        internal DockableWindow Window;

        public DockableControlPane(Control control) { Control = control; Element = new PaneUIElement(this); }

        public Control Control { get; private set; }
        public UIElement Element { get; private set; }
        public Size ActualSize
        {
            get { return Window != null && Window.Visible ? Window.Size : new Size(Control.Width, Control.Height + DockableWindow.HeaderHeight); }
        }

        public void Reset() { Settings = new DockablePaneSettings(); Show(); }

        internal override void Refresh() { Window?.Invalidate(); }
        internal override bool Focus() { return Control.Focus(); }

        // Draws the pane's caption bar into the given rectangle.
        class PaneUIElement : UIElement
        {
            readonly DockableControlPane pane;
            public PaneUIElement(DockableControlPane pane) : base(null, pane) { this.pane = pane; }
            public override void Draw(Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode)
            {
                graphics.FillRectangle(SystemBrushes.Control, invalidRectangle);
                DockableWindow.DrawHeader(graphics, new Rectangle(invalidRectangle.X, invalidRectangle.Y, invalidRectangle.Width,
                    Math.Min(invalidRectangle.Height, DockableWindow.HeaderHeight)), pane, false);
            }
        }
    }

    // A captioned window holding one pane's control.
    public class DockableWindow : Control
    {
        internal const int HeaderHeight = 18;

        public DockableWindow() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        public DockableControlPane Pane { get; internal set; }

        bool CanClose { get { return Pane != null && Pane.Settings.AllowClose != DefaultableBoolean.False; } }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            foreach (Control c in Controls) c.Bounds = new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Pane != null) DrawHeader(e.Graphics, new Rectangle(0, 0, Width, HeaderHeight), Pane, CanClose);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (CanClose && e.Y < HeaderHeight && e.X > Width - HeaderHeight) Pane.Close();
        }

        internal static void DrawHeader(Graphics g, Rectangle r, DockableControlPane pane, bool closeBox)
        {
            g.FillRectangle(SystemBrushes.InactiveCaption, r);
            string text = pane.Text ?? pane.Control.Text;
            TextRenderer.DrawText(g, text, SystemFonts.DefaultFont, new Rectangle(r.X + 3, r.Y, r.Width - HeaderHeight - 3, r.Height),
                SystemColors.InactiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (closeBox)
                TextRenderer.DrawText(g, "\u00d7", SystemFonts.DefaultFont, new Rectangle(r.Right - HeaderHeight, r.Y, HeaderHeight, r.Height),
                    SystemColors.InactiveCaptionText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>
    /// These are empty subclasses here, with none of the behaviour of the Infragistics controls of
    /// the same names.
    /// </summary>
    public class WindowDockingArea : Panel { }
    public class UnpinnedTabArea : Control { }
    public class AutoHideControl : Control { }

    // One side of the host with the panes docked there.
    public class DockAreaPane
    {
        internal UltraDockManager Manager;
        internal WindowDockingArea Window;
        internal Splitter Splitter;

        public DockAreaPane(DockedLocation location)
        {
            DockedLocation = location;
            Size = new Size(200, 200);
            Panes = new DockablePanesCollection(this, new List<DockableControlPane>());
        }

        public DockedLocation DockedLocation { get; set; }
        public Size Size { get; set; }
        public DockablePanesCollection Panes { get; private set; }
    }

    public class DockablePanesCollection : IEnumerable<DockableControlPane>
    {
        readonly DockAreaPane area;
        readonly List<DockableControlPane> list;
        internal DockablePanesCollection(DockAreaPane area, List<DockableControlPane> list) { this.area = area; this.list = list; }

        public int Count { get { return list.Count; } }
        public DockableControlPane this[int index] { get { return list[index]; } }

        public int Add(DockableControlPane pane)
        {
            pane.Area?.Panes.list.Remove(pane);
            pane.Area = area;
            pane.Manager = area.Manager;
            list.Add(pane);
            area.Manager?.Arrange();
            return list.Count - 1;
        }

        public IEnumerator<DockableControlPane> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class DockAreasCollection : IEnumerable<DockAreaPane>
    {
        readonly List<DockAreaPane> list = new List<DockAreaPane>();
        readonly UltraDockManager manager;
        internal DockAreasCollection(UltraDockManager manager) { this.manager = manager; }

        public int Count { get { return list.Count; } }
        public DockAreaPane this[int index] { get { return list[index]; } }

        public int Add(DockAreaPane area)
        {
            area.Manager = manager;
            foreach (DockableControlPane p in area.Panes) p.Manager = manager;
            list.Add(area);
            manager.Arrange();
            return list.Count - 1;
        }

        public IEnumerator<DockAreaPane> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class UltraDockManager : Component
    {
        Control host;

        public UltraDockManager() { DockAreas = new DockAreasCollection(this); DefaultPaneSettings = new DockablePaneSettings(); }
        public UltraDockManager(IContainer container) : this() { container?.Add(this); }

        public Control HostControl { get { return host; } set { host = value; Arrange(); } }
        public DockAreasCollection DockAreas { get; private set; }
        /// <summary>
        /// Nothing reads these defaults in this stub, so a pane whose AllowClose is Default still
        /// gets a close box; in Infragistics, a Default pane setting takes its value from
        /// DefaultPaneSettings.
        /// </summary>
        public DockablePaneSettings DefaultPaneSettings { get; private set; }
        /// <summary>
        /// The filter is stored but never called, whereas the Infragistics control passes the UI
        /// elements it creates through its creation filter.
        /// </summary>
        public IUIElementCreationFilter CreationFilter { get; set; }

        public DockablePanesCollection ControlPanes
        {
            get
            {
                var all = new List<DockableControlPane>();
                foreach (DockAreaPane a in DockAreas) all.AddRange(a.Panes);
                return new DockablePanesCollection(null, all);
            }
        }

        public DockableControlPane PaneFromControl(Control control)
        {
            foreach (DockableControlPane p in ControlPanes) if (p.Control == control) return p;
            return null;
        }

        // Layout format of this stand-in: <DockLayout><Area location= width= height=><Pane control= closed= /></Area></DockLayout>.
        public void SaveAsXML(string fileName) { using (var s = File.Create(fileName)) SaveAsXML(s); }

        public void SaveAsXML(Stream stream)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DockLayout");
            doc.AppendChild(root);
            foreach (DockAreaPane a in DockAreas)
            {
                XmlElement ae = doc.CreateElement("Area");
                Size size = a.Window != null ? a.Window.Size : a.Size;
                ae.SetAttribute("location", a.DockedLocation.ToString());
                ae.SetAttribute("width", size.Width.ToString());
                ae.SetAttribute("height", size.Height.ToString());
                foreach (DockableControlPane p in a.Panes)
                {
                    XmlElement pe = doc.CreateElement("Pane");
                    pe.SetAttribute("control", p.Control.Name);
                    pe.SetAttribute("closed", p.Closed.ToString());
                    ae.AppendChild(pe);
                }
                root.AppendChild(ae);
            }
            doc.Save(stream);
        }

        public void LoadFromXML(string fileName) { using (var s = File.OpenRead(fileName)) LoadFromXML(s); }

        // Applies the areas and panes it recognises; panes are matched by their control's name.
        public void LoadFromXML(Stream stream)
        {
            var doc = new XmlDocument();
            doc.Load(stream);
            int i = 0;
            foreach (XmlElement ae in doc.DocumentElement.SelectNodes("Area"))
            {
                DockedLocation location;
                if (!Enum.TryParse(ae.GetAttribute("location"), out location)) continue;
                if (i == DockAreas.Count) DockAreas.Add(new DockAreaPane(location));
                DockAreaPane area = DockAreas[i++];
                area.DockedLocation = location;
                int w, h;
                if (int.TryParse(ae.GetAttribute("width"), out w) && int.TryParse(ae.GetAttribute("height"), out h))
                {
                    area.Size = new Size(w, h);
                    if (area.Window != null) area.Window.Size = area.Size;
                }
                foreach (XmlElement pe in ae.SelectNodes("Pane"))
                    foreach (DockableControlPane p in ControlPanes)
                        if (p.Control.Name == pe.GetAttribute("control"))
                        {
                            if (p.Area != area) area.Panes.Add(p);
                            p.Closed = pe.GetAttribute("closed") == bool.TrueString;
                        }
            }
            Arrange();
        }

        // Puts each area (a docking area with a splitter) at its side of the host, inside the host's other docked controls.
        internal void Arrange()
        {
            // Every pane is laid out docked and stacked within its area; there is no floating, tab
            // grouping or auto-hide, which the Infragistics dock manager provides.
            if (host == null) return;
            host.SuspendLayout();
            foreach (DockAreaPane area in DockAreas)
            {
                if (area.Window == null)
                {
                    area.Window = new WindowDockingArea { Size = area.Size };
                    area.Splitter = new Splitter();
                    host.Controls.Add(area.Window);
                    host.Controls.Add(area.Splitter);
                    DockAreaPane resized = area;
                    area.Window.Resize += delegate { Split(resized); };
                }
                bool vertical = area.DockedLocation == DockedLocation.DockedLeft || area.DockedLocation == DockedLocation.DockedRight;
                DockStyle dock = area.DockedLocation == DockedLocation.DockedLeft ? DockStyle.Left : area.DockedLocation == DockedLocation.DockedRight
                    ? DockStyle.Right : area.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top : DockStyle.Bottom;
                area.Window.Dock = area.Splitter.Dock = dock;
                var shown = new List<DockableWindow>();
                foreach (DockableControlPane p in area.Panes)
                {
                    if (p.Window == null) p.Window = new DockableWindow { Pane = p };
                    if (p.Control.Parent != p.Window) { p.Control.Dock = DockStyle.None; p.Window.Controls.Add(p.Control); }
                    if (p.Window.Parent != area.Window) area.Window.Controls.Add(p.Window);
                    p.Window.Visible = !p.Closed;
                    if (!p.Closed) shown.Add(p.Window);
                }
                area.Window.Visible = area.Splitter.Visible = shown.Count > 0;
                for (int i = shown.Count - 1; i >= 0; i--)
                {
                    DockableWindow w = shown[i];
                    w.Dock = i == shown.Count - 1 ? DockStyle.Fill : vertical ? DockStyle.Top : DockStyle.Left;
                    w.SendToBack();
                }
                Split(area);
                host.Controls.SetChildIndex(area.Window, 0);
                host.Controls.SetChildIndex(area.Splitter, 0);
            }
            foreach (Control c in new ArrayList(host.Controls))
                if (c.Dock == DockStyle.Fill) host.Controls.SetChildIndex(c, 0);
            host.ResumeLayout();
        }

        // The shown panes of an area share its length evenly, also when the host resizes the area.
        private static void Split(DockAreaPane area)
        {
            bool vertical = area.DockedLocation == DockedLocation.DockedLeft || area.DockedLocation == DockedLocation.DockedRight;
            var shown = new List<Control>();
            foreach (DockableControlPane p in area.Panes) if (!p.Closed && p.Window != null) shown.Add(p.Window);
            foreach (Control w in shown)
            {
                if (w.Dock == DockStyle.Fill) continue;
                if (vertical) w.Height = area.Window.Height / shown.Count; else w.Width = area.Window.Width / shown.Count;
            }
        }
    }
}
