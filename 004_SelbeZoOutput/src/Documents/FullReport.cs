using System;
using System.Collections.Generic;
using System.Linq;
using SelbeZo.Output.Data;
using Infragistics.Documents.Reports;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Text;
using Infragistics.Documents.Reports.Report.Grid;
using Infragistics.Documents.Reports.Report.TOC;
using Infragistics.Documents.Reports.Utils;
using Infragistics.Documents.Reports.Report.Flow;
using Infragistics.Documents.Reports.Report.Segment;

namespace SelbeZo.Output.Documents {
    /// <summary>
    /// Report, Size, the margins, IsCancelled, IsFauxGenerator, IsTOCReady, TOC, SetPageMargins and
    /// AddBookmarksEntry are not declared in this class, so they come from Document. The class only
    /// reads them. Every page builder here depends on them being set up by the time CreateReport
    /// runs.
    /// </summary>
    public class FullReport : Document {

        /// <summary>
        /// Has no setter, so callers fill in the returned ProjectData object in place before
        /// generation. Its Name, Branding, Logo, footers, currency symbol, emission rate and base
        /// rate are read by the header, the footer and several page builders.
        /// </summary>
        public ProjectData Project {
            get { 
                return project; 
            }
        }
        private ProjectData project = new ProjectData();

        /// <summary>
        /// Read only in CreateContent, so a change has an effect only if it is made before
        /// CreateReport runs. When false, the cover section is skipped and the general bookmark
        /// entry is created by the next general section instead.
        /// </summary>
        public bool IncludeProjectCover {
            get { 
                return includeProjectCover;
            }
            set {
                includeProjectCover = value;
            }
        }
        private bool includeProjectCover = true;

        /// <summary>
        /// Also changes page numbering: GetCurrentPageNumber returns the base value only while this
        /// is true and returns a constant 1 otherwise. When false, CreateTOC is never called, so
        /// neither TOC mode is built.
        /// </summary>
        public bool IncludeTOC {
            get {
                return includeTOC;
            }
            set {
                includeTOC = value;
            }
        }
        private bool includeTOC = true;

        /// <summary>
        /// Controls only the project information sheet. The room summaries on that sheet are built
        /// from Rooms, so they are left out together with the sheet when this is false.
        /// </summary>
        public bool IncludeInformationSheet {
            get {
                return includeInformationSheet;
            }
            set {
                includeInformationSheet = value;
            }
        }
        private bool includeInformationSheet = true;

        /// <summary>
        /// Like Editor, this has no setter and is filled in place. On the cover, Client and Editor
        /// are printed side by side, and the presence of each field on either side decides which
        /// lines both columns get.
        /// </summary>
        public CompanyData Client {
            get { 
                return client; 
            }
        }
        private CompanyData client = new CompanyData();

        /// <summary>
        /// Besides the cover column, Editor.Name becomes the report's Author metadata in
        /// CreateReport.
        /// </summary>
        public CompanyData Editor {
            get { 
                return editor; 
            }
        }
        private CompanyData editor = new CompanyData();

        /// <summary>
        /// Printed twice on the cover: as the "Version" overlay on the splash image and through the
        /// CreatedWith translation format. The default text "3.0.00" is used when no caller sets
        /// it.
        /// </summary>
        public string VivaldiVersion {
            get {
                return vivaldiVersion;
            }
            set {
                vivaldiVersion = value;
            }
        }
        private string vivaldiVersion = "3.0.00";

        /// <summary>
        /// CreateProjectInformationSheet reads Data by index 0 to 6 and pairs them with Monday to
        /// Sunday in that order. Data must therefore hold at least seven string entries in that
        /// order.
        /// </summary>
        public EnergyTariffData EnergyTariffs {
            get {
                return energyTariffs;
            }
        }
        private EnergyTariffData energyTariffs = new EnergyTariffData();

        /// <summary>
        /// The list order decides both the order of the room blocks on the information sheet and
        /// the order in which each room's pages are added to the report.
        /// </summary>
        public List<RoomData> Rooms {
            get {
                return rooms;
            }
        }
        private List<RoomData> rooms = new List<RoomData>();

        /// <summary>
        /// One instance is assigned to every section, so any change to it affects all pages. It is
        /// configured once in CreateReport before any section is created.
        /// </summary>
        private PageNumbering pageNumbering;

        /// <summary>
        /// Set by AddGeneralBookmarksEntry on its first call and reset by CreateContent. Whichever
        /// of the cover, TOC or information sheet is built first therefore owns the single Heading1
        /// "general project information" bookmark.
        /// </summary>
        private bool GeneralBookmarksEntryAdded = false;
        /// <summary>
        /// Keyed by room Id; the stored value is always true and only the presence of the key
        /// matters. Two rooms that share an Id get a single room bookmark, placed at the first
        /// section built for either of them.
        /// </summary>
        private Dictionary<int, bool> RoomBookmarksAdded = new Dictionary<int, bool>();

        /// <summary>
        /// Sets the four page margins that the inset rule relies on (MarginLeft − MarginRight) and
        /// creates the page-numbering object. It also reloads the shared static images.
        /// </summary>
        public FullReport(Size pageSize) : base(pageSize) {
            MarginTop = mm(15);
            MarginRight = mm(12);
            MarginBottom = mm(8);
            MarginLeft = mm(22);
            pageNumbering = new PageNumbering();
            // Images holds static fields, so every construction reloads all images and replaces
            // them for every FullReport instance in the process.
            FullReport.Images.Load();
        }

        /// <summary>
        /// Order matters here. The base call runs first, then metadata, bookmark levels and
        /// numbering are set up, and content is added last so that every section finds Report and
        /// pageNumbering ready.
        /// </summary>
        protected override void CreateReport() {
            base.CreateReport();
            this.Report.Info.Title = Project.Name;
            this.Report.Info.Author = editor.Name;
            // Uses local time at generation, not Project.Date. Project.Date is what the cover
            // prints.
            this.Report.Info.Created = DateTime.Now;
            this.Report.Preferences.PDF.Viewer.FitWindow = true;
            // Four bookmark levels are created before any entry is added. The entries made in this
            // class use Heading1 (general part, rooms), Heading2 (pages and groups) and Heading3
            // (single scenes, luminaires, summaries).
            this.Report.Bookmarks.AddLevel();
            this.Report.Bookmarks.AddLevel();
            this.Report.Bookmarks.AddLevel();
            this.Report.Bookmarks.AddLevel();
            // Numbering starts at 1 and continues across sections without skipping the first page.
            // It uses the Footer style and the "[Page #]" template, right-aligned. The two offsets
            // move it from its default spot; every section shares these settings.
            pageNumbering.First = 1;
            pageNumbering.Style = Stylesheet.Footer;
            pageNumbering.Continue = true;
            pageNumbering.Alignment = PageNumberAlignment.Right;
            pageNumbering.Template = "[Page #]";
            pageNumbering.SkipFirst = false;
            pageNumbering.OffsetX = mm(-15);
            pageNumbering.OffsetY = mm(-10.2);
            // Runs after the metadata and numbering are set, because each section builder assigns
            // pageNumbering to its section as soon as that section is added.
            CreateContent();
        }

        internal override void Generate() {
            base.Generate();
        }

        /// <summary>
        /// With the TOC included, the base page number is used unchanged. Without it, this override
        /// always answers 1, whatever page is being laid out.
        /// </summary>
        protected override int GetCurrentPageNumber() {
            if (IncludeTOC) {
                return base.GetCurrentPageNumber();
            } else {
                return 1;
            }
        }

        /// <summary>
        /// Returns true for any string other than null or "". A string of spaces counts as
        /// non-empty and therefore still shows a heading or a cover line.
        /// </summary>
        protected bool IsNotEmpty(string s) {
            return s != null && s != "";
        }

        /// <summary>
        /// Called only by AddHeader for the section title. It uses the H2 style (Arial 16 bold) and
        /// the same right inset as the body text.
        /// </summary>
        protected Infragistics.Documents.Reports.Report.Text.IText AddH2(IFlow f, string text) {
            IText t = f.AddText();
            // This right inset of MarginLeft − MarginRight (22 − 12 in the constructor's values)
            // repeats on most body elements. It keeps them clear of the right edge by the same
            // amount throughout the report.
            t.Margins.Right = MarginLeft - MarginRight;
            t.Style = Stylesheet.H2;
            t.AddContent(text);
            return t;
        }

        /// <summary>
        /// The four AddH3 overloads have identical bodies for IFlow, ISection, ISegment and
        /// IContainer, so a change to heading layout must be repeated in all four. noMargin picks a
        /// bottom margin of mm(1) instead of mm(4); the callers pass true when a table follows
        /// directly.
        /// </summary>
        protected Infragistics.Documents.Reports.Report.Text.IText AddH3(IFlow f, string text, bool noMargin = false) {
            IText t = f.AddText();
            t.Margins.Right = MarginLeft - MarginRight;
            t.Style = Stylesheet.H3;
            t.AddContent(text);
            if (!noMargin) {
                t.Margins.Bottom = mm(4);
            } else {
                t.Margins.Bottom = mm(1);
            }
            return t;
        }
        
        protected Infragistics.Documents.Reports.Report.Text.IText AddH3(ISection f, string text, bool noMargin = false) {
            IText t = f.AddText();
            t.Margins.Right = MarginLeft - MarginRight;
            t.Style = Stylesheet.H3;
            t.AddContent(text);
            if (!noMargin) {
                t.Margins.Bottom = mm(4);
            } else {
                t.Margins.Bottom = mm(1);
            }
            return t;
        }

        protected Infragistics.Documents.Reports.Report.Text.IText AddH3(ISegment f, string text, bool noMargin = false) {
            IText t = f.AddText();
            t.Margins.Right = MarginLeft - MarginRight;
            t.Style = Stylesheet.H3;
            t.AddContent(text);
            if (!noMargin) {
                t.Margins.Bottom = mm(4);
            } else {
                t.Margins.Bottom = mm(1);
            }
            return t;
        }

        protected Infragistics.Documents.Reports.Report.Text.IText AddH3(IContainer f, string text, bool noMargin = false) {
            IText t = f.AddText();
            t.Margins.Right = MarginLeft - MarginRight;
            t.Style = Stylesheet.H3;
            t.AddContent(text);
            if (!noMargin) {
                t.Margins.Bottom = mm(4);
            } else {
                t.Margins.Bottom = mm(1);
            }
            return t;
        }

        /// <summary>
        /// The container overloads (flow, chain, section, segment) each create an IText, apply the
        /// usual right inset and hand over to the IText overload. The grid-cell overload skips the
        /// inset and leaves spacing to the cell padding set in AddCell.
        /// </summary>
        protected Infragistics.Documents.Reports.Report.Text.IText AddText(IFlow f, string text, Style s = null, bool parseSubindices = false) {
            IText t = f.AddText();
            t.Margins.Right = MarginLeft - MarginRight;
            return AddText(t, text, s, parseSubindices);
        }

        protected Infragistics.Documents.Reports.Report.Text.IText AddText(IChain f, string text, Style s = null, bool parseSubindices = false) {
            IText t = f.AddText();
            t.Margins.Right = MarginLeft - MarginRight;
            return AddText(t, text, s, parseSubindices);
        }

        protected Infragistics.Documents.Reports.Report.Text.IText AddText(IGridCell c, string text, Style s = null, bool parseSubindices = false) {
            return AddText(c.AddText(), text, s, parseSubindices);
        }

        protected Infragistics.Documents.Reports.Report.Text.IText AddText(ISection c, string text, Style s = null, bool parseSubindices = false) {
            IText t = c.AddText();
            t.Margins.Right = MarginLeft - MarginRight;
            return AddText(t, text, s, parseSubindices);
        }

        protected Infragistics.Documents.Reports.Report.Text.IText AddText(ISegment c, string text, Style s = null, bool parseSubindices = false) {
            IText t = c.AddText();
            t.Margins.Right = MarginLeft - MarginRight;
            return AddText(t, text, s, parseSubindices);
        }

        /// <summary>
        /// Core text writer used by every other AddText and by AddCell. A null text becomes "", a
        /// null style falls back to Stylesheet.Text, and with parseSubindices set, an underscore
        /// marks a subscript. Outside grid cells, each text block gets an mm(8.5) bottom margin.
        /// </summary>
        protected Infragistics.Documents.Reports.Report.Text.IText AddText(IText t, string text, Style s = null, bool parseSubindices = false) {
            if (text == null) {
                text = "";
            }

            if (s == null) {
                t.Style = Stylesheet.Text;
            } else {
                t.Style = s;
            }

            // The first underscore is looked up whether or not parseSubindices is set. When it is
            // not set, va and vb stay empty, text is left whole, and the two later AddContent
            // calls append only empty strings.
            int u = text.IndexOf('_');
            string va = "";
            string vb = "";
            if (parseSubindices) {
                if (u >= 0) {
                    // Worked example: "CO_2" gives text "CO", va "2", vb "". "E_min_ (lx)" gives
                    // text "E", va "min", vb " (lx)". Only the first two underscores are used; any
                    // further ones remain in vb as plain characters.
                    int u2 = text.IndexOf('_', u + 1);
                    if (u2 >= 0) {
                        va = text.Substring(u + 1, u2 - u - 1);
                        vb = text.Substring(u2 + 1);
                    } else {
                        va = text.Substring(u + 1);
                    }
                    text = text.Substring(0, u);

                    // For the 10-point styles used here (Text, H4), the interval becomes 10 − 10 =
                    // 0, so lines with a subscript are packed tight. In a grid cell, the bottom
                    // padding is also removed to keep the row height close to plain rows.
                    t.Interval = 10 - t.Style.Font.Size;
                    if (t.Parent is IGridCell) {
                        (t.Parent as IGridCell).Paddings.Bottom = 0;
                    }
                } else {
                    // With parseSubindices set but no underscore, the interval becomes 13 − 10 = 3
                    // for a 10-point style. It is left untouched when parseSubindices is false.
                    t.Interval = 13 - t.Style.Font.Size;
                }
            }

            t.AddContent(text);
            // Writes the base text, then the subscript part in the 12-point Subscript style, then
            // the rest in the block's own style. For "CO_2" the output reads CO followed by a
            // subscript 2.
            if (u >= 0) {
                t.AddContent(va, Stylesheet.Subscript);
                t.AddContent(vb);
            }
            // The mm(8.5) gap is applied only outside grid cells. Table cells rely on their
            // padding, and callers that need a different gap overwrite Margins.Bottom on the
            // returned text.
            if (!(t.Parent is IGridCell)) {
                t.Margins.Bottom = mm(8.5);
            }
            return t;
        }

        /// <summary>
        /// The header-row and body-row overloads only add a fresh cell and pass it to the IGridCell
        /// overload, so all cells look the same wherever they sit.
        /// </summary>
        protected Infragistics.Documents.Reports.Report.Grid.IGridCell AddCell(IGridHeader row, bool even, string text, Style s = null, Alignment align = Alignment.Left, int colspan = 1, bool parseSubindices = false) {
            IGridCell cell = row.AddCell();
            return AddCell(cell, even, text, s, align, colspan, parseSubindices);
        }

