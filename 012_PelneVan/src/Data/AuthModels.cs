/*
 * Plain data carriers passed between Auth and the licensing API. InstallDbModel is the JSON body
 * sent when adding or updating an installation, and MachineInfoData holds the locally read machine
 * identity. StorageModel mirrors the fields of the encrypted local record, and
 * UserLicenseInstallModel gathers everything one validation run downloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace PelneVan.Data
{
    public class InstallDbModel
    {
        public int InstallId { get; set; }
        public int Licenseid { get; set; }//must get from License class
        public string SerialKeyUsed { get; set; }
        public string SoftwareVersion { get; set; }
        public string PcUids { get; set; }
        public string PcName { get; set; }
        public string PcUserName { get; set; }
        public string PcUserDomain { get; set; }
        public string PcOs { get; set; }
        /// <summary>
        /// Auth fills this with SoftwareName for updates and with a fixed text for new
        /// installations.
        /// </summary>
        public string username { get; set; }
    }

    public class LicenseDbModel {
        public int LicenseId { get; set; }//must get from License class
        public int AccountId { get; set; }
        public int SoftwareId { get; set; }
        public int? AllowedInstallations { get; set; }
        public string IVP { get; set; }
        public int? Status { get; set; }
        public DateTime? LastValidationDate { get; set; }
    }

    public class MachineInfoData {
        public string PCUid { get; set; }
        public string PcName { get; set; }
        public string PcUser { get; set; }
        public string PcUserDomain { get; set; }
        public string PcOs { get; set; }
    }

    public class StorageModel {
        public string Ivp { get; set; }
        public string SerialKey { get; set; }
        public string SoftwareVersion { get; set; }
        public string UserName { get; set; }
        public string UserPass { get; set; }
        public DateTime LastValidation { get; set; }
        /// <summary>
        /// Counts connection failures since the last successful license download; Validate compares
        /// it with MaxOfflineLoads, where 0 refuses offline use.
        /// </summary>
        public int OffLineLoads { get; set; }
        public int MaxOfflineLoads { get; set; }
        /// <summary>
        /// Auth assigns its own MachineInfoData object here rather than a copy.
        /// </summary>
        public MachineInfoData MachineInfo { get; set; }
        public string AccountType { get; set; }
        public string Status { get; set; }
    }

    public class UserLicenseInstallModel {
        public int Userid { get; set; }
        public string AccountType { get; set; }
        public StorageModel StorageInfo { get; set; }
        public LicenseEntities.License License { get; set; }
        /// <summary>
        /// Set by Validate to the matching installation's Id; it stays 0 when nothing matched.
        /// </summary>
        public int InstallId { get; set; }
        public List<LicenseEntities.Installation> LicenseInstallations { get; set; }
    }
}
