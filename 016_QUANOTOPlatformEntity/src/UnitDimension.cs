/*
 * Maps a unit's overall size and section dimensions to the UnitDimension table as plain doubles.
 * None of them carries a validation attribute, so zero or negative values are accepted as given.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// Dimension Configuration
    /// </summary>
    [Table("UnitDimension")]
    public sealed class UnitDimension : BaseEntity
    {
        internal const string TableName = "UnitDimension";

        public double Height_in { get; set; }

        public double Length_in { get; set; }

        public double Width_in { get; set; }

        public double CgOffsetLength_in { get; set; }

        public double AirTunnelLength_in { get; set; }

        public double OAElectricPreheatLength_in { get; set; }

        public double OAElectricPreheatWidth_in { get; set; }

        /// <summary>
        /// The condenser and exhaust fan values are nullable, so a row can leave those sections
        /// out. The height, length, width, offset, tunnel and preheat values always hold a number,
        /// which defaults to 0.
        /// </summary>
        public double? CondenserSectionPosition_in { get; set; }

        public double? CondenserSectionLength_in { get; set; }

        public double? CondenserSectionWidth_in { get; set; }

        public double? ExhaustFanSectionLength_in { get; set; }
    }
}
