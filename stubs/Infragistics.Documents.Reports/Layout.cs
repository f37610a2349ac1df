// Stand-in for the Infragistics document/report library (Infragistics.Documents.Reports):
// the layout engine. Elements lay out into boxes (display lists of drawing operations); the
// paginator places them on pages with headers, footers, page numbers and bookmarks. The same
// pages are drawn to PDF (Publish) and to System.Drawing (Generate, for printing).
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report;
using PointF = System.Drawing.PointF;

namespace Infragistics.Documents.Reports.Engine
{
    /// <summary>One drawing operation: a filled polygon, a polyline, a text run or an image.</summary>
    [Serializable]
    internal class Op
    {
        internal enum Kinds { Fill, Lines, Text, Image }
        public Kinds Kind;
        public Brush B;
        public Color C;
        public float W;
        public PointF[] P;
        public string S;
        public Font F;
        public Image I;

        public static PointF[] Rect(float x, float y, float w, float h) { return new[] { new PointF(x, y), new PointF(x + w, y), new PointF(x + w, y + h), new PointF(x, y + h) }; }
        public static Op Fill(Brush b, PointF[] p) { return new Op { Kind = Kinds.Fill, B = b, P = p }; }
        /// <summary>
        /// Only the pen's colour and width are kept, so a Dash or Dot style is drawn as a solid
        /// line in this stub, unlike the library, which draws the dash pattern.
        /// </summary>
        public static Op Lines(Pen pen, PointF[] p) { return new Op { Kind = Kinds.Lines, C = pen.Color, W = pen.Width, P = p }; }
        /// <summary>A text run whose baseline starts at (x, y).</summary>
        public static Op Text(string s, Font f, Brush b, float x, float y) { return new Op { Kind = Kinds.Text, S = s, F = f, B = b, P = new[] { new PointF(x, y) } }; }
        public static Op Picture(Image i, float w, float h) { return new Op { Kind = Kinds.Image, I = i, P = new[] { new PointF(0, 0), new PointF(w, h) } }; }

        public void Draw(Painter p, float ox, float oy)
        {
            var pts = P.Select(q => new PointF(q.X + ox, q.Y + oy)).ToArray();
            switch (Kind)
            {
                case Kinds.Fill: p.Fill(B, pts); break;
                case Kinds.Lines: if (pts.Length > 1) p.Lines(C, W, pts); break;
                case Kinds.Text: p.Text(S, F, B, pts[0].X, pts[0].Y); break;
                case Kinds.Image: p.Image(I, pts[0].X, pts[0].Y, P[1].X, P[1].Y); break;
            }
        }
    }

    internal abstract class Painter
    {
        public abstract void Fill(Brush b, PointF[] pts);
        public abstract void Lines(Color c, float width, PointF[] pts);
        public abstract void Text(string s, Font f, Brush b, float x, float baseline);
        public abstract void Image(Image i, float x, float y, float w, float h);
    }

    /// <summary>A laid-out block of height H: drawing operations and nested boxes at offsets.
    /// X is its offset in its container; the paginator breaks pages only between boxes.</summary>
    internal class Box
    {
        public float X, W, H;
        public List<(float X, float Y, object O)> Items = new List<(float, float, object)>();
        public Box Header;
        public bool KeepNext;
        public string Caption;
        public int Level;

        public void Add(float x, float y, object o) { Items.Add((x, y, o)); }
        public void Fill(Brush b, float x, float y, float w, float h) { Add(0, 0, Op.Fill(b, Op.Rect(x, y, w, h))); }

        public void Outline(Borders bs, float x, float y, float w, float h)
        {
            Action<Border, float, float, float, float> line = (b, x1, y1, x2, y2) =>
            {
                if (b != null) Add(0, 0, Op.Lines(b.Pen, new[] { new PointF(x1, y1), new PointF(x2, y2) }));
            };
            line(bs.Top, x, y, x + w, y);
            line(bs.Right, x + w, y, x + w, y + h);
            line(bs.Bottom, x, y + h, x + w, y + h);
            line(bs.Left, x, y, x, y + h);
        }

        /// <summary>Adds space above the first box and below the last.</summary>
        public static void Pad(List<Box> bs, float top, float bottom)
        {
            if (top == 0 && bottom == 0) return;
            if (bs.Count == 0) bs.Add(new Box());
            var first = bs[0];
            first.Items = first.Items.Select(i => (i.X, i.Y + top, i.O)).ToList();
            first.H += top;
            bs[bs.Count - 1].H += bottom;
        }

        /// <summary>Stacks boxes into one box that is never split.</summary>
        public static Box Merge(List<Box> bs)
        {
            var m = new Box { W = bs.Select(b => b.X + b.W).DefaultIfEmpty(0).Max() };
            foreach (var b in bs) { m.Add(b.X, m.H, b); m.H += b.H; }
            return m;
        }

