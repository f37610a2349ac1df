using SelbeZo.Output.Documents;
using System.Drawing.Printing;
using System.IO;


using Melvera.Internationalization;
using SelbeZo.Output.Data;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Projection;

namespace SelbeZo.Output
{
    public class OutputModule
    {
        // culture for internationalization (resource files)
        private Culture currentCulture;

        // Singleton
        private static OutputModule instance = null;
        /// <summary>
        /// This lazy singleton is not thread safe, so two first calls at the same moment could
        /// create two instances.
        /// </summary>
        public static OutputModule Instance
        {
            get 
            {
                if (instance == null) instance = new OutputModule();
                return instance;
            }
        }

        /// <summary>
        /// A collection of the brandings that Vivaldi currently supports.
        /// This will need updating if a new branding is to be added.
        /// </summary>
        public static readonly string[] AvailableBrands = new string[]
        {
            "Melvera Group",
            "Melvera Lighting",
            "Brightfield Luminaires",
            "Calnorex",
            "Mitara",
            "Bravanex",
            "dortalor",
        };
        public Culture CurrentCulture
        {
            get 
            {
                return currentCulture;
            }
            set 
            {
                currentCulture = value;
            }
        }
        public string CurrentCultureCode
        {
            get
            {
                // This throws if no culture has been set yet.
                return currentCulture.Name;
            }
            set
            {
                currentCulture = Culture.Create(value);
            }
        }

        public void Generate(Documents.Document doc)
        {
            // Documents that are already generated are never regenerated, so any later data
            // changes are not picked up.
            if (doc.IsGenerated) return;
            try
            {
                doc.Generate();
            }
            catch (UserCancelledException)
            {
                doc.Cancel();
            }
        }

        /// <summary>
        /// Prints a Vivaldi document.
        /// </summary>
        /// <param name="doc">The Vivaldi document to print.</param>
        /// <param name="printerName">The name of the printer to print too</param>
        public IProjectionPageCollection Print(Documents.Document doc, string printerName)
        {
            
            // If generation was cancelled, this method returns null instead of a page collection.
            // The printer name is not used here.
            if (false == doc.IsGenerated)
                Generate(doc);
            if (!doc.IsCancelled)
            {
                return doc.Report.Generate();
            }
            return null;
        }

        /// <summary>
        /// Exports a Vivaldi document to a PDF file.
        /// </summary>
        /// <param name="doc">The Vivaldi document to export.</param>
        /// <param name="filename">The file name to export the retrofit report to.</param>
        public void ExportToPDF(Documents.Document doc, string filename)
        {
            /**
             * It is important to consider in this function that the file that we save
             * to might already be in use by something else (e.g. when we re-save the
             * project file to the same location). This is the reason why we can't just
             * give the doc.Report.Publish() a filename: it would instantly lock the
             * existing file while we are writing to it. Instead we generate the report
             * somewhere else, load it again into PdfSharp, and then make what we hope
             * is an atomic save to the final spot.
             */

                // Generate the report
            if (false == doc.IsGenerated)
                Generate(doc);
            // A cancelled document writes no file and raises no error, so callers must check
            // IsCancelled.
            if(!doc.IsCancelled)
            {
                // PdfReader.Open reads from the stream's current position. Any change that leaves
                // the position at the end after Publish would break loading.
                using (MemoryStream msPdf = new MemoryStream())
                {
                    // Publish the report into memory
                    doc.Report.Publish(msPdf, FileFormat.PDF);

                    // Load the report into PdfSharp and set the producer and creator information
                    PdfDocument Pdf = PdfReader.Open(msPdf);
                    // Only full reports get the producer and creator set. Other documents keep the
                    // values written by the report library.
                    if (doc is SelbeZo.Output.Documents.FullReport)
                    {
                        var fullReportDoc = doc as SelbeZo.Output.Documents.FullReport;
                        Pdf.Info.Elements.SetString("/Producer", "VIVALDI " + fullReportDoc.VivaldiVersion);
                        Pdf.Info.Creator = "VIVALDI " + fullReportDoc.VivaldiVersion;
                    }
                    // The target file is opened only here, after generation and parsing have
                    // succeeded. Failures before this point leave an existing file untouched.
                    Pdf.Save(filename);
                    Pdf.Close();
                }
            }
        }

    }
}
