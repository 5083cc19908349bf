/*
 * Maps one row of the ModelDXAirHandler table. The row holds only the indoor heat exchanger part
 * of a system: a model plus up to two quantity, circuit and code groups. Nothing here is marked
 * required beyond the identity key, so every text column may be null, within its length cap.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("ModelDXAirHandler")]
    public class ModelDXAirHandler
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        [StringLength(250)]
        public string Description { get; set; }
        public int SystemNumber { get; set; }
        [StringLength(50)]
        public string IndoorHeatExchangerModel { get; set; }
        /// <summary>
        /// The first group's quantity is non-nullable and defaults to 0. The second group's
        /// quantity is nullable, so a null value marks that second group as absent.
        /// </summary>
        public int IndoorHeatExchanger1Quantity { get; set; }
        /// <summary>
        /// The length cap of 1 allows at most one character for each circuit.
        /// </summary>
        [StringLength(1)]
        public string IndoorHeatExchanger1Circuit { get; set; }
        [StringLength(50)]
        public string IndoorHeatExchanger1Code { get; set; }
        public int? IndoorHeatExchanger2Quantity { get; set; }
        [StringLength(1)]
        public string IndoorHeatExchanger2Circuit { get; set; }
        [StringLength(50)]
        public string IndoorHeatExchanger2Code { get; set; }
        [StringLength(50)]
        public string FsType { get; set; }
        [StringLength(500)]
        public string ConditionString { get; set; }
    }
}
