/*
 * Links a regional manager's name and email to account ids held in a single string.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class RegionalManagerAccountId {
        public string AccountIds { get; set; }
        public string RegionalManagerEmail { get; set; }
        public string RegionalManagerName { get; set; }
    }
}
