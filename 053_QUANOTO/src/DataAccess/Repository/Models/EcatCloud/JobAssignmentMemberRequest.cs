/*
 * Names one member to assign by client id and member type; ModifiedBy is held as a string.
 */
using QUANOTO.DataAccess.Repository.Enums;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class JobAssignmentMemberRequest {
        public Guid ClientId { get; set; }
        public JobShareMemberType MemberType { get; set; }
        public string ModifiedBy { get; set; }
    }
}
