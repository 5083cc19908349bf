/*
 * Holds per-side clearance values for a unit in the UnitClearance table. The six sides are stored
 * as required strings of up to 50 characters rather than numbers. Names and Clearances are
 * NotMapped, so they are never persisted and hold only what the caller assigns in memory.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// Lookup on UnitClearance
    /// </summary>
    [Table("UnitClearance")]
    public sealed class UnitClearance : BaseEntity
    {
        internal const string TableName = "UnitClearance";

        [NotMapped]
        public string Names { get; set; }

        [NotMapped]
        public string Clearances { get; set; }

        /// <summary>
        /// Each side is text, so any arithmetic on these values needs a parse first.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string Front_in { get; set; }

        [Required]
        [StringLength(50)]
        public string Back_in { get; set; }

        [Required]
        [StringLength(50)]
        public string Left_in { get; set; }

        [Required]
        [StringLength(50)]
        public string Right_in { get; set; }

        [Required]
        [StringLength(50)]
        public string Top_in { get; set; }

        [Required]
        [StringLength(50)]
        public string Bottom_in { get; set; }
    }
}
