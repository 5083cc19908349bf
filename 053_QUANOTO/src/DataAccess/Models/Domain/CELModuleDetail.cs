/*
 * Holds one module detail record as a flat set of nullable strings, longs and doubles. It is
 * linked to its job, order and order detail through an id and GUID strings, not through object
 * references. Every value is an auto-property, so none of them raises PropertyChanged when
 * assigned, unlike the Set-based Id inherited from DomainObject. Nothing is validated or computed,
 * so each value is kept exactly as assigned. The OrderDetail reference is left out of the database
 * mapping and must be attached by other code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace QUANOTO.DataAccess.Models.Domain
{
    /// <summary>
    /// Derives from DomainObject, so it gets a long Id key whose hash code is that Id truncated to
    /// int.
    /// </summary>
    public class CELModuleDetail : DomainObject
    {
        #region Constructor
        /// <summary>
        /// Assigns nothing, so every property starts out null, including the OrderDetail reference
        /// that is not marked nullable.
        /// </summary>
        public CELModuleDetail()
        {

        }
        #endregion

        #region Properties
        /// <summary>
        /// The GUIDs are kept as strings, so matching against an order or order detail is a text
        /// comparison, and any text is accepted.
        /// </summary>
        public string? UnitModuleDetailGUID { get; set; }
        public long? JobID { get; set; }
        public string? OrderGUID { get; set; }
        public long? ItemNo { get; set; }
        public string? OrderDetailGUID { get; set; }
        public string? ModuleID { get; set; }
        public string? ModuleTierP { get; set; }
        public string? Det3 { get; set; }
        public string? Det4 { get; set; }
        public string? Det5 { get; set; }
        public string? Det6 { get; set; }
        public string? Det7 { get; set; }
        public string? Det8 { get; set; }
        public string? ModuleDetail { get; set; }
        /// <summary>
        /// Startx is a whole-number long, while Starty further down is a double.
        /// </summary>
        public long? Startx { get; set; }
        public long? Length { get; set; }
        public long? Height { get; set; }
        public long? Width { get; set; }
        public string? Clearance { get; set; }
        public double? Listprice { get; set; }
        /// <summary>
        /// Many fields come in pairs suffixed 0 and 1, such as BTU0 and BTU1 or GPM0 and GPM1, and
        /// nothing keeps the two halves of a pair in step.
        /// </summary>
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
        public double? Starty { get; set; }
        public double? EntWb1 { get; set; }
        public double? LvgWb1 { get; set; }
        public double? LvgWbPH1 { get; set; }
        /// <summary>
        /// QS1 is a string although QS0 is a double, and the same holds for several later values,
        /// so arithmetic on them needs parsing first.
        /// </summary>
        public string? QS1 { get; set; }
        public string? Duct { get; set; }
        public string? Circuit0 { get; set; }
        public string? Circuit1 { get; set; }
        public string? Weight { get; set; }
        public string? EntCFM { get; set; }
        public string? LvgCFM { get; set; }
        public string? Glycol1 { get; set; }
        public string? LvgDbPc0 { get; set; }
        public string? LvgWbPc0 { get; set; }
        public string? ConnSz { get; set; }
        public double? EntHGRHDB { get; set; }
        public double? EntHGRHWB { get; set; }
        /// <summary>
        /// Stored as a nullable int, not a bool, so null, 0 and any other value are all accepted.
        /// </summary>
        public int? IsConnectedToCU { get; set; }
        /// <summary>
        /// The CU-prefixed values repeat the EntDB, EntWB, LvgDB and LvgWB names with their own 0
        /// and 1 sets, and they are stored independently of the unprefixed ones.
        /// </summary>
        public double? CUBTU0 { get; set; }
        public double? CUEntDB0 { get; set; }
        public double? CUEntWB0 { get; set; }
        public double? CULvgDB0 { get; set; }
        public double? CULvgWB0 { get; set; }
        public double? CUBTU1 { get; set; }
        public double? CUEntDB1 { get; set; }
        public double? CUEntWB1 { get; set; }
        public double? CULvgDB1 { get; set; }
        public double? CULvgWB1 { get; set; }
        /// <summary>
        /// Dates are nullable longs rather than DateTime values, and the class never sets them
        /// itself.
        /// </summary>
        public long? LastUploadedDate { get; set; }
        public long? LastModifiedDate { get; set; }
        /// <summary>
        /// IsDeleted is a nullable long here, whereas M3ModuleDetail uses int? and CreditInfo uses
        /// int, so code that copies the flag between them must convert it.
        /// </summary>
        public long? IsDeleted { get; set; }
        #endregion
        #region Mapping Properties
        /// <summary>
        /// NotMapped keeps this reference out of the database mapping, so it is never loaded or
        /// saved with the row and must be attached by the caller.
        /// </summary>
        [NotMapped]
        public OrderDetail OrderDetail { get; set; }
        #endregion
    }
}
