/*
 * Public set of settable delegates for a vapor property engine. It matches ILiquidEngine's
 * two-input property calculations and its one-input pressure and saturation temperature. It adds
 * CalculatePressureFromTemperatureAndEnthalpy and drops the freezing temperature delegate, and its
 * surface tension delegate takes no input at all. Engine type, fluid type and state are kept as
 * settable properties.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation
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
        Func<double, double, double> CalculatePressureFromTemperatureAndEnthalpy { get; set; }
        Func<double> CalculateSurfaceTension { get; set; }
    }
}
