/*
 * Single-member assignment request: the client, member type, notes that default to empty, and the
 * assigner's Guid.
 */
using QUANOTO.DataAccess.Repository.Enums;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class JobAssignmentRequest {
        public Guid ClientId { get; set; }
        public JobShareMemberType MemberType { get; set; }
        public string Notes { get; set; } = string.Empty;
        public Guid AssignedBy { get; set; }
    }
}
