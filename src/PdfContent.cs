namespace Norrovia.Imaging
{
    /// <summary>
    /// HTML content of a PDF document; heights are in millimetres.
    /// </summary>
    public class PdfContent
    {
        public string ContentHtml { get; set; }

        public string HeaderHtml { get; set; }

        public string FooterHtml { get; set; }

        public string FirstPageHtml { get; set; }

        public string LastPageHtml { get; set; }

        public int HeaderHeight { get; set; }

        public int FooterHeight { get; set; }
    }
}
