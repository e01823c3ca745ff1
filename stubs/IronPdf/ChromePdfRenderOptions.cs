// Stand-in for IronPDF's rendering options, which no registry here serves: ChromePdfRenderer hands
// them on to chromium as a page style.
namespace IronPdf
{
    using System.Collections.Generic;

    using IronPdf.Rendering;

    /// <summary>
    /// Options for rendering HTML to PDF; lengths are in millimetres. Chromium's printing always
    /// uses print media, runs JavaScript and fits content to the page width.
    /// </summary>
    public class ChromePdfRenderOptions
    {
        private static readonly Dictionary<PdfPaperSize, double[]> PaperSizes = new Dictionary<PdfPaperSize, double[]>
        {
            { PdfPaperSize.A2, new[] { 420, 594.0 } },
            { PdfPaperSize.A3, new[] { 297, 420.0 } },
            { PdfPaperSize.A4, new[] { 210, 297.0 } },
            { PdfPaperSize.A5, new[] { 148, 210.0 } },
            { PdfPaperSize.B4, new[] { 250, 353.0 } },
            { PdfPaperSize.B5, new[] { 176, 250.0 } },
            { PdfPaperSize.Letter, new[] { 215.9, 279.4 } },
            { PdfPaperSize.Legal, new[] { 215.9, 355.6 } },
            { PdfPaperSize.Tabloid, new[] { 279.4, 431.8 } },
            { PdfPaperSize.Ledger, new[] { 431.8, 279.4 } },
            { PdfPaperSize.Statement, new[] { 139.7, 215.9 } },
            { PdfPaperSize.Executive, new[] { 184.15, 266.7 } },
            { PdfPaperSize.Folio, new[] { 215.9, 330.2 } },
            { PdfPaperSize.Quarto, new[] { 215, 275.0 } },
            { PdfPaperSize.Standard10x14, new[] { 254, 355.6 } }
        };

        private double[] customPaperSize;

        public PdfCssMediaType CssMediaType { get; set; }

        public PdfPaperOrientation PaperOrientation { get; set; }

        public PdfPaperSize PaperSize { get; set; } = PdfPaperSize.A4;

        public double MarginTop { get; set; }

        public double MarginBottom { get; set; }

        public double MarginLeft { get; set; }

        public double MarginRight { get; set; }

        public bool FitToPaper { get; set; }

        public int Zoom { get; set; } = 100;

        public bool EnableJavaScript { get; set; }

        /// <summary>
        /// Time given to the page's scripts, in milliseconds.
        /// </summary>
        public int RenderDelay { get; set; }

        /// <summary>
        /// Sets a paper size that replaces <see cref="PaperSize"/>.
        /// </summary>
        public void SetCustomPaperSizeinMilimeters(double width, double height)
        {
            customPaperSize = new[] { width, height };
        }

        /// <summary>
        /// Width and height of the page, swapped for landscape.
        /// </summary>
        internal double[] GetPageSize()
        {
            var size = customPaperSize ?? PaperSizes[PaperSize];
            return PaperOrientation == PdfPaperOrientation.Landscape ? new[] { size[1], size[0] } : size;
        }

        internal ChromePdfRenderOptions Copy()
        {
            return (ChromePdfRenderOptions)MemberwiseClone();
        }
    }
}