        protected Infragistics.Documents.Reports.Report.Grid.IGridCell AddCell(IGridRow row, bool even, string text, Style s = null, Alignment align = Alignment.Left, int colspan = 1, bool parseSubindices = false) {
            IGridCell cell = row.AddCell();
            return AddCell(cell, even, text, s, align, colspan, parseSubindices);
        }

        /// <summary>
        /// Shading follows the even flag: true gives BGColorDark and false gives BGColorLight.
        /// Callers flip the flag per row to get zebra stripes. The cell is returned, not the text,
        /// so callers can adjust paddings afterwards, as the photometric headers and level-3 TOC
        /// rows do.
        /// </summary>
        protected Infragistics.Documents.Reports.Report.Grid.IGridCell AddCell(IGridCell c, bool even, string text, Style s = null, Alignment align = Alignment.Left, int colspan = 1, bool parseSubindices = false) {
            c.Background = new Background(even ? Stylesheet.BGColorDark : Stylesheet.BGColorLight);
            c.Paddings.All = Stylesheet.TablePadding;
            c.ColSpan = colspan;
            IText t = AddText(c, text, s, parseSubindices);
            t.Alignment.Horizontal = align;
            return c;
        }

        /// <summary>
        /// A zero value with eliminateZero set returns "-". Values below 10, negatives included,
        /// keep two decimals: 7.456 gives 7.46. Values of 10 and above go through Convert.ToInt32,
        /// which rounds to the nearest integer with ties to even: 123.5 gives 124 and 124.5 gives
        /// 124. Values beyond the Int32 range make Convert.ToInt32 throw an OverflowException.
        /// </summary>
        protected string GetValueWithDecimals(decimal value, bool eliminateZero = false) {
            if (!eliminateZero || value != 0) {
                if (value < 10) {
                    return value.ToString("#,0.00", n);
                } else {
                    return Convert.ToInt32(value).ToString();
                }
            } else {
                return "-";
            }
        }

        /// <summary>
        /// Builds a black placeholder box with the image's proportions instead of embedding the
        /// picture. The image file is opened only to read its width and height. For an 800×600
        /// image and a content width of 500, the aspect is 1.333 and the box is 500×375.
        /// </summary>
        protected ISite GetFauxImage(ISegment seg, string img) {
            int w, h;
            Image data = new Image(img);
            w = data.Width;
            h = data.Height;
            // Forces a full garbage collection right after the Image is read for its size, so
            // every placeholder image pays that cost during generation.
            System.GC.Collect();

            float aspect = (float)w / (float)h;
            ISite site = seg.AddSite();
            // The width Size.Width − 2 × MarginLeft matches the content width used for the cover
            // splash. The caller then adds the usual right inset and an mm(10) bottom margin.
            site.Width = new FixedWidth(Size.Width - MarginLeft * 2);
            site.Height = new FixedHeight((Size.Width - MarginLeft * 2) / aspect);
            site.Background = new Background(Infragistics.Documents.Reports.Graphics.Brushes.Black);
            return site;
        }

        /// <summary>
        /// Fixed section order: cover, TOC, information sheet, then every room in list order.
        /// IsCancelled is checked after the TOC and before each room, so a cancel takes effect only
        /// at those points and throws UserCancelledException out of report creation.
        /// </summary>
        protected void CreateContent() {
            // The bookmark flags are reset here so that running CreateContent again on the same
            // instance re-adds the general and per-room bookmark entries instead of skipping them
            // as already done.
            GeneralBookmarksEntryAdded = false;
            RoomBookmarksAdded.Clear();
            
            if (IncludeProjectCover) {
                CreateTitlePage();
            }
            if (IncludeTOC) {
                CreateTOC();
            }
            if (IsCancelled) {
                throw new UserCancelledException();
            }
            if (IncludeInformationSheet) {
                CreateProjectInformationSheet();
            }
            foreach (RoomData room in Rooms) {
                if (IsCancelled) {
                    throw new UserCancelledException();
                }
                CreateRoomPages(room);
            }
        }

        /// <summary>
        /// Cover section: a splash image with the version and notice overlaid, an optional
        /// description and cover text, and then a non-repeating segment footer. The footer holds
        /// the client/editor grid, the date and filename rows, and a "created with" line next to
        /// the icon.
        /// </summary>
        protected void CreateTitlePage() {
            ISection section = SetPageMargins(Report.AddSection());
            section.PageNumbering = pageNumbering;
            section.PageSize = Size;

            // The general bookmark must come before the page's own Heading2 entry, so that the
            // title page entry nests under the general Heading1.
            AddGeneralBookmarksEntry(section);
            AddBookmarksEntry(section, "TitlePage", Document.GetTranslation("OutputConfiguration.ProjectCover"), TextHeading.Heading2);

            // Passes false so the cover header has no icon bar or project line, with the project
            // name as the title and an empty subheading.
            AddHeader(section, false, Project.Name, "");
            AddFooter(section);
            ISegment seg = section.AddSegment();
            seg.Stretch = true;
            // The top padding of mm(36 + 3) is used by every body segment, flow or section in this
            // class, so page bodies start at the same height below the header.
            seg.Paddings.Top = mm(36 + 3);
            Infragistics.Documents.Reports.Graphics.Image splash = FullReport.Images.VSplash;
            ISite site = seg.AddSite();
            // The splash box spans the content width, and its height keeps the splash aspect. A
            // 1000×700 splash with a width of 480 gives a height of 700 / 1000 × 480 = 336. The
            // image inside uses KeepRatio with maximum width and gets a thin border.
            float width = Size.Width - MarginLeft * 2;
            float height = (float)splash.Height / (float)splash.Width * width;
            site.Width = new FixedWidth(width);
            site.Height = new FixedHeight(height);
            IImage image = site.AddImage(splash, 0, 0);
            image.KeepRatio = true;
            image.Width = MaxWidth.Instance;
            image.Borders.All = new Border(new Pen(Stylesheet.BorderColor, mm(0.3), DashStyle.Solid));
            site.Margins.Bottom = mm(11);

            // Both overlay lines sit at fixed fractions of the box width and height, so they
            // follow the box when the page size changes. They use the grey SplashOverlayText
            // style.
            IText text = site.AddText(width * 0.24642856f, height * 0.5479592f);
            text.Style = Stylesheet.SplashOverlayText;
            text.AddContent("Version " + VivaldiVersion);
            text = site.AddText(width * 0.24642856f, height * 0.59387755f);
            text.Style = Stylesheet.SplashOverlayText;
            text.AddContent("© Example Lighting Ltd. All rights reserved.");

            // The description gets an H3 heading, but the cover text has none. Both are skipped
            // when null or "".
            if (IsNotEmpty(Project.Description)) {
                AddH3(seg, Document.GetTranslation("OutputModule.Description"));
                AddText(seg, Project.Description);
            }
            if (IsNotEmpty(Project.CoverText)) {
                AddText(seg, Project.CoverText);
            }

            // Repeat = false keeps this block from repeating on later pages if the segment runs
            // over more than one page.
            ISegmentFooter footer = seg.AddFooter();
            footer.Repeat = false;
            IFlow flow = footer.AddFlow();
            IGrid grid = flow.AddGrid();
            grid.Margins.Bottom = mm(8);
            grid.Margins.Right = MarginLeft - MarginRight;
            IGridColumn col = grid.AddColumn();
            col.Width = new RelativeWidth(50);
            col.Margins.Right = mm(Stylesheet.TableSpacing);
            col = grid.AddColumn();
            col.Width = new RelativeWidth(50);

            IGridRow row;
            IGridRow dataRow;
            IGridCell cell;
            // Both rows are added before the check below. When every contact field is empty they
            // stay in the grid with no cells.
            row = grid.AddRow();
            row.Margins.Bottom = mm(Stylesheet.TableSpacing);
            dataRow = grid.AddRow();
            dataRow.Margins.Bottom = mm(Stylesheet.TableSpacing);
            // The contact block is shown when any of the twelve client or editor fields is
            // non-empty. If all are empty, neither column heading nor data cell is added.
            if (IsNotEmpty(Client.Name) || IsNotEmpty(Editor.Name) || IsNotEmpty(Client.Company) || IsNotEmpty(Editor.Company) || IsNotEmpty(Client.Address) || IsNotEmpty(Editor.Address) || IsNotEmpty(Client.Phone) || IsNotEmpty(Editor.Phone) || IsNotEmpty(Client.Fax) || IsNotEmpty(Editor.Fax) || IsNotEmpty(Client.Email) || IsNotEmpty(Editor.Email)) {
                cell = row.AddCell();
                cell.Background = new Background(Stylesheet.BGColorLight);
                cell.Paddings.All = Stylesheet.TablePadding;
                AddText(cell, Document.GetTranslation("OutputModule.Client"), Stylesheet.H4);

                cell = dataRow.AddCell();
                cell.Background = new Background(Stylesheet.BGColorDark);
                cell.Paddings.All = Stylesheet.TablePadding;
                // A line is emitted for a field when either the client or the editor has it, so
                // both columns get the same lines in the same order. For example, if only the
                // client has a phone, the editor column gets an empty line at that spot. The
                // editor text below follows the same rule.
                AddText(cell, ((IsNotEmpty(Client.Name) || IsNotEmpty(Editor.Name)) ? Client.Name + "\n" : "") + ((IsNotEmpty(Client.Company) || IsNotEmpty(Editor.Company)) ? Client.Company + "\n" : "") + ((IsNotEmpty(Client.Address) || IsNotEmpty(Editor.Address)) ? Client.Address + "\n" : "") + ((IsNotEmpty(Client.Phone) || IsNotEmpty(Editor.Phone)) ? Client.Phone + "\n" : "") + ((IsNotEmpty(Client.Fax) || IsNotEmpty(Editor.Fax)) ? Client.Fax + "\n" : "") + ((IsNotEmpty(Client.Email) || IsNotEmpty(Editor.Email)) ? Client.Email : ""));

                cell = row.AddCell();
                cell.Background = new Background(Stylesheet.BGColorLight);
                cell.Paddings.All = Stylesheet.TablePadding;
                AddText(cell, Document.GetTranslation("OutputModule.Editor"), Stylesheet.H4);

                cell = dataRow.AddCell();
                cell.Background = new Background(Stylesheet.BGColorDark);
                cell.Paddings.All = Stylesheet.TablePadding;
                AddText(cell, ((IsNotEmpty(Client.Name) || IsNotEmpty(Editor.Name)) ? Editor.Name + "\n" : "") + ((IsNotEmpty(Client.Company) || IsNotEmpty(Editor.Company)) ? Editor.Company + "\n" : "") + ((IsNotEmpty(Client.Address) || IsNotEmpty(Editor.Address)) ? Editor.Address + "\n" : "") + ((IsNotEmpty(Client.Phone) || IsNotEmpty(Editor.Phone)) ? Editor.Phone + "\n" : "") + ((IsNotEmpty(Client.Fax) || IsNotEmpty(Editor.Fax)) ? Editor.Fax + "\n" : "") + ((IsNotEmpty(Client.Email) || IsNotEmpty(Editor.Email)) ? Editor.Email : ""));
            }
            // The date row spans both columns and holds an inner grid with a 24-unit fixed label
            // column and a maximum-width value column. The filename row below repeats this layout
            // with the dark background.
            row = grid.AddRow();
            row.Margins.Bottom = mm(Stylesheet.TableSpacing);
            cell = row.AddCell();
            cell.Background = new Background(Stylesheet.BGColorLight);
            cell.Paddings.All = Stylesheet.TablePadding;
            cell.ColSpan = 2;
            IGrid ig = cell.AddGrid();
            IGridColumn igc = ig.AddColumn();
            igc.Width = new FixedWidth(mm(24));
            igc = ig.AddColumn();
            igc.Width = MaxWidth.Instance;
            IGridRow igr = ig.AddRow();
            AddText(igr.AddCell(), Document.GetTranslation("OutputModule.Date"));
            // Always printed as day.month.year with four-digit year, whatever the culture.
            AddText(igr.AddCell(), Project.Date.ToString("dd.MM.yyyy"));

            row = grid.AddRow();
            row.Margins.Bottom = mm(Stylesheet.TableSpacing);
            cell = row.AddCell();
            cell.Background = new Background(Stylesheet.BGColorDark);
            cell.Paddings.All = Stylesheet.TablePadding;
            cell.ColSpan = 2;
            ig = cell.AddGrid();
            igc = ig.AddColumn();
            igc.Width = new FixedWidth(mm(24));
            igc = ig.AddColumn();
            igc.Width = MaxWidth.Instance;
            igr = ig.AddRow();
            AddText(igr.AddCell(), Document.GetTranslation("OutputModule.Filename"));
            AddText(igr.AddCell(), Project.Filename);

            // A separate grid after the contact grid: a fixed mm(7) column for the icon and the
            // rest for the CreatedWith text, which is expected to contain a {0} placeholder for
            // VivaldiVersion.
            IGrid g = flow.AddGrid();
            g.Margins.Bottom = mm(8.8);
            g.Margins.Right = MarginLeft - MarginRight;
            IGridColumn gc = g.AddColumn();
            gc.Margins.Right = mm(2.5);
            gc.Width = new FixedWidth(mm(7));
            gc = g.AddColumn();
            gc.Width = MaxWidth.Instance;
            IGridRow gr = g.AddRow();
            IGridCell gcc = gr.AddCell();
            IImage i = gcc.AddImage(FullReport.Images.VIcon);
            i.KeepRatio = true;
            i.Width = new FixedWidth(mm(7));
            i.Margins.Top = mm(0.4);
            gcc = gr.AddCell();
            AddText(gcc, string.Format(Document.GetTranslation("OutputModule.CreatedWith"), VivaldiVersion));
        }

