/*
 * Maps a table with a description and one non-nullable integer per electrical load, such as the
 * compressor, each fan motor, electric heat and preheat, control, the sump and vestibule heaters
 * and the heat wheel motor.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class DualPointPowerPoints : BaseEntity
{
    internal const string TableName = "DualPointPowerPoints";

    [StringLength(250)]
    public string Description { get; set; }
    public int Compressor { get; set; }
    public int CondenserFanMotor { get; set; }
    public int CondenserPumpMotor { get; set; }
    public int SupplyFanMotor { get; set; }
    public int ExhaustFanMotor { get; set; }
    public int ReturnFanMotor { get; set; }
    public int CombustionFanMotor { get; set; }
    public int ElectricHeat { get; set; }
    /// <summary>
    /// Kept apart from ElectricHeat, so electric heat on its own and electric heat together with
    /// compressors can carry different values.
    /// </summary>
    public int ElectricHeatWithCompressors { get; set; }
    public int ElectricPreheat { get; set; }
    public int Control { get; set; }
    public int SumpHeater { get; set; }
    public int VestibuleHeater { get; set; }
    public int HeatWheelMotor { get; set; }
}
#endregion
