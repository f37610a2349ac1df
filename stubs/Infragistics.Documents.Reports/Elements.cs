// Stand-in for the Infragistics document/report library (Infragistics.Documents.Reports):
// the elements behind the report interfaces. Each lays itself out into boxes (Layout.cs), which
// the paginator places on pages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Flow;
using Infragistics.Documents.Reports.Report.Grid;
using Infragistics.Documents.Reports.Report.Layout;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Segment;
using Infragistics.Documents.Reports.Report.Text;
using Infragistics.Documents.Reports.Report.TOC;
using PointF = System.Drawing.PointF;

namespace Infragistics.Documents.Reports.Engine
{
    [Serializable]
    internal abstract class Element
    {
        public Spacing Margins { get; } = new Spacing();
        public Spacing Paddings { get; } = new Spacing();
        public Width Width { get; set; }
        public Height Height { get; set; }
        public Background Background { get; set; }
        public Borders Borders { get; } = new Borders();
        public ContentAlignment Alignment { get; set; } = new ContentAlignment();
        public bool KeepSolid { get; set; }
        public object Parent { get; set; }

        /// <summary>Lays the element out at the given width into boxes, top to bottom.</summary>
        internal abstract List<Box> Flatten(float width);
        internal virtual float PrefWidth() { return Width is FixedWidth f ? f.Value : 0; }
        internal float FixedH { get { return Height is FixedHeight h ? h.Value : -1; } }
        internal float WidthIn(float avail) { return Width is FixedWidth f ? f.Value : avail; }
    }

    /// <summary>A vertical container: flows, segments, sections, cells, headers and footers.</summary>
    [Serializable]
    internal class Stack : Element
    {
        internal List<Element> Items = new List<Element>();

        internal T Add<T>(T e) where T : Element { e.Parent = this; Items.Add(e); return e; }
        public IText AddText() { return Add(new TextImpl()); }
        public IGrid AddGrid() { return Add(new GridImpl()); }
        public IImage AddImage(Image image) { return Add(new ImageImpl(image)); }
        public ISite AddSite() { return Add(new SiteImpl()); }
        public IGap AddGap() { return Add(new GapImpl()); }
        public ICanvas AddCanvas() { return Add(new CanvasImpl()); }
        public IFlow AddFlow() { return Add(new FlowImpl()); }

        internal List<Box> Body(float width)
        {
            float inner = width - Paddings.Left - Paddings.Right;
            var res = new List<Box>();
            foreach (var e in Items) res.AddRange(Outer(e, inner, Alignment.Horizontal));
            foreach (var b in res) b.X += Paddings.Left;
            return res;
        }

        /// <summary>
        /// Background and Borders set on a flow, cell, segment or header are never painted by this
        /// stub's Stack layout, while the library draws them around the container's area.
        /// </summary>
        internal override List<Box> Flatten(float width)
        {
            var res = Body(width);
            Box.Pad(res, Paddings.Top, Paddings.Bottom);
            return res;
        }

        internal override float PrefWidth()
        {
            float w = 0;
            foreach (var e in Items) w = Math.Max(w, e.PrefWidth() + e.Margins.Left + e.Margins.Right);
            return w + Paddings.Left + Paddings.Right;
        }

        /// <summary>Lays out a child with its margins, its horizontal alignment and KeepSolid.</summary>
        internal static List<Box> Outer(Element e, float avail, Alignment align)
        {
            float w = avail - e.Margins.Left - e.Margins.Right;
            var bs = e.Flatten(w);
            foreach (var b in bs)
                b.X += e.Margins.Left + (align == Report.Alignment.Right ? w - b.W : align == Report.Alignment.Center ? (w - b.W) / 2 : 0);
            Box.Pad(bs, e.Margins.Top, e.Margins.Bottom);
            if (e.KeepSolid && bs.Count > 1) bs = new List<Box> { Box.Merge(bs) };
            return bs;
        }
    }

    [Serializable] internal class FlowImpl : Stack, IFlow { }
    [Serializable] internal class CellImpl : Stack, IGridCell { public int ColSpan { get; set; } = 1; }

    [Serializable]
    internal class SegmentImpl : Stack, ISegment
    {
        internal FooterImpl Footer;
        public bool Stretch { get; set; }
        public ISegmentFooter AddFooter() { return Footer = new FooterImpl(); }
    }

