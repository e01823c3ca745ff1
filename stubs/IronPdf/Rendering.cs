// Stand-in for IronPDF's rendering enumerations, which no registry here serves.
namespace IronPdf.Rendering
{
    public enum PdfCssMediaType
    {
        Print
    }

    public enum PdfPaperOrientation
    {
        Portrait,
        Landscape
    }

    public enum PdfPaperSize
    {
        A2,
        A3,
        A4,
        A5,
        B4,
        B5,
        Letter,
        Legal,
        Tabloid,
        Ledger,
        Statement,
        Executive,
        Folio,
        Quarto,
        Standard10x14
    }
}
