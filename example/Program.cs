/*
 * Drives the renderer and the image converter end to end. The first argument picks the source: a
 * URL is rendered from a request, and anything else is read as a local HTML file and rendered with
 * a header, a footer and a title page. The PDF bytes are written out and then split into one image
 * per page. The first page's image is read back from disk and turned into a PDF again. Each file
 * written goes through Write, so every output path is printed in the order it is written.
 */
namespace Norrovia.Imaging.Example
{
    using System;
    using System.IO;
    using System.Linq;

    using Norrovia.Imaging.Providers.IronPdfProviders;

    /// <summary>
    /// Renders an HTML file or a URL to OUTDIR/document.pdf, its pages to OUTDIR/page-N.bmp and the
    /// first page back to OUTDIR/image.pdf. Arguments after OUTDIR, each cookie:NAME=VALUE,
    /// header:NAME=VALUE or post:NAME=VALUE, go with a URL's request.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var input = args[0];
            // CreateDirectory also accepts a folder that already exists. FullName makes every
            // printed path absolute.
            var outDir = Directory.CreateDirectory(args[1]).FullName;
            var renderer = new IronPdfRendererProvider();
            var converter = new IronPdfImageConverterProvider();
            var settings = new PdfRendererSettings() { MarginTop = 10, MarginBottom = 10, MarginLeft = 10, MarginRight = 10 };

            byte[] pdf;
            if (input.StartsWith("http://") || input.StartsWith("https://"))
            {
                var request = new PdfRequest() { Url = input };
                foreach (var arg in args.Skip(2))
                {
                    // For "header:X-Test=yes", kind is "header" and pair is ["X-Test", "yes"]. An
                    // argument with no ':' gives IndexOf -1, and Substring throws.
                    var kind = arg.Substring(0, arg.IndexOf(':'));
                    // Splitting into at most two parts keeps any later '=' in the value:
                    // "cookie:a=b=c" gives the name "a" and the value "b=c". An argument with no
                    // '=' leaves pair with one element, so pair[1] throws.
                    var pair = arg.Substring(kind.Length + 1).Split(new[] { '=' }, 2);
                    // Any kind other than "cookie" or "header" falls through to PostValues, so
                    // "post" itself is never checked.
                    var values = kind == "cookie" ? request.Cookies : kind == "header" ? request.Headers : request.PostValues;
                    // The indexer overwrites, so a repeated name keeps the last value given.
                    values[pair[0]] = pair[1];
                }

                pdf = renderer.RenderFromRequest(request, settings);
            }
            else
            {
                var content = new PdfContent()
                {
                    ContentHtml = File.ReadAllText(input),
                    HeaderHtml = "<p>" + Path.GetFileName(input) + "</p>",
                    HeaderHeight = 15,
                    FooterHtml = "<p>Rendered " + DateTime.Now.ToString("yyyy-MM-dd") + "</p>",
                    FooterHeight = 15,
                    FirstPageHtml = "<h1>" + Path.GetFileName(input) + "</h1>"
                };
                pdf = renderer.RenderFromContent(content, settings);
            }

            Write(Path.Combine(outDir, "document.pdf"), pdf);

            var number = 0;
            foreach (var image in converter.ConvertToImages(pdf))
            {
                // The pre-increment numbers the files from page-1.bmp.
                Write(Path.Combine(outDir, "page-" + ++number + ".bmp"), image);
            }

            // This reads page-1.bmp back from disk, so it relies on the loop having written at
            // least one page.
            Write(Path.Combine(outDir, "image.pdf"), converter.ConvertToPdf(Path.Combine(outDir, "page-1.bmp")));
        }

        private static void Write(string path, byte[] data)
        {
            File.WriteAllBytes(path, data);
            Console.WriteLine(path);
        }
    }
}