    [Serializable]
    internal class HeaderImpl : Stack, ISectionHeader
    {
        public IFlow AddFlow(float x, float y)
        {
            var f = Add(new FlowImpl());
            f.Margins.Left = x; f.Margins.Top = y;
            return f;
        }
    }

    [Serializable]
    internal class FooterImpl : Stack, ISectionFooter, ISegmentFooter
    {
        internal float H;
        float ISectionFooter.Height { get { return H; } set { H = value; } }
        public bool Repeat { get; set; }

        public IGrid AddGrid(float x, float y)
        {
            var g = Add(new GridImpl());
            g.Margins.Left = x; g.Margins.Top = y;
            return g;
        }
    }

    [Serializable]
    internal class SectionImpl : Stack, ISection
    {
        internal Report.Report Report;
        internal HeaderImpl Header;
        internal FooterImpl Footer;
        public SectionImpl(Report.Report report) { Report = report; }
        public Spacing PageMargins { get; } = new Spacing();
        public Spacing PagePaddings { get; } = new Spacing();
        public PageNumbering PageNumbering { get; set; }
        public PageSize PageSize { get; set; }
        public ISegment AddSegment() { return Add(new SegmentImpl()); }
        public ISectionHeader AddHeader() { return Header = new HeaderImpl(); }
        public ISectionFooter AddFooter() { return Footer = new FooterImpl(); }
        public ITOC AddTOC() { return Add(new TocImpl()); }
    }

    [Serializable]
    internal class TextImpl : Element, IText
    {
        [Serializable] internal class Run { public string Text; public Style Style; }
        internal List<Run> Runs = new List<Run>();
        public TextHeading Heading { get; set; }
        public Style Style { get; set; } = new Style(new Font("Arial", 10), Brushes.Black);
        public float Interval { get; set; }
        public void AddContent(string text) { AddContent(text, null); }
        public void AddContent(string text, Style style) { Runs.Add(new Run { Text = text ?? "", Style = style }); }
        internal string Content { get { return string.Concat(Runs.Select(r => r.Text)); } }

        internal class Line
        {
            public float W, H, Ascent;
            public List<Op> Ops = new List<Op>();
        }

        /// <summary>Breaks the runs into lines no wider than width (words wrap at spaces).</summary>
        internal List<Line> Wrap(float width)
        {
            var lines = new List<Line>();
            Line cur = null;
            Action newLine = () => { cur = new Line { H = Metrics.LineH(Style.Font), Ascent = Metrics.Ascent(Style.Font) }; lines.Add(cur); };
            newLine();
            foreach (var run in Runs)
            {
                var st = run.Style ?? Style;
                bool sub = st.FontVariant == FontVariant.Subscript;
                var font = sub ? new Font(st.Font.Name, st.Font.Size * 0.58f) { Bold = st.Font.Bold } : st.Font;
                if (!sub && Metrics.LineH(font) > cur.H) { cur.H = Metrics.LineH(font); cur.Ascent = Metrics.Ascent(font); }
                string[] parts = run.Text.Split('\n');
                for (int i = 0; i < parts.Length; i++)
                {
                    if (i > 0) newLine();
                    foreach (var word in Regex.Split(parts[i], "(?<= )"))
                    {
                        if (word.Length == 0) continue;
                        float w = Metrics.Width(word, font), visible = Metrics.Width(word.TrimEnd(), font);
                        if (cur.Ops.Count > 0 && cur.W + visible > width) newLine();
                        var prev = cur.Ops.LastOrDefault();
                        if (prev != null && prev.F == font && prev.B == st.Brush && !sub) prev.S += word;
                        else cur.Ops.Add(Op.Text(word, font, st.Brush, cur.W, sub ? font.Size * 0.5f : 0));
                        cur.W += w;
                    }
                }
            }
            foreach (var l in lines)
                if (l.Ops.Count > 0) { var last = l.Ops[l.Ops.Count - 1]; l.W -= Metrics.Width(last.S, last.F) - Metrics.Width(last.S.TrimEnd(), last.F); }
            return lines;
        }

        internal override float PrefWidth()
        {
            return Width is FixedWidth f ? f.Value : Wrap(float.MaxValue).Max(l => l.W);
        }

