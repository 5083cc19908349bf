/*
 * Carries one computed total lead time on top of EntityBase.
 */
using QUANOTO.DataAccess.Models;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class LeadTimeResult : EntityBase
    {
        public int TotalLeadTime { get; set; }
    }
}
