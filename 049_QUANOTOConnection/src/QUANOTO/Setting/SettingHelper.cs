/*
 * Gives callers one static place for file locations and stored settings. Locations are not cached:
 * each read asks ConnectionHelper again, and the job database and backup paths are built on the
 * folder it returns at that moment. Every other property passes straight through to
 * Settings.Default, so a value set here is seen at once by any code that reads Settings.Default,
 * and nothing here writes the settings to disk.
 */
using System.IO;
using QUANOTO.Connection;
using QUANOTO.Setting.Properties;

namespace QUANOTO.Setting
{
    /// <summary>
    /// Locations of the classic eCat files, read through the connection helpers.
    /// </summary>
    public static class SettingHelper
    {
        /// <summary>
        /// The orders (job) database in the eCat 4 folder.
        /// </summary>
        public static string JobDataBaseLocation
        {
            // Path.Combine adds a separator only when the folder lacks one, so a folder Data and a
            // folder Data\ both give Data\aaondata.mdb on Windows.
            get { return Path.Combine(ConnectionHelper.GetEcat4Location(), "aaondata.mdb"); }
        }

        public static string GetJobDataBase()
        {
            // Returns exactly what JobDataBaseLocation returns, so both follow any change in the
            // folder that ConnectionHelper reports.
            return JobDataBaseLocation;
        }

        public static string GetEcat4Location()
        {
            // This method and the next two pass straight through to ConnectionHelper with no
            // change, so they return whatever it returns at the time of the call.
            return ConnectionHelper.GetEcat4Location();
        }

        public static string GetWorkgroupLocation()
        {
            return ConnectionHelper.GetWorkgroupLocation();
        }

        public static string GetEcat4Exe()
        {
            return ConnectionHelper.GetEcat4Exe();
        }

        public static string EcatVersion
        {
            // Reads and writes here act on the shared Settings.Default instance, so a set made
            // through this class and a set made directly on Settings.Default overwrite each other.
            get { return Settings.Default.EcatVersion; }
            set { Settings.Default.EcatVersion = value; }
        }

        public static System.Guid Owner
        {
            get { return Settings.Default.Owner; }
            set { Settings.Default.Owner = value; }
        }

        public static int NumberOfUploadRequestsToProcess
        {
            get { return Settings.Default.NumberOfUploadRequestsToProcess; }
            set { Settings.Default.NumberOfUploadRequestsToProcess = value; }
        }

        public static int MaxOrdersToDownload
        {
            get { return Settings.Default.MaxOrdersToDownload; }
            set { Settings.Default.MaxOrdersToDownload = value; }
        }

        public static bool RunOrderRecovery
        {
            get { return Settings.Default.RunOrderRecovery; }
            set { Settings.Default.RunOrderRecovery = value; }
        }

        public static string BaseServiceUrl
        {
            get { return Settings.Default.BaseServiceUrl; }
            set { Settings.Default.BaseServiceUrl = value; }
        }

        public static string OrderServiceHubUrl
        {
            get { return Settings.Default.OrderServiceHubUrl; }
            set { Settings.Default.OrderServiceHubUrl = value; }
        }

        public static string SerialNumber
        {
            get { return Settings.Default.SerialNumber; }
            set { Settings.Default.SerialNumber = value; }
        }

        public static string Ivp
        {
            get { return Settings.Default.Ivp; }
            set { Settings.Default.Ivp = value; }
        }

        public static string RemotePermission
        {
            get { return Settings.Default.RemotePermission; }
            set { Settings.Default.RemotePermission = value; }
        }

        public static string ScheduleGen
        {
            get { return Settings.Default.ScheduleGen; }
            set { Settings.Default.ScheduleGen = value; }
        }

        public static string Options
        {
            get { return Settings.Default.Options; }
            set { Settings.Default.Options = value; }
        }

        public static string ClassicEcatLocation
        {
            get { return Settings.Default.ClassicEcatLocation; }
            set { Settings.Default.ClassicEcatLocation = value; }
        }

        public static bool ShowPricing
        {
            get { return Settings.Default.ShowPricing; }
            set { Settings.Default.ShowPricing = value; }
        }

        public static string AHRIChillerVersion
        {
            get { return Settings.Default.AHRIChillerVersion; }
            set { Settings.Default.AHRIChillerVersion = value; }
        }

        /// <summary>
        /// The copy of the orders database taken before its tables are changed, beside the database.
        /// </summary>
        public static string GetJobDatabaseBackupFileLocation
        {
            // Path.ChangeExtension replaces only the final extension, so the backup sits in the
            // same folder under the same base name: aaondata.mdb becomes aaondata.bak.
            get { return Path.ChangeExtension(JobDataBaseLocation, ".bak"); }
        }
    }
}
