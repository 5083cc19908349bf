/*
 * Stores coil drawing data in the UnitDrawingCoil table: a required type and position, the coil's
 * height and width, and up to two pairs of inlet and outlet positions.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// Drawing Configuration: Coil information
    /// </summary>
    [Table("UnitDrawingCoil")]
    public sealed class UnitDrawingCoil : BaseEntity
    {
        internal const string TableName = "UnitDrawingCoil";

        /// <summary>
        /// Type is required and capped at 50 characters, half the 100 allowed for each position.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string Type { get; set; }

        public double Height_in { get; set; }

        public double Width_in { get; set; }

        [Required]
        [StringLength(100)]
        public string Position { get; set; }

        /// <summary>
        /// Only two inlet/outlet pairs have columns, and all four are optional, so a coil with a
        /// single pair leaves the second pair null.
        /// </summary>
        [StringLength(100)]
        public string InletPosition1 { get; set; }

        [StringLength(100)]
        public string OutletPosition1 { get; set; }

        [StringLength(100)]
        public string InletPosition2 { get; set; }

        [StringLength(100)]
        public string OutletPosition2 { get; set; }
    }
}
