/*
 * Schedule gen field entry keyed by Index, with full and short names, a report dictionary key and
 * a condition string.
 */
namespace QUANOTO.Models.Ecat32Db
{
  using QUANOTO.DataAccess.Models;
  using System;
  using System.ComponentModel.DataAnnotations;

  public class ScheduleGen : EntityBase
  {
    [Key]
    public long Index { get; set; }
    public string FieldFullName { get; set; }
    public string FieldShortName { get; set; }
    public string ReportDictionaryKey { get; set; }
    public string ConditionString { get; set; }
  }
}
