// Part of the stand-in for IronPDF, which no registry here serves: runs the Debian programs
// (chromium, qpdf, poppler-utils, img2pdf) that the stand-in hands its work on to.
namespace IronPdf
{
    using System;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Runs a program on files in a new temporary folder.
    /// </summary>
    internal static class Tool
    {
        /// <summary>
        /// Writes the inputs to a new temporary folder, runs the program there ({0} in the arguments
        /// is the folder), reads the result from the folder and deletes it. A program that exits
        /// with an error throws with what it printed.
        /// </summary>
        public static T Run<T>(string fileName, string arguments, Func<string, T> read, params (string Name, byte[] Data)[] inputs)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                foreach (var input in inputs)
                {
                    File.WriteAllBytes(Path.Combine(folder, input.Name), input.Data);
                }

                var info = new ProcessStartInfo(fileName, string.Format(arguments, folder))
                {
                    WorkingDirectory = folder,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                using (var process = Process.Start(info))
                {
                    var error = process.StandardError.ReadToEndAsync();
                    var output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        throw new InvalidOperationException(fileName + " failed: " + output + error.Result);
                    }
                }

                return read(folder);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Runs the program as <see cref="Run"/> does and reads the PDF it writes to out.pdf.
        /// </summary>
        public static byte[] Pdf(string fileName, string arguments, params (string Name, byte[] Data)[] inputs)
        {
            return Run(fileName, arguments, folder => File.ReadAllBytes(Path.Combine(folder, "out.pdf")), inputs);
        }
    }
}
