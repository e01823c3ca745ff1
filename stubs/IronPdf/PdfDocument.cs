// Stand-in for IronPDF's document and image converter, which no registry here serves: it hands the
// work on to Debian's qpdf, poppler-utils (pdftoppm) and img2pdf.
namespace IronPdf
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// A PDF document held as its bytes.
    /// </summary>
    public class PdfDocument
    {
        public PdfDocument(string path)
            : this(File.ReadAllBytes(path))
        {
        }

        public PdfDocument(byte[] data)
        {
            BinaryData = data;
        }

        public byte[] BinaryData { get; private set; }

        /// <summary>
        /// The options the document was rendered with, for its headers and footers.
        /// </summary>
        internal ChromePdfRenderOptions Options { get; set; }

        public static PdfDocument FromFile(string path)
        {
            return new PdfDocument(path);
        }

        /// <summary>
        /// Stamps the header on every page, in the band of MaxHeight above the top margin.
        /// </summary>
        public void AddHtmlHeaders(HtmlHeaderFooter header)
        {
            var options = Options.Copy();
            options.MarginTop = Options.MarginTop - header.MaxHeight;
            options.MarginBottom = Options.GetPageSize()[1] - Options.MarginTop;
            Stamp(header, options);
        }

        /// <summary>
        /// Stamps the footer on every page, in the band of MaxHeight below the bottom margin.
        /// </summary>
        public void AddHtmlFooters(HtmlHeaderFooter footer)
        {
            var options = Options.Copy();
            options.MarginBottom = Options.MarginBottom - footer.MaxHeight;
            options.MarginTop = Options.GetPageSize()[1] - Options.MarginBottom;
            Stamp(footer, options);
        }

        public void PrependPdf(PdfDocument other)
        {
            Join("--empty --pages other.pdf doc.pdf -- out.pdf", other);
        }

        public void AppendPdf(PdfDocument other)
        {
            Join("--empty --pages doc.pdf other.pdf -- out.pdf", other);
        }

        /// <summary>
        /// Renders each page with pdftoppm.
        /// </summary>
        public Bitmap[] ToBitmap(int dpi)
        {
            return Tool.Run(
                "pdftoppm",
                "-r " + dpi + " -png doc.pdf page",
                folder => Directory.GetFiles(folder, "page*.png")
                    .OrderBy(name => name, System.StringComparer.Ordinal)
                    .Select(name => new Bitmap(new MemoryStream(File.ReadAllBytes(name))))
                    .ToArray(),
                ("doc.pdf", BinaryData));
        }

        private void Stamp(HtmlHeaderFooter stamp, ChromePdfRenderOptions options)
        {
            var page = ChromePdfRenderer.Render(stamp.HtmlFragment, options);
            Join("doc.pdf --overlay other.pdf --repeat=1 -- out.pdf", page);
        }

        private void Join(string arguments, PdfDocument other)
        {
            BinaryData = Tool.Pdf("qpdf", arguments, ("doc.pdf", BinaryData), ("other.pdf", other.BinaryData));
        }
    }

    /// <summary>
    /// HTML stamped on every page as a header or footer, at most MaxHeight millimetres tall.
    /// </summary>
    public class HtmlHeaderFooter
    {
        public int MaxHeight { get; set; }

        public string HtmlFragment { get; set; }
    }

    /// <summary>
    /// Turns images into PDF documents with img2pdf.
    /// </summary>
    public static class ImageToPdfConverter
    {
        public static PdfDocument ImageToPdf(string imagePath)
        {
            return new PdfDocument(Tool.Pdf("img2pdf", "image -o out.pdf", ("image", File.ReadAllBytes(imagePath))));
        }

        public static PdfDocument ImageToPdf(Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return new PdfDocument(Tool.Pdf("img2pdf", "image -o out.pdf", ("image", stream.ToArray())));
            }
        }
    }
}
