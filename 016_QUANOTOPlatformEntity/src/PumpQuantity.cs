/*
 * Maps one row of the PumpQuantity table. The row links a pump to a type, a scope and a motor
 * group, and carries a condition string. It also has an unmapped count that defaults to 1.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("PumpQuantity")]
    public class PumpQuantity
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        /// <summary>
        /// PumpId and PumpMotorGroupID are non-nullable ints, but no navigation is declared for
        /// them here.
        /// </summary>
        public int PumpId { get; set; }
        [StringLength(50)]
        public string PumpType { get; set; }
        [StringLength(50)]
        public string PumpScope { get; set; }
        public int PumpMotorGroupID { get; set; }
        [StringLength(50)]
        public string FsType { get; set; }
        [StringLength(500)]
        public string ConditionString { get; set; }

        /// <summary>
        /// The trailing 1 is needed because a C# member cannot share its enclosing type's name.
        /// NotMapped keeps the property out of the table, so the value is never loaded and every
        /// new instance starts at 1.
        /// </summary>
        [NotMapped]
        [Column("PumpQuantity")]
        public int PumpQuantity1 { get; set; } = 1;
    }
}
