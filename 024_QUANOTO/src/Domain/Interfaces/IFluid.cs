/*
 * Declares fluid property calculations grouped by phase: vapor and liquid variants take a
 * saturation temperature and a temperature, saturated variants take the saturation temperature
 * alone, and the combined methods take a quality as well. Other methods convert between saturation
 * temperature and saturation pressure or recover a temperature from an enthalpy. Every method
 * returns a double and carries no state in its signature, so callers pass all conditions on each
 * call.
 */
namespace QUANOTO.Domain.Interfaces
{
    public interface IFluid
    {
        double CalculateVaporConductivity(double saturationTemperature, double temperature);

        double CalculateLiquidConductivity(double saturationTemperature, double temperature);

        double CalculateSaturatedVaporConductivity(double saturationTemperature);

        double CalculateSaturatedLiquidConductivity(double saturationTemperature);

        /// <summary>
        /// Takes quality in addition to both temperatures, unlike the phase-specific conductivity
        /// methods above.
        /// </summary>
        double CalculateConductivity(double saturationTemperature, double temperature, double quality);

        double CalculateSaturationPressure(double temperature);

        /// <summary>
        /// Takes a saturation pressure and returns a temperature, the reverse direction of
        /// CalculateSaturationPressure.
        /// </summary>
        double CalculateSaturationTemperature(double saturationPressure);

        double CalculateVaporTemperature(double saturationTemperature, double enthalpy);

        double CalculateTemperature(double saturationTemperature, double enthalpy);

        double CalculateVaporDensity(double saturationTemperature, double temperature);

        double CalculateLiquidDensity(double saturationTemperature, double temperature);

        double CalculateSaturatedVaporDensity(double saturationTemperature);

        double CalculateSaturatedLiquidDensity(double saturationTemperature);

        double CalculateDensity(double saturationTemperature, double temperature, double quality);

        /// <summary>
        /// Its inputs are temperature and pressure, not saturation temperature.
        /// </summary>
        double CalculateSpecificVolume(double temperature, double pressure);

        double CalculateVaporSpecificHeat(double saturationTemperature, double temperature);

        double CalculateLiquidSpecificHeat(double saturationTemperature, double temperature);

        double CalculateSpecificHeat(double saturationTemperature, double temperature);

        double CalculateVaporEnthalpy(double saturationTemperature, double temperature);

        /// <summary>
        /// Works from entropy instead of temperature, with the saturation temperature still first.
        /// </summary>
        double CalculateVaporEnthalpyFromEntropy(double saturationTemperature, double entropy);

        double CalculateLiquidEnthalpy(double saturationTemperature, double temperature);

        double CalculateSaturatedVaporEnthalpy(double saturationTemperature);

        double CalculateSaturatedLiquidEnthalpy(double saturationTemperature);

        double CalculateEnthalpy(double saturationTemperature, double temperature, double quality);

        double CalculateVaporViscosity(double saturationTemperature, double temperature);

        double CalculateLiquidViscosity(double saturationTemperature, double temperature);

        double CalculateSaturatedLiquidViscosity(double saturationTemperature);

        double CalculateSaturatedVaporViscosity(double saturationTemperature);

        double CalculateViscosity(double saturationTemperature, double temperature, double quality);

        double CalculateVaporEntropy(double saturationTemperature, double temperature);

        double CalculateEntropy(double saturationTemperature, double temperature);

        /// <summary>
        /// In the three Prandtl methods temperature comes before saturation temperature, the
        /// reverse of the other two-input methods here, so swapped arguments compile but give a
        /// different result.
        /// </summary>
        double CalculatePrandtlLiquid(double temperature, double saturationTemperature);

        double CalculatePrandtlVapor(double temperature, double saturationTemperature);

        double CalculatePrandtl(double temperature, double saturationTemperature);
    }
}
