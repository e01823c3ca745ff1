namespace Norrovia.Imaging
{
    /// <summary>
    /// Settings for PDF rendering; lengths are in millimetres.
    /// </summary>
    public class PdfRendererSettings
    {
        public PdfPaperSize PaperSize { get; set; } = PdfPaperSize.A4;

        public PdfPaperOrientation PaperOrientation { get; set; }

        /// <summary>
        /// Custom paper width, used with <see cref="PaperSizeCustomHeight"/> when both are positive.
        /// </summary>
        public double PaperSizeCustomWidth { get; set; }

        public double PaperSizeCustomHeight { get; set; }

        public double MarginTop { get; set; }

        public double MarginBottom { get; set; }

        public double MarginLeft { get; set; }

        public double MarginRight { get; set; }

        public bool FitToPaperWidth { get; set; }

        /// <summary>
        /// Zoom in percent.
        /// </summary>
        public int Zoom { get; set; } = 100;

        /// <summary>
        /// Time given to the page to render, in milliseconds.
        /// </summary>
        public int RenderDelay { get; set; }
    }
}
