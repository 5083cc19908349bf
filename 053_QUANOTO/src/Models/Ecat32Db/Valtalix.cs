/*
 * Valtalix entries with the air handler and condensing unit code matrices tied to them. Each
 * matrix row points back to its Valtalix through a nullable ValtalixID foreign key, and the
 * Valtalix holds its rows in two lists. Each matrix class has a parameterless constructor and one
 * with optional arguments for building rows in code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Models.Ecat32Db 
{
    public class Valtalix
    {
        [Key]
        public long ValtalixID { get; set; }
        /// <summary>
        /// Description maps to a VARCHAR(255) column instead of the provider's default string type.
        /// </summary>
        [Column(TypeName = "VARCHAR(255)")]
        public String Description { get; set; }
        public long? DisplayOrder { get; set; }
        /// <summary>
        /// Both lists start empty, so a new Valtalix never has null matrices.
        /// </summary>
        public List<ValtalixAHUMatrix> AHUMatrix {get; set;} = new List<ValtalixAHUMatrix>();
        public List<ValtalixCUMatrix> CUMatrix { get; set; } = new List<ValtalixCUMatrix>();

    }
    /// <summary>
    /// Air handler codes for a Valtalix in one generation, with a reheat flag.
    /// </summary>
    public class ValtalixAHUMatrix
    {
        [Key]
        public Int64 ValtalixAHUMatrixID { get; set; }
        public string Generation { get; set; }
        public Int64? ValtalixID { get; set; }

        [ForeignKey("ValtalixID")]
        public virtual Valtalix Valtalix { get; set; }

        public string ControlVendorCode { get; set; }
        public string SpecialControlCode { get; set; }
        /// <summary>
        /// [Required] on a short always passes, since a value type always holds a value; the column
        /// stays non-nullable.
        /// </summary>
        [Required]
        public short IsReheat { get; set; }

        /// <summary>
        /// new ValtalixAHUMatrix() binds to this constructor rather than the all-defaults one, so
        /// ValtalixID stays null instead of 0.
        /// </summary>
        public ValtalixAHUMatrix()
        {

        }

        /// <summary>
        /// wmId feeds ValtalixID, and leaving it at its default stores 0, not null: new
        /// ValtalixAHUMatrix(5, "G1") gives ValtalixAHUMatrixID 5 and ValtalixID 0.
        /// </summary>
        public ValtalixAHUMatrix(Int64 id = 0, string gen = null, Int64 wmId = 0, string cvc = null, string scc = null,short isReheat=0)
        {
            ValtalixAHUMatrixID = id;
            Generation = gen;
            ValtalixID = wmId;
            ControlVendorCode = cvc;
            SpecialControlCode = scc;
            IsReheat = isReheat;
        }
    }

    /// <summary>
    /// Condensing unit codes for a Valtalix by generation and size, with a heat pump flag.
    /// </summary>
    public class ValtalixCUMatrix
    {
        [Key]
        public Int64 ValtalixCUMatrixID { get; set; }
        public string Generation { get; set; }
        public string Size { get; set; }
        public Int64? ValtalixID { get; set; }

        [ForeignKey("ValtalixID")]
        public virtual Valtalix Valtalix { get; set; }

        public string ControlSequenceCode { get; set; }
        public string ControlSupplierCode { get; set; }
        public string AccessoriesCode { get; set; }
        public string RefrigerationControlCode { get; set; }
        [Required]
        public short IsHeatPump { get; set; }

        public ValtalixCUMatrix()
        {

        }

        /// <summary>
        /// Same pattern: an omitted wmId gives ValtalixID 0 rather than null, and isHeatPump
        /// defaults to 0.
        /// </summary>
        public ValtalixCUMatrix(Int64 id = 0, string gen= null, string size = null,Int64 wmId = 0, string seqCode = null, string supCode = null, string accCode = null,  string refCode = null, short isHeatPump = 0)
        {
            ValtalixCUMatrixID = id;
            Generation = gen;
            Size = size;
            ValtalixID = wmId;
            ControlSequenceCode = seqCode;
            ControlSupplierCode = supCode;
            AccessoriesCode = accCode;
            RefrigerationControlCode = refCode;
            IsHeatPump = isHeatPump;

        }
    }
}
