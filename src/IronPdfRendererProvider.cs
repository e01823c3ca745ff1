/*
 * Renders PDFs with IronPDF's Chrome renderer, either from HTML fragments or from a URL, and
 * returns the document's bytes. Both public methods first install the licence, then build render
 * options from the shared settings through GetPdfPrintOptions, which picks the page size with
 * GetPdfPaperSize. The HTML path renders the body with margins enlarged for the header and footer,
 * stamps them on, then renders optional first and last pages with the plain margins and joins them
 * on. The URL path passes along any cookies, headers and post values from the request.
 */
namespace Norrovia.Imaging.Providers.IronPdfProviders
{
    using System.Collections.Generic;

    using IronPdf;
    using IronPdf.Rendering;

    /// <summary>
    /// Provides access to the IronPdf API for rendering PDF documents.
    /// </summary>
    public class IronPdfRendererProvider : PdfRendererProvider
    {
        /// <summary>
        /// Renders the PDF document from the provided settings and source content.
        /// </summary>
        /// <param name="content">Source content to render PDF from.</param>
        /// <param name="settings">Render settings.</param>
        /// <returns></returns>
        public override byte[] RenderFromContent(PdfContent content, PdfRendererSettings settings)
        {
            // The licence is installed before any renderer is created, so every render in this
            // method runs after the key check.
            IronPdfLicense.InstallLicense();

            // A fresh options object is built on each call, so the margin changes below never
            // reach the settings object or a later render.
            var options = GetPdfPrintOptions(settings);

            // Reserve header and footer free space.
            options.MarginTop += content.HeaderHeight;
            // For example, a top margin of 10 with a header height of 15 gives the body pages a
            // top margin of 25, leaving the header 15 units clear above the body.
            options.MarginBottom += content.FooterHeight;

            var renderer = new IronPdf.ChromePdfRenderer()
            {
                RenderingOptions = options
            };
            var document = renderer.RenderHtmlAsPdf(content.ContentHtml);
            
            // Header.
            if (!string.IsNullOrEmpty(content.HeaderHtml))
            {
                // MaxHeight reuses the height that was added to the margin, so the header fits the
                // space reserved for it.
                var header = new HtmlHeaderFooter()
                {
                    MaxHeight = content.HeaderHeight,
                    HtmlFragment = content.HeaderHtml
                };
                // Headers and footers are stamped before the first and last pages are joined on,
                // so those extra pages get no header or footer.
                document.AddHtmlHeaders(header);
            }

            // Footer.
            if (!string.IsNullOrEmpty(content.FooterHtml))
            {
                var footer = new HtmlHeaderFooter()
                {
                    MaxHeight = content.FooterHeight,
                    HtmlFragment = content.FooterHtml
                };
                document.AddHtmlFooters(footer);
            }

            // New options restore the unenlarged margins, so the first and last pages use the
            // whole page without space kept for a header or footer.
            renderer.RenderingOptions = GetPdfPrintOptions(settings);

            // First page with different HTML content.
            if (!string.IsNullOrEmpty(content.FirstPageHtml))
            {
                var firstPage = renderer.RenderHtmlAsPdf(content.FirstPageHtml);
                // Prepending puts the first-page document ahead of the body pages; if it spans
                // several pages, all of them go in front.
                document.PrependPdf(firstPage);
            }

            // Last page with different HTML content.
            if (!string.IsNullOrEmpty(content.LastPageHtml))
            {
                var lastPage = renderer.RenderHtmlAsPdf(content.LastPageHtml);
                // The last-page document goes after the body pages, and after the first page if
                // one was added.
                document.AppendPdf(lastPage);
            }

            var result = document.BinaryData;

            return result;
        }

        /// <summary>
        /// Renders the PDF document from the provided settings and source request.
        /// </summary>
        /// <param name="request">Source request to render PDF from.</param>
        /// <param name="settings">Render settings.</param>
        /// <returns></returns>
        public override byte[] RenderFromRequest(PdfRequest request, PdfRendererSettings settings)
        {
            IronPdfLicense.InstallLicense();

            var options = GetPdfPrintOptions(settings);

            var renderer = new IronPdf.ChromePdfRenderer()
            {
                RenderingOptions = options
            };

            // Each empty collection is skipped, so the renderer's login credentials stay unset
            // when the request has nothing to send.
            if (request.Cookies.Count > 0)
            {
                // A new dictionary copies the request's entries, so later changes to the request
                // do not reach the renderer.
                renderer.LoginCredentials.CustomCookies = new Dictionary<string, string>(request.Cookies);
            }

            if (request.Headers.Count > 0)
            {
                renderer.LoginCredentials.CustomHttpHeaders = new Dictionary<string, string>(request.Headers);
            }

            if (request.PostValues.Count > 0)
            {
                renderer.LoginCredentials.CustomPostVariables = new Dictionary<string, string>(request.PostValues);
            }

            // The URL is rendered with the options and any credentials set above; no header,
            // footer or extra pages are added on this path.
            var document = renderer.RenderUrlAsPdf(request.Url);
            var result = document.BinaryData;

            return result;
        }

