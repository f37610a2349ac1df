// Stand-in for the Infragistics document/report library (Infragistics.Documents.Reports):
// the report object model (report, sections, segments, flows, texts, grids, images, sites,
// canvases, TOC, page numbering), written from the calls the report module makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Documents.Reports.Engine;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report.Layout;
using Infragistics.Documents.Reports.Report.Projection;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Text;
using PaperKind = Infragistics.Documents.Reports.Report.Preferences.Printing.PaperSize;

namespace Infragistics.Documents.Reports.Utils
{
    public static class Converter
    {
        public static float MillimetersToPoints(float value) { return value * 72f / 25.4f; }
    }
}

namespace Infragistics.Documents.Reports.Report.Layout
{
    /// <summary>Margins, paddings and indents, in points.</summary>
    [Serializable]
    public class Spacing
    {
        public float Top, Right, Bottom, Left;
        public float All { set { Top = Right = Bottom = Left = value; } }
    }
}

namespace Infragistics.Documents.Reports.Report.Preferences.Printing
{
    public enum PaperSize { A4, Letter }
}

namespace Infragistics.Documents.Reports.Report
{
    public enum FileFormat { PDF }
    public enum Alignment { Left, Right, Center, Top, Middle, Bottom }
    public enum PageNumberAlignment { Left, Center, Right }

    [Serializable]
    public class PageSize
    {
        public float Width { get; private set; }
        public float Height { get; private set; }
        public PageSize(float width, float height) { Width = width; Height = height; }
    }

    public static class PageSizes
    {
        public static readonly PageSize A4 = new PageSize(595.28f, 841.89f);
        public static readonly PageSize Letter = new PageSize(612f, 792f);
    }

    [Serializable] public abstract class Width { }
    [Serializable] public class FixedWidth : Width { public float Value; public FixedWidth(float value) { Value = value; } }
    [Serializable] public class RelativeWidth : Width { public float Value; public RelativeWidth(float value) { Value = value; } }
    [Serializable] public class MaxWidth : Width { public static readonly MaxWidth Instance = new MaxWidth(); }
    [Serializable] public class AutoWidth : Width { public static readonly AutoWidth Instance = new AutoWidth(); }
    [Serializable] public abstract class Height { }
    [Serializable] public class FixedHeight : Height { public float Value; public FixedHeight(float value) { Value = value; } }

    [Serializable]
    public class Background
    {
        public Brush Brush;
        public Background(Color color) { Brush = new SolidColorBrush(color); }
        public Background(Brush brush) { Brush = brush; }
    }

    [Serializable]
    public class Border
    {
        public Pen Pen;
        public Border(Pen pen) { Pen = pen; }
    }

    [Serializable]
    public class Borders
    {
        public Border Top, Right, Bottom, Left;
        public Border All { set { Top = Right = Bottom = Left = value; } }
    }

    [Serializable]
    public class ContentAlignment
    {
        public Alignment Horizontal = Alignment.Left, Vertical = Alignment.Top;
        public static ContentAlignment Right { get { return new ContentAlignment { Horizontal = Alignment.Right }; } }
    }

    [Serializable]
    public class PageNumbering
    {
        public int First = 1;
        public Style Style;
        public bool Continue, SkipFirst;
        public PageNumberAlignment Alignment = PageNumberAlignment.Right;
        public string Template = "[Page #]";
        public float OffsetX, OffsetY;
    }

    [Serializable] public class ReportInfo { public string Title, Author; public DateTime Created = DateTime.Now; }
    [Serializable] public class PrintingPreferences { public PaperKind PaperSize; }
    [Serializable] public class ViewerPreferences { public bool FitWindow; }
    [Serializable] public class PdfPreferences { public ViewerPreferences Viewer = new ViewerPreferences(); }
    [Serializable] public class ReportPreferences { public PrintingPreferences Printing = new PrintingPreferences(); public PdfPreferences PDF = new PdfPreferences(); }
    [Serializable] public class Bookmarks { public int Levels; public void AddLevel() { Levels++; } }

    [Serializable]
    public class Report
    {
        public ReportInfo Info { get; private set; } = new ReportInfo();
        public ReportPreferences Preferences { get; private set; } = new ReportPreferences();
        public Bookmarks Bookmarks { get; private set; } = new Bookmarks();
        internal List<SectionImpl> Sections = new List<SectionImpl>();

        internal PageSize DefaultPageSize
        {
            get { return Preferences.Printing.PaperSize == PaperKind.Letter ? PageSizes.Letter : PageSizes.A4; }
        }

        public ISection AddSection()
        {
            var s = new SectionImpl(this);
            Sections.Add(s);
            return s;
        }

        /// <summary>Lays the report out and returns its pages (for printing and page counting).</summary>
        public IProjectionPageCollection Generate() { return new PageCollection(Layouter.Run(this).Pages); }

        /// <summary>
        /// The format argument is not read and the output is always PDF, whereas the Infragistics
        /// method writes the report in whichever file format it is given.
        /// </summary>
        public void Publish(Stream stream, FileFormat format) { PdfWriter.Write(this, stream); }

        /// <summary>Saves a copy of the report model (binary serialised) that Load reads back.</summary>
        public void Save(Stream stream) { new BinaryFormatter().Serialize(stream, this); }

        public void Load(Stream stream)
        {
            var r = (Report)new BinaryFormatter().Deserialize(stream);
            Info = r.Info; Preferences = r.Preferences; Bookmarks = r.Bookmarks; Sections = r.Sections;
            foreach (var s in Sections) s.Report = this;
        }

