/*
 * Maps one row of the ModelDXCondensingUnit table. The row holds the compressor and outdoor heat
 * exchanger side of a system, with optional links to SystemBalance, CompressorSpeed and
 * CompressorStaging through nullable keys and virtual navigations. Unlike ModelDX, the
 * description, compressor model, system number, outdoor exchanger model and quantity, FsType and
 * ConditionString are all marked required. The row also carries an IsCompressorized flag.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("ModelDXCondensingUnit")]
    public class ModelDXCondensingUnit
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        [Required]
        [StringLength(250)]
        public string Description { get; set; }
        [Required]
        [StringLength(50)]
        public string CompressorModel { get; set; }
        /// <summary>
        /// Not marked required, but as a non-nullable int it always holds a value, 0 when none is
        /// set.
        /// </summary>
        public int CompressorQuantity { get; set; }
        /// <summary>
        /// Nullable, so either modulation value can be left unset without being read as 0.
        /// </summary>
        public double? ModulationValueCooling { get; set; }
        public double? ModulationValueHeating { get; set; }
        [Required]
        public int SystemNumber { get; set; }
        /// <summary>
        /// Nullable keys, so a condensing unit may have no balance, speed or staging row, and the
        /// matching navigation is then null.
        /// </summary>
        public int? SystemBalanceID { get; set; }
        public int? CompressorSpeedID { get; set; }
        public int? CompressorStagingID { get; set; }
        [Required]
        [StringLength(50)]
        public string OutdoorHeatExchangerModel { get; set; }
        [Required]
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
        /// <summary>
        /// A bool always has a value, so Required adds nothing to reads; false is stored unless it
        /// is set.
        /// </summary>
        [Required]
        public bool IsCompressorized { get; set; }
        [Required]
        [StringLength(50)]
        public string FsType { get; set; }
        [Required]
        [StringLength(500)]
        public string ConditionString { get; set; }

        /// <summary>
        /// These navigations are declared virtual so that Entity Framework can override them with
        /// proxies when lazy loading is enabled.
        /// </summary>
        public virtual SystemBalance SystemBalance { get; set; }
        public virtual CompressorSpeed CompressorSpeeds { get; set; }
        public virtual CompressorStaging CompressorStaging { get; set; }
    }
}
