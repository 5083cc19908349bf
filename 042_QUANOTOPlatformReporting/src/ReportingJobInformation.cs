using System;

namespace QUANOTO.Platform.Reporting {
    /// <summary>
    /// Reporting "DTO" style class with job data
    /// </summary>
    public class ReportingJobInformation {
        /// <summary>
        /// Job name
        /// </summary>
        public required string Name { get; init; }

        /// <summary>
        /// Job number
        /// </summary>
        public required string Number { get; init; }

        /// <summary>
        /// Scenario name
        /// </summary>
        public required string ScenarioName { get; init; }

        /// <summary>
        /// Username of last modification
        /// </summary>
        public required string LastModifiedBy { get; init; }

        /// <summary>
        /// Last modification date time
        /// </summary>
        public required DateTime LastModifiedDateTime { get; init; }
    }
}
