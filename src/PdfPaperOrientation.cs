namespace Norrovia.Imaging
{
    /// <summary>
    /// Paper orientations for PDF rendering.
    /// </summary>
    public enum PdfPaperOrientation
    {
        Portrait,
        Landscape
    }
}
