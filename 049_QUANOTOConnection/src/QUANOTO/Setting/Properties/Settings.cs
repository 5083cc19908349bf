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

        /// <summary>
        /// Version of this eCat, sent with every order-service request.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string EcatVersion
        {
            get { return (string)this["EcatVersion"]; }
            set { this["EcatVersion"] = value; }
        }

        /// <summary>
        /// The user last signed in to the order service.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("00000000-0000-0000-0000-000000000000")]
        public System.Guid Owner
        {
            get { return (System.Guid)this["Owner"]; }
            set { this["Owner"] = value; }
        }

        /// <summary>
        /// How many queued order uploads one batch sends.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int NumberOfUploadRequestsToProcess
        {
            get { return (int)this["NumberOfUploadRequestsToProcess"]; }
            set { this["NumberOfUploadRequestsToProcess"] = value; }
        }

        /// <summary>
        /// How many shared orders one download asks for.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int MaxOrdersToDownload
        {
            get { return (int)this["MaxOrdersToDownload"]; }
            set { this["MaxOrdersToDownload"] = value; }
        }

        /// <summary>
        /// Whether uploads wait for the order-recovery pass.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool RunOrderRecovery
        {
            get { return (bool)this["RunOrderRecovery"]; }
            set { this["RunOrderRecovery"] = value; }
        }

        /// <summary>
        /// Base address of the order and authentication services (ends with /).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string BaseServiceUrl
        {
            get { return (string)this["BaseServiceUrl"]; }
            set { this["BaseServiceUrl"] = value; }
        }

        /// <summary>
        /// Address of the order service's real-time hub.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string OrderServiceHubUrl
        {
            get { return (string)this["OrderServiceHubUrl"]; }
            set { this["OrderServiceHubUrl"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SerialNumber
        {
            get { return (string)this["SerialNumber"]; }
            set { this["SerialNumber"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Ivp
        {
            get { return (string)this["Ivp"]; }
            set { this["Ivp"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RemotePermission
        {
            get { return (string)this["RemotePermission"]; }
            set { this["RemotePermission"] = value; }
        }

        /// <summary>
        /// Semicolon-separated ids of the columns ScheduleGen exports.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ScheduleGen
        {
            get { return (string)this["ScheduleGen"]; }
            set { this["ScheduleGen"] = value; }
        }

        /// <summary>
        /// Count of openings, for the order database maintenance.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Options
        {
            get { return (string)this["Options"]; }
            set { this["Options"] = value; }
        }

        /// <summary>
        /// The classic eCat program file.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ClassicEcatLocation
        {
            get { return (string)this["ClassicEcatLocation"]; }
            set { this["ClassicEcatLocation"] = value; }
        }

        /// <summary>
        /// Whether the pricing version of the catalogue rows is read.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ShowPricing
        {
            get { return (bool)this["ShowPricing"]; }
            set { this["ShowPricing"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AHRIChillerVersion
        {
            get { return (string)this["AHRIChillerVersion"]; }
            set { this["AHRIChillerVersion"] = value; }
        }
    }
}