        /// <summary>
        /// Information sheet: project location, emission and base rate, the seven weekday tariffs,
        /// then one small block per room. All of it sits in one flow below the header.
        /// </summary>
        protected void CreateProjectInformationSheet() {
            ISection section = SetPageMargins(Report.AddSection());
            section.PageNumbering = pageNumbering;
            section.PageSize = Size;

            AddGeneralBookmarksEntry(section);
            AddBookmarksEntry(section, "ProjectInformationSheet", Document.GetTranslation("OutputModule.ProjectInformationSheet"), TextHeading.Heading2);

            AddHeader(section, true, Document.GetTranslation("OutputModule.ProjectInformationSheet"));
            AddFooter(section);

            ISegment seg = section.AddSegment();
            seg.Stretch = true;
            IFlow flow = seg.AddFlow();
            flow.Paddings.Top = mm(36 + 3);
            flow.Width = MaxWidth.Instance;
            AddH3(flow, Document.GetTranslation("OutputModule.ProjectInformation"), true);
            IGrid grid = flow.AddGrid();
            grid.Margins.Right = MarginLeft - MarginRight;
            grid.Margins.Bottom = mm(8);
            IGridColumn col = grid.AddColumn();
            col.Width = new RelativeWidth(50);
            col.Margins.Right = mm(Stylesheet.TableSpacing);
            col = grid.AddColumn();
            col.Width = new RelativeWidth(50);
            IGridRow row;
            IGridRow countryRow, cityRow, emissionRow, baseRateRow;

            // All four rows are created before any cell, each with the same spacing, and then
            // filled in pairs. The even flag alternates light, dark, light, dark down the rows.
            countryRow = grid.AddRow();
            countryRow.Margins.Bottom = mm(Stylesheet.TableSpacing);
            cityRow = grid.AddRow();
            cityRow.Margins.Bottom = mm(Stylesheet.TableSpacing);
            emissionRow = grid.AddRow();
            emissionRow.Margins.Bottom = mm(Stylesheet.TableSpacing);
            baseRateRow = grid.AddRow();
            baseRateRow.Margins.Bottom = mm(Stylesheet.TableSpacing);

            AddCell(countryRow, false, Document.GetTranslation("OutputModule.Country"));
            AddCell(countryRow, false, Project.Country);

            AddCell(cityRow, true, Document.GetTranslation("OutputModule.City"));
            AddCell(cityRow, true, Project.City);

            // parseSubindices is true so that an underscore in the translated label can render as
            // a subscript. The value uses the kgPerkWh translation as a format with EmissionRate
            // as {0}.
            AddCell(emissionRow, false, Document.GetTranslation("OutputModule.SpecificCO2EmissionRate"), null, Alignment.Left, 1, true);
            AddCell(emissionRow, false, string.Format(Document.GetTranslation("OutputModule.kgPerkWh"), Project.EmissionRate));

            AddCell(baseRateRow, true, Document.GetTranslation("OutputModule.BaseRatePerYear"), null, Alignment.Left, 1, true);
            // The base rate uses string.Format without a format provider, so it follows the
            // current culture. Most other numbers in this class pass n.
            AddCell(baseRateRow, true, string.Format("{0:#,0.00} {1}", Project.BaseRate, Project.CurrencySymbol));

            AddH3(flow, string.Format(Document.GetTranslation("OutputModule.ListOfEnergyTariffsPerWeekday"), Project.CurrencySymbol), true);
            grid = flow.AddGrid();
            grid.Margins.Right = MarginLeft - MarginRight;
            grid.Margins.Bottom = mm(8);
            col = grid.AddColumn();
            col.Width = new FixedWidth(mm(45));
            col.Margins.Right = mm(Stylesheet.TableSpacing);
            col = grid.AddColumn();
            col.Width = MaxWidth.Instance;
            // The weekday order Monday to Sunday is what maps to EnergyTariffs.Data indices 0 to 6
            // in the loop below.
            string[] days = {Document.GetTranslation("Weekday.Monday"), Document.GetTranslation("Weekday.Tuesday"),
                            Document.GetTranslation("Weekday.Wednesday"), Document.GetTranslation("Weekday.Thursday"),
                            Document.GetTranslation("Weekday.Friday"), Document.GetTranslation("Weekday.Saturday"),
                            Document.GetTranslation("Weekday.Sunday")};
            // Starts on true, so Monday is dark, Tuesday light, and so on, flipping each row.
            bool even = true;
            for (int i = 0; i < 7; i++) {
                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, even, days[i]);
                AddCell(row, even, EnergyTariffs.Data[i]);
                even = !even;
            }

