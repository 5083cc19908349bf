/*
 * Holds nullable water pressure and temperature limits for a nameplate.
 */
namespace QUANOTO.Platform.Domain;

public class NameplateWaterInput
{
    public double? MaximumPressure_psig { get; set; }
    public double? MaximumTemperature_F { get; set; }
}
