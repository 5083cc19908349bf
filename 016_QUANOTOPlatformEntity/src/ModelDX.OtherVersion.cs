/*
 * Maps one row of the ModelDX table. The row combines a compressor selection, indoor and outdoor
 * heat exchangers with their circuits and codes, fan bank and plate models, and a minimum
 * part-load flow rate. Three nullable foreign keys can each point at a SystemBalance,
 * CompressorSpeed and CompressorStaging row, and the matching virtual navigations carry those rows
 * when loaded. Every text column has a length cap, and none of them is marked required.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("ModelDX")]
    public class ModelDX
    {
        /// <summary>
        /// Marked NotMapped and kept internal, so it is never read from or written to the table and
        /// is visible only inside this assembly.
        /// </summary>
        [NotMapped]
        internal RefrigerationSystemID SystemId;
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        [StringLength(250)]
        public string Description { get; set; }
        [StringLength(100)]
        public string CompressorModel { get; set; }
        public int CompressorQuantity { get; set; }
        /// <summary>
        /// Nullable, so a row can leave either modulation value unset, which is different from a
        /// value of 0.
        /// </summary>
        public double? ModulationValueCooling { get; set; }
        public double? ModulationValueHeating { get; set; }
        public int SystemNumber { get; set; }
        /// <summary>
        /// Nullable keys, so a row may have no balance, speed or staging; the matching navigation
        /// is then null.
        /// </summary>
        public int? SystemBalanceId { get; set; }
        public int? CompressorSpeedId { get; set; }
        public int? CompressorStagingId { get; set; }
        [StringLength(50)]
        public string IndoorHeatExchangerModel { get; set; }
        /// <summary>
        /// The first indoor exchanger's quantity is non-nullable, but the second group's quantity
        /// is nullable, so only the second group can be absent entirely.
        /// </summary>
        public int IndoorHeatExchanger1Quantity { get; set; }
        /// <summary>
        /// The length cap of 1 allows at most one character.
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
        public string OutdoorHeatExchangerModel { get; set; }
        public int OutdoorHeatExchangerQuantity { get; set; }
        [StringLength(1)]
        public string OutdoorHeatExchangerCircuit { get; set; }
        [StringLength(50)]
        public string OutdoorHeatExchangerCode { get; set; }
        [StringLength(50)]
        public string OutdoorDesuperheaterModel { get; set; }
        [StringLength(50)]
        public string OutdoorFanBankCode { get; set; }
        [StringLength(50)]
        public string OutdoorFanBankModel { get; set; }
        [StringLength(50)]
        public string InjectionBrazedPlateModel { get; set; }
        /// <summary>
        /// A non-nullable double, so a row that has no minimum still stores 0.
        /// </summary>
        public double ChillerFlowRateMinimumPartLoad { get; set; }
        [StringLength(50)]
        public string FsType { get; set; }
        [StringLength(500)]
        public string ConditionString { get; set; }

        /// <summary>
        /// These are declared virtual so that Entity Framework can override them with proxies when
        /// lazy loading is enabled.
        /// </summary>
        public virtual SystemBalance SystemBalance { get; set; }
        public virtual CompressorSpeed CompressorSpeed { get; set; }
        public virtual CompressorStaging CompressorStaging { get; set; }
    }
}