        public void Reset() { Sections = new List<SectionImpl>(); }
    }

    public interface IContainer { IText AddText(); }
    public interface IChain { IText AddText(); }

    public interface IImage
    {
        bool KeepRatio { get; set; }
        Width Width { get; set; }
        Height Height { get; set; }
        Borders Borders { get; }
        Spacing Margins { get; }
    }

    public interface IGap { Height Height { get; set; } }

    public interface ISite
    {
        Width Width { get; set; }
        Height Height { get; set; }
        Background Background { get; set; }
        Spacing Margins { get; }
        IImage AddImage(Image image, float x, float y);
        IText AddText(float x, float y);
    }

    public interface ICanvas
    {
        Width Width { get; set; }
        Height Height { get; set; }
        Background Background { get; set; }
        Pen Pen { get; set; }
        Brush Brush { get; set; }
        Font Font { get; set; }
        void DrawLine(float x1, float y1, float x2, float y2);
        void DrawLines(Point[] points);
        void FillPolygon(Point[] points);
        void FillRectangle(float x, float y, float width, float height);
        void DrawString(float x, float y, string text);
        float GetStringWidth(string text);
    }
}

namespace Infragistics.Documents.Reports.Report.Text
{
    public enum TextHeading { None, Heading1, Heading2, Heading3, Heading4 }
    public enum FontVariant { Normal, Subscript }

    [Serializable]
    public class Style
    {
        public Font Font { get; set; }
        public Brush Brush { get; set; }
        public Brush Highlight { get; set; }
        public FontVariant FontVariant { get; set; }
        public Style(Font font, Brush brush) { Font = font; Brush = brush; }
    }

    public interface IText
    {
        TextHeading Heading { get; set; }
        Width Width { get; set; }
        Height Height { get; set; }
        Spacing Margins { get; }
        Style Style { get; set; }
        float Interval { get; set; }
        object Parent { get; }
        ContentAlignment Alignment { get; set; }
        Background Background { get; set; }
        Borders Borders { get; }
        void AddContent(string text);
        void AddContent(string text, Style style);
    }
}

namespace Infragistics.Documents.Reports.Report.Grid
{
    public interface IGrid
    {
        Spacing Margins { get; }
        Borders Borders { get; }
        bool KeepSolid { get; set; }
        IGridHeader Header { get; }
        IGridColumn AddColumn();
        IGridRow AddRow();
    }

    public interface IGridColumn
    {
        Width Width { get; set; }
        Spacing Margins { get; }
    }

    public interface IGridRow
    {
        Spacing Margins { get; }
        Height Height { get; set; }
        IGridCell AddCell();
    }

    public interface IGridHeader
    {
        Spacing Margins { get; }
        bool Repeat { get; set; }
        IGridCell AddCell();
    }

    public interface IGridCell
    {
        Background Background { get; set; }
        Spacing Paddings { get; }
        int ColSpan { get; set; }
        ContentAlignment Alignment { get; set; }
        IText AddText();
        IGrid AddGrid();
        IImage AddImage(Image image);
        ISite AddSite();
        IGap AddGap();
    }
}

namespace Infragistics.Documents.Reports.Report.Flow
{
    public interface IFlow
    {
        Spacing Paddings { get; }
        Spacing Margins { get; }
        Width Width { get; set; }
        bool KeepSolid { get; set; }
        IText AddText();
        Grid.IGrid AddGrid();
        ICanvas AddCanvas();
    }
}

namespace Infragistics.Documents.Reports.Report.Segment
{
    public interface ISegmentFooter
    {
        bool Repeat { get; set; }
        Flow.IFlow AddFlow();
    }

    public interface ISegment
    {
        bool Stretch { get; set; }
        Spacing Paddings { get; }
        ISite AddSite();
        ISegmentFooter AddFooter();
        Flow.IFlow AddFlow();
        IText AddText();
        Grid.IGrid AddGrid();
        IImage AddImage(Image image);
        IGap AddGap();
        ICanvas AddCanvas();
    }
}

namespace Infragistics.Documents.Reports.Report.TOC
{
    public enum LeaderFormat { None, Solid, Dots }

    public interface ILevel
    {
        Style Style { get; }
        LeaderFormat Leader { get; set; }
        Spacing Indents { get; }
    }

    public interface ITOC { ILevel AddLevel(); }
}

namespace Infragistics.Documents.Reports.Report.Section
{
    public interface ISectionPage { Spacing Margins { get; } }
    public interface ISectionHeader { Flow.IFlow AddFlow(float x, float y); }

    public interface ISectionFooter
    {
        float Height { get; set; }
        Grid.IGrid AddGrid(float x, float y);
    }

    public interface ISection
    {
        Spacing PageMargins { get; }
        Spacing PagePaddings { get; }
        PageNumbering PageNumbering { get; set; }
        PageSize PageSize { get; set; }
        IText AddText();
        Grid.IGrid AddGrid();
        Segment.ISegment AddSegment();
        ISectionHeader AddHeader();
        ISectionFooter AddFooter();
        TOC.ITOC AddTOC();
    }
}

namespace Infragistics.Documents.Reports.Report.Projection
{
    public interface IProjectionPage { void Draw(Infragistics.Documents.Reports.Graphics.Graphics graphics); }

    public interface IProjectionPageCollection
    {
        int Count { get; }
        IProjectionPage this[int index] { get; }
    }
}
