/*
 * Declares the two ways to render a PDF, from HTML content or from a web request, each returning
 * the document's bytes.
 */
namespace Norrovia.Imaging.Providers
{
    /// <summary>
    /// Renders PDF documents.
    /// </summary>
    public abstract class PdfRendererProvider
    {
        public abstract byte[] RenderFromContent(PdfContent content, PdfRendererSettings settings);

        public abstract byte[] RenderFromRequest(PdfRequest request, PdfRendererSettings settings);
    }
}
