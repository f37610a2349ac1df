// Stand-in for the Infragistics document/report library (Infragistics.Documents.Reports):
// text metrics and fonts (a PDFsharp font resolver reading a system TrueType font, so that it
// works on Linux), the PDF writer (PDFsharp) and the System.Drawing page drawing for printing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report.Projection;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PointF = System.Drawing.PointF;

namespace Infragistics.Documents.Reports.Engine
{
    /// <summary>Maps every family to Arial where present, else Liberation Sans or DejaVu Sans.</summary>
    internal class Fonts : IFontResolver
    {
        private static readonly object sync = new object();
        private static bool installed;

        public static void Install()
        {
            lock (sync)
            {
                if (installed) return;
                installed = true;
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new Fonts();
            }
        }

        internal static string Find(bool bold)
        {
            string win = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            var names = bold
                ? new[] { Path.Combine(win, "arialbd.ttf"), "/usr/share/fonts/truetype/liberation/LiberationSans-Bold.ttf", "/usr/share/fonts/truetype/liberation2/LiberationSans-Bold.ttf", "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf" }
                : new[] { Path.Combine(win, "arial.ttf"), "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf", "/usr/share/fonts/truetype/liberation2/LiberationSans-Regular.ttf", "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf" };
            string found = names.FirstOrDefault(File.Exists);
            if (found == null && !bold && Directory.Exists("/usr/share/fonts"))
                found = Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).FirstOrDefault();
            return found;
        }

