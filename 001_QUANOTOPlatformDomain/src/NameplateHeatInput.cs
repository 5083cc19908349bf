/*
 * Holds one nullable maximum temperature setting for nameplate heat data.
 */
namespace QUANOTO.Platform.Domain;

public class NameplateHeatInput
{
    public double? MaximumTemperatureSetting_F { get; set; }
}
