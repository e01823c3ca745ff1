namespace Norrovia.Imaging.Tests
{
    using System.Diagnostics;
    using System.IO;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Reads PDFs back with poppler-utils.
    /// </summary>
    internal static class Poppler
    {
        /// <summary>
        /// The text of one page, its white space folded.
        /// </summary>
        public static string Text(byte[] pdf, int page)
        {
            return Regex.Replace(Run("pdftotext", "-f " + page + " -l " + page + " {0} -", pdf), @"\s+", " ").Trim();
        }

        /// <summary>
        /// What pdfinfo prints: the page count and the first page's size in points among it.
        /// </summary>
        public static string Info(byte[] pdf)
        {
            return Run("pdfinfo", "{0}", pdf);
        }

        private static string Run(string fileName, string arguments, byte[] pdf)
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, pdf);
                var info = new ProcessStartInfo(fileName, string.Format(arguments, path)) { UseShellExecute = false, RedirectStandardOutput = true };
                using (var process = Process.Start(info))
                {
                    return process.StandardOutput.ReadToEnd();
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