            AddH3(flow, Document.GetTranslation("OutputModule.RoomInformation"), true);
            // One two-column grid per room, in Rooms order: a name row spanning both columns in
            // H4, then description, length × width, area and working days with alternating
            // shading.
            foreach (RoomData data in Rooms) {
                grid = flow.AddGrid();
                grid.Margins.Bottom = mm(8);
                grid.Margins.Right = MarginLeft - MarginRight;
                col = grid.AddColumn();
                col.Width = new RelativeWidth(50);
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(50);

                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                IGridCell cell = row.AddCell();
                cell.Background = new Background(Stylesheet.BGColorLight);
                cell.Paddings.All = Stylesheet.TablePadding;
                cell.ColSpan = 2;
                AddText(cell, data.Name, Stylesheet.H4);

                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, true, Document.GetTranslation("OutputModule.Description"));
                AddCell(row, true, data.Description);

                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, false, Document.GetTranslation("OutputModule.LW"));
                // Length and width use the same grouped two-decimal format, so 5 and 3.5 print as
                // "5.00 × 3.50 m" under the n provider.
                AddCell(row, false, String.Format(n, "{0:#,0.00} × {1:#,0.00} m", data.Length, data.Width));
                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, true, Document.GetTranslation("OutputModule.ResultingRoomArea"));
                AddCell(row, true, String.Format(n, "{0:#,0.00} m²", data.Area));
                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, false, Document.GetTranslation("OutputModule.WorkingDays"));
                // Builds "days / week @ hours" from the room's WorkingDays, the translated word
                // for week and WorkingHours, using their default string forms.
                AddCell(row, false, string.Format("{0} / {1} @ {2}", data.WorkingDays, Document.GetTranslation("OutputModule.Week"), data.WorkingHours));
            }
        }

        /// <summary>
        /// Adds a TOC section in one of two modes. While IsTOCReady is false, it adds a library TOC
        /// with three styled levels. Otherwise it draws its own two-column grid (caption, page)
        /// from this.TOC.Bookmarks. Either way, the header and the general bookmark come first.
        /// </summary>
        protected void CreateTOC() {
            ISection section = SetPageMargins(Report.AddSection());
            section.PageNumbering = pageNumbering;
            section.PageSize = Size;
            
            AddGeneralBookmarksEntry(section);
            AddBookmarksEntry(section, "TOC", Document.GetTranslation("OutputModule.TableOfContent"), TextHeading.Heading2);

            AddHeader(section, true, Document.GetTranslation("OutputModule.TableOfContent"));
            AddFooter(section);

            section.PagePaddings.Top = mm(36 + 3);
            // Each of the three levels gets its own font, leader and indents. Level 1 is bold with
            // no leader and a larger top indent; levels 2 and 3 use solid leaders, and level 3 is
            // indented further and highlighted with the light background brush.
            if (!IsTOCReady) {
                ITOC toc = section.AddTOC();
                ILevel level;
                level = toc.AddLevel();
                level.Style.Font = new Font("Arial", 10) { Bold = true };
                level.Leader = LeaderFormat.None;
                level.Indents.Top = mm(8.5);
                level.Indents.Bottom = mm(1.8);
                level.Indents.Left = mm(1.8);
                level.Indents.Right = mm(1.8);

                level = toc.AddLevel();
                level.Style.Font = new Font("Arial", 10) { Bold = false };
                level.Leader = LeaderFormat.Solid;
                level.Indents.All = mm(1.8);

                level = toc.AddLevel();
                level.Style.Font = new Font("Arial", 10) { Bold = false };
                level.Leader = LeaderFormat.Solid;
                level.Indents.Left = mm(1.8 + 3.2);
                level.Indents.Top = mm(1.8);
                level.Indents.Bottom = mm(1.8);
                level.Indents.Right = mm(1.8);
                level.Style.Highlight = Stylesheet.BGBrushLight;
            } else {
                // Grid mode: a maximum-width caption column and an mm(30) page column, one row per
                // TOC entry. Entries with a level other than 1 to 3 add an empty row.
                IGrid grid = section.AddGrid();
                grid.Margins.Bottom = mm(8);
                grid.Margins.Right = MarginLeft - MarginRight;

                IGridColumn col;
                col = grid.AddColumn();
                col.Width = MaxWidth.Instance;
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(30));

                IGridRow row;
                IGridCell cell;
                IText t;
                bool even = true;
                foreach (TOCEntry entry in this.TOC.Bookmarks) {
                    row = grid.AddRow();
                    switch (entry.Level) {
                        // Level 1 rows are section titles spanning both columns in H3 with a
                        // larger top gap. They reset even to true, so the next level-2 row flips
                        // it to false and starts light.
                        case 1:
                            row.Margins.Top = mm(8.5);
                            cell = row.AddCell();
                            cell.Paddings.All = Stylesheet.TablePadding;
                            cell.ColSpan = 2;
                            t = cell.AddText();
                            t.Style = Stylesheet.H3;
                            t.AddContent(entry.Caption);
                            even = true;
                            break;
                        // Each level-2 row flips the shading before drawing. Level-3 rows under it
                        // do not flip, so they share their parent's colour and differ only by the
                        // extra left padding.
                        case 2:
                            even = !even;
                            row.Margins.Top = mm(Stylesheet.TableSpacing);
                            AddCell(row, even, entry.Caption);
                            // A page number of zero or less prints as an empty cell instead of a
                            // number.
                            AddCell(row, even, (entry.Page > 0 ? entry.Page.ToString() : ""), null, Alignment.Right);
                            break;
                        case 3:
                            AddCell(row, even, entry.Caption).Paddings.Left = mm(1.8 + 3.2);
                            AddCell(row, even, (entry.Page > 0 ? entry.Page.ToString() : ""), null, Alignment.Right);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the room's Heading1 bookmark the first time any section of that room is built,
        /// keyed by roomId. Later calls for the same Id do nothing, so every room page nests under
        /// one room entry.
        /// </summary>
        protected void AddRoomBookmarksEntry(ISection s, int roomId, string roomName) {
            if (RoomBookmarksAdded.ContainsKey(roomId)) {
                return;
            }
            RoomBookmarksAdded[roomId] = true;
            AddBookmarksEntry(s, "Room_" + roomId, roomName, TextHeading.Heading1);
        }

        /// <summary>
        /// Adds the Heading1 entry that groups the cover, TOC and information sheet. It is called
        /// by all three, but only the first call within a CreateContent run does anything.
        /// </summary>
        protected void AddGeneralBookmarksEntry(ISection s) {
            if (GeneralBookmarksEntryAdded) {
                return;
            }
            GeneralBookmarksEntryAdded = true;
            AddBookmarksEntry(s, "GeneralProjectInformation", Document.GetTranslation("OutputConfiguration.GeneralProjectInformation"), TextHeading.Heading1);
        }

        /// <summary>
        /// Room page order: luminaires overview, one page per luminaire with Output set, at most
        /// one control-groups overview, scene pages in scene order, then the photometric
        /// evaluation. Cancellation is checked before each luminaire, control group, scene and the
        /// evaluation.
        /// </summary>
        protected void CreateRoomPages(RoomData room) {
            if (room.IncludeLuminairesOverview) {
                CreateLuminairesOverview(room);
            }

            foreach (LuminaireData lum in room.Luminaires) {
                if (IsCancelled) {
                    throw new UserCancelledException();
                }
                if (lum.Output) {
                    CreateLuminairePage(room, lum);
                }
            }

            // The loop only asks whether any control group has Output set. On the first such group
            // it builds the overview for the whole room and breaks, so the overview is never added
            // twice.
            foreach (ControlGroupData cg in room.ControlGroups) {
                if (IsCancelled) {
                    throw new UserCancelledException();
                }
                if (cg.Output) {
                    CreateControlGroupsOverview(room);
                    break;
                }
            }

            // scenes
            bool first = true;
            bool firstd = true;
            foreach (SceneData scene in room.Scenes) {
                if (IsCancelled) {
                    throw new UserCancelledException();
                }
                if (scene is StaticSceneData && scene.Output) {
                    CreateStaticScenePages(room, scene as StaticSceneData, first);
                    first = false;
                } else if (scene is DynamicSceneData && scene.Output) {
                    CreateDynamicScenePages(room, scene as DynamicSceneData, firstd);
                    CreateScenarioSummary(room, scene as DynamicSceneData);
                    firstd = false;
                }
            }

            if (room.IncludePhotometricEvaluation) {
                if (IsCancelled) {
                    throw new UserCancelledException();
                }
                CreatePhotometricEvaluation(room);
            }
        }

        /// <summary>
        /// One section per static scene: image or placeholder, optional description, a conditions
        /// table when the scene has controls, a five-row results table with a CO2 footnote, and the
        /// energy chart when it has values.
        /// </summary>
        protected void CreateStaticScenePages(RoomData room, StaticSceneData scene, bool first) {
            ISection section = SetPageMargins(Report.AddSection());
            section.PageNumbering = pageNumbering;
            section.PageSize = Size;

            AddHeader(section, true, String.Format("{0} :: {1}", Document.GetTranslation("OutputModule.StaticScene"), scene.Name), string.Format("{0} :: {1}", Document.GetTranslation("OutputModule.Room"), room.Name));
            AddFooter(section);

            // The room bookmark goes first, then on the first static scene the StaticScenes group
            // heading, then the scene's own Heading3, so the scene nests under the group and the
            // room.
            AddRoomBookmarksEntry(section, room.Id, room.Name);
            if (first) {
                AddBookmarksEntry(section, "StaticScenes_" + room.Id, Document.GetTranslation("OutputModule.StaticScenes"), TextHeading.Heading2, true);
            }
            AddBookmarksEntry(section, "Scene_" + room.Id + "_" + scene.Id, scene.Name, TextHeading.Heading3);

            ISegment seg = section.AddSegment();
            seg.Paddings.Top = mm(36 + 3);

            // No image is added when Img is null. In faux mode a black box of the same proportions
            // stands in for the picture; otherwise the file is embedded with JPEG quality 95 at
            // full content width.
            if (scene.Img != null) {
                if (IsFauxGenerator) {
                    ISite site = GetFauxImage(seg, scene.Img);
                    site.Margins.Right = MarginLeft - MarginRight;
                    site.Margins.Bottom = mm(10);
                } else {
                    Image img = new Image(scene.Img);
                    img.Preferences.Compressor = new JPEGCompressor(95);
                    IImage image = seg.AddImage(img);
                    image.KeepRatio = true;
                    image.Margins.Right = MarginLeft - MarginRight;
                    image.Width = MaxWidth.Instance;
                    image.Margins.Bottom = mm(10);
                }
            }
            if (IsNotEmpty(scene.Description)) {
                AddH3(seg, Document.GetTranslation("OutputModule.Description"), false);
                AddText(seg, scene.Description);
            }

            // Six columns with relative widths 50 + 5 × 10 = 100: control name, then I, R, G, B
            // and on/off, all right-aligned after the name.
            if (scene.Controls.Count > 0) {
                AddH3(seg, Document.GetTranslation("OutputModule.Conditions"), true);
                IGrid grid = seg.AddGrid();
                grid.Margins.Bottom = mm(8);
                grid.Margins.Right = MarginLeft - MarginRight;

                IGridColumn col;
                col = grid.AddColumn();
                col.Width = new RelativeWidth(50);
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(10);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(10);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(10);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(10);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(10);

                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.LuminaireType"), Stylesheet.H4);
                AddCell(grid.Header, false, string.Format("{0} [%]", Document.GetTranslation("OutputModule.I")), Stylesheet.H4, Alignment.Right);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.R"), Stylesheet.H4, Alignment.Right);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.G"), Stylesheet.H4, Alignment.Right);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.B"), Stylesheet.H4, Alignment.Right);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.On"), Stylesheet.H4, Alignment.Right);

                IGridRow row;
                bool even = true;
                foreach (ControlData control in scene.Controls) {
                    row = grid.AddRow();
                    row.Margins.Top = mm(Stylesheet.TableSpacing);
                    AddCell(row, even, control.Name);
                    // The "{0:0}" format rounds each value to a whole number. An intensity of
                    // exactly zero is printed in the Red style to stand out.
                    AddCell(row, even, String.Format("{0:0}", control.I), control.I == 0 ? Stylesheet.Red : null, Alignment.Right);
                    AddCell(row, even, String.Format("{0:0}", control.R), null, Alignment.Right);
                    AddCell(row, even, String.Format("{0:0}", control.G), null, Alignment.Right);
                    AddCell(row, even, String.Format("{0:0}", control.B), null, Alignment.Right);
                    AddCell(row, even, control.On ? Document.GetTranslation("OutputModule.Yes") : Document.GetTranslation("OutputModule.No"), null, Alignment.Right);
                    even = !even;
                }
            }
            
            // Five columns, 50 + 4 × 12.5 = 100: criterion plus day, week, month and year. Each
            // criterion cell holds an inner grid so the unit stays right-aligned next to the
            // label.
            AddH3(seg, Document.GetTranslation("OutputModule.Results"), true);
            {
                IGrid grid = seg.AddGrid();
                grid.Margins.Right = MarginLeft - MarginRight;
                grid.Margins.Bottom = mm(Stylesheet.TableSpacing);
                IGridColumn col;
                col = grid.AddColumn();
                col.Width = new RelativeWidth(50);
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(12.5F);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(12.5F);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(12.5F);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(12.5F);
                string weekly = Document.GetTranslation("OutputModule.Week");
                // Capitalises the first letter of the Week translation for the column header. An
                // empty translation would make Substring(0, 1) throw ArgumentOutOfRangeException.
                weekly = weekly.Substring(0, 1).ToUpper() + weekly.Substring(1);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Criteria"), Stylesheet.H4);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Day"), Stylesheet.H4, Alignment.Right);
                AddCell(grid.Header, false, weekly, Stylesheet.H4, Alignment.Right);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Month"), Stylesheet.H4, Alignment.Right);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Year"), Stylesheet.H4, Alignment.Right);

                IGridRow row;
                bool even = true;
                // Each results row follows the same pattern: one nested label/unit cell, then the
                // four period values in grouped two-decimal format. The even flag is flipped
                // between rows.
                row = grid.AddRow();
                row.Margins.Top = mm(Stylesheet.TableSpacing);
                {
                    IGridCell sub = row.AddCell();
                    {
                        IGrid g = sub.AddGrid();
                        g.AddColumn().Width = MaxWidth.Instance;
                        g.AddColumn().Width = AutoWidth.Instance;
                        {
                            IGridRow r = g.AddRow();
                            AddCell(r, even, Document.GetTranslation("OutputModule.EnergyConsumption"));
                            AddCell(r, even, "[kWh]", null, Alignment.Right);
                        }
                    }
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.DailyEnergyConsumption), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.WeeklyEnergyConsumption), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.MonthlyEnergyConsumption), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.YearlyEnergyConsumption), null, Alignment.Right);
                }
                even = !even;
                row = grid.AddRow();
                row.Margins.Top = mm(Stylesheet.TableSpacing);
                {
                    IGridCell sub = row.AddCell();
                    {
                        IGrid g = sub.AddGrid();
                        g.AddColumn().Width = MaxWidth.Instance;
                        // The per-area rows give the unit column a fixed mm(18) width instead of
                        // AutoWidth, to hold the wider "[kWh/m²]" unit.
                        g.AddColumn().Width = new FixedWidth(mm(18));
                        {
                            IGridRow r = g.AddRow();
                            AddCell(r, even, Document.GetTranslation("OutputModule.EnergyConsumptionPerArea"));
                            AddCell(r, even, "[kWh/m²]", null, Alignment.Right);
                        }
                    }
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.DailyEnergyConsumptionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.WeeklyEnergyConsumptionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.MonthlyEnergyConsumptionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.YearlyEnergyConsumptionPerArea), null, Alignment.Right);
                }
                even = !even;
                row = grid.AddRow();
                row.Margins.Top = mm(Stylesheet.TableSpacing);
                {
                    IGridCell sub = row.AddCell();
                    {
                        IGrid g = sub.AddGrid();
                        g.AddColumn().Width = MaxWidth.Instance;
                        g.AddColumn().Width = AutoWidth.Instance;
                        {
                            IGridRow r = g.AddRow();
                            AddCell(r, even, Document.GetTranslation("OutputModule.EnergyCost"));
                            AddCell(r, even, string.Format("[{0}]", Project.CurrencySymbol), null, Alignment.Right);
                        }
                    }
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.DailyEnergyCost), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.WeeklyEnergyCost), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.MonthlyEnergyCost), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.YearlyEnergyCost), null, Alignment.Right);
                }
                even = !even;
                row = grid.AddRow();
                row.Margins.Top = mm(Stylesheet.TableSpacing);
                {
                    IGridCell sub = row.AddCell();
                    {
                        IGrid g = sub.AddGrid();
                        g.AddColumn().Width = MaxWidth.Instance;
                        g.AddColumn().Width = AutoWidth.Instance;
                        {
                            IGridRow r = g.AddRow();
                            // The two CO2 labels end in " *" and use parseSubindices, so an
                            // underscore in the translation becomes a subscript. The asterisk
                            // points to the footnote added after the table.
                            AddCell(r, even, Document.GetTranslation("OutputModule.CO2Emission") + " *", null, Alignment.Left, 1, true);
                            AddCell(r, even, "[kg]", null, Alignment.Right);
                        }
                    }
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.DailyCo2Emission), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.WeeklyCo2Emission), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.MonthlyCo2Emission), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.YearlyCo2Emission), null, Alignment.Right);
                }
                even = !even;
                row = grid.AddRow();
                row.Margins.Top = mm(Stylesheet.TableSpacing);
                {
                    IGridCell sub = row.AddCell();
                    {
                        IGrid g = sub.AddGrid();
                        g.AddColumn().Width = MaxWidth.Instance;
                        g.AddColumn().Width = new FixedWidth(mm(15));
                        {
                            IGridRow r = g.AddRow();
                            AddCell(r, even, Document.GetTranslation("OutputModule.CO2EmissionPerArea") + " *", null, Alignment.Left, 1, true);
                            AddCell(r, even, "[kg/m²]", null, Alignment.Right);
                        }
                    }
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.DailyCo2EmissionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.WeeklyCo2EmissionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.MonthlyCo2EmissionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.YearlyCo2EmissionPerArea), null, Alignment.Right);
                }
                even = !even;

                // The footnote wraps the BasedOnSpecificCO2 translation, formatted with
                // Project.EmissionRate, in the Small style, prefixed with "* ".
                AddText(seg, string.Format("* {0}", String.Format(Document.GetTranslation("OutputModule.BasedOnSpecificCO2"), Project.EmissionRate)), Stylesheet.Small);

                // The chart is added only when it has values. IsFauxGenerator is passed on so
                // EnergyChart can choose how to draw it.
                if (scene.EnergyChart.Values.Count > 0) {
                    new EnergyChart(scene.EnergyChart).Add(seg, Size, IsFauxGenerator);
                }
            }
        }

        /// <summary>
        /// One section per dynamic scene: a three-column grid of thumbnails with time labels, the
        /// description, the same results table as static scenes, the energy chart, and for each
        /// control with a timeline, a chart plus tables of its points in chunks of eleven.
        /// </summary>
        protected void CreateDynamicScenePages(RoomData room, DynamicSceneData scene, bool first) {
            ISection section = SetPageMargins(Report.AddSection());
            section.PageNumbering = pageNumbering;
            section.PageSize = Size;

            AddHeader(section, true, String.Format("{0} :: {1}", Document.GetTranslation("OutputModule.DynamicScene"), scene.Name), string.Format("{0} :: {1}", Document.GetTranslation("OutputModule.Room"), room.Name));
            AddFooter(section);

            AddRoomBookmarksEntry(section, room.Id, room.Name);
            if (first) {
                AddBookmarksEntry(section, "DynamicScenes_" + room.Id, Document.GetTranslation("OutputModule.DynamicScenes"), TextHeading.Heading2, true);
            }
            AddBookmarksEntry(section, "DynamicScene_" + room.Id + "_" + scene.Id, scene.Name, TextHeading.Heading3);

            ISegment seg = section.AddSegment();
            seg.Paddings.Top = mm(36 + 3);

            // The thumbnail grid is skipped when Img is empty. This also means the padding loop
            // below never runs with row still null.
            if (scene.Img.Count > 0) {
                IGrid grid = seg.AddGrid();
                grid.Margins.Bottom = mm(8.5);

                IGridColumn col;
                col = grid.AddColumn();
                // Three equal columns fill the content width minus two mm(0.5) gaps. With a usable
                // width W = Size.Width − 2 × MarginLeft, each column is (W − 2 × mm(0.5)) / 3. The
                // rows have a fixed height of mm(42).
                float width = (Size.Width - (MarginLeft * 2 + mm(0.5) * 2)) / 3;
                float height = mm(42);
                col.Width = new FixedWidth(width);
                col.Margins.Right = mm(0.5);
                col = grid.AddColumn();
                col.Width = new FixedWidth(width);
                col.Margins.Right = mm(0.5);
                col = grid.AddColumn();
                col.Width = new FixedWidth(width);

                IGridRow row = null;
                IGridCell cell;
                ISite site;
                int i = 0;
                foreach (DynamicSceneImageData pic in scene.Img) {
                    // A new row starts at every third picture (i = 0, 3, 6, …). i ends equal to
                    // the number of pictures, which the padding loop below relies on.
                    if ((i++) % 3 == 0) {
                        row = grid.AddRow();
                        row.Margins.Bottom = mm(0.5);
                        row.Height = new FixedHeight(height);
                    }

                    cell = row.AddCell();
                    cell.Background = new Background(Colors.Black);
                    cell.Alignment.Vertical = Alignment.Middle;
                    site = cell.AddSite();
                    site.Width = new FixedWidth(width);
                    site.Height = new FixedHeight(height);
                    // In faux mode the black cell with its time label is kept but the picture is
                    // left out.
                    if (!IsFauxGenerator) {
                        Image data = new Image(pic.Img);
                        data.Preferences.Compressor = new JPEGCompressor(95);
                        float w = data.Width, h = data.Height;
                        // Fits the picture inside the box and centres it. For a 150×100 box and a
                        // 300×300 picture, the scale starts at 0.5, but 300 × 0.5 = 150 exceeds
                        // 100, so it becomes 1/3. The picture is drawn 100×100 at offsets 25 and
                        // 0.
                        float scale = width / w;
                        if (h * scale > height) {
                            scale = height / h;
                        }
                        IImage img = site.AddImage(data, (width - w * scale) / 2, (height - h * scale) / 2);
                        img.KeepRatio = false;
                        img.Width = new FixedWidth(w * scale);
                        img.Height = new FixedHeight(h * scale);
                    }
                    // The time label is a white box mm(11) wide and mm(5.5) high with a dark
                    // border, placed in the box's bottom-right corner.
                    IText t = site.AddText(width - mm(11), height - mm(5.5));
                    t.Width = new FixedWidth(mm(11));
                    t.Height = new FixedHeight(mm(5.5));
                    t.Background = new Background(Colors.White);
                    t.Borders.All = new Border(new Pen(new Color(88, 89, 91)) { Width = mm(0.5) });
                    t.Style.Font = new Font("Arial", 10);
                    t.Alignment.Horizontal = Alignment.Center;
                    t.Alignment.Vertical = Alignment.Middle;
                    // Hours come from Math.Floor(TotalHours), so times past a day keep counting: a
                    // TimeSpan of 1 day 1:30 prints "25:30".
                    t.AddContent(string.Format("{0:00}:{1:00}", Math.Floor(pic.Time.TotalHours), pic.Time.Minutes));
                }

                // Pads the last row with empty black cells up to three. With 4 pictures, i is 4
                // and two cells are added (i = 4, 5), leaving i at 6.
                for (; i % 3 != 0; i++) {
                    cell = row.AddCell();
                    cell.Background = new Background(Colors.Black);
                    cell.Alignment.Vertical = Alignment.Middle;
                    site = cell.AddSite();
                    site.Width = new FixedWidth(width);
                    site.Height = new FixedHeight(height);
                }
            }
            if (IsNotEmpty(scene.Description)) {
                AddH3(seg, Document.GetTranslation("OutputModule.Description"), false);
                AddText(seg, scene.Description);
            }

            AddH3(seg, Document.GetTranslation("OutputModule.Results"), true);
            {
                IGrid grid = seg.AddGrid();
                grid.Margins.Bottom = mm(Stylesheet.TableSpacing);
                grid.Margins.Right = MarginLeft - MarginRight;
                IGridColumn col;
                col = grid.AddColumn();
                col.Width = new RelativeWidth(50);
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(12.5F);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(12.5F);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(12.5F);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(12.5F);
                string weekly = Document.GetTranslation("OutputModule.Week");
                weekly = weekly.Substring(0, 1).ToUpper() + weekly.Substring(1);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Criteria"), Stylesheet.H4);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Day"), Stylesheet.H4, Alignment.Right);
                AddCell(grid.Header, false, weekly, Stylesheet.H4, Alignment.Right);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Month"), Stylesheet.H4, Alignment.Right);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Year"), Stylesheet.H4, Alignment.Right);

                IGridRow row;
                bool even = true;
                row = grid.AddRow();
                row.Margins.Top = mm(Stylesheet.TableSpacing);
                {
                    IGridCell sub = row.AddCell();
                    {
                        IGrid g = sub.AddGrid();
                        g.AddColumn().Width = MaxWidth.Instance;
                        g.AddColumn().Width = AutoWidth.Instance;
                        {
                            IGridRow r = g.AddRow();
                            AddCell(r, even, Document.GetTranslation("OutputModule.EnergyConsumption"));
                            AddCell(r, even, "[kWh]", null, Alignment.Right);
                        }
                    }
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.DailyEnergyConsumption), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.WeeklyEnergyConsumption), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.MonthlyEnergyConsumption), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.YearlyEnergyConsumption), null, Alignment.Right);
                }
                even = !even;
                row = grid.AddRow();
                row.Margins.Top = mm(Stylesheet.TableSpacing);
                {
                    IGridCell sub = row.AddCell();
                    {
                        IGrid g = sub.AddGrid();
                        g.AddColumn().Width = MaxWidth.Instance;
                        g.AddColumn().Width = new FixedWidth(mm(18));
                        {
                            IGridRow r = g.AddRow();
                            AddCell(r, even, Document.GetTranslation("OutputModule.EnergyConsumptionPerArea"));
                            AddCell(r, even, "[kWh/m²]", null, Alignment.Right);
                        }
                    }
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.DailyEnergyConsumptionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.WeeklyEnergyConsumptionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.MonthlyEnergyConsumptionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.YearlyEnergyConsumptionPerArea), null, Alignment.Right);
                }
                even = !even;
                row = grid.AddRow();
                row.Margins.Top = mm(Stylesheet.TableSpacing);
                {
                    IGridCell sub = row.AddCell();
                    {
                        IGrid g = sub.AddGrid();
                        g.AddColumn().Width = MaxWidth.Instance;
                        g.AddColumn().Width = AutoWidth.Instance;
                        {
                            IGridRow r = g.AddRow();
                            AddCell(r, even, Document.GetTranslation("OutputModule.EnergyCost"));
                            AddCell(r, even, string.Format("[{0}]", Project.CurrencySymbol), null, Alignment.Right);
                        }
                    }
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.DailyEnergyCost), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.WeeklyEnergyCost), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.MonthlyEnergyCost), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.YearlyEnergyCost), null, Alignment.Right);
                }
                even = !even;
                row = grid.AddRow();
                row.Margins.Top = mm(Stylesheet.TableSpacing);
                {
                    IGridCell sub = row.AddCell();
                    {
                        IGrid g = sub.AddGrid();
                        g.AddColumn().Width = MaxWidth.Instance;
                        g.AddColumn().Width = AutoWidth.Instance;
                        {
                            IGridRow r = g.AddRow();
                            AddCell(r, even, Document.GetTranslation("OutputModule.CO2Emission") + " *", null, Alignment.Left, 1, true);
                            AddCell(r, even, "[kg]", null, Alignment.Right);
                        }
                    }
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.DailyCo2Emission), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.WeeklyCo2Emission), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.MonthlyCo2Emission), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.YearlyCo2Emission), null, Alignment.Right);
                }
                even = !even;
                row = grid.AddRow();
                row.Margins.Top = mm(Stylesheet.TableSpacing);
                {
                    IGridCell sub = row.AddCell();
                    {
                        IGrid g = sub.AddGrid();
                        g.AddColumn().Width = MaxWidth.Instance;
                        g.AddColumn().Width = new FixedWidth(mm(18));
                        {
                            IGridRow r = g.AddRow();
                            AddCell(r, even, Document.GetTranslation("OutputModule.CO2EmissionPerArea") + " *", null, Alignment.Left, 1, true);
                            AddCell(r, even, "[kg/m²]", null, Alignment.Right);
                        }
                    }
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.DailyCo2EmissionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.WeeklyCo2EmissionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.MonthlyCo2EmissionPerArea), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.00}", scene.YearlyCo2EmissionPerArea), null, Alignment.Right);
                }
                even = !even;

                AddText(seg, string.Format("* {0}", String.Format(Document.GetTranslation("OutputModule.BasedOnSpecificCO2"), Project.EmissionRate)), Stylesheet.Small);

                if (scene.EnergyChart.Values.Count > 0) {
                    new EnergyChart(scene.EnergyChart).Add(seg, Size, IsFauxGenerator);
                }

                // A timeline block is added only for controls that have an entry in
                // scene.Timelines. Each block sits in its own flow with KeepSolid set and contains
                // the control name, the chart and the point tables.
                foreach (ControlData control in scene.Controls) {
                    if (scene.Timelines.ContainsKey(control)) {
                        IFlow f = seg.AddFlow();
                        f.KeepSolid = true;
                        f.Margins.Bottom = mm(5);
                        TimelineChartData data = scene.Timelines[control] as TimelineChartData;
                        AddH3(f, control.Name, true);
                        new TimelineChart(data).Add(f, Size, IsFauxGenerator);

                        IGrid g;
                        // Splits the points into tables of eleven. With 25 values, i runs 0, 1, 2
                        // (0, 11 and 22 are below 25), and the last table has 3 real columns and 8
                        // blank ones. Tables after the first get an extra mm(4) top margin.
                        for (int i = 0; i * 11 < data.Values.Count; i++) {
                            g = f.AddGrid();
                            g.Margins.Right = MarginLeft - MarginRight;
                            g.KeepSolid = true;
                            g.Margins.Bottom = mm(Stylesheet.TableSpacing);
                            if (i > 0) {
                                g.Margins.Top = mm(4);
                            }

                            col = g.AddColumn();
                            col.Width = new FixedWidth(mm(14.4));
                            col.Margins.Right = mm(Stylesheet.TableSpacing);
                            for (int j = 0; j < 11; j++) {
                                // Eleven equal relative columns of 9.090909 each (100 / 11) follow
                                // the mm(14.4) row-label column.
                                g.AddColumn().Width = new RelativeWidth(9.090909f);
                            }

                            AddCell(g.Header, false, Document.GetTranslation("OutputModule.Point"), Stylesheet.H4, Alignment.Right);
                            for (int j = 0; j < 11; j++) {
                                if (i * 11 + j < data.Values.Count) {
                                    // Point numbers run on across tables: column j of table i is
                                    // point i × 11 + j + 1, so the second table starts at point
                                    // 12.
                                    AddCell(g.Header, false, String.Format(Document.GetTranslation("OutputModule.Px"), i * 11 + j + 1), Stylesheet.H4, Alignment.Right, 1, true);
                                } else {
                                    AddCell(g.Header, false, "");
                                }
                            }

                            IGridRow r;
                            // Shading restarts for each table, so every table's Time row is dark
                            // and the rows below alternate.
                            even = true;

                            r = g.AddRow();
                            r.Margins.Top = mm(Stylesheet.TableSpacing);
                            AddCell(r, even, Document.GetTranslation("OutputModule.Time"), Stylesheet.H4, Alignment.Right);
                            for (int j = 0; j < 11; j++) {
                                if (i * 11 + j < data.Values.Count) {
                                    TimelineChartValue c = data.Values[i * 11 + j];
                                    AddCell(r, even, string.Format("{0:00}:{1:00}", Math.Floor(c.Time.TotalHours), c.Time.Minutes), null, Alignment.Right);
                                } else {
                                    AddCell(r, even, "");
                                }
                            }
                            even = !even;

                            r = g.AddRow();
                            r.Margins.Top = mm(Stylesheet.TableSpacing);
                            AddCell(r, even, Document.GetTranslation("OutputModule.I") + " [%]", Stylesheet.H4, Alignment.Right, 1, true);
                            for (int j = 0; j < 11; j++) {
                                if (i * 11 + j < data.Values.Count) {
                                    TimelineChartValue c = data.Values[i * 11 + j];
                                    AddCell(r, even, c.Intensity.ToString("0"), null, Alignment.Right);
                                } else {
                                    AddCell(r, even, "");
                                }
                            }
                            even = !even;

                            // Tunable-white luminaires get an extra row of colour temperatures,
                            // rounded to whole numbers.
                            if (control.Luminaire is LuminaireData && (control.Luminaire as LuminaireData).Type == LuminaireData.LuminaireType.TunableWhite) {
                                r = g.AddRow();
                                r.Margins.Top = mm(Stylesheet.TableSpacing);
                                AddCell(r, even, Document.GetTranslation("OutputModule.Temperature") + " [K]", Stylesheet.H4, Alignment.Right, 1, true);
                                for (int j = 0; j < 11; j++) {
                                    if (i * 11 + j < data.Values.Count) {
                                        TimelineChartValue c = data.Values[i * 11 + j];
                                        AddCell(r, even, c.Temperature.ToString("0"), null, Alignment.Right);
                                    } else {
                                        AddCell(r, even, "");
                                    }
                                }
                                even = !even;
                            }

                            if (control.Luminaire is LuminaireData && (control.Luminaire as LuminaireData).Type == LuminaireData.LuminaireType.RGB) {
                                // RGB luminaires get one row per channel, k = 1 to Channels,
                                // reading IC[k − 1]. Each value's IC list must therefore hold at
                                // least Channels entries.
                                for (int k = 1; k <= (control.Luminaire as LuminaireData).Channels; k++) {
                                    r = g.AddRow();
                                    r.Margins.Top = mm(Stylesheet.TableSpacing);
                                    AddCell(r, even, string.Format(Document.GetTranslation("OutputModule.ILx") + " [%]", k), Stylesheet.H4, Alignment.Right, 1, true);
                                    for (int j = 0; j < 11; j++) {
                                        if (i * 11 + j < data.Values.Count) {
                                            TimelineChartValue c = data.Values[i * 11 + j];
                                            AddCell(r, even, c.IC[k - 1].ToString("0"), null, Alignment.Right);
                                        } else {
                                            AddCell(r, even, "");
                                        }
                                    }
                                    even = !even;
                                }
                            }

                            // Virtual-RGB luminaires get three rows for R, G and B, with fixed row
                            // labels, from each point's own R, G and B values.
                            if (control.Luminaire is LuminaireData && (control.Luminaire as LuminaireData).Type == LuminaireData.LuminaireType.VirtualRGB) {
                                r = g.AddRow();
                                r.Margins.Top = mm(Stylesheet.TableSpacing);
                                AddCell(r, even, "R", Stylesheet.H4, Alignment.Right);
                                for (int j = 0; j < 11; j++) {
                                    if (i * 11 + j < data.Values.Count) {
                                        TimelineChartValue c = data.Values[i * 11 + j];
                                        AddCell(r, even, c.R.ToString("0"), null, Alignment.Right);
                                    } else {
                                        AddCell(r, even, "");
                                    }
                                }
                                even = !even;

                                r = g.AddRow();
                                r.Margins.Top = mm(Stylesheet.TableSpacing);
                                AddCell(r, even, "G", Stylesheet.H4, Alignment.Right);
                                for (int j = 0; j < 11; j++) {
                                    if (i * 11 + j < data.Values.Count) {
                                        TimelineChartValue c = data.Values[i * 11 + j];
                                        AddCell(r, even, c.G.ToString("0"), null, Alignment.Right);
                                    } else {
                                        AddCell(r, even, "");
                                    }
                                }
                                even = !even;

                                r = g.AddRow();
                                r.Margins.Top = mm(Stylesheet.TableSpacing);
                                AddCell(r, even, "B", Stylesheet.H4, Alignment.Right);
                                for (int j = 0; j < 11; j++) {
                                    if (i * 11 + j < data.Values.Count) {
                                        TimelineChartValue c = data.Values[i * 11 + j];
                                        AddCell(r, even, c.B.ToString("0"), null, Alignment.Right);
                                    } else {
                                        AddCell(r, even, "");
                                    }
                                }
                                even = !even;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scenario summary for one dynamic scene: every timeline point of every control is listed
        /// in one table sorted by time. Channel columns are shown five at a time, so a scene with
        /// many channels gets several tables.
        /// </summary>
        protected void CreateScenarioSummary(RoomData room, DynamicSceneData scene) {
            ISection section = SetPageMargins(Report.AddSection());
            section.PageNumbering = pageNumbering;
            section.PageSize = Size;

            AddRoomBookmarksEntry(section, room.Id, room.Name);
            AddBookmarksEntry(section, "ScenarioSummary_" + scene.Id, Document.GetTranslation("OutputModule.SummaryScenario"), TextHeading.Heading3);

            AddHeader(section, true, String.Format("{0} :: {1}", Document.GetTranslation("OutputModule.DynamicScene"), scene.Name), string.Format("{0} :: {1}", Document.GetTranslation("OutputModule.Room"), room.Name));
            AddFooter(section);

            ISegment seg = section.AddSegment();
            seg.Paddings.Top = mm(36 + 3);

            AddH3(seg, Document.GetTranslation("OutputModule.SummaryScenario"), true);

            // imax is the largest IC count found in any value, but at least 5, so one table with
            // five channel columns is always built.
            int imax = 5;
            foreach (ControlData control in scene.Timelines.Keys) {
                TimelineChartData data = scene.Timelines[control] as TimelineChartData;
                foreach (TimelineChartValue val in data.Values) {
                    if (val.IC != null) {
                        imax = Math.Max(imax, val.IC.Count);
                    }
                }
            }
            // One table per group of five channels. A largest IC count of 12 gives i = 0, 5, 10,
            // that is three tables showing channels 1 to 5, 6 to 10 and 11 to 15; missing channels
            // print "-". Tables after the first get an mm(9) gap above them.
            for (int i = 0; i < imax; i += 5) {
                if (i > 0) {
                    seg.AddGap().Height = new FixedHeight(mm(9));
                }

                IGrid grid = seg.AddGrid();
                grid.Margins.Right = MarginLeft - MarginRight;
                grid.KeepSolid = false;

                IGridColumn col;
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(9));
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(51));
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                // Thirteen columns in all: number, luminaire, point, time, then nine relative
                // columns of 11.111111 each (100 / 9) for I, R, G, B and five channels. This
                // matches the thirteen header cells.
                grid.AddColumn().Width = new FixedWidth(mm(12));
                grid.AddColumn().Width = new FixedWidth(mm(12));
                for (int j = 0; j < 9; j++) {
                    grid.AddColumn().Width = new RelativeWidth(11.111111f);
                }

                // Repeat makes the header show again at the top of each page when the table runs
                // over more than one page.
                grid.Header.Repeat = true;

                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.NumberAbbr"), Stylesheet.H4, Alignment.Right, 1, true);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Luminaire"), Stylesheet.H4, Alignment.Left, 1, true);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Point"), Stylesheet.H4, Alignment.Left, 1, true);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.Time"), Stylesheet.H4, Alignment.Right, 1, true);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.ITotal"), Stylesheet.H4, Alignment.Right, 1, true);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.R"), Stylesheet.H4, Alignment.Right, 1, true);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.G"), Stylesheet.H4, Alignment.Right, 1, true);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.B"), Stylesheet.H4, Alignment.Right, 1, true);
                AddCell(grid.Header, false, string.Format(Document.GetTranslation("OutputModule.ILx") + " [%]", i + 1), Stylesheet.H4, Alignment.Right, 1, true);
                AddCell(grid.Header, false, string.Format(Document.GetTranslation("OutputModule.ILx") + " [%]", i + 2), Stylesheet.H4, Alignment.Right, 1, true);
                AddCell(grid.Header, false, string.Format(Document.GetTranslation("OutputModule.ILx") + " [%]", i + 3), Stylesheet.H4, Alignment.Right, 1, true);
                AddCell(grid.Header, false, string.Format(Document.GetTranslation("OutputModule.ILx") + " [%]", i + 4), Stylesheet.H4, Alignment.Right, 1, true);
                AddCell(grid.Header, false, string.Format(Document.GetTranslation("OutputModule.ILx") + " [%]", i + 5), Stylesheet.H4, Alignment.Right, 1, true);

                IGridRow r;
                bool even = true;
                int pointNbr = 1;
                int point = 0, timeSec = 0;
                // The entry list is rebuilt from scene.Timelines for every channel group. Each
                // table therefore lists all points again and shows a different five-channel
                // window.
                List<ScenarioEntry> entries = new List<ScenarioEntry>();
                foreach (ControlData control in scene.Timelines.Keys) {
                    TimelineChartData data = scene.Timelines[control] as TimelineChartData;
                    foreach (TimelineChartValue v in data.Values) {
                        // group the colours together
                        if (control.Luminaire is LuminaireData && ((control.Luminaire as LuminaireData).Type == LuminaireData.LuminaireType.RGB || (control.Luminaire as LuminaireData).Type == LuminaireData.LuminaireType.VirtualRGB)) {
                            // For RGB and virtual-RGB controls the entry keeps the channel list
                            // IC. R, G and B are copied only for virtual RGB; plain RGB gets −1
                            // for them, which later prints as "-".
                            entries.Add(new ScenarioEntry() { Time = v.Time, Luminaire = control.Luminaire, I = (int)v.Intensity, R = (control.Luminaire as LuminaireData).Type != LuminaireData.LuminaireType.RGB ? v.R : -1, G = (control.Luminaire as LuminaireData).Type != LuminaireData.LuminaireType.RGB ? v.G : -1, B = (control.Luminaire as LuminaireData).Type != LuminaireData.LuminaireType.RGB ? v.B : -1, IC = v.IC });
                        } else if (control.Luminaire is LuminaireData && (control.Luminaire as LuminaireData).Type == LuminaireData.LuminaireType.TunableWhite) {
                            // Tunable-white entries carry the colour temperature. R, G and B stay
                            // at the constructor's −1 and IC stays an empty list.
                            entries.Add(new ScenarioEntry() { Time = v.Time, Luminaire = control.Luminaire, I = (int)v.Intensity, Temperature = v.Temperature });
                        } else {
                            // Any other control takes R, G and B from the controllable itself, not
                            // from the timeline value.
                            entries.Add(new ScenarioEntry() { Time = v.Time, Luminaire = control.Luminaire, I = (int)v.Intensity, R = control.Luminaire.R, G = control.Luminaire.G, B = control.Luminaire.B });
                        }
                    }
                };
                // Orders entries by time only. List.Sort is not a stable sort, so entries with the
                // same time may appear in any order among themselves.
                entries.Sort(delegate (ScenarioEntry A, ScenarioEntry B) {
                    if (A.Time.TotalSeconds > B.Time.TotalSeconds) {
                        return 1;
                    } else if (A.Time.TotalSeconds < B.Time.TotalSeconds) {
                        return -1;
                    } else {
                        return 0;
                    }
                });
                // The point number goes up each time a later time appears, starting from timeSec
                // 0. Entries at 00:00 keep point 0 and print "P0" if the Px format gives that. If
                // the first time is 06:00, it becomes point 1, and every entry at that time shares
                // point 1.
                foreach (ScenarioEntry e in entries) {
                    if (e.Time.TotalSeconds > timeSec) {
                        point++;
                        timeSec = (int)e.Time.TotalSeconds;
                    }

                    r = grid.AddRow();
                    r.Margins.Top = mm(Stylesheet.TableSpacing);
                    // A running row number that restarts at 1 in each channel-group table.
                    AddCell(r, even, (pointNbr++).ToString(), null, Alignment.Right);
                    AddCell(r, even, e.Luminaire.Name);
                    AddCell(r, even, string.Format(Document.GetTranslation("OutputModule.Px"), point));
                    AddCell(r, even, String.Format("{0:00}:{1:00}", Math.Floor(e.Time.TotalHours), e.Time.Minutes));
                    AddCell(r, even, e.I.ToString(), null, Alignment.Right);
                    // Only the types listed here fill the three colour columns: white-or-coloured
                    // prints three dashes, tunable white puts "<temperature> K" in the first and
                    // dashes in the others, and RGB kinds print values or "-" for negatives. A
                    // LuminaireData of any other type adds no cells, which leaves that row short.
                    if (e.Luminaire is LuminaireData) {
                        if ((e.Luminaire as LuminaireData).Type == LuminaireData.LuminaireType.WhiteOrColoured) {
                            AddCell(r, even, "-", null, Alignment.Right);
                            AddCell(r, even, "-", null, Alignment.Right);
                            AddCell(r, even, "-", null, Alignment.Right);
                        } else if ((e.Luminaire as LuminaireData).Type == LuminaireData.LuminaireType.TunableWhite) {
                            AddCell(r, even, string.Format("{0} K", e.Temperature), null, Alignment.Right);
                            AddCell(r, even, "-", null, Alignment.Right);
                            AddCell(r, even, "-", null, Alignment.Right);
                        } else if ((e.Luminaire as LuminaireData).Type == LuminaireData.LuminaireType.RGB || (e.Luminaire as LuminaireData).Type == LuminaireData.LuminaireType.VirtualRGB) {
                            AddCell(r, even, e.R >= 0 ? e.R.ToString() : "-", null, Alignment.Right);
                            AddCell(r, even, e.G >= 0 ? e.G.ToString() : "-", null, Alignment.Right);
                            AddCell(r, even, e.B >= 0 ? e.B.ToString() : "-", null, Alignment.Right);
                        }
                    } else {
                        AddCell(r, even, e.R >= 0 ? e.R.ToString() : "-", null, Alignment.Right);
                        AddCell(r, even, e.G >= 0 ? e.G.ToString() : "-", null, Alignment.Right);
                        AddCell(r, even, e.B >= 0 ? e.B.ToString() : "-", null, Alignment.Right);
                    }
                    // Shows channels i to i + 4 of this table's window. A channel prints "-" when
                    // the list is null or too short, or when its value is negative.
                    for (int j = i; j < i + 5; j++) {
                        if (e.IC != null && j < e.IC.Count) {
                            AddCell(r, even, e.IC[j] >= 0 ? e.IC[j].ToString() : "-", null, Alignment.Right);
                        } else {
                            AddCell(r, even, "-", null, Alignment.Right);
                        }
                    }
                    even = !even;
                }
            }
        }

        /// <summary>
        /// One section per luminaire with Output set: image or placeholder, optional description
        /// and a five-row product table.
        /// </summary>
        protected void CreateLuminairePage(RoomData room, LuminaireData lum) {
            ISection section = SetPageMargins(Report.AddSection());
            section.PageNumbering = pageNumbering;
            section.PageSize = Size;

            AddHeader(section, true, String.Format("{0} :: {1}", Document.GetTranslation("OutputModule.Luminaire"), lum.Name), string.Format("{0} :: {1}", Document.GetTranslation("OutputModule.Room"), room.Name));
            AddFooter(section);

            AddRoomBookmarksEntry(section, room.Id, room.Name);
            AddBookmarksEntry(section, "Luminaire_" + room.Id + "_" + lum.Id, lum.Name, TextHeading.Heading3);

            ISegment seg = section.AddSegment();
            seg.Paddings.Top = mm(36 + 3);

            if (lum.Img != null) {
                if (IsFauxGenerator) {
                    ISite site = GetFauxImage(seg, lum.Img);
                    site.Margins.Right = MarginLeft - MarginRight;
                    site.Margins.Bottom = mm(10);
                } else {
                    Image img = new Image(lum.Img);
                    img.Preferences.Compressor = new JPEGCompressor(95);
                    IImage image = seg.AddImage(img);
                    image.KeepRatio = true;
                    image.Width = MaxWidth.Instance;
                    image.Margins.Right = MarginLeft - MarginRight;
                    image.Margins.Bottom = mm(10);
                }
            }
            if (IsNotEmpty(lum.Description)) {
                AddH3(seg, Document.GetTranslation("OutputModule.Description"), false);
                AddText(seg, lum.Description);
            }

            AddH3(seg, Document.GetTranslation("OutputModule.ProductInformation"), true);
            {
                IGrid grid = seg.AddGrid();
                grid.Margins.Bottom = mm(8);
                grid.Margins.Right = MarginLeft - MarginRight;

                IGridColumn col;
                col = grid.AddColumn();
                col.Width = new RelativeWidth(50);
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col = grid.AddColumn();
                col.Width = new RelativeWidth(50);

                IGridRow row;
                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, false, Document.GetTranslation("OutputModule.ManufacturerItemDescription"));
                AddCell(row, false, lum.ManufacturerDescription);

                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, true, Document.GetTranslation("OutputModule.Power"));
                AddCell(row, true, String.Format(n, "{0:#,0.0} W", lum.Power));

                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, false, Document.GetTranslation("OutputModule.Standby"));
                AddCell(row, false, String.Format(n, "{0:#,0.0} W", lum.Standby));

                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, true, Document.GetTranslation("OutputModule.ColourTemperature"));
                // A colour temperature of zero or below prints an empty cell instead of a value in
                // K.
                AddCell(row, true, lum.ColourTemperature > 0 ? string.Format("{0} K", lum.ColourTemperature) : "");

                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, false, Document.GetTranslation("OutputModule.DimmingCharacteristic"));
                // An empty or null dimming characteristic prints as the literal "Linear".
                AddCell(row, false, IsNotEmpty(lum.DimmingCharacteristic) ? lum.DimmingCharacteristic : "Linear");
            }
        }

        /// <summary>
        /// Photometric evaluation for a room: one illuminance table and one luminance table. Each
        /// lists the planes that have the matching flag set, with one row per scene holding
        /// minimum, average and maximum thresholds and totals.
        /// </summary>
        protected void CreatePhotometricEvaluation(RoomData room) {
            // Returns before creating a section when the room has no calculation planes. If planes
            // exist but none has either flag set, a section with only the header and footer is
            // still added.
            if (room.CalculationPlanes.Count == 0) {
                return;
            }
            // Counts how many planes request each table, so a table is built only when at least
            // one plane asks for it.
            int liCount = 0, lxCount = 0;
            foreach (CalculationPlaneData plane in room.CalculationPlanes) {
                if (plane.Illuminance) {
                    lxCount++;
                }
                if (plane.Luminance) {
                    liCount++;
                }
            }

            ISection section = SetPageMargins(Report.AddSection());
            section.PageNumbering = pageNumbering;
            section.PageSize = Size;

            AddRoomBookmarksEntry(section, room.Id, room.Name);
            AddBookmarksEntry(section, "Evaluation_" + room.Id, Document.GetTranslation("OutputModule.PhotometricEvaluation"), TextHeading.Heading2);

            AddHeader(section, true, String.Format("{0} :: {1}", Document.GetTranslation("OutputModule.PhotometricEvaluation"), room.Name), string.Format("{0} :: {1}", Document.GetTranslation("OutputModule.Room"), room.Name));
            AddFooter(section);
            section.PagePaddings.Top = mm(36 + 3);

            if (lxCount > 0) {
                AddH3(section, Document.GetTranslation("OutputModule.Illuminance"), true);
                IGrid grid = section.AddGrid();
                grid.Margins.Right = MarginLeft - MarginRight;
                grid.KeepSolid = false;
                grid.Margins.Bottom = mm(8);

                // Seven columns: a maximum-width name column, then three pairs of mm(14) threshold
                // and mm(12.9) total columns, with extra spacing after the name and after the
                // first two totals.
                IGridColumn col;
                col = grid.AddColumn();
                col.Width = MaxWidth.Instance;
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(14));
                col = grid.AddColumn();
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col.Width = new FixedWidth(mm(12.9));
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(14));
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(12.9));
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(14));
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(12.9));

                grid.Header.Repeat = true;
                grid.Header.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.CalculationPlanePerScene"), Stylesheet.H4);
                // Header labels use parseSubindices, so an underscore in the translation becomes a
                // subscript. Their bottom padding is set to zero after AddCell.
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.EMinThreshold"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.EMinTotal"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.EAvgThreshold"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.EAvgTotal"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.EMaxThreshold"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.EMaxTotal"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;

                IGridRow row;
                bool even = true;
                foreach (CalculationPlaneData plane in room.CalculationPlanes) {
                    if (plane.Illuminance) {
                        row = grid.AddRow();
                        row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                        // Each plane starts with a name row spanning all seven columns. Its scene
                        // rows follow, and the shading keeps alternating across planes.
                        AddCell(row, even, plane.Name, null, Alignment.Left, 7);
                        even = !even;
                        foreach (CalculationPlanePerSceneValues val in plane.Scenes) {
                            CalculationPlanePerSceneValues scene = val;
                            row = grid.AddRow();
                            row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                            // The first cell is built by hand rather than with AddCell, so its
                            // background is set here to match the row. It holds an inner grid with
                            // an mm(4) scene-type icon and the scene name.
                            IGridCell sub = row.AddCell();
                            sub.Background = new Background(even ? Stylesheet.BGColorDark : Stylesheet.BGColorLight);
                            IGrid g = sub.AddGrid();
                            g.AddColumn().Width = new FixedWidth(mm(6));
                            g.AddColumn().Width = MaxWidth.Instance;
                            IGridRow r = g.AddRow();
                            sub = r.AddCell();
                            sub.Paddings.All = Stylesheet.TablePadding;
                            // Static scenes get the static icon; every other scene object gets the
                            // dynamic icon.
                            IImage icon = sub.AddImage(scene.Scene is StaticSceneData ? FullReport.Images.IconStaticScene : FullReport.Images.IconDynamicScene);
                            icon.KeepRatio = true;
                            icon.Width = new FixedWidth(mm(4));
                            sub = r.AddCell();
                            sub.Paddings.All = Stylesheet.TablePadding;
                            AddText(sub, scene.Name);

                            // A negative threshold prints "-". A zero threshold also prints "-",
                            // because eliminateZero is passed. Totals are always printed with
                            // GetValueWithDecimals.
                            AddCell(row, even, scene.EMin.Threshold >= 0 ? GetValueWithDecimals(scene.EMin.Threshold, true) : "-", null, Alignment.Right);
                            // Minimum and average totals are printed in Red when below their
                            // threshold. The maximum total, below, is printed in Red only when a
                            // threshold is set (zero or more) and the total exceeds it.
                            AddCell(row, even, GetValueWithDecimals(scene.EMin.Total), scene.EMin.Total < scene.EMin.Threshold ? Stylesheet.Red : null, Alignment.Right);
                            AddCell(row, even, scene.EAvg.Threshold >= 0 ? GetValueWithDecimals(scene.EAvg.Threshold, true) : "-", null, Alignment.Right);
                            AddCell(row, even, GetValueWithDecimals(scene.EAvg.Total), scene.EAvg.Total < scene.EAvg.Threshold ? Stylesheet.Red : null, Alignment.Right);
                            AddCell(row, even, scene.EMax.Threshold >= 0 ? GetValueWithDecimals(scene.EMax.Threshold, true) : "-", null, Alignment.Right);
                            AddCell(row, even, GetValueWithDecimals(scene.EMax.Total), scene.EMax.Threshold >= 0 && scene.EMax.Total > scene.EMax.Threshold ? Stylesheet.Red : null, Alignment.Right);
                            even = !even;
                        }
                    }
                }
            }

            // Mirrors the illuminance table exactly, with the luminance flag, the L labels and the
            // LMin, LAvg and LMax values. A layout change should be made in both tables.
            if (liCount > 0) {
                AddH3(section, Document.GetTranslation("OutputModule.Luminance"), true);
                IGrid grid = section.AddGrid();
                grid.Margins.Right = MarginLeft - MarginRight;
                grid.KeepSolid = false;
                grid.Margins.Bottom = mm(8);

                IGridColumn col;
                col = grid.AddColumn();
                col.Width = MaxWidth.Instance;
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(14));
                col = grid.AddColumn();
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col.Width = new FixedWidth(mm(12.9));
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(14));
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(12.9));
                col.Margins.Right = mm(Stylesheet.TableSpacing);
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(14));
                col = grid.AddColumn();
                col.Width = new FixedWidth(mm(12.9));

                grid.Header.Repeat = true;
                grid.Header.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.CalculationPlanePerScene"), Stylesheet.H4);
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.LMinThreshold"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.LMinTotal"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.LAvgThreshold"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.LAvgTotal"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.LMaxThreshold"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;
                AddCell(grid.Header, false, Document.GetTranslation("OutputModule.LMaxTotal"), null, Alignment.Right, 1, true).Paddings.Bottom = 0;

                IGridRow row;
                bool even = true;
                foreach (CalculationPlaneData plane in room.CalculationPlanes) {
                    if (plane.Luminance) {
                        row = grid.AddRow();
                        row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                        AddCell(row, even, plane.Name, null, Alignment.Left, 7);
                        even = !even;
                        foreach (CalculationPlanePerSceneValues val in plane.Scenes) {
                            CalculationPlanePerSceneValues scene = val;
                            row = grid.AddRow();
                            row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                            IGridCell sub = row.AddCell();
                            sub.Background = new Background(even ? Stylesheet.BGColorDark : Stylesheet.BGColorLight);
                            IGrid g = sub.AddGrid();
                            g.AddColumn().Width = new FixedWidth(mm(6));
                            g.AddColumn().Width = MaxWidth.Instance;
                            IGridRow r = g.AddRow();
                            sub = r.AddCell();
                            sub.Paddings.All = Stylesheet.TablePadding;
                            IImage icon = sub.AddImage(scene.Scene is StaticSceneData ? FullReport.Images.IconStaticScene : FullReport.Images.IconDynamicScene);
                            icon.KeepRatio = true;
                            icon.Width = new FixedWidth(mm(4));
                            sub = r.AddCell();
                            sub.Paddings.All = Stylesheet.TablePadding;
                            AddText(sub, scene.Name);

                            AddCell(row, even, scene.LMin.Threshold >= 0 ? GetValueWithDecimals(scene.LMin.Threshold, true) : "-", null, Alignment.Right);
                            AddCell(row, even, GetValueWithDecimals(scene.LMin.Total), scene.LMin.Total < scene.LMin.Threshold ? Stylesheet.Red : null, Alignment.Right);
                            AddCell(row, even, scene.LAvg.Threshold >= 0 ? GetValueWithDecimals(scene.LAvg.Threshold, true) : "-", null, Alignment.Right);
                            AddCell(row, even, GetValueWithDecimals(scene.LAvg.Total), scene.LAvg.Total < scene.LAvg.Threshold ? Stylesheet.Red : null, Alignment.Right);
                            AddCell(row, even, scene.LMax.Threshold >= 0 ? GetValueWithDecimals(scene.LMax.Threshold, true) : "-", null, Alignment.Right);
                            AddCell(row, even, GetValueWithDecimals(scene.LMax.Total), scene.LMax.Threshold >= 0 && scene.LMax.Total > scene.LMax.Threshold ? Stylesheet.Red : null, Alignment.Right);
                            even = !even;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Luminaire overview table for a room: one row per luminaire with count, power, total
        /// power and total standby, then a total row and a footnote. Returns without adding a
        /// section when the room has no luminaires.
        /// </summary>
        protected void CreateLuminairesOverview(RoomData room) {
            if (room.Luminaires.Count == 0) {
                return;
            }
            ISection section = SetPageMargins(Report.AddSection());
            section.PageNumbering = pageNumbering;
            section.PageSize = Size;

            AddRoomBookmarksEntry(section, room.Id, room.Name);
            // The Luminaires group bookmark (Heading2) comes before the overview's own Heading3
            // entry, so the luminaire pages' Heading3 entries that follow sit in the same group.
            AddBookmarksEntry(section, "Luminaires_" + room.Id, Document.GetTranslation("OutputModule.Luminaires"), TextHeading.Heading2, true);
            string overview = Document.GetTranslation("OutputModule.Overview");
            // Capitalises the first letter of the Overview translation for the bookmark. An empty
            // translation would make Substring throw.
            overview = overview.Substring(0, 1).ToUpper() + overview.Substring(1);
            AddBookmarksEntry(section, "LuminairesOverview_" + room.Id, overview, TextHeading.Heading3);

            AddHeader(section, true, string.Format("{0} :: {1}", Document.GetTranslation("OutputModule.Luminaires"), Document.GetTranslation("OutputModule.Overview")), string.Format("{0} :: {1}", Document.GetTranslation("OutputModule.Room"), room.Name));
            AddFooter(section);

            ISegment seg = section.AddSegment();
            seg.Paddings.Top = mm(36 + 3);
            AddH3(seg, Document.GetTranslation("OutputModule.Summary"), true);
            IGrid grid = seg.AddGrid();
            grid.Margins.Right = MarginLeft - MarginRight;
            grid.KeepSolid = false;

            IGridColumn col;
            IGridColumn colNumber, colPower, colTotalPower, colStandby;
            col = grid.AddColumn();
            col.Width = MaxWidth.Instance;
            col.Margins.Right = mm(Stylesheet.TableSpacing);
            colNumber = grid.AddColumn();
            colNumber.Width = new FixedWidth(mm(12));
            colPower = grid.AddColumn();
            colPower.Width = new FixedWidth(mm(23));
            colTotalPower = grid.AddColumn();
            colTotalPower.Width = new FixedWidth(mm(25));
            colStandby = grid.AddColumn();
            colStandby.Width = new FixedWidth(mm(23));

            grid.Header.Repeat = true;
            grid.Header.Margins.Bottom = mm(Stylesheet.TableSpacing);

            IGridRow row;
            IGridCell cell;

            // The header is a single cell spanning all five columns with an inner grid. That grid
            // copies the outer column widths so its labels line up with the body columns and
            // repeat on each page as one block.
            cell = grid.Header.AddCell();
            cell.ColSpan = 5;
            IGrid sumHeader = cell.AddGrid();
            IGridColumn sumHeaderCol;
            sumHeaderCol = sumHeader.AddColumn();
            sumHeaderCol.Width = MaxWidth.Instance;
            sumHeaderCol = sumHeader.AddColumn();
            sumHeaderCol.Width = colNumber.Width;
            sumHeaderCol = sumHeader.AddColumn();
            sumHeaderCol.Width = colPower.Width;
            sumHeaderCol = sumHeader.AddColumn();
            sumHeaderCol.Width = colTotalPower.Width;
            sumHeaderCol = sumHeader.AddColumn();
            sumHeaderCol.Width = colStandby.Width;
            IGridRow sumHeaderRow;
            sumHeaderRow = sumHeader.AddRow();
            AddCell(sumHeaderRow, false, Document.GetTranslation("OutputModule.Luminaire"), Stylesheet.H4);
            AddCell(sumHeaderRow, false, Document.GetTranslation("OutputModule.NumberAbbr")+"*", Stylesheet.H4, Alignment.Right);
            AddCell(sumHeaderRow, false, Document.GetTranslation("OutputModule.Power"), Stylesheet.H4, Alignment.Right);
            AddCell(sumHeaderRow, false, Document.GetTranslation("OutputModule.TotalPower"), Stylesheet.H4, Alignment.Right);
            AddCell(sumHeaderRow, false, Document.GetTranslation("OutputModule.Standby"), Stylesheet.H4, Alignment.Right);

            bool even = true;
            // Sums TotalPower and TotalStandby over all luminaires in decimal, for the total row.
            // The per-unit Power column is not summed.
            decimal totalPower = 0;
            decimal totalStandby = 0;
            foreach (LuminaireData lum in room.Luminaires) {
                row = grid.AddRow();
                row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                AddCell(row, even, lum.Name);
                AddCell(row, even, lum.Number.ToString(), null, Alignment.Right);
                AddCell(row, even, String.Format(n, "{0:#,0.0} W", lum.Power), null, Alignment.Right);
                AddCell(row, even, String.Format(n, "{0:#,0.0} W", lum.TotalPower), null, Alignment.Right);
                AddCell(row, even, String.Format(n, "{0:#,0.0} W", lum.TotalStandby), null, Alignment.Right);
                totalPower += lum.TotalPower;
                totalStandby += lum.TotalStandby;
                even = !even;
            }
            row = grid.AddRow();
            row.Margins.Bottom = mm(Stylesheet.TableSpacing);
            // The Total label spans three columns (name, count, power), so the two sums land under
            // the total-power and standby columns. The row takes the next shade in the
            // alternation.
            AddCell(row, even, Document.GetTranslation("OutputModule.Total"), null, Alignment.Left, 3);
            AddCell(row, even, String.Format(n, "{0:#,0.0} W", totalPower), null, Alignment.Right);
            AddCell(row, even, String.Format(n, "{0:#,0.0} W", totalStandby), null, Alignment.Right);

            // The asterisk ties the footnote to the "*" on the count header. The returned text's
            // bottom margin is set to mm(8) after the call.
            AddText(seg, "* " + Document.GetTranslation("OutputModule.NumberOfLuminairesPerRoom"), Stylesheet.Small).Margins.Bottom = mm(8);
        }

        /// <summary>
        /// Control-group overview: for each group with Output set, a numbered heading and the same
        /// five-column luminaire table as the room overview, limited to that group's luminaires.
        /// Returns without a section when the room has no groups.
        /// </summary>
        protected void CreateControlGroupsOverview(RoomData room) {
            if (room.ControlGroups.Count == 0) {
                return;
            }
            ISection section = SetPageMargins(Report.AddSection());
            section.PageNumbering = pageNumbering;
            section.PageSize = Size;

            AddHeader(section, true, string.Format("{0} :: {1}", Document.GetTranslation("OutputModule.ControlGroups"), Document.GetTranslation("OutputModule.Overview")), string.Format("{0} :: {1}", Document.GetTranslation("OutputModule.Room"), room.Name));
            AddFooter(section);

            AddRoomBookmarksEntry(section, room.Id, room.Name);
            AddBookmarksEntry(section, "ControlGroups_" + room.Id, Document.GetTranslation("OutputModule.ControlGroups"), TextHeading.Heading2);

            ISegment seg = section.AddSegment();
            seg.Paddings.Top = mm(36 + 3);
            // The number goes up only for groups with Output set, so groups [shown, hidden, shown]
            // are headed 1 and 2.
            int cgNo = 0;
            foreach (ControlGroupData cg in room.ControlGroups) {
                if (cg.Output) {
                    AddH3(seg, String.Format(Document.GetTranslation("OutputModule.ControlGroup"), ++cgNo), true);
                    IGrid grid = seg.AddGrid();
                    grid.KeepSolid = false;
                    grid.Margins.Right = MarginLeft - MarginRight;

                    IGridColumn col;
                    IGridColumn colNumber, colPower, colTotalPower, colStandby;
                    col = grid.AddColumn();
                    col.Width = MaxWidth.Instance;
                    col.Margins.Right = mm(Stylesheet.TableSpacing);
                    colNumber = grid.AddColumn();
                    colNumber.Width = new FixedWidth(mm(12));
                    colPower = grid.AddColumn();
                    colPower.Width = new FixedWidth(mm(23));
                    colTotalPower = grid.AddColumn();
                    colTotalPower.Width = new FixedWidth(mm(25));
                    colStandby = grid.AddColumn();
                    colStandby.Width = new FixedWidth(mm(23));

                    grid.Header.Repeat = true;
                    grid.Header.Margins.Bottom = mm(Stylesheet.TableSpacing);

                    IGridRow row;
                    IGridCell cell;

                    cell = grid.Header.AddCell();
                    cell.ColSpan = 5;

                    IGrid sumHeader = cell.AddGrid();
                    IGridColumn sumHeaderCol;
                    sumHeaderCol = sumHeader.AddColumn();
                    sumHeaderCol.Width = MaxWidth.Instance;
                    sumHeaderCol = sumHeader.AddColumn();
                    sumHeaderCol.Width = colNumber.Width;
                    sumHeaderCol = sumHeader.AddColumn();
                    sumHeaderCol.Width = colPower.Width;
                    sumHeaderCol = sumHeader.AddColumn();
                    sumHeaderCol.Width = colTotalPower.Width;
                    sumHeaderCol = sumHeader.AddColumn();
                    sumHeaderCol.Width = colStandby.Width;
                    IGridRow sumHeaderRow;
                    sumHeaderRow = sumHeader.AddRow();
                    AddCell(sumHeaderRow, false, Document.GetTranslation("OutputModule.Luminaire"), Stylesheet.H4);
                    AddCell(sumHeaderRow, false, Document.GetTranslation("OutputModule.NumberAbbr") + "*", Stylesheet.H4, Alignment.Right);
                    AddCell(sumHeaderRow, false, Document.GetTranslation("OutputModule.Power"), Stylesheet.H4, Alignment.Right);
                    AddCell(sumHeaderRow, false, Document.GetTranslation("OutputModule.TotalPower"), Stylesheet.H4, Alignment.Right);
                    AddCell(sumHeaderRow, false, Document.GetTranslation("OutputModule.Standby"), Stylesheet.H4, Alignment.Right);

                    bool even = true;
                    decimal totalPower = 0;
                    decimal totalStandby = 0;
                    foreach (LuminaireData lum in cg.Luminaires) {
                        row = grid.AddRow();
                        row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                        AddCell(row, even, lum.Name);
                        AddCell(row, even, lum.Number.ToString(), null, Alignment.Right);
                        AddCell(row, even, String.Format(n, "{0:#,0.0} W", lum.Power), null, Alignment.Right);
                        AddCell(row, even, String.Format(n, "{0:#,0.0} W", lum.TotalPower), null, Alignment.Right);
                        AddCell(row, even, String.Format(n, "{0:#,0.0} W", lum.TotalStandby), null, Alignment.Right);
                        totalPower += lum.TotalPower;
                        totalStandby += lum.TotalStandby;
                        even = !even;
                    }
                    row = grid.AddRow();
                    row.Margins.Bottom = mm(Stylesheet.TableSpacing);
                    AddCell(row, even, Document.GetTranslation("OutputModule.Total"), null, Alignment.Left, 3);
                    AddCell(row, even, String.Format(n, "{0:#,0.0} W", totalPower), null, Alignment.Right);
                    AddCell(row, even, String.Format(n, "{0:#,0.0} W", totalStandby), null, Alignment.Right);

                    AddText(seg, "* " + Document.GetTranslation("OutputModule.NumberOfLuminairesPerRoom"), Stylesheet.Small).Margins.Bottom = mm(8);
                }
            }
        }

        /// <summary>
        /// Builds the header block every section uses: a three-column top row, an optional icon and
        /// project line with a bottom rule, a fixed-height subheading line, the logo on the right,
        /// and the section title last in H2.
        /// </summary>
        protected ISectionHeader AddHeader(ISection s, bool withBar, String title, string subheading = "") {
            ISectionHeader h = s.AddHeader();
            // The flow starts at the header's origin. Its right padding gets the same inset as the
            // body, so the header lines up with the page content.
            IFlow f = h.AddFlow(0, 0);
            f.Paddings.Right = MarginLeft - MarginRight;

            IGrid g;
            IGridColumn c;
            g = f.AddGrid();
            g.Margins.Bottom = mm(1);
            // Column widths: mm(7) for the icon, maximum width for the project line, and mm(73.3)
            // for the logo. All three cells align to the bottom so their contents share a baseline
            // row.
            c = g.AddColumn();
            c.Width = new FixedWidth(mm(7));
            c = g.AddColumn();
            c.Width = MaxWidth.Instance;
            c = g.AddColumn();
            c.Width = new FixedWidth(mm(73.3));
            IGridRow r = g.AddRow();
            IGridCell cell1 = r.AddCell();
            IGridCell cell2 = r.AddCell();
            IGridCell cell3 = r.AddCell();
            cell1.Alignment.Vertical = Alignment.Bottom;
            cell2.Alignment.Vertical = Alignment.Bottom;
            cell3.Alignment.Vertical = Alignment.Bottom;
            // The bar version adds the icon, a "Project :: name" line in Arial 10 black and a grey
            // rule under the top grid. The cover passes false and gets only the logo.
            if (withBar) {
                IImage i = cell1.AddImage(FullReport.Images.VIcon);
                i.KeepRatio = true;
                i.Width = new FixedWidth(mm(7));
                cell1.AddGap().Height = new FixedHeight(mm(1.8));
                IText t = cell2.AddText();
                t.Margins.Left = mm(2);
                t.Style.Font.Name = "Arial";
                t.Style.Font.Bold = false;
                t.Style.Font.Size = 10;
                t.Style.Brush = new SolidColorBrush(Colors.Black);
                t.AddContent(string.Format("{0} :: {1}", Document.GetTranslation("OutputModule.Project"), Project.Name));
                cell2.AddGap().Height = new FixedHeight(mm(1.2));
                g.Borders.Bottom = new Border(new Pen(Stylesheet.BorderColor) { Width = mm(0.3) });
            }

            // The line has a fixed mm(7.9) height even when subheading is empty, so the title
            // below sits at the same place on every page. A null subheading would throw on Length.
            IText ti = f.AddText();
            ti.Height = new FixedHeight(mm(7.9));
            ti.Margins.Bottom = mm(6);
            ti.Style.Font.Name = "Arial";
            ti.Style.Font.Bold = false;
            ti.Style.Font.Size = 10;
            ti.Style.Brush = new SolidColorBrush(Colors.Black);
            if (subheading.Length > 0) {
                ti.AddContent(subheading);
            }

            Infragistics.Documents.Reports.Graphics.Image logo = null;
            // Picks a bundled logo by exact match on the Project.Branding string. Any unmatched or
            // null value falls back to the same image as the first case.
            switch (Project.Branding) {
                case "Melvera Group":
                    logo = FullReport.Images.ZGLogo;
                    break;
                case "Melvera Lighting":
                    logo = FullReport.Images.ZLogo;
                    break;
                case "Thorn Lighting":
                    logo = FullReport.Images.ThornLightingLogo;
                    break;
                case "Calnorex":
                    logo = FullReport.Images.CalnorexLogo;
                    break;
                case "Mitara":
                    logo = FullReport.Images.MitaraLogo;
                    break;
                case "Bravanex":
                    logo = FullReport.Images.BravanexLogo;
                    break;
                case "dortalor":
                    logo = FullReport.Images.dortalorLogo;
                    break;
                default:
                    logo = FullReport.Images.ZGLogo;
                    break;

            }
            // A non-empty Project.Logo is tried as an image path and replaces the branded logo. If
            // loading throws, the exception is ignored and the branded logo stays.
            if(Project.Logo!="")
            {
                try
                {
                    logo=new Infragistics.Documents.Reports.Graphics.Image(Project.Logo); 
                }
                catch (Exception)
                { }
            }
            cell3.Alignment = Infragistics.Documents.Reports.Report.ContentAlignment.Right;
            IImage i2 = cell3.AddImage(logo);
            double targetHeight = 5;
            i2.Margins.Top = mm(2);
            i2.Height = new FixedHeight(mm(targetHeight));
            // The logo is drawn at a fixed height of 5 (passed to mm) and its width keeps the
            // image's aspect: a 600×150 logo gets a width of mm(4 × 5) = mm(20).
            i2.Width = new FixedWidth(mm((float)logo.Width / (float)logo.Height * targetHeight));

            // A slightly larger gap under the logo when there is no bar (mm(2.1) against mm(1.8)).
            cell3.AddGap().Height = new FixedHeight(withBar ? mm(1.8) : mm(2.1));

            // The title is added last, so it appears below the top row and the subheading line.
            AddH2(f, title);

            return h;
        }

        /// <summary>
        /// Footer: a grid with a thin top border holding Project.Footer1 on the left and an empty
        /// text in the mm(20) right column. A second row for Footer2 is added only when Footer2 is
        /// not "", and the footer height then grows from mm(6.5) to mm(10.7).
        /// </summary>
        protected ISectionFooter AddFooter(ISection s) {
            ISectionFooter f = s.AddFooter();
            f.Height = mm(6.5);

            IGrid g;
            IGridColumn c;
            g = f.AddGrid(0, 0);
            g.Margins.Right = MarginLeft - MarginRight;
            g.Borders.Top = new Border(new Pen(Stylesheet.BorderColor) { Width = mm(0.3) });
            c = g.AddColumn();
            c.Width = MaxWidth.Instance;
            c = g.AddColumn();
            c.Width = new FixedWidth(mm(20));
            IGridRow r = g.AddRow();
            IGridCell cell1 = r.AddCell();
            IGridCell cell2 = r.AddCell();
            cell1.AddGap().Height = new FixedHeight(mm(1.2));
            IText t = cell1.AddText();
            t.Style = Stylesheet.Footer;
            t.AddContent(Project.Footer1);
            cell2.AddGap().Height = new FixedHeight(mm(1.2));
            t = cell2.AddText();
            t.Style = Stylesheet.Footer;

            // Only the empty string hides the second row. A null Footer2 passes this test and
            // still gets a row.
            if (Project.Footer2 != "") {
                f.Height = mm(10.7);
                IGridRow r2 = g.AddRow();
                IGridCell cell21 = r2.AddCell();
                IGridCell cell22 = r2.AddCell();
                cell21.AddGap().Height = new FixedHeight(mm(1.2));
                IText t2 = cell21.AddText();
                t2.Style = Stylesheet.Footer;
                t2.AddContent(Project.Footer2);
                cell22.AddGap().Height = new FixedHeight(mm(1.2));
                t2 = cell22.AddText();
                t2.Style = Stylesheet.Footer;
            }
            return f;
        }

        /// <summary>
        /// Fixed styles, colours and spacings for the whole report. All Style, Color and Brush
        /// fields are static and created once when the class is first used.
        /// </summary>
        private class Stylesheet {
            /// <summary>
            /// Passed to both Embed and Subset of every font, so with false no font is embedded or
            /// subset in the output.
            /// </summary>
            protected static bool EmbedFonts = false;

            /// <summary>
            /// Each font getter builds a new Arial Font on every read, with the given size, bold
            /// flag and embedding settings. Styles built from them do not share one Font object.
            /// </summary>
            protected static Font FontArial85 {
                get {
                    Font r = new Font("Arial", 8.5F);
                    r.Bold = false;
                    r.Preferences.Embed = EmbedFonts;
                    r.Preferences.Subset = EmbedFonts;
                    return r;
                }
            }
            protected static Font FontArial75 {
                get {
                    Font r = new Font("Arial", 7.5F);
                    r.Bold = false;
                    r.Preferences.Embed = EmbedFonts;
                    r.Preferences.Subset = EmbedFonts;
                    return r;
                }
            }
            protected static Font FontArial80 {
                get {
                    Font r = new Font("Arial", 8);
                    r.Bold = false;
                    r.Preferences.Embed = EmbedFonts;
                    r.Preferences.Subset = EmbedFonts;
                    return r;
                }
            }
            protected static Font FontArial100 {
                get {
                    Font r = new Font("Arial", 10);
                    r.Bold = false;
                    r.Preferences.Embed = EmbedFonts;
                    r.Preferences.Subset = EmbedFonts;
                    return r;
                }
            }
            protected static Font FontArial100BT {
                get {
                    Font r = new Font("Arial", 10);
                    r.Bold = true;
                    r.Preferences.Embed = EmbedFonts;
                    r.Preferences.Subset = EmbedFonts;
                    return r;
                }
            }
            protected static Font FontArial120 {
                get {
                    Font r = new Font("Arial", 12);
                    r.Bold = false;
                    r.Preferences.Embed = EmbedFonts;
                    r.Preferences.Subset = EmbedFonts;
                    return r;
                }
            }
            protected static Font FontArial160BT {
                get {
                    Font r = new Font("Arial", 16);
                    r.Bold = true;
                    r.Preferences.Embed = EmbedFonts;
                    r.Preferences.Subset = EmbedFonts;
                    return r;
                }
            }

            /// <summary>
            /// H3 and H4 are built from the same bold 10-point font and black brush, so they look
            /// alike and differ only in where they are used: H3 for section headings, H4 for table
            /// headers.
            /// </summary>
            public static Style SplashOverlayText = new Style(FontArial85,
                new SolidColorBrush(new Color(102, 102, 102)));
            public static Style Footer = new Style(FontArial75, Brushes.Black);
            public static Style H2 = new Style(FontArial160BT, Brushes.Black);
            public static Style H3 = new Style(FontArial100BT, Brushes.Black);
            public static Style H4 = new Style(FontArial100BT, Brushes.Black);
            public static Style Text = new Style(FontArial100, Brushes.Black);
            public static Style Small = new Style(FontArial80, Brushes.Black);
            /// <summary>
            /// Used by AddText for the part after an underscore: a 12-point font with the Subscript
            /// variant.
            /// </summary>
            public static Style Subscript = new Style(FontArial120, Brushes.Black) {
                FontVariant = FontVariant.Subscript
            };
            /// <summary>
            /// Same 10-point font as Text, in red. AddCell and AddText use it for values flagged as
            /// out of range.
            /// </summary>
            public static Style Red = new Style(FontArial100, new SolidColorBrush(new Color(204, 0, 0)));

            public static Color BorderColor = new Color(150, 150, 150);
            /// <summary>
            /// The light and dark greys behind table cells. AddCell picks dark when even is true.
            /// The light brush also highlights level-3 TOC entries.
            /// </summary>
            public static Color BGColorLight = new Color(236, 236, 236);
            public static Color BGColorDark = new Color(222, 222, 222);
            public static Brush BGBrushLight = new SolidColorBrush(BGColorLight);
            public static Brush BGBrushDark = new SolidColorBrush(BGColorDark);

            /// <summary>
            /// Both values are converted from millimetres to points once, here. Row and column
            /// margins then pass TableSpacing to mm again, while cell paddings use TablePadding
            /// directly.
            /// </summary>
            public static float TableSpacing = Converter.MillimetersToPoints(0.3F);
            public static float TablePadding = Converter.MillimetersToPoints(1);
        }

        /// <summary>
        /// Static images shared by every FullReport instance. Load must run before any page is
        /// built; the constructor takes care of that.
        /// </summary>
        private class Images {
            public static Infragistics.Documents.Reports.Graphics.Image VIcon;
            public static Infragistics.Documents.Reports.Graphics.Image RVIcon;
            public static Infragistics.Documents.Reports.Graphics.Image ZLogo;
            public static Infragistics.Documents.Reports.Graphics.Image ZGLogo;
            public static Infragistics.Documents.Reports.Graphics.Image ThornLightingLogo;
            public static Infragistics.Documents.Reports.Graphics.Image CalnorexLogo;
            public static Infragistics.Documents.Reports.Graphics.Image MitaraLogo;
            public static Infragistics.Documents.Reports.Graphics.Image BravanexLogo;
            public static Infragistics.Documents.Reports.Graphics.Image dortalorLogo;
            public static Infragistics.Documents.Reports.Graphics.Image RLogo;
            public static Infragistics.Documents.Reports.Graphics.Image VSplash;
            public static Infragistics.Documents.Reports.Graphics.Image RVSplash;
            public static Infragistics.Documents.Reports.Graphics.Image IconStaticScene;
            public static Infragistics.Documents.Reports.Graphics.Image IconDynamicScene;

            /// <summary>
            /// Reads each bundled image through Document.GetImage. Icons and logos use lossless
            /// Flate compression, and the splash images use JPEG at quality 99.
            /// </summary>
            public static void Load() {
                VIcon = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Vivaldi_Icon.png"));
                VIcon.Preferences.Compressor = ImageCompressors.Flate;

                RVIcon = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("WelrifenVivaldi_Icon.png"));
                RVIcon.Preferences.Compressor = ImageCompressors.Flate;
     
                ZGLogo = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Logo_ZG_300dpi_transparent.png"));
                ZGLogo.Preferences.Compressor = ImageCompressors.Flate;

                ZLogo = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Melvera_Logo.png"));
                ZLogo.Preferences.Compressor = ImageCompressors.Flate;

                ThornLightingLogo = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Thorn_Logo_Output_151106.png"));
                ThornLightingLogo.Preferences.Compressor = ImageCompressors.Flate;

                CalnorexLogo = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Calnorex_Logo_Output_151106.png"));
                CalnorexLogo.Preferences.Compressor = ImageCompressors.Flate;

                MitaraLogo = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Mitara_Logo_Output_151106.png"));
                MitaraLogo.Preferences.Compressor = ImageCompressors.Flate;

                BravanexLogo = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Bravanex_Logo_Output_151106.png"));
                BravanexLogo.Preferences.Compressor = ImageCompressors.Flate;

                dortalorLogo = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("dortalor_Logo_Output_151106.png"));
                dortalorLogo.Preferences.Compressor = ImageCompressors.Flate;

                RLogo = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Welrifen_Logo.png"));
                RLogo.Preferences.Compressor = ImageCompressors.Flate;

                VSplash = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Vivaldi_Splash.png"));
                VSplash.Preferences.Compressor = new JPEGCompressor(99);

                RVSplash = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("WelrifenVivaldi_Splash.png"));
                RVSplash.Preferences.Compressor = new JPEGCompressor(99);

                IconStaticScene = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Static_Scene.png"));
                IconStaticScene.Preferences.Compressor = ImageCompressors.Flate;

                IconDynamicScene = new Infragistics.Documents.Reports.Graphics.Image(Document.GetImage("Dynamic_Scene.png"));
                IconDynamicScene.Preferences.Compressor = ImageCompressors.Flate;
            }
        }

        /// <summary>
        /// One row of the scenario summary. AddCell prints "-" for any R, G, B or channel value
        /// below zero, which is why the constructor sets these to −1.
        /// </summary>
        protected class ScenarioEntry {
            public ControllableData Luminaire;
            public int PointId;
            public TimeSpan Time;
            public int I;
            public int Temperature;
            public int R;
            public int G;
            public int B;
            public List<int> IC;
            /// <summary>
            /// Starts R, G and B at −1 and IC as an empty list. Tunable-white and plain-RGB entries
            /// that leave them unset then print dashes instead of zeros.
            /// </summary>
            public ScenarioEntry() {
                R = -1;
                G = -1;
                B = -1;
                IC = new List<int>();
            }
        }

    }
}
