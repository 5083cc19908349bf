/*
 * Returns the added job together with the outcome of assigning its members; neither starts null.
 */
using QUANOTO.EcatCloud.Application.Models;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class AddJobResult {
        public JobShare Job { get; set; } = new();
        public AddJobAssignmentsResult AssignmentResult { get; set; } = new();
    }
}
