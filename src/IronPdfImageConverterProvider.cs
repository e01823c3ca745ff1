namespace Norrovia.Imaging.Providers.IronPdfProviders
{
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.Drawing;
    using System.IO;

    using IronPdf;

    /// <summary>
    /// Provides access to the IronPdf API for PDF to image conversion.
    /// </summary>
    public class IronPdfImageConverterProvider : PdfImageConverterProvider
    {
        /// <summary>
        /// Converts the PDF to a list of images.
        /// </summary>
        /// <param name="filePath">Path to the source PDF.</param>
        /// <returns></returns>
        public override IEnumerable<byte[]> ConvertToImages(string filePath)
        {
            // Every public entry point installs the licence first so that the conversion runs with
            // whichever key is valid.
            IronPdfLicense.InstallLicense();

            var document = new IronPdf.PdfDocument(filePath);
            var images = ConvertToImages(document);

            return images;
        }

        /// <summary>
        /// Converts the specified source data to a list of images.
        /// </summary>
        /// <param name="data">Source data.</param>
        /// <returns></returns>
        public override IEnumerable<byte[]> ConvertToImages(byte[] data)
        {
            IronPdfLicense.InstallLicense();

            var document = new IronPdf.PdfDocument(data);
            var images = ConvertToImages(document);

            return images;
        }

        /// <summary>
        /// Converts the PDF document to a list of images.
        /// </summary>
        /// <param name="document">PDF document.</param>
        /// <returns></returns>
        private IEnumerable<byte[]> ConvertToImages(IronPdf.PdfDocument document)
        {
            // A null document yields an empty sequence rather than throwing.
            if (document != null)
            {
                // 72 DPI. The lowest acceptable quality that can be produced by IronPDF.
                var bitmaps = document.ToBitmap(72);
                try
                {
                    foreach (var bitmap in bitmaps)
                    {
                        using (bitmap)
                        {
                            using (var stream = new MemoryStream())
                            {
                                // Each page is encoded as BMP, uncompressed, so every returned array
                                // holds the full pixel data of one page.
                                bitmap.Save(stream, ImageFormat.Bmp);
                                var data = stream.ToArray();

                                // Each page is encoded only when the caller asks for the next item,
                                // and each bitmap is disposed once its bytes are taken.
                                yield return data;
                            }
                        }
                    }
                }
                finally
                {
                    // ToBitmap renders every page at once, so a caller that stops enumerating early
                    // leaves the later pages' bitmaps to be disposed here.
                    foreach (var bitmap in bitmaps)
                    {
                        bitmap.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Converts the specified PDF to image.
        /// </summary>
        /// <param name="filePath">Path to the source PDF.</param>
        /// <returns></returns>
        public override byte[] ConvertToImage(string filePath)
        {
            IronPdfLicense.InstallLicense();

            var document = IronPdf.PdfDocument.FromFile(filePath);
            var image = ConvertToImage(document);

            return image;
        }

        /// <summary>
        /// Converts the specified source data to image.
        /// </summary>
        /// <param name="data">Source data.</param>
        /// <returns></returns>
        public override byte[] ConvertToImage(byte[] data)
        {
            IronPdfLicense.InstallLicense();

            var document = new IronPdf.PdfDocument(data);
            var image = ConvertToImage(document);

            return image;
        }

        /// <summary>
        /// Converts the PDF document to an image.
        /// </summary>
        /// <param name="document">PDF document.</param>
        /// <returns></returns>
        private byte[] ConvertToImage(IronPdf.PdfDocument document)
        {
            // Stays null when the document is null or has no pages.
            byte[] image = null;

            if (document != null)
            {
                var images = ConvertToImages(document);
                foreach (var item in images)
                {
                    image = item;

                    // Stopping after the first item leaves the iterator, which disposes the other
                    // pages' bitmaps.
                    break;
                }
            }

            return image;
        }

        /// <summary>
        /// Converts the specified image to a PDF document.
        /// </summary>
        /// <param name="filePath">Path to the source image.</param>
        /// <returns></returns>
        public override byte[] ConvertToPdf(string filePath)
        {
            IronPdfLicense.InstallLicense();

            var document = IronPdf.ImageToPdfConverter.ImageToPdf(filePath);
            var data = document.BinaryData;

            return data;
        }

        /// <summary>
        /// Converts the specified image to a PDF document.
        /// </summary>
        /// <param name="data">Source data.</param>
        /// <returns></returns>
        public override byte[] ConvertToPdf(byte[] data)
        {
            IronPdfLicense.InstallLicense();

            byte[] pdf = null;

            MemoryStream stream = null;

            try
            {
                stream = new MemoryStream(data);
                using (var image = Image.FromStream(stream))
                {
                    // The stream is handed over to the image, which reads from it for its whole
                    // life. Clearing the reference keeps the finally block from disposing it under
                    // the image; the stream is disposed there only if Image.FromStream throws.
                    stream = null;

                    var document = IronPdf.ImageToPdfConverter.ImageToPdf(image);
                    pdf = document.BinaryData;
                }
            }
            finally
            {
                stream?.Dispose();
            }

            return pdf;
        }
    }
}
