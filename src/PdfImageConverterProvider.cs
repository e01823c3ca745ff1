namespace Norrovia.Imaging.Providers
{
    using System.Collections.Generic;

    /// <summary>
    /// Converts PDF pages to images and images to PDF documents.
    /// </summary>
    public abstract class PdfImageConverterProvider
    {
        public abstract IEnumerable<byte[]> ConvertToImages(string filePath);

        public abstract IEnumerable<byte[]> ConvertToImages(byte[] data);

        public abstract byte[] ConvertToImage(string filePath);

        public abstract byte[] ConvertToImage(byte[] data);

        public abstract byte[] ConvertToPdf(string filePath);

        public abstract byte[] ConvertToPdf(byte[] data);
    }
}
