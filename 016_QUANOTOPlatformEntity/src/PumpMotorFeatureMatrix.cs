/*
 * Maps one row of the PumpMotorFeatureMatrix table. The row ties a motor name and a pump scope to
 * a size feature code and value and a type feature code and value. Every name, scope and feature
 * column is required and capped in length. FsType and ConditionString may be null.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("PumpMotorFeatureMatrix")]
    public class PumpMotorFeatureMatrix
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        [Required]
        [StringLength(50)]
        public string MotorName { get; set; }
        /// <summary>
        /// Stored as a string here, while PumpAssemblyData carries the scope as a PumpScopeEnum.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string PumpScope { get; set; }
        [Required]
        [StringLength(20)]
        public string MotorSizeFeatureCode { get; set; }
        /// <summary>
        /// The value columns are capped at 10 characters, and the size code is capped at 20.
        /// </summary>
        [Required]
        [StringLength(10)]
        public string MotorSizeFeatureValue { get; set; }
        [Required]
        [StringLength(10)]
        public string MotorTypeFeatureCode { get; set; }
        [Required]
        [StringLength(10)]
        public string MotorTypeFeatureValue { get; set; }
        [StringLength(50)]
        public string FsType { get; set; }
        [StringLength(500)]
        public string ConditionString { get; set; }
    }
}
