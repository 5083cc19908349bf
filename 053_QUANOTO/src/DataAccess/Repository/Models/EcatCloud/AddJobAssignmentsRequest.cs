/*
 * Request body for adding assignments: the assigner, shared notes, and a members list that
 * defaults to empty.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class AddJobAssignmentsRequest {
        public Guid AssignedBy { get; set; }
        public string Notes { get; set; } = string.Empty;
        public List<JobAssignmentMemberRequest> Members { get; set; } = new();
    }
}
