using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// UnitLeadTime class
    /// </summary>
    public class UnitLeadTime : DomainObject
    {
        /// <summary>
        /// Backing field compared by Set, so an unchanged value raises no change notification.
        /// </summary>
        private int _leadTime;
        /// <summary>
        /// Gets or sets the lead time.
        /// </summary>
        public int LeadTime
        {
            get => _leadTime;
            // Goes through the base Set helper so that changes to the lead time are tracked.
            set => Set(ref _leadTime, value, nameof(LeadTime));
        }

        /// <summary>
        /// Gets or sets the unit identifier
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
		/// Initializes a new instance of the <see cref="UnitLeadTime" /> class.
		/// </summary>
		public UnitLeadTime() : base() { }

        /// <summary>
        /// Determines whether the specified Lead Time is equal to this instance.
        /// </summary>
        /// <param name="other">The unit lead time to compare with.</param>
        /// <returns>
        ///   <c>true</c> if the specified object is equal; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLeadTimeEqualTo(UnitLeadTime other)
        {
            // Null counts as not equal; only the lead time is compared, not UnitId.
            return other != null && this.LeadTime == other.LeadTime;
        }

        /// <summary>
        /// Determines whether the specified Lead Time is equal to this instance.
        /// </summary>
        /// <param name="other">The lead time result to compare with.</param>
        /// <returns>
        ///   <c>true</c> if the specified object is equal; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLeadTimeEqualTo(LeadTimeResult other)
        {
            // Compares against the total lead time of the result, so a result whose parts differ
            // but whose sum matches counts as equal.
            return other != null && this.LeadTime == other.TotalLeadTime;
        }
    }
}
