/*
 * Base class for charts drawn on an Infragistics report canvas. Either Add overload creates a
 * canvas in the given flow or segment and sets the scale factor S from the page size. It then
 * sizes the canvas to 176 by 55 mm times S, gives it a white background, and calls the virtual
 * Plot unless faux is true. Subclasses override Plot and draw on C, using the protected fields and
 * mm to turn millimetres into points.
 */
using System;
using Infragistics.Documents.Reports.Report;

namespace SelbeZo.Output.Documents
{
    public class Chart
    {
        protected Infragistics.Documents.Reports.Report.ICanvas C;

        protected int TicksV = 11;
        protected float S = 1.0f;
        protected float W=159;
        protected float H=40;
        protected float PT = 5;
        protected float PB = 10;
        protected float PL = 7;

        public Chart() { }

        /// <summary>
        /// Linear interpolation: d = 0 gives A and d = 1 gives B. For example, d = 0.25 between 10
        /// and 30 gives 10 + 0.25 × 20 = 15.
        /// </summary>
        protected float Lerp(float A, float B, float d)
        {
            return A + d * (B - A);
        }

        public Infragistics.Documents.Reports.Report.ICanvas Add(Infragistics.Documents.Reports.Report.Flow.IFlow seg, PageSize pageSize, bool faux = false)
        {
            C = (Infragistics.Documents.Reports.Report.ICanvas)seg.AddCanvas();
            // Other page sizes leave S as it was: 1.0 on a new instance, or whatever an earlier
            // Add set.
            if (pageSize == PageSizes.A4) S = 1.0f;
            else if (pageSize == PageSizes.Letter) S = 1.036f;
            // For Letter the canvas is 176 × 1.036 ≈ 182.3 mm wide and 55 × 1.036 ≈ 57.0 mm tall.
            C.Width = new FixedWidth(mm(176d * S));
            C.Height = new FixedHeight(mm(55d * S));
            
            C.Background = new Background(Infragistics.Documents.Reports.Graphics.Colors.White);
            // With faux set, the caller gets the sized, blank canvas without any drawing.
            if (!faux)
                Plot();
            return C;
        }

        public Infragistics.Documents.Reports.Report.ICanvas Add(Infragistics.Documents.Reports.Report.Segment.ISegment seg, PageSize pageSize, bool faux = false)
        {
            C = (Infragistics.Documents.Reports.Report.ICanvas)seg.AddCanvas();
            if (pageSize == PageSizes.A4) S = 1.0f;
            else if (pageSize == PageSizes.Letter) S = 1.036f;
            C.Width = new FixedWidth(mm(176d * S));
            C.Height = new FixedHeight(mm(55d * S));

            C.Background = new Background(Infragistics.Documents.Reports.Graphics.Colors.White);
            if (!faux)
                Plot();
            return C;
        }

        /// <summary>
        /// Empty here, so a plain Chart produces only the blank canvas.
        /// </summary>
        protected virtual void Plot()
        {
        }

        protected float mm(double value)
        {
            return Infragistics.Documents.Reports.Utils.Converter.MillimetersToPoints((float)value);
        }
    }
}
