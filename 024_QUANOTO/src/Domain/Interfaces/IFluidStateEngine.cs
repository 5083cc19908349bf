/*
 * Describes a fluid property engine as a set of replaceable delegates tagged with the engine kind,
 * fluid type and state they serve. Property delegates take two doubles, while pressure and
 * saturation-temperature delegates take one. Each delegate must be assigned before use, since
 * invoking a null Func throws.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Utility.Objects;
using System;

namespace QUANOTO.Domain.Interfaces
{
    public interface IFluidStateEngine
    {
        FluidEngineType EngineType { get; set; }

        FluidType FluidType { get; set; }

        FluidState FluidState { get; set; }

        Func<double, double, double> CalculateConductivity { get; set; }
        Func<double, double, double> CalculateDensity { get; set; }
        Func<double, double, double> CalculateSpecificHeat { get; set; }
        Func<double, double, double> CalculateEnthalpy { get; set; }
        Func<double, double, double> CalculateViscosity { get; set; }
        Func<double, double, double> CalculateEntropy { get; set; }
        Func<double, double, double> CalculatePrandtl { get; set; }
        Func<double, double> CalculatePressure { get; set; }
        Func<double, double> CalculateSaturationTemperature { get; set; }
        Func<double, double, double> CalculateTemperatureFromPressureAndEntropy { get; set; }
        Func<double, double, double> CalculateTemperatureFromPressureAndEnthalpy { get; set; }
    }
}
