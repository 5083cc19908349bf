/*
 * Unit limits and clearances for a nameplate. The clearances are strings rather than numbers, so
 * any text can be stored. The outlet temperature is a non-nullable double that reads 0 until set.
 */
namespace QUANOTO.Platform.Domain;

public class NameplateUnitInput
{
    public double MaximumTemperatureOutletAir_F { get; set; }
    public double? MaximumExternalStaticPressureTested_inwg { get; set; }
    public string? ClearanceFront_in { get; set; }
    public string? ClearanceBack_in { get; set; }
    public string? ClearanceLeft_in { get; set; }
    public string? ClearanceRight_in { get; set; }
    public string? ClearanceTop_in { get; set; }
    public string? ClearanceBottom_in { get; set; }
}
