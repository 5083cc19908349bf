/*
 * Request that carries an approval flag and level as ints, the RepNumbers to apply them to, and an
 * optional forecaster email.
 */
using QUANOTO.DataAccess.Repository.Models.UnitData;

namespace QUANOTO.DataAccess.Repository.Request;

public class UpdateSnapshotJobsReguest
{
    public int IsApproved { get; set; }
    public int ApprovalLevel { get; set; }
    public List<string> RepNumbers { get; set; }
    public string? ForecasterEmail { get; set; }
}
