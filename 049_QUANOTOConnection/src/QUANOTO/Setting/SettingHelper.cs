using System.IO;
using QUANOTO.Connection;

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
            get { return Path.Combine(ConnectionHelper.GetEcat4Location(), "aaondata.mdb"); }
        }

        public static string GetJobDataBase()
        {
            return JobDataBaseLocation;
        }

        public static string GetEcat4Location()
        {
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
    }
}
