/*
 * Maps a row of heat exchanger resistance values for the indoor and outdoor coils in cooling and
 * in heating. The row also holds a heat pump derate flag, an FsType2 code and a condition string.
 * Anything else it holds is inherited from BaseEntity.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
  /// <summary>
  /// Entity model for the <see cref="TableName"/> database table.
  /// </summary>
  [Table(TableName)]
  public sealed class HeatExchangerResistance : BaseEntity
  {
    internal const string TableName = "HeatExchangerResistance";

    public double CoolingIndoorHxcResistance { get; set; }
    public double CoolingOutdoorHxcResistance { get; set; }

    public double HeatingIndoorHxcResistance { get; set; }
    public double HeatingOutdoorHxcResistance { get; set; }

    public bool UseHeatPumpDerate { get; set; }

    [StringLength(50)]
    public string FsType2 { get; set; }

    [StringLength(500)]
    public string ConditionString2 { get; set; }
  }
}
