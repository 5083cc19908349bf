/*
 * List-based form of a regional manager's account ids, plus the region name.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class RegionalManagerAccountIdV2 {
        public List<string> AccountIds { get; set; } = new();
        /// <summary>
        /// Joined on every read without spaces: ids A1 and B2 give "A1,B2", and an empty list gives
        /// an empty string.
        /// </summary>
        public string AccountIdsCSV { get => string.Join(",", AccountIds); }
        public string RegionalManagerEmail { get; set; }
        public string RegionalManagerName { get; set; }
        public string RegionName { get; set; }

    }
}
