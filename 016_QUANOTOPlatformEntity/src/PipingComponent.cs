/*
 * Maps one row of the PipingComponent table. The row holds a named component with its type, and
 * nullable sizes, weights, LE, CV and price.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("PipingComponent")]
    public class PipingComponent
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        [StringLength(50)]
        public string ComponentName { get; set; }
        /// <summary>
        /// Each numeric column is nullable, so a component may leave any of them unknown instead of
        /// storing 0.
        /// </summary>
        public double? DiameterNominal { get; set; }
        public double? DiameterActual { get; set; }
        public double? Weight { get; set; }
        public double? WeightWater { get; set; }
        public double? LE { get; set; }
        public double? CV { get; set; }
        [StringLength(50)]
        public string ComponentType { get; set; }
        public double? ListPrice { get; set; }
    }
}
