/*
 * Same delegate layout as IFluidStateEngine, tagged with engine kind, fluid type and state, plus
 * two additions: a two-input freezing temperature and a one-input surface tension. Property
 * delegates take two doubles; each must be assigned before it is invoked, since a null Func
 * throws.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Utility.Objects;
using System;

namespace QUANOTO.Domain.Interfaces
{
    public interface ILiquidEngine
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
        /// <summary>
        /// Has the same two-input shape as the property delegates around it.
        /// </summary>
        Func<double, double, double> CalculateFreezingTemperature { get; set; }
        Func<double, double> CalculatePressure { get; set; }
        Func<double, double> CalculateSaturationTemperature { get; set; }
        Func<double, double, double> CalculateTemperatureFromPressureAndEntropy { get; set; }
        Func<double, double, double> CalculateTemperatureFromPressureAndEnthalpy { get; set; }
        /// <summary>
        /// Takes a single input, like the pressure delegates.
        /// </summary>
        Func<double, double> CalculateSurfaceTension { get; set; }
    }
}
