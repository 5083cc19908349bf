/*
 * Gas heat ratings for a nameplate, with each unit given in the property's suffix; every value is
 * nullable.
 */
using System;

namespace QUANOTO.Platform.Domain;

public class NameplateGasHeatInput
{
    public string? Type { get; set; }
    public double? MinimumPressureInlet_inwg { get; set; }
    public double? MaximumPressureInlet_inwg { get; set; }
    public double? PressureManifold_inwg { get; set; }
    public double? HeatIn_MBH { get; set; }
    public double? HeatOut_MBH { get; set; }
    public double? TemperatureRise_F { get; set; }
    public double? MinimumTemperatureRise_deltaF { get; set; }
    public double? MaximumTemperatureRise_deltaF { get; set; }
    /// <summary>
    /// Starts at -40 rather than null, so callers that never set it read -40.
    /// </summary>
    public double? MinimumTemperatureAmbient_F { get; set; } = -40;
}
