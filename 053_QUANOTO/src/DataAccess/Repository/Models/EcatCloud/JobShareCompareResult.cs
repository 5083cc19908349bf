namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    /// <summary>
    /// Result of comparing two job share versions
    /// </summary>
    public class JobShareCompareResult {
        /// <summary>
        /// Differences starts empty. Read HasDifferences along with the list, since the two are set
        /// separately.
        /// </summary>
        public Guid JobGuid { get; set; }
        public int CurrentVersion { get; set; }
        public int CompareVersion { get; set; }
        public bool HasDifferences { get; set; }
        public List<JobShareCompareDifference> Differences { get; set; } = new();
    }
}
