/*
 * Event for a change to a shared job. It records its type, the job, the acting user and rep firm,
 * and when it happened. Optional version, rollback and target user details and any assignments
 * made come with it.
 */
namespace QUANOTO.EcatCloud.Application.Models
{
  using System;
  using System.Collections.Generic;

  public class JobSharingEvent
  {
    public string EventType { get; set; } = string.Empty;
    public Guid JobGuid { get; set; }
    public int? CurrentVersionNumber { get; set; }
    public int? ConflictAgainstVersion { get; set; }
    public Guid UserId { get; set; }
    public Guid RepFirmId { get; set; }
    public Guid? TargetUserId { get; set; }
    public DateTime OccurredUtc { get; set; }
    public int? RolledBackFromVersion { get; set; }
    public int? RolledBackToVersion { get; set; }
    public string? RollbackReason { get; set; }
    public List<JobAssignmentEvent> Assignments { get; set; } = new();
  }
}
