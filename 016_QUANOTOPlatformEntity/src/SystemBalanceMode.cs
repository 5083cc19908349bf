/*
 * Maps the SystemBalanceMode table: each row holds one operating mode's injection state with
 * condenser subcooling and suction superheat tagged dF. SystemBalance references up to four of
 * these rows, one each for cooling, heating, vapor injection and wet injection.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the SystemBalanceMode database table. </summary>
[Table(TableName)]
public sealed class SystemBalanceMode
{
  internal const string TableName = "SystemBalanceMode";
  [Key]
  [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
  public int Id { get; set; }
  [StringLength(250)] public string Description { get; set; }

  public UnitOperationMode OperatingMode { get; set; }
  /// <summary>
  /// Unlike Description, InjectionState has no length limit.
  /// </summary>
  public string InjectionState { get; set; }
  public double CondenserSubcooling_dF { get; set; }
  public double SuctionSuperheat_dF { get; set; }
}
