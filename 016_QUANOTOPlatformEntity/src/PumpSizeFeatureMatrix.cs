/*
 * Maps one row of the PumpSizeFeatureMatrix table. The row ties a pump and a pump scope to a
 * series feature code and value and a size feature code and value. Each of those columns is
 * required and capped in length, while FsType may be null.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("PumpSizeFeatureMatrix")]
    public class PumpSizeFeatureMatrix
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        /// <summary>
        /// A non-nullable int with no navigation, so the pump row is looked up by this number.
        /// </summary>
        public int PumpId { get; set; }
        [Required]
        [StringLength(50)]
        public string PumpScope { get; set; }
        [Required]
        [StringLength(20)]
        public string PumpSeriesFeatureCode { get; set; }
        /// <summary>
        /// The value columns are capped at 10 characters, and the code columns at 20.
        /// </summary>
        [Required]
        [StringLength(10)]
        public string PumpSeriesFeatureValue { get; set; }
        [Required]
        [StringLength(20)]
        public string PumpSizeFeatureCode { get; set; }
        [Required]
        [StringLength(10)]
        public string PumpSizeFeatureValue { get; set; }
        [StringLength(50)]
        public string FsType { get; set; }
    }
}
