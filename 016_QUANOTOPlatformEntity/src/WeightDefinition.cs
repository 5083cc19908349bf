/*
 * Maps weight entries in the Weight table. Each has an optional weight, optional centre-of-gravity
 * coordinates, a WeightType lookup, a block type and an operating-only flag.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("Weight")]
    public sealed class WeightDefinition : BaseEntity
    {
        internal const string TableName = "Weight";

        [StringLength(250)]
        public string Description { get; set; }

        public double? Weight { get; set; }

        [StringLength(50)]
        public WeightType? WeightLookup { get; set; }

        public double? CGX_in { get; set; }

        public double? CGY_in { get; set; }

        public double? CGZ_in { get; set; }

        [StringLength(50)]
        public string BlockType { get; set; }

        /// <summary>
        /// OperatingOnly defaults to false when it is not set.
        /// </summary>
        public bool OperatingOnly { get; set; }

        /// <summary>
        /// Shows the weight with up to two decimals: Id 7, 'Fan' and 1250.5 give 'Id: 7, Fan,
        /// Weight: 1250.5 lbs'. A null Weight formats as empty, giving 'Weight:  lbs'.
        /// </summary>
        public override string ToString() => $"Id: {Id}, {Description}, Weight: {Weight:0.##} lbs";
    }
}
