/*
 * Vapor counterpart with the same two-input property delegates as IFluidStateEngine, plus a
 * pressure lookup from temperature and enthalpy. CalculateSurfaceTension here takes no input,
 * unlike the one-input form in the liquid and saturated engines, so code switching between engines
 * can't share that call.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Utility.Objects;
using System;

namespace QUANOTO.Domain.Interfaces
{
    public interface IVaporEngine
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
        /// <summary>
        /// Reverses the enthalpy lookup, giving pressure from temperature and enthalpy.
        /// </summary>
        Func<double, double, double> CalculatePressureFromTemperatureAndEnthalpy { get; set; }
        Func<double> CalculateSurfaceTension { get; set; }
    }
}
