using System;
using System.Windows.Forms;

namespace SelbeZo.UI
{
    /// <summary>
    /// The property pages' places and sizes live in layout resources that are absent, so their
    /// controls would all sit at the top left corner: each page's content is stacked instead, every
    /// control under the one before it across the page's width (hidden ones take no room).
    /// </summary>
    internal static class PageLayout
    {
        /// <summary>Places the control; the stacking below may have docked it.</summary>
        public static void Place(Control control, int x, int y, int width, int height)
        {
            control.Dock = DockStyle.None;
            control.SetBounds(x, y, width, height);
        }

        /// <summary>A caption and its value side by side, as the pages' rows stand.</summary>
        public static void Row(Control label, Control value, int top, int width)
        {
            Place(label, 2, top, 142, 21);
            Place(value, 146, top, Math.Max(width - 148, 60), 21);
        }

        /// <summary>
        /// Lays a page's rows out now and again after each layout of its content and each resize of
        /// its holder; the placing itself lays the content out, which does not start it once more.
        /// </summary>
        public static void Follow(Control content, Control holder, Action layOut)
        {
            bool layingOut = false;
            Action run = () =>
            {
                if (layingOut)
                    return;
                layingOut = true;
                try
                {
                    layOut();
                }
                finally
                {
                    layingOut = false;
                }
            };
            content.Layout += (s, a) => run();
            holder.Resize += (s, a) => run();
            run();
        }

        /// <summary>Stacks the content of every page of the tab control.</summary>
        public static void Arrange(Control tabs)
        {
            foreach (Control tabPage in tabs.Controls)
            {
                foreach (Control page in tabPage.Controls)
                {
                    foreach (Control content in page.Controls)
                    {
                        Stack(content);
                    }
                }
            }
        }

        /// <summary>Returns the height the control needs; controls placed by their own code are left as they are.</summary>
        private static int Stack(Control control)
        {
            if (control.Controls.Count == 0)
            {
                return control.Height;
            }
            foreach (Control child in control.Controls)
            {
                if (child.Dock != DockStyle.None || child.Left > 0 || child.Top > 0)
                {
                    return control.Height;
                }
            }
            int height = 0;
            foreach (Control child in control.Controls)
            {
                child.Height = Stack(child);
                child.Dock = DockStyle.Top;
                height += child.Height;
            }
            control.Height = height;
            return height;
        }
    }
}
