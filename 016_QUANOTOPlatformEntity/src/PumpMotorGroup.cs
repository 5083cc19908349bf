/*
 * Maps one row of the PumpMotorGroup table: an optional description and a single text column
 * listing motor names.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("PumpMotorGroup")]
    public class PumpMotorGroup
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        [StringLength(500)]
        public string Description { get; set; }
        /// <summary>
        /// Holds the whole list as one string of at most 250 characters, not as a separate row for
        /// each motor.
        /// </summary>
        [StringLength(250)]
        public string MotorNameList { get; set; }
    }
}
