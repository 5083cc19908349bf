/*
 * Holds one module detail record for an order detail as flat nullable numbers and strings, linked
 * by a job id and GUID strings. It follows the layout of CELModuleDetail but adds ModulePosition,
 * ModuleName, IconImage and Split, and it lacks others, such as the CU-prefixed values and Startx
 * and Starty. ConnSz is stored as a double and IsDeleted as an int?. All members are
 * auto-properties, so none raises PropertyChanged, and the OrderDetail reference is not mapped to
 * the database.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    /// <summary>
    /// The Id key and the name-based indexer come from DomainObject and EntityBase.
    /// </summary>
    public class M3ModuleDetail : DomainObject
    {
        #region Constructor
        /// <summary>
        /// Assigns nothing, so every property starts null.
        /// </summary>
        public M3ModuleDetail()
        {

        }
        #endregion

        #region Properties 

        /// <summary>
        /// The string members carry no nullable annotation, unlike the string? members of
        /// CELModuleDetail, but they still start null.
        /// </summary>
        public string UnitModuleDetailGUID { get; set; }
        public long? JobID { get; set; }
        public string OrderGUID { get; set; }
        public long? ItemNo { get; set; }
        public string OrderDetailGUID { get; set; }
        public string ModuleID { get; set; }
        /// <summary>
        /// A double, so fractional positions are stored as given; nothing here orders modules by
        /// it.
        /// </summary>
        public double? ModulePosition { get; set; }
        public string ModuleDetail { get; set; }
        public string ModuleName { get; set; }
        /// <summary>
        /// IconImage and Split are nullable longs, not image data or booleans.
        /// </summary>
        public long? IconImage { get; set; }
        public long? Split { get; set; }
        public long? Length { get; set; }
        public long? Height { get; set; }
        public long? Width { get; set; }
        public string Clearance { get; set; }
        public double? Listprice { get; set; }
        public double? BTU0 { get; set; }
        public double? BTURH0 { get; set; }
        public double? QS0 { get; set; }
        public double? Glycol { get; set; }
        public double? GPM0 { get; set; }
        public double? EntFldT0 { get; set; }
        public double? LvgFldT0 { get; set; }
        public double? FldPD0 { get; set; }
        public double? EntDB0 { get; set; }
        public double? EntWB0 { get; set; }
        public double? LvgDB0 { get; set; }
        public double? LvgWB0 { get; set; }
        public double? SQFT0 { get; set; }
        public double? BTU1 { get; set; }
        public double? BTUPH1 { get; set; }
        public double? EntFldT1 { get; set; }
        public double? LvgFldT1 { get; set; }
        public double? FldPD1 { get; set; }
        public double? GPM1 { get; set; }
        public double? EntDB1 { get; set; }
        public double? LvgDBPH1 { get; set; }
        public double? LvgDB1 { get; set; }
        public double? SQFT1 { get; set; }
        public double? FLA { get; set; }
        public double? BHP { get; set; }
        public double? RPM { get; set; }
        public double? DirtDp { get; set; }
        public double? EntWb1 { get; set; }
        public double? LvgWb1 { get; set; }
        public double? LvgWbPH1 { get; set; }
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
        /// <summary>
        /// A nullable double here, while CELModuleDetail keeps ConnSz as a string, so copying
        /// between the two needs a parse or format step.
        /// </summary>
        public double? ConnSz { get; set; }
        public long? LastUploadedDate { get; set; }
        public long? LastModifiedDate { get; set; }
        /// <summary>
        /// A nullable int, so null, 0 and any other value are accepted alike.
        /// </summary>
        public int? IsDeleted { get; set; }
        #endregion

        #region Mapping Properties

        /// <summary>
        /// NotMapped keeps the order detail out of the database mapping, so it stays null until
        /// code attaches it.
        /// </summary>
        [NotMapped]
        public OrderDetail OrderDetail { get; set; }

        #endregion
    }
}
