/*
 * Checks the image converter on a PDF rendered for the purpose and on a generated PNG. A
 * three-page document must split into three BMP images, identical whether the PDF is read from a
 * path or from bytes. A solid red image must come back as a PDF whose rendered page keeps the
 * image's shape and colour.
 */
namespace Norrovia.Imaging.Tests
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Text;

    using Norrovia.Imaging.Providers.IronPdfProviders;
    using Xunit;

    public class IronPdfImageConverterProviderTests
    {
        private readonly IronPdfImageConverterProvider converter = new IronPdfImageConverterProvider();

        [Fact]
        public void ConvertToImages_GivesOneBmpPerPageFromPathAndBytes()
        {
            // Each break-before: page starts a new page, so the three paragraphs give three pages.
            var content = new PdfContent() { ContentHtml = "<p>1</p><p style=\"break-before: page\">2</p><p style=\"break-before: page\">3</p>" };
            var pdf = new IronPdfRendererProvider().RenderFromContent(content, new PdfRendererSettings());
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, pdf);

            var fromPath = converter.ConvertToImages(path).ToList();
            var fromBytes = converter.ConvertToImages(pdf).ToList();

            Assert.Equal(3, fromPath.Count);
            // Reading from the path and reading from the bytes must give byte-for-byte equal
            // images.
            Assert.Equal(fromPath, fromBytes);
            foreach (var image in fromPath)
            {
                // "BM" is the BMP file signature.
                Assert.Equal("BM", Encoding.ASCII.GetString(image, 0, 2));
                using (var bitmap = new Bitmap(new MemoryStream(image)))
                {
                    // This is A4, the default paper size, at 72 pixels per inch: 210 mm / 25.4 ×
                    // 72 ≈ 595 and 297 mm / 25.4 × 72 ≈ 842.
                    Assert.Equal(new Size(595, 842), bitmap.Size);
                }
            }

            // ConvertToImage must give exactly the first page of ConvertToImages.
            Assert.Equal(fromPath[0], converter.ConvertToImage(path));
            Assert.Equal(fromPath[0], converter.ConvertToImage(pdf));
            File.Delete(path);
        }

        [Fact]
        public void ConvertToPdf_GivesAPageOfTheImageFromPathAndBytes()
        {
            var path = Path.GetTempFileName();
            using (var image = new Bitmap(80, 40, PixelFormat.Format24bppRgb))
            {
                using (var graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.Red);
                }

                image.Save(path, ImageFormat.Png);
            }

            foreach (var pdf in new[] { converter.ConvertToPdf(path), converter.ConvertToPdf(File.ReadAllBytes(path)) })
            {
                using (var page = new Bitmap(new MemoryStream(converter.ConvertToImage(pdf))))
                {
                    // The 80 × 40 image has a ratio of 2, which is compared to one decimal place.
                    Assert.Equal(2.0, (double)page.Width / page.Height, 1);
                    // The centre pixel is sampled, away from the page's edges.
                    Assert.Equal(Color.Red.ToArgb(), page.GetPixel(page.Width / 2, page.Height / 2).ToArgb());
                }
            }

            File.Delete(path);
        }
    }
}
