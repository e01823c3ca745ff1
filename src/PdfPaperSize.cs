namespace Norrovia.Imaging
{
    /// <summary>
    /// Named paper sizes for PDF rendering.
    /// </summary>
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
