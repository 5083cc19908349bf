/*
 * Builds default paths for the settings file and databases from a directory, locates the classic
 * executable through a stored setting, and compacts an order database in place.
 * GetClassicEcatDirectory and GetEcat4Version both go through GetClassicEcatLocation, so either
 * can report an error and prompt the user for the file when the stored path is missing. The path
 * helpers only join strings and never check that files exist.
 */
using QUANOTO.Connection;
using QUANOTO.Setting;
using QUANOTO.Ecat.Orders.Data.Properties;
using System;
using System.Globalization;
using QUANOTO.Utility.Objects.Methods;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// This Class Contain All the Logic related to the form startup like startup validations, loading default data and environment check like ensure that all the requried setting are available and valid to give user a smoother and flexible experience.
    /// </summary>
    public class InitializationServices
    {
        /// <summary>
        /// Adds a backslash only when dataPath lacks one, so C:\Data and C:\Data\ give the same
        /// result; a null dataPath throws.
        /// </summary>
        public static string GetIniFileName(string dataPath)
        {
            var settingFileName = "aaonecat.ini";

            if (dataPath.EndsWith("\\"))
            {
                return dataPath + settingFileName;
            }

            return dataPath + "\\" + settingFileName;
        }

        /// <summary>
        /// Unlike GetIniFileName, these helpers always insert a backslash before the file name.
        /// </summary>
        public static string GetWorkgroupDefaultPath(string applicationDirectory)
        {
            return applicationDirectory + "\\aaonecat32.mdw";
        }

        public static string GetEcatDataLocationDefaultPath(string applicationDirectory)
        {
            return applicationDirectory + "\\aaonecat32.mdb";
        }

        public static string GetNewfansDataLocationDefaultPath(string applicationDirectory)
        {
            return applicationDirectory + "\\newfans.mdb";
        }

        public static string GetOrderDataLocationDefaultPath(string applicationDirectory)
        {
            return applicationDirectory + "\\aaondata.mdb";
        }

        public static string GetOrderDataLocationDefaultPath()
        {
            return "C:\\Program Files (x86)\\AAONECat32\\aaonecat32.exe";
        }

        public static string GetClassicEcatLocation()
        {
            var err = nameof(SettingHelper.ClassicEcatLocation);
            var ecatPath = SettingHelper.GetEcat4Exe();
            // The chosen file is stored in the setting and is returned by this call.
            if (!System.IO.File.Exists(ecatPath) || string.IsNullOrEmpty(ecatPath))
            {
                ErrorHandling.ReportError($"{err} is not set correctly.  Please locate and select the file.",
                        "Classic Ecat Integration Error");
                ecatPath = SettingHelper.ClassicEcatLocation = UserInteraction.SetFileLocation(".exe", "aaonecat32.exe").FileName;
            }
            return ecatPath;
        }

        /// <summary>
        /// Reads the Options setting as an integer and increments and saves it only when it parses
        /// and exceeds 10. For example, "11" becomes "12", while "10" or non-numeric text is left
        /// alone. The invariant culture keeps the stored digits plain.
        /// </summary>
        public static void CheckOrderDatabaseMaintenance(string iniFileNameAndPath)
        {
            var optionsStr = SettingHelper.Options;
            if (int.TryParse(optionsStr, out var openings))
            {
                if(int.Parse(optionsStr) > 10)
                {
                    SettingHelper.Options = (int.Parse(optionsStr) + 1).ToString(CultureInfo.InvariantCulture);
                    Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// CompactRepair writes a new file with a random name and the original extension in the
        /// same directory. That copy then overwrites the original and is deleted, so the original
        /// is replaced only after the compaction call has returned.
        /// </summary>
        public static void CompactDatabase(string orderDatabaseNameAndPath)
        {
            // Compact and repair the target database.
            var dbEngine = new Microsoft.Office.Interop.Access.Application();
            string destinationPath = System.IO.Path.Combine(
                            System.IO.Path.GetDirectoryName(orderDatabaseNameAndPath),
                            System.IO.Path.GetRandomFileName() + System.IO.Path.GetExtension(orderDatabaseNameAndPath));
            dbEngine.CompactRepair(orderDatabaseNameAndPath, destinationPath, false);
            dbEngine.Visible = false;

            // move file to the original location
            System.IO.FileInfo fileToCopy = new System.IO.FileInfo(destinationPath);
            fileToCopy.CopyTo(orderDatabaseNameAndPath, true);
            fileToCopy.Delete();
        }        

        public static string GetClassicEcatDirectory()
        {
            var ecatLocation = GetClassicEcatLocation();
            return System.IO.Path.GetDirectoryName(ecatLocation);
        }

        /// <summary>
        /// Reads the version resource of the located executable; this can prompt the user through
        /// GetClassicEcatLocation.
        /// </summary>
        public static string GetEcat4Version()
        {
            var version = System.Diagnostics.FileVersionInfo.GetVersionInfo(GetClassicEcatLocation()).FileVersion;
            return version;
        }
    }
}
