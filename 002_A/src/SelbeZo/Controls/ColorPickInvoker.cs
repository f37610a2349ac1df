/*
 * Draws a colour swatch with a frame and a small downward triangle, and lets the user change the
 * colour by clicking it. A click opens a full colour dialog seeded with the current colour. Only
 * an OK result stores the chosen colour through C, which repaints, and then raises ColorChanged. A
 * cancelled dialog leaves the colour as it was and raises nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelbeZo.Controls
{
    /// <summary>
    /// A colour swatch that opens the colour dialog when clicked: C is the colour, S the frame
    /// colour, D the size of the drop-down mark in the lower right corner.
    /// </summary>
    public class ColorPickInvoker : Control
    {
        private Color color = Color.White;
        private Color frame = Color.DimGray;
        private Size mark = new Size(12, 8);

        public ColorPickInvoker()
        {
            // With UserPaint and AllPaintingInWmPaint, OnPaint does all the drawing, and double
            // buffering keeps it from flickering. ResizeRedraw repaints the whole control on
            // resize, because the mark is placed relative to the lower-right corner.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        public event EventHandler ColorChanged;

        public Color C
        {
            get { return color; }
            // Each setter calls Invalidate so the next paint shows the new value; setting C from
            // code does not raise ColorChanged.
            set { color = value; Invalidate(); }
        }

        public Color S
        {
            get { return frame; }
            set { frame = value; Invalidate(); }
        }

        public Size D
        {
            get { return mark; }
            set { mark = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = color;
                dialog.FullOpen = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Assigning through C rather than the field also triggers the repaint.
                    C = dialog.Color;
                    if (ColorChanged != null)
                    {
                        ColorChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // DrawRectangle covers width + 1 pixels, so the one-pixel shrink keeps the right and
            // bottom edges of the frame inside the client area.
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            using (SolidBrush fill = new SolidBrush(color))
            using (Pen pen = new Pen(frame))
            using (SolidBrush markBrush = new SolidBrush(frame))
            {
                e.Graphics.FillRectangle(fill, bounds);
                e.Graphics.DrawRectangle(pen, bounds);
                // For a 40x20 control with the default 12x8 mark, x = 26 and y = 10, giving the
                // triangle (26,10), (38,10), (32,18), 2 px in from the right and bottom edges.
                int x = Width - mark.Width - 2, y = Height - mark.Height - 2;
                e.Graphics.FillPolygon(markBrush, new Point[] { new Point(x, y), new Point(x + mark.Width, y), new Point(x + mark.Width / 2, y + mark.Height) });
            }
            base.OnPaint(e);
        }
    }
}
