// Stand-in for IronPDF's HTML renderer, which no registry here serves: it fetches pages with
// System.Net and hands the printing on to Debian's chromium.
namespace IronPdf
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Renders HTML or a web page to PDF.
    /// </summary>
    public class ChromePdfRenderer
    {
        public ChromePdfRenderOptions RenderingOptions { get; set; } = new ChromePdfRenderOptions();

        public HttpLoginCredentials LoginCredentials { get; set; } = new HttpLoginCredentials();

        public PdfDocument RenderHtmlAsPdf(string html)
        {
            return Render(html, RenderingOptions);
        }

        /// <summary>
        /// Fetches the page with the credentials' cookies and headers, as a POST of the form values
        /// where there are any, and renders it.
        /// </summary>
        public PdfDocument RenderUrlAsPdf(string url)
        {
            using (var client = new WebClient() { Encoding = Encoding.UTF8 })
            {
                if (LoginCredentials.CustomCookies.Count > 0)
                {
                    client.Headers[HttpRequestHeader.Cookie] = string.Join("; ", LoginCredentials.CustomCookies.Select(cookie => cookie.Key + "=" + cookie.Value));
                }

                foreach (var header in LoginCredentials.CustomHttpHeaders)
                {
                    client.Headers[header.Key] = header.Value;
                }

                var form = new NameValueCollection();
                foreach (var value in LoginCredentials.CustomPostVariables)
                {
                    form[value.Key] = value.Value;
                }

                var html = form.Count > 0 ? client.Encoding.GetString(client.UploadValues(url, form)) : client.DownloadString(url);
                return RenderHtmlAsPdf("<base href=\"" + url + "\">" + html);
            }
        }

        /// <summary>
        /// Prints the HTML with chromium, the options carried by a page style before it.
        /// </summary>
        internal static PdfDocument Render(string html, ChromePdfRenderOptions options)
        {
            var size = options.GetPageSize();
            var style = string.Format(
                CultureInfo.InvariantCulture,
                "<meta charset=\"utf-8\"><style>@page {{ size: {0}mm {1}mm; margin: {2}mm {3}mm {4}mm {5}mm }} html {{ zoom: {6}% }}</style>",
                size[0], size[1], options.MarginTop, options.MarginRight, options.MarginBottom, options.MarginLeft, options.Zoom);
            // Chromium waits for the page to load; a budget of zero would make it wait forever.
            var delay = options.RenderDelay > 0 ? " --virtual-time-budget=" + options.RenderDelay : string.Empty;
            var data = Tool.Pdf(
                "chromium",
                "--headless --no-sandbox --disable-gpu --no-first-run --disable-background-networking --disable-component-update --disable-sync --user-data-dir={0} --no-pdf-header-footer" + delay + " --print-to-pdf={0}/out.pdf file://{0}/page.html",
                ("page.html", Encoding.UTF8.GetBytes(style + html)));

            return new PdfDocument(data) { Options = options };
        }
    }

    /// <summary>
    /// Cookies, headers and form values sent with a page request.
    /// </summary>
    public class HttpLoginCredentials
    {
        public Dictionary<string, string> CustomCookies { get; set; } = new Dictionary<string, string>();

        public Dictionary<string, string> CustomHttpHeaders { get; set; } = new Dictionary<string, string>();

        public Dictionary<string, string> CustomPostVariables { get; set; } = new Dictionary<string, string>();
    }
}