        /// <summary>
        /// Returns IronPDF print options based on the current common settings.
        /// </summary>
        /// <param name="settings">Norrovia settings.</param>
        /// <returns></returns>
        private static IronPdf.ChromePdfRenderOptions GetPdfPrintOptions(PdfRendererSettings settings)
        {
            // Print media CSS and JavaScript are always on; only orientation, margins, fit, zoom,
            // delay and paper size come from the settings.
            var options = new IronPdf.ChromePdfRenderOptions()
            {
                CssMediaType = IronPdf.Rendering.PdfCssMediaType.Print,
                PaperOrientation = settings.PaperOrientation == Norrovia.Imaging.PdfPaperOrientation.Landscape ? IronPdf.Rendering.PdfPaperOrientation.Landscape : IronPdf.Rendering.PdfPaperOrientation.Portrait,
                MarginBottom = settings.MarginBottom,
                MarginLeft = settings.MarginLeft,
                MarginRight = settings.MarginRight,
                MarginTop = settings.MarginTop,
                FitToPaper = settings.FitToPaperWidth,
                Zoom = settings.Zoom,
                EnableJavaScript = true,
                RenderDelay = settings.RenderDelay
            };

            // A custom size needs both sides above zero; a width of 210 with a height of 0 falls
            // back to the named paper size.
            if (settings.PaperSizeCustomWidth > 0 && settings.PaperSizeCustomHeight > 0)
            {
                // The custom width and height go to a method that takes millimetres.
                options.SetCustomPaperSizeinMilimeters(settings.PaperSizeCustomWidth, settings.PaperSizeCustomHeight);
            }
            else
            {
                options.PaperSize = GetPdfPaperSize(settings.PaperSize);
            }

            return options;
        }

        /// <summary>
        /// Retrieves IronPdf paper size value for the appropriate Norrovia paper size.
        /// </summary>
        /// <param name="paperSize"></param>
        /// <returns></returns>
        private static IronPdf.Rendering.PdfPaperSize GetPdfPaperSize(Norrovia.Imaging.PdfPaperSize paperSize)
        {
            // Fifteen Norrovia sizes map by name onto IronPDF sizes of the same name.
            switch (paperSize)
            {
                case Norrovia.Imaging.PdfPaperSize.A2:
                    return IronPdf.Rendering.PdfPaperSize.A2;
                case Norrovia.Imaging.PdfPaperSize.A3:
                    return IronPdf.Rendering.PdfPaperSize.A3;
                case Norrovia.Imaging.PdfPaperSize.A4:
                    return IronPdf.Rendering.PdfPaperSize.A4;
                case Norrovia.Imaging.PdfPaperSize.A5:
                    return IronPdf.Rendering.PdfPaperSize.A5;
                case Norrovia.Imaging.PdfPaperSize.B4:
                    return IronPdf.Rendering.PdfPaperSize.B4;
                case Norrovia.Imaging.PdfPaperSize.B5:
                    return IronPdf.Rendering.PdfPaperSize.B5;
                case Norrovia.Imaging.PdfPaperSize.Letter:
                    return IronPdf.Rendering.PdfPaperSize.Letter;
                case Norrovia.Imaging.PdfPaperSize.Legal:
                    return IronPdf.Rendering.PdfPaperSize.Legal;
                case Norrovia.Imaging.PdfPaperSize.Tabloid:
                    return IronPdf.Rendering.PdfPaperSize.Tabloid;
                case Norrovia.Imaging.PdfPaperSize.Ledger:
                    return IronPdf.Rendering.PdfPaperSize.Ledger;
                case Norrovia.Imaging.PdfPaperSize.Statement:
                    return IronPdf.Rendering.PdfPaperSize.Statement;
                case Norrovia.Imaging.PdfPaperSize.Executive:
                    return IronPdf.Rendering.PdfPaperSize.Executive;
                case Norrovia.Imaging.PdfPaperSize.Folio:
                    return IronPdf.Rendering.PdfPaperSize.Folio;
                case Norrovia.Imaging.PdfPaperSize.Quarto:
                    return IronPdf.Rendering.PdfPaperSize.Quarto;
                case Norrovia.Imaging.PdfPaperSize.Standard10x14:
                    return IronPdf.Rendering.PdfPaperSize.Standard10x14;
                // Any other value, including one outside the listed sizes, renders as A4.
                default:
                    return IronPdf.Rendering.PdfPaperSize.A4;
            }
        }
    }
}
