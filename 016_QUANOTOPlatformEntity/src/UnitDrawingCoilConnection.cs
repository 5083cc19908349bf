/*
 * Records the connection diameters for one coil type in the UnitDrawingCoilConnection table, with
 * the required CoilType string naming the coil.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// Drawing Configuration: Coil connection information
    /// </summary>
    [Table("UnitDrawingCoilConnection")]
    public sealed class UnitDrawingCoilConnection : BaseEntity
    {
        internal const string TableName = "UnitDrawingCoilConnection";

        [Required]
        [StringLength(50)]
        public string CoilType { get; set; }

        public double InletDiameter_in { get; set; }

        /// <summary>
        /// Unlike the inlet diameter this is nullable, so a row may store no outlet size while the
        /// inlet always holds a number.
        /// </summary>
        public double? OutletDiameter_in { get; set; }
    }
}
