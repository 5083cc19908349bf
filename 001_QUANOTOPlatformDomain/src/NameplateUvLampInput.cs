/*
 * Holds a nullable UV lamp wattage and voltage for a nameplate.
 */
namespace QUANOTO.Platform.Domain;

public class NameplateUvLampInput
{
    public double? Wattage_W { get; set; }
    public double? Voltage { get; set; }
}
