/*
 * Renders small documents and one fetched page, then reads them back with poppler-utils. The tests
 * check page order, paper size, the static licence key and what a URL request sends. The request
 * test runs a one-shot HttpListener on a loopback port. That listener echoes the Cookie and X-Test
 * headers and the request body into the page it serves.
 */
namespace Norrovia.Imaging.Tests
{
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    using Norrovia.Imaging.Providers.IronPdfProviders;
    using Xunit;

    public class IronPdfRendererProviderTests
    {
        private readonly IronPdfRendererProvider provider = new IronPdfRendererProvider();

        [Fact]
        public void RenderFromContent_StampsContentPagesBetweenFirstAndLastPage()
        {
            var content = new PdfContent()
            {
                ContentHtml = "<p>Content one</p><p style=\"break-before: page\">Content two</p>",
                HeaderHtml = "Header text",
                HeaderHeight = 15,
                FooterHtml = "Footer text",
                FooterHeight = 15,
                FirstPageHtml = "First page text",
                LastPageHtml = "Last page text"
            };
            var pdf = provider.RenderFromContent(content, new PdfRendererSettings() { MarginTop = 10, MarginBottom = 10 });

            // Two content pages plus the first and last page give 4. The spacing matches pdfinfo's
            // padded "Pages:" line.
            Assert.Contains("Pages:           4", Poppler.Info(pdf));
            Assert.Equal("First page text", Poppler.Text(pdf, 1));
            // The header and footer text appear only on the content pages, never on the first or
            // last page.
            Assert.Equal("Header text Content one Footer text", Poppler.Text(pdf, 2));
            Assert.Equal("Header text Content two Footer text", Poppler.Text(pdf, 3));
            Assert.Equal("Last page text", Poppler.Text(pdf, 4));
        }

        /// <summary>
        /// Custom sizes replace the named size only when both are positive. In the third row, 100 ×
        /// 150 replaces A4. In the fourth row, a width of 0 leaves A5 at 148 × 210. Landscape swaps
        /// Letter to 279.4 × 215.9.
        /// </summary>
        [Theory]
        [InlineData(PdfPaperSize.A2, PdfPaperOrientation.Portrait, 0, 0, 420, 594)]
        [InlineData(PdfPaperSize.Letter, PdfPaperOrientation.Landscape, 0, 0, 279.4, 215.9)]
        [InlineData(PdfPaperSize.A4, PdfPaperOrientation.Portrait, 100, 150, 100, 150)]
        [InlineData(PdfPaperSize.A5, PdfPaperOrientation.Portrait, 0, 150, 148, 210)]
        public void RenderFromContent_GivesThePaperSizeOfTheSettings(PdfPaperSize paperSize, PdfPaperOrientation orientation, double customWidth, double customHeight, double width, double height)
        {
            var settings = new PdfRendererSettings()
            {
                PaperSize = paperSize,
                PaperOrientation = orientation,
                PaperSizeCustomWidth = customWidth,
                PaperSizeCustomHeight = customHeight
            };
            var info = Poppler.Info(provider.RenderFromContent(new PdfContent() { ContentHtml = "Page" }, settings));

            var size = Regex.Match(info, @"Page size: +([\d.]+) x ([\d.]+) pts");
            // pdfinfo reports points, and mm = pts × 25.4 / 72: for example, A2's 1190.55 pts
            // gives 420 mm. Precision 0 compares whole millimetres.
            Assert.Equal(width, double.Parse(size.Groups[1].Value, CultureInfo.InvariantCulture) * 25.4 / 72, 0);
            Assert.Equal(height, double.Parse(size.Groups[2].Value, CultureInfo.InvariantCulture) * 25.4 / 72, 0);
        }

        [Fact]
        public void RenderFromContent_LeavesTheCallersLicenceKey()
        {
            // LicenseKey is static and shared by the whole process. The provider must not leave
            // its own value behind.
            IronPdf.License.LicenseKey = "CALLER-KEY";

            provider.RenderFromContent(new PdfContent() { ContentHtml = "Page" }, new PdfRendererSettings());

            Assert.Equal("CALLER-KEY", IronPdf.License.LicenseKey);
        }

        [Fact]
        public async Task RenderFromRequest_SendsCookiesHeadersAndFormValues()
        {
            // Binding port 0 lets the OS pick a free port. The listener is then stopped so
            // HttpListener can take that port. The trailing slash is required by HttpListener
            // prefixes.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // The server answers exactly one request. GetContext blocks until the renderer
                // fetches the page.
                var served = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    // The form body arrives URL-encoded, so it reads as name=value.
                    var form = new StreamReader(context.Request.InputStream).ReadToEnd();
                    var page = Encoding.UTF8.GetBytes("<p>Cookie " + context.Request.Headers["Cookie"] + "</p><p>Header " + context.Request.Headers["X-Test"] + "</p><p>Form " + form + "</p>");
                    context.Response.OutputStream.Write(page, 0, page.Length);
                    context.Response.Close();
                });

                var request = new PdfRequest() { Url = url };
                request.Cookies["session"] = "abc";
                request.Headers["X-Test"] = "yes";
                request.PostValues["name"] = "value";
                var text = Poppler.Text(provider.RenderFromRequest(request, new PdfRendererSettings()), 1);
                // Awaiting the task rethrows any exception raised inside the server.
                await served;

                // Poppler.Text folds the page's line breaks into single spaces.
                Assert.Equal("Cookie session=abc Header yes Form name=value", text);
            }
        }
    }
}
