/*
 * Maps a row of correction values for indoor and outdoor heat exchanger resistance in cooling and
 * in heating. Everything else the row holds is inherited from BaseEntityRequiredConditionString.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
  /// <summary>
  /// Entity model for the <see cref="TableName"/> database table.
  /// </summary>
  [Table(TableName)]
  public sealed class HeatExchangerResistanceCorrection : BaseEntityRequiredConditionString
  {
    internal const string TableName = "HeatExchangerResistanceCorrection";
      
    public double CoolingIndoorHxcResistanceCorrection { get; set; }
    public double CoolingOutdoorHxcResistanceCorrection { get; set; }

    public double HeatingIndoorHxcResistanceCorrection { get; set; }
    public double HeatingOutdoorHxcResistanceCorrection { get; set; }
  }
}
