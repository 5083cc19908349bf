/*
 * Describes the user a report is made for: name, role and drawing dimension types.
 */
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Drawing.Enum;

namespace QUANOTO.Ecat.Reporting
{
    public class ReportingUserInformation
    {
        /// <summary>
        /// Internal and Developer roles count as internal.
        /// </summary>
        public bool IsInternal { get => Role == ReportingUserRole.Internal || Role == ReportingUserRole.Developer; }

        public required string Name { get; init; }
        public required ReportingUserRole Role { get; init; }
        public required DimensionTypes DimensionTypes { get; init; }

        /// <summary>
        /// A fixed developer-role user with default dimension types, created once when the class is
        /// first used.
        /// </summary>
        internal static readonly ReportingUserInformation TestUser = new()
        {
            Name = "Jobby Jobberson",
            Role = ReportingUserRole.Developer,
            DimensionTypes = DrawingService.GetDefaultDimensionTypes()
        };
    }

}
