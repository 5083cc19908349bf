/*
 * Extends BaseEntityVoltage with outdoor fan settings and two pump groups for one row of the
 * CondenserBankFan table, whose name differs from the class name. OutdoorFanId is a nullable key
 * behind the OutdoorFan navigation. The four NotMapped fields, for fan data, sound, motor and
 * pressure drop, start null and are not assigned here.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public class CondenserBankFanDefinition : BaseEntityVoltage
{
    /// <summary>
    /// Drops the Definition suffix of the class name, so the stored table is CondenserBankFan.
    /// </summary>
    internal const string TableName = "CondenserBankFan";

    [StringLength(50)]
    public string? Model { get; set; }
    [StringLength(250)]
    public string? Description { get; set; }

    //Outdoor Fan Properties
    public int? OutdoorFanId { get; set; }
    /// <summary>
    /// A non-nullable flag that defaults to false on a new instance.
    /// </summary>
    public bool CalculateFanPerformance { get; set; }
    [StringLength(50)]
    public string? OutdoorFanMotorModel { get; set; }
    public int? OutdoorFanQty { get; set; }
    public double? OutdoorFanRPM { get; set; }
    /// <summary>
    /// Bank CFM and watts are non-nullable and start at 0, while the three heating figures may be
    /// null.
    /// </summary>
    public double OutdoorFanBankCFM { get; set; }
    public double OutdoorFanBankWatts { get; set; }
    public double? OutdoorFanBankHeatingWatts { get; set; }
    public double? OutdoorFanBankHeatingWatts_LowAmbient { get; set; }
    public double? OutdoorFanBankHeatingTemperatureF_LowAmbient { get; set; }
    [StringLength(10)]
    public string? OutdoorFanFanEnergyIndex { get; set; }

    //Pump Properties
    public string? Pump1FanMotorModel { get; set; }
    public int? Pump1Qty { get; set; }
    public double? Pump1Watts { get; set; }
    [StringLength(50)]
    public string? Pump2FanMotorModel { get; set; }
    /// <summary>
    /// Pump quantities and watts are nullable, so a row may describe no pumps at all.
    /// </summary>
    public int? Pump2Qty { get; set; }
    public double? Pump2Watts { get; set; }

    //Navigation

    public virtual FanDefinition? OutdoorFan { get; set; }
    [NotMapped]
    internal List<FanDataDefinition>? OutdoorFanData;
    [NotMapped]
    internal List<FanSoundDefinition>? OutdoorFanSound;
    [NotMapped]
    internal MotorDefinition? OutdoorFanMotor;
    [NotMapped]
    internal List<CondenserBankPressureDropDefinition>? PressureDropData;
}
