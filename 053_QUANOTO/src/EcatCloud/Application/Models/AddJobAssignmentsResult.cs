/*
 * Holds the outcome of adding job assignments: the created assignments, plus a client id and
 * reason for each failure. Both lists start empty, never null.
 */
namespace QUANOTO.EcatCloud.Application.Models
{
  using System;
  using System.Collections.Generic;
  using QUANOTO.DataAccess.Repository.Models.EcatCloud;

  public class AddJobAssignmentsResult
  {
    public List<JobAssignment> Assignments { get; set; } = new();
    public List<JobAssignmentFailure> Failures { get; set; } = new();
  }

  public class JobAssignmentFailure
  {
    public Guid ClientId { get; set; }
    public string Reason { get; set; } = string.Empty;
  }
}
