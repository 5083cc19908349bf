/*
 * Unit details for a nameplate. The supply airflow starts at 0 rather than null, the other
 * nullable values start unset, and Altitude_ft is a non-nullable int.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain;

public class NameplateUnitInformationInput
{
    public FeatureString? FeatureString { get; set; }
    public string? UnitTag { get; set; }
    public int Altitude_ft { get; set; }
    public double? SupplyAirAirflow_CFM { get; set; } = 0;
    public double? SupplyAirESP_inwg { get; set; }
    public double? WaterTemperature_F { get; set; }
}
