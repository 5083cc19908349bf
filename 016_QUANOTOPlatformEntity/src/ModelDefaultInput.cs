/*
 * Maps a row of optional default inputs for a model: airflows in CFM, water and fluid flows in
 * GPM, external and dirty-filter static pressures, suction temperature and VAV static pressure.
 * Every value is nullable, so an empty column reads as null and callers need their own fallback.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
  /// <summary>
  ///   Entity model for the <see cref="TableName" /> database table.
  /// </summary>
  [Table(ModelDefaultInput.TableName)]
  public sealed class ModelDefaultInput : BaseEntity
  {
    #region Data members

    public double? MixedAirCFM { get; set; }

    public double? OutsideAirCFM { get; set; }

    public double? ReturnAirCFM { get; set; }

    public double? ChilledWaterGPM { get; set; }

    public double? WatersideEconomizerGPM { get; set; }

    public double? HotWaterGPM { get; set; }

    public double? WaterHXFluidGPM { get; set; }

    public double? HotWaterPreHeatGPM { get; set; }

    public double? ChillerGPM { get; set; }

    public double? SupplyStaticPressureExternal { get; set; }

    public double? ReturnStaticPressureExternal { get; set; }

    public double? DirtyFilterStaticPressure { get; set; }

    public double? SuctionTemperature { get; set; }

    public double? VAVStaticPressure { get; set; }

    #endregion

    internal const string TableName = "ModelDefaultInput";
  }
}
