/*
 * Flat data holder for one module-detail row of an order, made only of auto-properties and holding
 * no logic. Most measurement members are nullable decimals, grouped in sets that share a stem and
 * differ by a 0 or 1 suffix, and a CU-prefixed set repeats some of those stems. Identifiers, flags
 * and audit fields are non-nullable value types. Those keep their type defaults when never
 * assigned.
 */
using System;

namespace QUANOTO.Service.PlatformClient {
    public class UnitModuleDetailDto {
        /// <summary>
        /// CrudType and DownloadQueueID match the members of the same names on SpecialInfoDto.
        /// </summary>
        public string CrudType { get; set; }

        public int DownloadQueueID { get; set; }
        public int UnitModuleDetailID { get; set; }
        public Guid UnitModuleDetailGUID { get; set; }
        public string ModuleType { get; set; }
        public int JobID { get; set; }
        public Guid OrderDetailGUID { get; set; }
        public int ItemNo { get; set; }
        public string ModuleID { get; set; }
        public string ModulePosition { get; set; }
        public string ModuleTierP { get; set; }
        public string ModuleName { get; set; }
        /// <summary>
        /// IconImage is a nullable int, unlike the non-nullable JobID and ItemNo above it, so null
        /// is possible here.
        /// </summary>
        public int? IconImage { get; set; }
        public bool Split { get; set; }
        public string Det3 { get; set; }
        public string Det4 { get; set; }
        public string Det5 { get; set; }
        public string Det6 { get; set; }
        public string Det7 { get; set; }
        public string Det8 { get; set; }
        public string ModuleDetail { get; set; }
        /// <summary>
        /// Startx through Width and Listprice are nullable decimals. Null means no value was set,
        /// which is distinct from zero.
        /// </summary>
        public decimal? Startx { get; set; }
        public decimal? Starty { get; set; }
        public decimal? Length { get; set; }
        public decimal? Height { get; set; }
        public decimal? Width { get; set; }
        public string Clearance { get; set; }
        public decimal? Listprice { get; set; }
        /// <summary>
        /// The suffix-0 set runs from BTU0 to SQFT0, and the suffix-1 set from BTU1 to SQFT1. The
        /// two sets are not symmetric: BTURH0 pairs with BTUPH1, and the 1 set adds LvgDBPH1.
        /// </summary>
        public decimal? BTU0 { get; set; }
        public decimal? BTURH0 { get; set; }
        public decimal? QS0 { get; set; }
        public decimal? Glycol { get; set; }
        public decimal? GPM0 { get; set; }
        public decimal? EntFldT0 { get; set; }
        public decimal? LvgFldT0 { get; set; }
        public decimal? FldPD0 { get; set; }
        public decimal? EntDB0 { get; set; }
        public decimal? EntWB0 { get; set; }
        public decimal? LvgDB0 { get; set; }
        public decimal? LvgWB0 { get; set; }
        public decimal? SQFT0 { get; set; }
        public decimal? BTU1 { get; set; }
        public decimal? BTUPH1 { get; set; }
        public decimal? EntFldT1 { get; set; }
        public decimal? LvgFldT1 { get; set; }
        public decimal? FldPD1 { get; set; }
        public decimal? GPM1 { get; set; }
        public decimal? EntDB1 { get; set; }
        public decimal? LvgDBPH1 { get; set; }
        public decimal? LvgDB1 { get; set; }
        public decimal? SQFT1 { get; set; }
        public decimal? FLA { get; set; }
        public decimal? BHP { get; set; }
        /// <summary>
        /// RPM is the only nullable int among the nullable decimals in this block.
        /// </summary>
        public int? RPM { get; set; }
        public decimal? DirtDp { get; set; }
        /// <summary>
        /// EntWb1, LvgWb1 and LvgWbPH1 use a different letter case from EntWB0 and LvgWB0. Code
        /// that matches by name has to use them exactly as written.
        /// </summary>
        public decimal? EntWb1 { get; set; }
        public decimal? LvgWb1 { get; set; }
        public decimal? LvgWbPH1 { get; set; }
        /// <summary>
        /// QS1 is a string while QS0 is a nullable decimal, and the same holds for Glycol1 against
        /// Glycol. Moving values between the two sets therefore needs a conversion.
        /// </summary>
        public string QS1 { get; set; }
        public string Duct { get; set; }
        public string Circuit0 { get; set; }
        public string Circuit1 { get; set; }
        public string Weight { get; set; }
        public string EntCFM { get; set; }
        public string LvgCFM { get; set; }
        public string Glycol1 { get; set; }
        public string LvgDbPc0 { get; set; }
        public string LvgWbPc0 { get; set; }
        public string ConnSz { get; set; }
        public decimal? EntHGRHDB { get; set; }
        public decimal? EntHGRHWB { get; set; }
        /// <summary>
        /// IsConnectedToCU is a plain bool, so it defaults to false. The CU-prefixed decimals after
        /// it repeat the BTU, EntDB, EntWB, LvgDB and LvgWB stems for both suffixes.
        /// </summary>
        public bool IsConnectedToCU { get; set; }
        public decimal? CUBTU0 { get; set; }
        public decimal? CUEntDB0 { get; set; }
        public decimal? CUEntWB0 { get; set; }
        public decimal? CULvgDB0 { get; set; }
        public decimal? CULvgWB0 { get; set; }
        public decimal? CUBTU1 { get; set; }
        public decimal? CUEntDB1 { get; set; }
        public decimal? CUEntWB1 { get; set; }
        public decimal? CULvgDB1 { get; set; }
        public decimal? CULvgWB1 { get; set; }

        /// <summary>
        /// These audit and ownership members match the ones at the end of SpecialInfoDto.
        /// </summary>
        public DateTime LastModifiedDate { get; set; }
        public Guid LastModifiedBy { get; set; }
        public Guid OrderGUID { get; set; }
        public bool IsDeleted { get; set; }
    }
}
