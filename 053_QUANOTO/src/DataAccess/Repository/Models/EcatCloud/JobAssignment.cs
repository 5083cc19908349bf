/*
 * Records one member's assignment to a job, identified by Id and linked through JobGuid and
 * ClientId. UnassignedDate is nullable and IsActive is a separate flag, and nothing here keeps the
 * two consistent. The remaining fields are creation and change audit data.
 */
using QUANOTO.DataAccess.Repository.Enums;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class JobAssignment {
        public Guid Id { get; set; }
        public Guid JobGuid { get; set; }
        public Guid ClientId { get; set; }
        public JobShareMemberType MemberType { get; set; }
        public DateTime AssignedDate { get; set; }
        public DateTime? UnassignedDate { get; set; }
        public bool IsActive { get; set; }
        public string Notes { get; set; } = string.Empty;
        public Guid AssignedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public Guid CreatedBy { get; set; }
        public Guid ModifiedBy { get; set; }
    }
}
