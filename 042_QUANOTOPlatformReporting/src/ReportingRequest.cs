using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting {
    /// <summary>
    /// Reporting "DTO" style class that initializes and encapsulates dependencies and state information necessary to process a report request
    /// </summary>
    public class ReportingRequest {
        /// <summary>
        /// Unit feature string object
        /// </summary>
        public required FeatureStrings.FeatureString Fs1 { get; init; }

        /// <summary>
        /// Split system condensing unit feature string
        /// </summary>
        public required FeatureStrings.FeatureString Fs2 { get; init; }

        /// <summary>
        /// Unique-to-request label for unit/scenario
        /// </summary>
        public required string Tag1 { get; init; }

        /// <summary>
        /// Unique-to-request label for split system condensing unit/scenario
        /// </summary>
        public required string Tag2 { get; init; }

        /// <summary>
        /// Optional additional job data
        /// </summary>
        public required ReportingJobInformation Job { get; init; }

        /// <summary>
        /// Its role decides IsInternal, and its dimension types set the request's DimensionTypes.
        /// </summary>
        public required ReportingUserInformation User { get; init; }

        public required string EcatApplicationVersion { get; init; }

        /// <summary>
        /// Must hold an altitude value that parses as a number, or building the internal request
        /// throws.
        /// </summary>
        public required QUANOTO.Platform.Domain.Objects.PerformanceValues PerformanceValues { get; init; }

        public required QUANOTO.Ecat.Domain.Objects.SpFanData SupplyFanData { get; init; }

        public required QUANOTO.Ecat.Domain.Objects.SpFanData ReturnFanData { get; init; }

        public required QUANOTO.Ecat.Domain.Objects.SpFanData ExhaustFanData { get; init; }

        /// <summary>
        /// Including ReportType.All expands to every report type, whatever else is listed.
        /// </summary>
        public required HashSet<ReportType> Types { get; init; }

        /// <summary>
        /// Kept separate from the user's dimension types.
        /// </summary>
        public required bool IsMetric { get; init; }
    }
}
