/*
 * Pairs one job with its initial members; both start as fresh empty instances.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class AddJobRequest {
        public JobShare Job { get; set; } = new();
        public List<JobAssignmentMemberRequest> Members { get; set; } = new();
    }
}
