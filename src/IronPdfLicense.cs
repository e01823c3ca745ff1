namespace Norrovia.Imaging.Providers.IronPdfProviders
{
    /// <summary>
    /// Picks the licence key for IronPDF, keeping a key that is already valid and otherwise using
    /// the bundled default.
    /// </summary>
    internal static class IronPdfLicense
    {
        #region Fields

        private static readonly string DefaultIronPdfLicenseKey = "IRONPDF-LICENSE-KEY-PLACEHOLDER";

        #endregion

        /// <summary>
        /// Installs the default Norrovia licence for the IronPDF product.
        /// </summary>
        public static bool InstallLicense()
        {
            // First check if the external license key is installed.
            bool success = IronPdf.License.IsValidLicense(IronPdf.License.LicenseKey);

            // External license key is not installed.
            // Check if the default Norrovia license key is valid.
            // If yes then install it.
            if (!success)
            {
                // The default key is assigned only if it validates, so an invalid default never
                // replaces the current key.
                if (IronPdf.License.IsValidLicense(DefaultIronPdfLicenseKey))
                {
                    IronPdf.License.LicenseKey = DefaultIronPdfLicenseKey;

                    success = true;
                }
            }

            // False means neither the installed key nor the default key is valid; callers ignore
            // the result and go on.
            return success;
        }
    }
}