        public void Draw(Painter p, float ox, float oy)
        {
            foreach (var i in Items)
            {
                if (i.O is Box b) b.Draw(p, ox + i.X, oy + i.Y);
                else ((Op)i.O).Draw(p, ox + i.X, oy + i.Y);
            }
        }
    }

    internal class Page
    {
        public PageSize Size;
        public Box Root = new Box();
    }

    internal class Mark
    {
        public int Level, Page;
        public string Caption;
    }

    /// <summary>Places each section's content on pages.</summary>
    internal class Layouter
    {
        public List<Page> Pages = new List<Page>();
        public List<Mark> Marks = new List<Mark>();
        private int number;

        public static Layouter Run(Report.Report report)
        {
            var l = new Layouter();
            foreach (var s in report.Sections) l.Section(s, s.PageSize ?? report.DefaultPageSize);
            return l;
        }

        private SectionImpl s;
        private Page page;
        private float left, top, width, bottom, pad, y;

        private void NewPage()
        {
            page = new Page { Size = page.Size };
            Pages.Add(page);
            y = top + s.PagePaddings.Top + pad;
        }

        private bool AtTop { get { return y <= top + s.PagePaddings.Top + pad + 0.01f; } }

        private void Put(Box b)
        {
            page.Root.Add(left + b.X, y, b);
            if (b.Caption != null) Marks.Add(new Mark { Level = b.Level, Caption = b.Caption, Page = Pages.Count - 1 });
            y += b.H;
        }

        private void Place(List<Box> bs)
        {
            for (int i = 0; i < bs.Count; i++)
            {
                var b = bs[i];
                float need = b.H + (b.KeepNext && i + 1 < bs.Count ? bs[i + 1].H : 0);
                if (y + need > bottom + 0.01f && !AtTop)
                {
                    NewPage();
                    if (b.Header != null) Put(b.Header);
                }
                Put(b);
            }
        }

        private void Section(SectionImpl section, PageSize size)
        {
            s = section;
            var m = s.PageMargins;
            left = m.Left; top = m.Top; width = size.Width - m.Left - m.Right;
            bottom = size.Height - m.Bottom - (s.Footer == null ? 0 : s.Footer.H);
            int first = Pages.Count;
            pad = 0;
            page = new Page { Size = size };
            Pages.Add(page);
            y = top + s.PagePaddings.Top;
            foreach (var e in s.Items)
            {
                var seg = e as SegmentImpl;
                if (seg == null) { Place(Stack.Outer(e, width, Report.Alignment.Left)); continue; }
                // A segment's top padding applies on each page it spans (it keeps clear of the header).
                pad = seg.Paddings.Top;
                y += pad;
                Place(seg.Body(width));
                if (seg.Footer != null)
                {
                    var fb = Box.Merge(seg.Footer.Flatten(width));
                    if (y + fb.H > bottom && !AtTop) NewPage();
                    y = Math.Max(y, bottom - fb.H);
                    Put(fb);
                }
                pad = 0;
            }

            // The section header is drawn at the top margin but takes no room from the content,
            // which starts at the top margin plus the page padding; the footer's H, by contrast,
            // lowers the bottom limit. The library instead keeps the content below the header.
            Box hb = s.Header == null ? null : Box.Merge(s.Header.Flatten(width));
            Box ft = s.Footer == null ? null : Box.Merge(s.Footer.Flatten(width));
            var pn = s.PageNumbering;
            if (pn != null && (!pn.Continue || number == 0)) number = pn.First - 1;
            for (int i = first; i < Pages.Count; i++)
            {
                var p = Pages[i];
                if (hb != null) p.Root.Add(left, top, hb);
                if (ft != null) p.Root.Add(left, bottom, ft);
                if (pn == null) continue;
                number++;
                if (pn.SkipFirst && i == first) continue;
                var font = pn.Style != null ? pn.Style.Font : new Font("Arial", 10);
                string text = (pn.Template ?? "[Page #]").Replace("[Page #]", number.ToString());
                float w = Metrics.Width(text, font);
                float x = pn.Alignment == PageNumberAlignment.Right ? size.Width - m.Right + pn.OffsetX - w
                    : pn.Alignment == PageNumberAlignment.Center ? (size.Width - w) / 2 + pn.OffsetX : m.Left + pn.OffsetX;
                float baseline = size.Height + pn.OffsetY - Metrics.LineH(font) + Metrics.Ascent(font);
                p.Root.Add(0, 0, Op.Text(text, font, pn.Style != null ? pn.Style.Brush : Brushes.Black, x, baseline));
            }
        }
    }
}
