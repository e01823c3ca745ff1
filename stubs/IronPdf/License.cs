// Stand-in for IronPDF's licence check, which no registry here serves: it hands nothing on and
// refuses every key, always.
namespace IronPdf
{
    /// <summary>
    /// The licence key and its check.
    /// </summary>
    public static class License
    {
        public static string LicenseKey { get; set; }

        /// <summary>
        /// Refuses every key.
        /// </summary>
        public static bool IsValidLicense(string licenseKey)
        {
            return false;
        }
    }
}
