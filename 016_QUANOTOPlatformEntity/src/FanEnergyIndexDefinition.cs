/*
 * Maps the FanEnergyIndex table, whose rows pair a FanEnergyIndexCalculationStandard with a
 * FanEnergyIndexMotorEfficiencyCalculation. ConvertToCalculationStandard parses a standard's name
 * into the enum.
 */
using QUANOTO.Platform.Domain;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class FanEnergyIndexDefinition : BaseEntity
{
    public const string TableName = "FanEnergyIndex";

    [Column("CalculationStandard")]
    public FanEnergyIndexCalculationStandard CalculationStandard { get; set; }
    [Column("MotorEfficiency")]
    public FanEnergyIndexMotorEfficiencyCalculation MotorEfficiency { get; set; }

    internal static FanEnergyIndexCalculationStandard ConvertToCalculationStandard(string value)
    {
        // Only the exact strings "AMCA 208-18" and "AMCA 214-21" match; any other text, including
        // different spacing or null, throws NotSupportedException.
        return value switch
        {
            "AMCA 208-18" => FanEnergyIndexCalculationStandard.Amca208_18,
            "AMCA 214-21" => FanEnergyIndexCalculationStandard.Amca214_21,
            _ => throw new NotSupportedException($"'{value}' is not a supported {"FeiCalculationStandard"} value. Valid values are AMCA 208-18 or AMCA 214-21.")
        };
    }
}
#endregion
