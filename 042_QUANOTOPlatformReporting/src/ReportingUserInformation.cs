using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing.Enum;

namespace QUANOTO.Platform.Reporting {
    /// <summary>
    /// Reporting "DTO" style class with user data
    /// </summary>
    public class ReportingUserInformation {
        /// <summary>
        /// User's name, if any
        /// </summary>
        public required string Name { get; init; }
        /// <summary>
        /// User's user role
        /// </summary>
        public required ReportingUserRole Role { get; init; }
        /// <summary>
        /// User's preferred dimension types
        /// </summary>
        public required DimensionTypes DimensionTypes { get; init; }

        /// <summary>
        /// Developers and internal users both count as internal.
        /// </summary>
        public bool IsInternal => Role is ReportingUserRole.Developer or ReportingUserRole.Internal;
    }
}
