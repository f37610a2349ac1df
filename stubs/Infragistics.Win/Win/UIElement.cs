// Stand-in for the Infragistics control library: the UI element tree and the draw/creation filter hooks.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class UIElement
    {
        public UIElement() { ChildElements = new UIElementsCollection(); }
        public UIElement(UIElement parent, object context) : this() { Parent = parent; Context = context; if (parent != null) parent.ChildElements.Add(this); }

        public UIElement Parent { get; set; }
        public object Context { get; set; }
        public Rectangle Rect { get; set; }
        public UIElementsCollection ChildElements { get; private set; }
        // The control this element shows, if any (Draw renders it).
        public Control Control { get; set; }

        public object GetContext(Type type)
        {
            for (UIElement e = this; e != null; e = e.Parent)
                if (e.Context != null && (type == null || type.IsInstanceOfType(e.Context))) return e.Context;
            return null;
        }

        public UIElement GetDescendant(Type type, object context)
        {
            foreach (UIElement child in ChildElements)
            {
                if (type.IsInstanceOfType(child) && (context == null || Equals(child.Context, context))) return child;
                UIElement found = child.GetDescendant(type, context);
                if (found != null) return found;
            }
            return null;
        }

        public virtual void Draw(Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode)
        {
            Control c = Control;
            if (c == null || c.Width <= 0 || c.Height <= 0) return;
            using (var bmp = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
                Rectangle r = Rect.IsEmpty ? new Rectangle(Point.Empty, c.Size) : Rect;
                if (alphaBlendMode == AlphaBlendMode.Disabled) ControlPaint.DrawImageDisabled(graphics, bmp, r.X, r.Y, Color.Empty);
                else graphics.DrawImage(bmp, r);
            }
        }
    }

    public class UIElementsCollection : List<UIElement>
    {
    }

    public class AppearanceData
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    public class UIElementDrawParams
    {
        public UIElementDrawParams(UIElement element, Graphics graphics) { Element = element; Graphics = graphics; AppearanceData = new AppearanceData(); }
        public UIElement Element { get; private set; }
        public Graphics Graphics { get; private set; }
        public AppearanceData AppearanceData { get; private set; }
    }

    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);
        bool BeforeCreateChildElements(UIElement parent);
    }
}
