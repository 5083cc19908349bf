/*
 * Flat data holder for one special-info record tied to an order and order detail, with no logic of
 * its own. Nullable members such as JobID, UnitID, AddDeduct, CreatedOn and ExpiresOn can hold
 * null. Code reading them has to allow for that.
 */
using System;

namespace QUANOTO.Service.PlatformClient {
    public class SpecialInfoDto {
        public int SpecialInfoID { get; set; }
        public Guid SpecialInfoGUID { get; set; }
        public int? JobID { get; set; }
        public int? UnitID { get; set; }
        public string Desc { get; set; }
        public decimal? AddDeduct { get; set; }
        public string SBA { get; set; }
        public string ModuleID { get; set; }
        public string ModuleTP { get; set; }
        public string Saved { get; set; }
        public string TitleType { get; set; }
        public string Model { get; set; }
        public string Status { get; set; }
        public string Site { get; set; }
        public string Disclaimer { get; set; }
        public string UnitType { get; set; }
        public string ControlString { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? ExpiresOn { get; set; }
        public string CreatedBy { get; set; }
        public string WebEcatCode { get; set; }
        public string Features { get; set; }
        public string Keywords { get; set; }
        public string KeywordCodes { get; set; }
        public string Notes { get; set; }
        public string SoiText { get; set; }
        public string SpaType { get; set; }
        /// <summary>
        /// From here down the members are value types, so any never assigned keeps its default:
        /// DateTime.MinValue, Guid.Empty, false or 0.
        /// </summary>
        public DateTime LastModifiedDate { get; set; }
        public Guid LastModifiedBy { get; set; }
        public Guid OrderGUID { get; set; }
        public Guid OrderDetailGUID { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// CrudType and DownloadQueueID also appear on UnitModuleDetailDto, so both record types
        /// carry the same pair.
        /// </summary>
        public string CrudType { get; set; }
        public int DownloadQueueID { get; set; }
    }
}
