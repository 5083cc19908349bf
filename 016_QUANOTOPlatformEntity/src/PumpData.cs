/*
 * Maps one row of the PumpData table: a single operating point of a pump model, given as flow,
 * head, diameter, power and speed values.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("PumpData")]
    public class PumpData
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        /// <summary>
        /// A non-nullable key, so every point belongs to one pump, which is reached through the
        /// Pump navigation when loaded.
        /// </summary>
        public int PumpId { get; set; }
        [StringLength(50)]
        public string Model { get; set; }
        /// <summary>
        /// These columns are non-nullable doubles, so each missing measurement is stored as 0.
        /// </summary>
        public double GPM { get; set; }
        public double Head { get; set; }
        public double Diameter { get; set; }
        public double HP_NOL { get; set; }
        public double BHP { get; set; }
        public double RPM { get; set; }

        public virtual Pump Pump { get; set; }
    }
}
