/*
 * Builds the paths of the database files, workgroup file and executable inside one Ecat 4 folder
 * kept in Settings.Default, and saves a default folder when none is stored. The workgroup lookup
 * retries once after resetting that folder, and SetEcat4Location chooses between two standard
 * install folders when the given one is missing.
 */
using System.IO;
using QUANOTO.Setting.Properties;

namespace QUANOTO.Connection
{
    public static class ConnectionHelper
    {
        public static string GetEcat4DataLocation()
        {
            return Path.Combine(GetEcat4Location(), "aaonecat32.mdb");
        }

        public static string GetNewfansDataLocation()
        {
            return Path.Combine(GetEcat4Location(), "newfans.mdb");
        }

        public static string GetChillerDataLocation()
        {
            return Path.Combine(GetEcat4Location(), "ecat5.mdb");
        }
        
        public static string GetExportDataLocation()
        {
            return Path.Combine(GetEcat4Location(), "aaonexp.aon");
        }

        public static void SetChillerDataLocation(string chillerDatabaseLocation = @"C:\Program Files (x86)\AAONECat32\ecat5.mdb")
        {
            Settings.Default.ChillerDataLocation = chillerDatabaseLocation;
            Settings.Default.Save();
        }

        public static string GetWorkgroupLocation()
        {
            // Loops at most twice: if the workgroup file is missing, the saved folder is reset to
            // the default and the path rebuilt once, and the second path is returned whether it
            // exists or not.
            bool triedAutoFix = false;
            string workgroupLocation;
            while (true)
            {
                workgroupLocation = Path.Combine(GetEcat4Location(), "aaonecat32.mdw");

                if (File.Exists(workgroupLocation) || triedAutoFix)
                    break;

                SetEcat4Location(@"C:\Program Files (x86)\AAONECat32");

                triedAutoFix = true;
            }

            return workgroupLocation;
        }

        public static string GetEcat4Exe()
        {
            // Reads the setting directly, so an empty folder yields just the file name.
            return Path.Combine(Settings.Default.Ecat4Location, "aaonecat32.exe");
        }

        public static string GetEcat4Location()
        {
            if (string.IsNullOrEmpty(Settings.Default.Ecat4Location))
            {
                SetEcat4Location(@"C:\Program Files (x86)\AAONECat32");
            }

            return Settings.Default.Ecat4Location;
        }

        public static void SetEcat4Location(string folderLocation = @"C:\Program Files (x86)\AAONECat32")
        {
            if (!Directory.Exists(folderLocation))
            {
                // A missing default folder switches to the other Program Files folder, and any
                // other missing folder becomes the default; the result is saved without checking
                // that it exists.
                folderLocation = folderLocation == @"C:\Program Files (x86)\AAONECat32" ? 
                    @"C:\Program Files\AAONECat32" 
                    : @"C:\Program Files (x86)\AAONECat32";
            }

            Settings.Default.Ecat4Location = folderLocation;
            Settings.Default.Save();
        }
    }
}