        private void Emit(Box b, Line l, float y, float width)
        {
            float dx = Alignment.Horizontal == Report.Alignment.Right ? width - l.W : Alignment.Horizontal == Report.Alignment.Center ? (width - l.W) / 2 : 0;
            foreach (var op in l.Ops) b.Add(dx, y + l.Ascent, op);
        }

        internal override List<Box> Flatten(float width)
        {
            width = WidthIn(width);
            var lines = Wrap(width);
            var res = new List<Box>();
            float fh = FixedH;
            if (fh < 0 && Background == null)
            {
                for (int i = 0; i < lines.Count; i++)
                {
                    var b = new Box { W = width, H = lines[i].H + (i + 1 < lines.Count ? Interval : 0) };
                    Emit(b, lines[i], 0, width);
                    res.Add(b);
                }
            }
            else
            {
                float total = lines.Sum(l => l.H) + Interval * (lines.Count - 1);
                var b = new Box { W = width, H = fh < 0 ? total : fh };
                if (Background != null) b.Fill(Background.Brush, 0, 0, width, b.H);
                float y = Alignment.Vertical == Report.Alignment.Middle ? (b.H - total) / 2 : Alignment.Vertical == Report.Alignment.Bottom ? b.H - total : 0;
                if (b.H > 0)
                    foreach (var l in lines) { Emit(b, l, y, width); y += l.H + Interval; }
                b.Outline(Borders, 0, 0, width, b.H);
                res.Add(b);
            }
            if (Heading != TextHeading.None) { res[0].Caption = Content; res[0].Level = (int)Heading; }
            return res;
        }
    }

    [Serializable]
    internal class ImageImpl : Element, IImage
    {
        internal Image Image;
        public ImageImpl(Image image) { Image = image; }
        public bool KeepRatio { get; set; }

        private void Size(float avail, out float w, out float h)
        {
            float iw = Image.Width * 0.75f, ih = Image.Height * 0.75f;
            w = Width is FixedWidth fw ? fw.Value : Width is MaxWidth ? avail : -1;
            h = FixedH;
            if (w < 0) w = h >= 0 && KeepRatio ? h * iw / ih : iw;
            if (h < 0) h = KeepRatio || Width == null ? w * ih / iw : ih;
        }

        internal override float PrefWidth() { float w, h; Size(0, out w, out h); return w; }

        internal override List<Box> Flatten(float width)
        {
            float w, h;
            Size(width, out w, out h);
            var b = new Box { W = w, H = h };
            b.Add(0, 0, Op.Picture(Image, w, h));
            b.Outline(Borders, 0, 0, w, h);
            return new List<Box> { b };
        }
    }

    [Serializable]
    internal class GapImpl : Element, IGap
    {
        internal override List<Box> Flatten(float width) { return new List<Box> { new Box { H = Math.Max(0, FixedH) } }; }
    }

    /// <summary>A fixed-size area with absolutely placed images and texts.</summary>
    [Serializable]
    internal class SiteImpl : Element, ISite
    {
        [Serializable] internal class Placed { public float X, Y; public Element E; }
        internal List<Placed> Kids = new List<Placed>();

        private T Put<T>(T e, float x, float y) where T : Element { e.Parent = this; Kids.Add(new Placed { X = x, Y = y, E = e }); return e; }
        public IImage AddImage(Image image, float x, float y) { return Put(new ImageImpl(image), x, y); }
        public IText AddText(float x, float y) { return Put(new TextImpl(), x, y); }

        internal override List<Box> Flatten(float width)
        {
            float w = WidthIn(width);
            var kids = Kids.Select(k => new { k, b = Box.Merge(k.E.Flatten(w - k.X)) }).ToList();
            float h = FixedH >= 0 ? FixedH : kids.Select(k => k.k.Y + k.b.H).DefaultIfEmpty(0).Max();
            var box = new Box { W = w, H = h };
            if (Background != null) box.Fill(Background.Brush, 0, 0, w, h);
            foreach (var k in kids) box.Add(k.k.X, k.k.Y, k.b);
            return new List<Box> { box };
        }
    }

    /// <summary>A drawing area: records the chart primitives as drawing operations.</summary>
    [Serializable]
    internal class CanvasImpl : Element, ICanvas
    {
        internal List<Op> Ops = new List<Op>();
        public Pen Pen { get; set; } = new Pen(Colors.Black);
        public Brush Brush { get; set; } = Brushes.Black;
        public Font Font { get; set; } = new Font("Arial", 10);

