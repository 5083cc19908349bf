/// <summary>
/// Lists three ways an air density is chosen, each carrying a StringValue label for display.
/// </summary>
public enum AirDensityType
{
    [StringValue("Standard Density (0.075 lb/ft³ @ 70 degF, sea level)")]
    StandardDensity = 0,

    [StringValue("Standard Altitude (0.075 lb/ft³ @ 70 degF, altitude adjusted)")]
    StandardAltitudeDensity,

    [StringValue("pressure/gas law")]
    ActualDensity
}
