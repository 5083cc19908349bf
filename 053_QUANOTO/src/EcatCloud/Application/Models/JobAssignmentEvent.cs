/*
 * One client assigned to a job, with its job share member type.
 */
namespace QUANOTO.EcatCloud.Application.Models
{
  using System;
  using QUANOTO.DataAccess.Repository.Enums;

  public class JobAssignmentEvent
  {
    public Guid ClientId { get; set; }
    public JobShareMemberType MemberType { get; set; }
  }
}
