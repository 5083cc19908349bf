/*
 * Maps one row of the Filter table. The row records which positions a filter definition is used
 * in, and it sizes the filter as two groups of panels. FsType and ConditionString are required,
 * with length caps.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("Filter")]
    public class Filter
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        /// <summary>
        /// A non-nullable int, so every row must point at a definition.
        /// </summary>
        public int FilterDefinitionId { get; set; }
        /// <summary>
        /// These position flags are independent columns; a row may set several of them.
        /// </summary>
        public bool IsOutsideAirFilter { get; set; }
        public bool IsOutsideAirHeatWheelFilter { get; set; }
        public bool IsExhaustAirHeatWheelFilter { get; set; }
        public bool IsCoilPreFilter { get; set; }
        public bool IsCoilFilter { get; set; }
        public bool IsFinalPreFilter { get; set; }
        public bool IsFinalFilter { get; set; }
        public double Thickness { get; set; }
        public double Efficiency { get; set; }
        public int Filter1Quantity { get; set; }
        public double Filter1Height { get; set; }
        public double Filter1Length { get; set; }
        /// <summary>
        /// A quantity of 0 here leaves the second size group unused, while its height and length
        /// are still stored.
        /// </summary>
        public int Filter2Quantity { get; set; }
        public double Filter2Height { get; set; }
        public double Filter2Length { get; set; }
        [Required]
        [StringLength(50)]
        public string FsType { get; set; }
        [Required]
        [StringLength(500)]
        public string ConditionString { get; set; }

        /// <summary>
        /// The definition is loaded through this navigation; the row itself stores only
        /// FilterDefinitionId.
        /// </summary>
        public virtual FilterDefinition FilterDefinition { get; set; }
    }
}
