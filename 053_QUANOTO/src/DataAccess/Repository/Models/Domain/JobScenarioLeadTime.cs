using QUANOTO.DataAccess.Models;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// JobScenarioLeadTime class
    /// </summary>
    public class JobScenarioLeadTime : DomainObject
    {
        /// <summary>
        /// Backing field that Set compares against, so a change notification is raised only when
        /// the value actually differs.
        /// </summary>
        private int _leadTime;
        /// <summary>
        /// Gets or sets the lead time.
        /// </summary>
        public int LeadTime
        {
            get => _leadTime;
            // Routed through the base Set helper rather than a plain assignment, so writes take
            // part in the base class change tracking.
            set => Set(ref _leadTime, value, nameof(LeadTime));
        }

        /// <summary>
        /// Foreign key for JobScenario
        /// </summary>
        public long JobScenarioId { get; set; }

        /// <summary>
        /// Default constructor for JobScenarioLeadTime
        /// </summary>
        public JobScenarioLeadTime() { }

        /// <summary>
        /// Determines whether the lead time of this instance is equal to
        /// the lead time of the specified <see cref="JobScenarioLeadTime"/>.
        /// </summary>
        /// <param name="other">
        /// The other <see cref="JobScenarioLeadTime"/> instance to compare with.
        /// </param>
        /// <returns>
        /// <c>true</c> if the objects are not <c>null</c> and their <see cref="LeadTime"/> values
        /// are equal; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLeadTimeEqualTo(JobScenarioLeadTime other)
        {
            // A null argument counts as not equal, and only the lead time is compared; ids and
            // JobScenarioId are ignored.
            return other != null && this.LeadTime == other.LeadTime;
        }
    }

}
