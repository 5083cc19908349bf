/*
 * Internal counterpart of ILiquidEngine for saturated fluid, with one more input on most
 * calculations. Property delegates take three doubles; pressure, saturation pressure and
 * saturation temperature take two; surface tension takes one. It adds CalculateSaturationPressure
 * and has no freezing temperature delegate. Every member is settable, so individual calculations
 * can be replaced independently.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation
{
    internal interface ISaturatedEngine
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
        Func<double, double, double> CalculateSaturationPressure { get; set; }
        Func<double, double, double> CalculateSaturationTemperature { get; set; }
        Func<double, double, double, double> CalculateTemperatureFromPressureAndEntropy { get; set; }
        Func<double, double, double, double> CalculateTemperatureFromPressureAndEnthalpy { get; set; }
        Func<double, double> CalculateSurfaceTension { get; set; }
    }
}
