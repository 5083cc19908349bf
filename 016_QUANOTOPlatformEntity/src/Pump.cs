/*
 * Maps one row of the Pump table: a required name, an optional description, and nullable speed and
 * weight values.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("Pump")]
    public class Pump
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        [Required]
        [StringLength(50)]
        public string PumpName { get; set; }
        [StringLength(250)]
        public string Description { get; set; }
        /// <summary>
        /// Both speeds are nullable, so either one can be left unknown without being read as 0.
        /// </summary>
        public double? RPMTest { get; set; }
        public double? RPMMax { get; set; }
        public double? Weight { get; set; }
    }
}
