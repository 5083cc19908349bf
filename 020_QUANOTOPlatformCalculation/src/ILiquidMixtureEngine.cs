/*
 * Groups the calculation delegates for a liquid mixture, each taking three doubles. Unlike
 * ILiquidEngine, it adds mass concentration and has no engine type, fluid type, state, entropy,
 * pressure, saturation, surface tension or temperature-inversion members.
 */
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Calculation
{
    public interface ILiquidMixtureEngine
    {
        Func<double, double, double, double> CalculateSpecificHeat { get; set; }
        Func<double, double, double, double> CalculateEnthalpy { get; set; }
        Func<double, double, double, double> CalculateConductivity { get; set; }
        Func<double, double, double, double> CalculateViscosity { get; set; }
        Func<double, double, double, double> CalculateDensity { get; set; }
        Func<double, double, double, double> CalculateFreezingTemperature { get; set; }
        Func<double, double, double, double> CalculateMassConcentration { get; set; }
        Func<double, double, double, double> CalculatePrandtl { get; set; }
    }
}
