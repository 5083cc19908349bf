/*
 * Saturated-state counterpart of the liquid and vapor engine contracts: property delegates take
 * three doubles rather than two, and the pressure and saturation delegates take two, one more
 * input than in IFluidStateEngine. Surface tension keeps a single input. Each delegate is a
 * settable Func and must be assigned before it is invoked.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Utility.Objects;
using System;

namespace QUANOTO.Domain.Interfaces
{
    public interface ISaturatedEngine
    {
        FluidEngineType EngineType { get; set; }

        FluidType FluidType { get; set; }

        FluidState FluidState { get; set; }

        Func<double, double, double, double> CalculateConductivity { get; set; }
        Func<double, double, double, double> CalculateDensity { get; set; }
        Func<double, double, double, double> CalculateSpecificHeat { get; set; }
        Func<double, double, double, double> CalculateEnthalpy { get; set; }
        Func<double, double, double, double> CalculateViscosity { get; set; }
        Func<double, double, double, double> CalculateEntropy { get; set; }
        Func<double, double, double, double> CalculatePrandtl { get; set; }
        Func<double, double, double> CalculatePressure { get; set; }
        /// <summary>
        /// Sits beside CalculatePressure with the same two-input shape.
        /// </summary>
        Func<double, double, double> CalculateSaturationPressure { get; set; }
        Func<double, double, double> CalculateSaturationTemperature { get; set; }
        Func<double, double, double, double> CalculateTemperatureFromPressureAndEntropy { get; set; }
        Func<double, double, double, double> CalculateTemperatureFromPressureAndEnthalpy { get; set; }
        Func<double, double> CalculateSurfaceTension { get; set; }
    }
}
