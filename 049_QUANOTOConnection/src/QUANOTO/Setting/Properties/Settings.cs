using System.Configuration;

namespace QUANOTO.Setting.Properties
{
    /// <summary>
    /// User settings of the order layer, kept in the user's configuration file by Save().
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Folder of the classic eCat install: the Access databases and the workgroup file.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Ecat4Location
        {
            get { return (string)this["Ecat4Location"]; }
            set { this["Ecat4Location"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(@"C:\Program Files (x86)\AAONECat32\ecat5.mdb")]
        public string ChillerDataLocation
        {
            get { return (string)this["ChillerDataLocation"]; }
            set { this["ChillerDataLocation"] = value; }
        }

        /// <summary>
        /// The eCat SQLite catalogue that SqliteService reads when given no connection string.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Ecat32DBPath
        {
            get { return (string)this["Ecat32DBPath"]; }
            set { this["Ecat32DBPath"] = value; }
        }
    }
}
