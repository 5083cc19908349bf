/*
 * Names post tasks; values follow declaration order, SubmitSnapShotJob = 0 to SubmitInstallFile =
 * 8, so reordering changes them.
 */
namespace QUANOTO.DataAccess.Repository.Models.MessagingService
{
    public enum PostTaskEnum
    {
        SubmitSnapShotJob,
        SubmitWorkingJob,
        SubmitTelemetry,
        SubmitUpdateSnapshotReguest,
        DeleteSnapShotJob,
        DeleteWorkingJob,
        SubmitFileDefinitions,
        SubmitPatchFiles,
        SubmitInstallFile,
    }
}
