/*
 * Function names kept as fixed strings behind static read-only properties, so every caller reads
 * the same spelling from one place.
 */
namespace QUANOTO.Domain.Enums
{
    public static class AuthorizedFunction
    {
        public static string GetSpa => "GetSPA";
        public static string GetStockSchedule => "GetStockSchedule";
        public static string GetWebSpas => "GetWebSPAs";
        public static string AuthorizeSpa => "AuthorizeSPA";
        public static string AuthorizeSpaForWeb => "AuthorizeSPAForWeb";
        public static string SyncSpa => "SyncSPA";
        public static string SyncSpas => "SyncSPAs";
    }
}