        /// <summary>
        /// The family name is ignored, so every font the report names is drawn with the same system
        /// face, whereas Infragistics uses the family the report names; a bold request falls back
        /// to the regular face with simulated bold when no bold file is found, and italic is always
        /// simulated.
        /// </summary>
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return isBold && Find(true) != null ? new FontResolverInfo("B", false, isItalic) : new FontResolverInfo("R", isBold, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            string file = Find(faceName == "B");
            if (file == null) throw new FileNotFoundException("No TrueType font found for the report (install fonts-dejavu-core).");
            return File.ReadAllBytes(file);
        }
    }

    internal static class Metrics
    {
        private static readonly object sync = new object();
        private static XGraphics measure;
        private static readonly Dictionary<string, XFont> fonts = new Dictionary<string, XFont>();

        public static XFont X(Font f)
        {
            lock (sync)
            {
                Fonts.Install();
                string key = f.Name + "|" + f.Size + "|" + f.Bold;
                XFont x;
                if (!fonts.TryGetValue(key, out x))
                    fonts[key] = x = new XFont(f.Name ?? "Arial", f.Size > 0 ? f.Size : 10, f.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                return x;
            }
        }

        public static float Width(string s, Font f)
        {
            if (string.IsNullOrEmpty(s)) return 0;
            var x = X(f);
            lock (sync)
            {
                if (measure == null) measure = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
                return (float)measure.MeasureString(s, x).Width;
            }
        }

        public static float LineH(Font f) { return (float)X(f).GetHeight(); }
        public static float Ascent(Font f) { var x = X(f); return (float)(x.Size * x.Metrics.Ascent / x.Metrics.UnitsPerEm); }
    }

    internal class PdfPainter : Painter
    {
        private readonly XGraphics g;
        private readonly Dictionary<Image, XImage> images;
        public PdfPainter(XGraphics g, Dictionary<Image, XImage> images) { this.g = g; this.images = images; }

        private static XColor C(Color c) { return XColor.FromArgb(c.R, c.G, c.B); }
        private static XPoint[] P(PointF[] p) { return p.Select(q => new XPoint(q.X, q.Y)).ToArray(); }

        private static XBrush B(Brush b, PointF[] p)
        {
            var lg = b as LinearGradientBrush;
            if (lg != null)
            {
                float x0 = p.Min(q => q.X), x1 = p.Max(q => q.X);
                if (x1 - x0 < 0.01f) return new XSolidBrush(C(lg.Start));
                return new XLinearGradientBrush(new XPoint(x0, 0), new XPoint(x1, 0), C(lg.Start), C(lg.End));
            }
            return new XSolidBrush(C(b is SolidColorBrush s ? s.Color : Colors.Black));
        }

        public override void Fill(Brush b, PointF[] pts) { g.DrawPolygon(B(b, pts), P(pts), XFillMode.Winding); }
        public override void Lines(Color c, float width, PointF[] pts) { g.DrawLines(new XPen(C(c), width), P(pts)); }
        public override void Text(string s, Font f, Brush b, float x, float baseline) { g.DrawString(s, Metrics.X(f), B(b, new[] { new PointF(x, 0) }), x, baseline, XStringFormats.BaseLineLeft); }

        public override void Image(Image i, float x, float y, float w, float h)
        {
            XImage xi;
            if (!images.TryGetValue(i, out xi)) images[i] = xi = XImage.FromStream(new MemoryStream(i.Data));
            g.DrawImage(xi, x, y, w, h);
        }
    }

    internal static class PdfWriter
    {
        public static void Write(Report.Report report, Stream stream)
        {
            var layout = Layouter.Run(report);
            var doc = new PdfDocument();
            if (report.Info.Title != null) doc.Info.Title = report.Info.Title;
            if (report.Info.Author != null) doc.Info.Author = report.Info.Author;
            doc.Info.CreationDate = report.Info.Created;
            doc.ViewerPreferences.FitWindow = report.Preferences.PDF.Viewer.FitWindow;
            var images = new Dictionary<Image, XImage>();
            foreach (var p in layout.Pages)
            {
                var pp = doc.AddPage();
                pp.Width = XUnit.FromPoint(p.Size.Width);
                pp.Height = XUnit.FromPoint(p.Size.Height);
                using (var g = XGraphics.FromPdfPage(pp)) p.Root.Draw(new PdfPainter(g, images), 0, 0);
            }
            // Headings become nested outlines: each one goes under the last heading of a higher level.
            var last = new PdfOutline[10];
            foreach (var mk in layout.Marks)
            {
                int l = Math.Max(1, Math.Min(9, mk.Level));
                var parent = doc.Outlines;
                for (int k = l - 1; k >= 1; k--) if (last[k] != null) { parent = last[k].Outlines; break; }
                last[l] = parent.Add(mk.Caption, doc.Pages[mk.Page], true);
                for (int k = l + 1; k < last.Length; k++) last[k] = null;
            }
            if (layout.Marks.Count > 0) doc.PageMode = PdfPageMode.UseOutlines;
            doc.Save(stream, false);
        }
    }

    internal class GdiPainter : Painter
    {
        private readonly System.Drawing.Graphics g;
        public GdiPainter(System.Drawing.Graphics g) { this.g = g; }

        private static System.Drawing.Color C(Color c) { return System.Drawing.Color.FromArgb(c.R, c.G, c.B); }

        private static System.Drawing.Brush B(Brush b, PointF[] p)
        {
            var lg = b as LinearGradientBrush;
            if (lg != null)
            {
                float x0 = p.Min(q => q.X), x1 = p.Max(q => q.X), y0 = p.Min(q => q.Y), y1 = p.Max(q => q.Y);
                if (x1 - x0 < 0.01f) return new System.Drawing.SolidBrush(C(lg.Start));
                return new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.RectangleF(x0, y0, x1 - x0, Math.Max(y1 - y0, 0.01f)), C(lg.Start), C(lg.End), System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            }
            return new System.Drawing.SolidBrush(C(b is SolidColorBrush s ? s.Color : Colors.Black));
        }

        public override void Fill(Brush b, PointF[] pts) { using (var br = B(b, pts)) g.FillPolygon(br, pts); }
        public override void Lines(Color c, float width, PointF[] pts) { using (var pen = new System.Drawing.Pen(C(c), width)) g.DrawLines(pen, pts); }

        public override void Text(string s, Font f, Brush b, float x, float baseline)
        {
            var style = f.Bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
            using (var font = new System.Drawing.Font(f.Name ?? "Arial", f.Size, style, System.Drawing.GraphicsUnit.Pixel))
            using (var br = B(b, new[] { new PointF(x, 0) }))
            {
                float ascent = font.Size * font.FontFamily.GetCellAscent(style) / font.FontFamily.GetEmHeight(style);
                g.DrawString(s, font, br, x, baseline - ascent, System.Drawing.StringFormat.GenericTypographic);
            }
        }

        public override void Image(Image i, float x, float y, float w, float h)
        {
            using (var bmp = new System.Drawing.Bitmap(new MemoryStream(i.Data))) g.DrawImage(bmp, x, y, w, h);
        }
    }

    internal class PageCollection : IProjectionPageCollection
    {
        private readonly List<Page> pages;
        public PageCollection(List<Page> pages) { this.pages = pages; }
        public int Count { get { return pages.Count; } }
        public IProjectionPage this[int index] { get { return new ProjectionPage(pages[index]); } }
    }

    internal class ProjectionPage : IProjectionPage
    {
        private readonly Page page;
        public ProjectionPage(Page page) { this.page = page; }

        /// <summary>Draws the page onto the System.Drawing surface (e.g. a printer page), in points.</summary>
        public void Draw(Infragistics.Documents.Reports.Graphics.Graphics graphics)
        {
            var g = graphics.Target;
            var state = g.Save();
            // Device pixels scaled to points (text placement ignores PageUnit under Mono).
            g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
            g.ScaleTransform(g.DpiX / 72f, g.DpiY / 72f);
            page.Root.Draw(new GdiPainter(g), 0, 0);
            g.Restore(state);
        }
    }
}
