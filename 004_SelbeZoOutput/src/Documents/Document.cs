using System;
using System.Globalization;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Preferences.Printing;
using Infragistics.Documents.Reports.Report.Text;
using Infragistics.Documents.Reports.Report.Layout;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Utils;
using System.IO;
using System.Reflection;


namespace SelbeZo.Output.Documents
{
    /// <summary>
    /// Abstract class is extended by all document generators
    /// </summary>
    abstract public class Document
    {
        #region Declaration

        protected PageSize Size;
        //All margin values in points
        protected float MarginTop = 15;
        protected float MarginBottom = 15;
        protected float MarginLeft = 15;
        /// <summary>
        /// MarginRight is not initialised and stays 0 unless a subclass sets it.
        /// </summary>
        protected float MarginRight;
            

        protected System.Globalization.NumberFormatInfo n;
        protected Report report;

        protected bool isGenerated;
        protected bool isFauxGenerated;
        private bool isCancelled;

        protected TOC TOC;
        protected bool IsTOCReady;
        #endregion

        #region Properties

        internal Report Report
        {
            get { return report; }
        }
        /// <summary>
        /// Returns true if document is already generated
        /// </summary>
        public bool IsGenerated
        {
            get { return isGenerated; }
        }

        public bool IsFauxGenerator
        {
            get { return isFauxGenerated; }
            set { isFauxGenerated = value; }
        }
        /// <summary>
        /// Returns true if user cancelled document generation
        /// </summary>
        public bool IsCancelled
        {
            get { return isCancelled; }
        }

        #endregion


        #region Methods
        /// <summary>
        /// Set flag that generation is cancelled
        /// </summary>
        public void Cancel()
        {
            isCancelled = true;
        }
        /// <summary>
        /// Potentially restore memory 
        /// </summary>
        public void FreeMemory()
        {
            // Report returns null after this until CreateReport runs again.
            report = null;
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pageSize">Size of created document</param>
        public Document(Size pageSize)
        {
            // Any other Size value leaves Size null, and CreateReport then sets no paper size.
            switch (pageSize)
            {
                case SelbeZo.Output.Size.A4: this.Size = PageSizes.A4; break;
                case SelbeZo.Output.Size.Letter: this.Size = PageSizes.Letter; break;
            }

            // The culture's format is cloned because CurrentCulture's NumberFormat may be
            // read-only and must not be changed globally.
            n = 
                System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone() 
                as System.Globalization.NumberFormatInfo;
            // A non-breaking space group separator is replaced by a plain space. This throws if
            // the culture's separator is empty.
            if (n.NumberGroupSeparator[0] == '\u00A0')
                n.NumberGroupSeparator = " ";

        }
        #endregion

        #region Virtual Methods

        /// <summary>
        /// Create report depending on page size
        /// </summary>
        protected virtual void CreateReport()
        {
            report = new Report();

            if (this.Size == PageSizes.A4)
                report.Preferences.Printing.PaperSize = PaperSize.A4;
            else if (this.Size == PageSizes.Letter)
                report.Preferences.Printing.PaperSize = PaperSize.Letter;

        }

        /// <summary>
        /// Create document content
        /// </summary>
        internal virtual void Generate()
        {
            // Set before generation starts, so it stays true even if a pass throws.
            isGenerated = true;
            IsTOCReady = false;
            // A fresh TOC is filled during the first pass, while IsTOCReady is false, with page
            // numbers counted by GetCurrentPageNumber; the second pass finds IsTOCReady true and
            // adds no entries, so it can render the finished TOC.
            TOC = new TOC();

            // Cancellation is checked before each pass; a cancelled run ends with
            // UserCancelledException.
            if (IsCancelled) throw new UserCancelledException();
            CreateReport();

            IsTOCReady = true;
            if (IsCancelled) throw new UserCancelledException();
            CreateReport();

        }

        #endregion

        #region Helpers

        /// <summary>
        /// Add document bookmark 
        /// </summary>
        /// <param name="s">Section to add bookmark into</param>
        /// <param name="key">bookmark key</param>
        /// <param name="caption">bookmark caption</param>
        /// <param name="level">bookmark level in hierarchy</param>
        protected void AddBookmarksEntry(ISection s, string key, string caption, TextHeading level, bool hidePageNumber = false)
        {
            IText t = s.AddText();
            t.Heading = level;
            // Zero height keeps the heading text from taking space on the page while still making
            // it a heading.
            t.Height = new FixedHeight(0f);
            t.AddContent(caption);

            // Any heading other than Heading1 to Heading3 is stored in the TOC as level 4.
            int l = 4;
            switch (level)
            {
                case TextHeading.Heading1: l = 1; break;
                case TextHeading.Heading2: l = 2; break;
                case TextHeading.Heading3: l = 3; break;
            }
            if (!IsTOCReady)
            {
                // Entries are recorded only in the first pass; hidePageNumber stores page 0
                // instead of counting pages.
                TOC.AddEntry(key, l, caption, hidePageNumber ? 0 : GetCurrentPageNumber());
            }
        }

        /// <summary>
        /// By faux generating whole document we make new document and count how many pages it should be generated.
        /// It is dirty but elegant way to get good TOC in document
        /// </summary>
        protected virtual int GetCurrentPageNumber()
        {
            // Cancellation is checked here too, so a cancel takes effect between bookmarks, not
            // only between passes.
            if (IsCancelled) throw new UserCancelledException();
           
            // The flag is raised while the copy is generated, so overriding code can tell a
            // counting run from real output.
            IsFauxGenerator=true;
            int pc = 0;
            Report r = new Report();

            using(System.IO.MemoryStream ms = new MemoryStream())
            {
                // The report built so far is copied through a stream so the trial run does not
                // touch the live report; its page count is the page this bookmark lands on.
                this.Report.Save(ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                r.Load(ms);
                ms.Close();
            }

            var p = r.Generate();
            IsFauxGenerator=false;

            pc = p.Count;
            r.Reset();
            r = null;
            // Each bookmark triggers a full trial generation, so memory is reclaimed at once; cost
            // grows with bookmarks times report size.
            GC.Collect();

            return pc;
        }
        /// <summary>
        /// Convert mm to points
        /// </summary>
        /// <param name="value">Value in mm</param>
        /// <returns>Value in points</returns>
        protected float mm(double value)
        {
            return Infragistics.Documents.Reports.Utils.Converter.MillimetersToPoints((float)value);
        }


        protected static string GetTranslation(string key)
        {
            return Melvera.Internationalization.ResourceManager.GetInstance().GetLocalizedMessage(key, OutputModule.Instance.CurrentCulture);
        }



        protected ISectionPage SetPageMargins(ISectionPage s)
        {
            s.Margins.Top = this.MarginTop;
            s.Margins.Right = this.MarginRight;
            s.Margins.Bottom = this.MarginBottom;
            s.Margins.Left = this.MarginLeft;

            return s;
        }

        protected ISection SetPageMargins(ISection s)
        {
            s.PageMargins.Top = this.MarginTop;
            s.PageMargins.Right = this.MarginRight;
            s.PageMargins.Bottom = this.MarginBottom;
            s.PageMargins.Left = this.MarginLeft;

            return s;
        }

        
        protected static System.IO.Stream GetImage(string name)
        {
            // Images are embedded resources named "OutputModule.Images." plus the name; an unknown
            // name returns null.
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "OutputModule.Images." + name);
        }


        #endregion
    }
}
