/*
 * Read-only moist-air state: dry bulb in degrees F, wet bulb, dew point, grains, humidity ratio,
 * relative humidity, enthalpy, density, specific heat, transport properties, atmospheric pressure,
 * and an integer altitude with its adjustment ratio.
 */
namespace QUANOTO.Platform.Domain.Interface
{
    public interface IPsychrometricProperties
    {
        double DryBulb_F { get; }
        double Grains { get; }
        int Altitude { get; }
        double WetBulb { get; }
        double HumidityRatio { get; }
        double RelativeHumidity { get; }
        double Enthalpy { get; }
        double Density { get; }
        double DewPoint { get; }
        double SpecificHeat { get; }
        double AtmosphericPressure { get; }
        double DynamicViscosity { get; }
        double ThermalConductivity { get; }
        double AltitudeAdjustmentRatio { get; }
    }
}
