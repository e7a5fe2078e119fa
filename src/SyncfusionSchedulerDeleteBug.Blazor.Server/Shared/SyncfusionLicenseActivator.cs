/*
 * Registers a Syncfusion license key at startup if one is set. Activate wraps the key in a
 * LicenseInfo and calls RegisterLicense only when HasKey is true.
 */
namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Shared {
    /// <summary>
    /// Syncfuion license activation
    /// </summary>
    public static class SyncfusionLicenseActivator {
        #region Private Values

        private class LicenseInfo {
            public string Key { get; set; }
            /// <summary>
            /// A null key and an empty key both count as no key.
            /// </summary>
            public bool HasKey => !string.IsNullOrEmpty(Key);
        }
        #endregion Private Values

        /// <summary>
        /// Activate license.
        /// </summary>
        public static void Activate() {

            string key = "";
            var license = new LicenseInfo() { Key = key };

            if (license.HasKey) {
                Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense(license.Key);
            }
        }
    }
}
