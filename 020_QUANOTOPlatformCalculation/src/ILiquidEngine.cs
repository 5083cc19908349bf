/*
 * Describes a liquid property engine as a set of replaceable calculation delegates. Each property
 * has a settable Func: most take two doubles, while CalculatePressure,
 * CalculateSaturationTemperature and CalculateSurfaceTension take one. Because every member has a
 * setter, any holder can replace a single calculation without touching the others. The engine
 * type, fluid type and fluid state are kept alongside as settable values.
 */
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Calculation
{
    public interface ILiquidEngine
    {
        FluidEngineType EngineType { get; set; }
        Domain.Enum.FluidType FluidType { get; set; }
        FluidState FluidState { get; set; }
        Func<double, double, double> CalculateConductivity { get; set; }
        Func<double, double, double> CalculateDensity { get; set; }
        Func<double, double, double> CalculateSpecificHeat { get; set; }
        Func<double, double, double> CalculateEnthalpy { get; set; }
        Func<double, double, double> CalculateViscosity { get; set; }
        Func<double, double, double> CalculateEntropy { get; set; }
        Func<double, double, double> CalculatePrandtl { get; set; }
        Func<double, double, double> CalculateFreezingTemperature { get; set; }
        Func<double, double> CalculatePressure { get; set; }
        Func<double, double> CalculateSaturationTemperature { get; set; }
        Func<double, double, double> CalculateTemperatureFromPressureAndEntropy { get; set; }
        Func<double, double, double> CalculateTemperatureFromPressureAndEnthalpy { get; set; }
        Func<double, double> CalculateSurfaceTension { get; set; }
    }
}