        private static PointF[] P(Point[] pts) { return pts.Select(p => new PointF(p.X, p.Y)).ToArray(); }
        public void DrawLine(float x1, float y1, float x2, float y2) { Ops.Add(Op.Lines(Pen, new[] { new PointF(x1, y1), new PointF(x2, y2) })); }
        public void DrawLines(Point[] points) { Ops.Add(Op.Lines(Pen, P(points))); }
        public void FillPolygon(Point[] points) { Ops.Add(Op.Fill(Brush, P(points))); }
        public void FillRectangle(float x, float y, float width, float height) { Ops.Add(Op.Fill(Brush, Op.Rect(x, y, width, height))); }
        public void DrawString(float x, float y, string text) { Ops.Add(Op.Text(text, Font, Brush, x, y + Metrics.Ascent(Font))); }
        public float GetStringWidth(string text) { return Metrics.Width(text, Font); }

        internal override List<Box> Flatten(float width)
        {
            var b = new Box { W = WidthIn(width), H = Math.Max(0, FixedH) };
            if (Background != null) b.Fill(Background.Brush, 0, 0, b.W, b.H);
            foreach (var op in Ops) b.Add(0, 0, op);
            return new List<Box> { b };
        }
    }

    [Serializable]
    internal class ColumnImpl : IGridColumn
    {
        public Width Width { get; set; }
        public Spacing Margins { get; } = new Spacing();
    }

    [Serializable]
    internal class RowImpl : IGridRow
    {
        internal List<CellImpl> Cells = new List<CellImpl>();
        public Spacing Margins { get; } = new Spacing();
        public Height Height { get; set; }
        public IGridCell AddCell() { var c = new CellImpl { Parent = this }; Cells.Add(c); return c; }
    }

    [Serializable] internal class GridHeaderImpl : RowImpl, IGridHeader { public bool Repeat { get; set; } }

    /// <summary>A table: one box per row, the header kept with the first row and repeated on
    /// later pages when Repeat is set.</summary>
    [Serializable]
    internal class GridImpl : Element, IGrid
    {
        internal List<ColumnImpl> Cols = new List<ColumnImpl>();
        internal List<RowImpl> Rows = new List<RowImpl>();
        private GridHeaderImpl header;
        public IGridHeader Header { get { return header ?? (header = new GridHeaderImpl()); } }
        public IGridColumn AddColumn() { var c = new ColumnImpl(); Cols.Add(c); return c; }
        public IGridRow AddRow() { var r = new RowImpl(); Rows.Add(r); return r; }

        private IEnumerable<RowImpl> AllRows { get { return header == null ? Rows : new RowImpl[] { header }.Concat(Rows); } }

        private float[] Widths(float width)
        {
            int n = Math.Max(Cols.Count, AllRows.Select(r => r.Cells.Count).DefaultIfEmpty(1).Max());
            var specs = Enumerable.Range(0, n).Select(i => i < Cols.Count ? Cols[i].Width : null).ToArray();
            var cw = new float[n];
            float rest = width - Cols.Sum(c => c.Margins.Right), rel = 0;
            for (int i = 0; i < n; i++)
            {
                if (specs[i] is FixedWidth f) cw[i] = f.Value;
                else if (specs[i] is AutoWidth) cw[i] = AllRows.Where(r => r.Cells.Count > i && r.Cells[i].ColSpan == 1).Select(r => r.Cells[i].PrefWidth()).DefaultIfEmpty(0).Max();
                else if (specs[i] is RelativeWidth r) rel += r.Value;
                rest -= cw[i];
            }
            int max = specs.Count(s => s == null || s is MaxWidth);
            float relTotal = max > 0 ? Math.Max(rel, 100) : rel;
            for (int i = 0; i < n; i++)
                if (specs[i] is RelativeWidth r) cw[i] = Math.Max(0, rest) * r.Value / relTotal;
            float left = Math.Max(0, rest - (max > 0 ? rest * rel / relTotal : rest));
            for (int i = 0; i < n; i++)
                if (specs[i] == null || specs[i] is MaxWidth) cw[i] = left / max;
            return cw;
        }

