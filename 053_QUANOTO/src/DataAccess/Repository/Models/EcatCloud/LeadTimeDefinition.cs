/*
 * Defines a lead time rule as base and additional integer amounts, matched by optional type, gen
 * and condition strings; ModifiedDate is held as nullable text, not a DateTime.
 */
using QUANOTO.DataAccess.Models;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class LeadTimeDefinition : DomainObject {
        
        public string? Description { get; set; }
        public string? FsType { get; set; }
        public string? Gen { get; set; }
        public string? Condition { get; set; }
        public int BaseLeadTime { get; set; }
        public int AdditionalLeadTime { get; set; }
        public string? ModifiedDate { get; set; }
    }
}
