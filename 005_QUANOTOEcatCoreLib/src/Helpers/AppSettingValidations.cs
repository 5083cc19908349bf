/*
 * Checks that the installation's three database files are present. Each check prefers the URI of
 * the matching DataService context. The catalog and orders checks fall back to the AppSettings
 * path when their context is null, but a null cache context fails the whole check at once. The
 * method returns true only when all three checks pass.
 */
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.ViewModels;
using System.IO;

namespace QUANOTO.Ecat.CoreLib.Helpers {
    public static class AppSettingValidations {
        public static bool IsValidInstallation() {
            var appSettings = AppSettings.GetInstance();

            var ecatContextExists = false;
            if (DataService.EcatDataContext is not null) {
                ecatContextExists = !string.IsNullOrEmpty(DataService.EcatDataContext.URI);
                if (ecatContextExists) {
                    var fileInfo = new FileInfo(DataService.EcatDataContext.URI);
                    // A file that exists but holds zero bytes counts as missing.
                    ecatContextExists = fileInfo.Exists && fileInfo.Length > 0;
                }
            }
            else {
                // Without a context, the configured path must equal this exact relative string
                // (ordinal, case-sensitive) and the file must exist; a null settings object or
                // path gives false.
                ecatContextExists = appSettings?.Ecat32DBPath?.Equals("QUANOTO/aaonecat.db") == true && File.Exists(appSettings.Ecat32DBPath);
            }

            var ordersContextExists = false;
            if (DataService.OrdersDataContext is not null) {
                ordersContextExists = !string.IsNullOrEmpty(DataService.OrdersDataContext.URI);
                if (ordersContextExists) {
                    var fileInfo = new FileInfo(DataService.OrdersDataContext.URI);
                    ordersContextExists = fileInfo.Exists && fileInfo.Length > 0;
                }
            }
            else {
                ordersContextExists = appSettings?.OrderDataDBPath?.Equals("QUANOTO/aaonorders.db") == true && File.Exists(appSettings.OrderDataDBPath);
            }

            var cacheContextExists = false;
            if (DataService.CacheDataContext is not null) {
                cacheContextExists = !string.IsNullOrEmpty(DataService.CacheDataContext.URI);
                if (cacheContextExists) {
                    var fileInfo = new FileInfo(DataService.CacheDataContext.URI);
                    cacheContextExists = fileInfo.Exists && fileInfo.Length > 0;
                }
            }
            else {
                // Unlike the other two checks, a missing cache context has no settings fallback
                // and returns false before the final combination.
                return false;
            }

            return ecatContextExists && ordersContextExists && cacheContextExists;
        }
    }
}