        private Box RowBox(RowImpl row, float[] cw, float width)
        {
            var cells = new List<(float x, float w, Box b, CellImpl c)>();
            float x = 0;
            int ci = 0;
            foreach (var c in row.Cells)
            {
                if (ci >= cw.Length) break;
                int span = Math.Max(1, Math.Min(c.ColSpan, cw.Length - ci));
                float w = 0;
                for (int k = ci; k < ci + span; k++) w += cw[k] + (k < ci + span - 1 && k < Cols.Count ? Cols[k].Margins.Right : 0);
                cells.Add((x, w, Box.Merge(c.Flatten(w)), c));
                for (int k = ci; k < ci + span; k++) x += cw[k] + (k < Cols.Count ? Cols[k].Margins.Right : 0);
                ci += span;
            }
            float rh = row.Height is FixedHeight fh ? fh.Value : cells.Select(c => c.b.H).DefaultIfEmpty(0).Max();
            var box = new Box { W = width, H = row.Margins.Top + rh + row.Margins.Bottom };
            foreach (var c in cells)
            {
                // Only the cell's Background and content are drawn here; a cell's Borders are
                // ignored, unlike the library, which outlines each cell with its borders.
                if (c.c.Background != null) box.Fill(c.c.Background.Brush, c.x, row.Margins.Top, c.w, rh);
                var v = c.c.Alignment.Vertical;
                box.Add(c.x, row.Margins.Top + (v == Report.Alignment.Middle ? (rh - c.b.H) / 2 : v == Report.Alignment.Bottom ? rh - c.b.H : 0), c.b);
            }
            return box;
        }

        internal override float PrefWidth() { return Widths(0).Sum() + Cols.Sum(c => c.Margins.Right); }

        internal override List<Box> Flatten(float width)
        {
            var cw = Widths(width);
            var res = new List<Box>();
            Box hb = header != null && header.Cells.Count > 0 ? RowBox(header, cw, width) : null;
            if (hb != null) { hb.KeepNext = true; res.Add(hb); }
            foreach (var r in Rows)
            {
                var b = RowBox(r, cw, width);
                if (header != null && header.Repeat) b.Header = hb;
                res.Add(b);
            }
            // Only the grid's top and bottom borders are drawn, on the first and last row boxes;
            // Left and Right are ignored, while the library draws all four sides of the table.
            if (res.Count > 0 && Borders.Top != null) res[0].Outline(new Borders { Top = Borders.Top }, 0, 0, width, res[0].H);
            if (res.Count > 0 && Borders.Bottom != null) res[res.Count - 1].Outline(new Borders { Bottom = Borders.Bottom }, 0, 0, width, res[res.Count - 1].H);
            return res;
        }
    }

    [Serializable]
    internal class LevelImpl : ILevel
    {
        public Style Style { get; } = new Style(new Font("Arial", 10), Brushes.Black);
        /// <summary>
        /// Leader is stored but never read: this stub's table of contents prints only the heading
        /// text, with no leader and no page number, whereas the library fills each line with the
        /// leader up to the heading's page number.
        /// </summary>
        public LeaderFormat Leader { get; set; }
        public Spacing Indents { get; } = new Spacing();
    }

    /// <summary>A table of contents listing the report's headings, one line each.</summary>
    [Serializable]
    internal class TocImpl : Element, ITOC
    {
        internal List<LevelImpl> Levels = new List<LevelImpl>();
        public ILevel AddLevel() { var l = new LevelImpl(); Levels.Add(l); return l; }

        internal override List<Box> Flatten(float width)
        {
            var res = new List<Box>();
            var report = ((SectionImpl)Parent).Report;
            foreach (var t in report.Sections.SelectMany(s => s.Items).OfType<TextImpl>())
            {
                int level = (int)t.Heading;
                if (level < 1 || level > Levels.Count) continue;
                var lv = Levels[level - 1];
                var text = new TextImpl { Style = lv.Style };
                text.AddContent(t.Content);
                var b = Box.Merge(Stack.Outer(text, width - lv.Indents.Left - lv.Indents.Right, Report.Alignment.Left));
                var row = new Box { W = width, H = lv.Indents.Top + b.H + lv.Indents.Bottom };
                if (lv.Style.Highlight != null) row.Fill(lv.Style.Highlight, 0, 0, width, row.H);
                row.Add(lv.Indents.Left, lv.Indents.Top, b);
                res.Add(row);
            }
            return res;
        }
    }
}
