namespace Norrovia.Imaging
{
    using System.Collections.Generic;

    /// <summary>
    /// A web request to render a PDF document from.
    /// </summary>
    public class PdfRequest
    {
        public string Url { get; set; }

        public IDictionary<string, string> Cookies { get; } = new Dictionary<string, string>();

        public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Form values; when there are any, the request is a POST.
        /// </summary>
        public IDictionary<string, string> PostValues { get; } = new Dictionary<string, string>();
    }
}
