/*
 * A vapor engine held as a bag of nullable delegates. A fluid-specific class fills the slots, as
 * the R454B engine does through an object initializer, and callers invoke them. A slot left unset
 * is null and must be checked before calling.
 */
using System;

namespace QUANOTO.Platform.Calculation.Fluid;

internal class VaporEngine : PropertyEngine, IVaporEngine
{
    public FluidEngineType EngineType { get; set; }
    public Domain.Enum.FluidType FluidType { get; set; }
    public FluidState FluidState { get; set; }

    /// <summary>
    /// Two-argument slots take their inputs in the order the assigned method declares. The R454B
    /// fits that use pressure take it first and temperature second.
    /// </summary>
    public Func<double, double, double>? CalculateConductivity { get; set; }
    public Func<double, double, double>? CalculateDensity { get; set; }
    public Func<double, double, double>? CalculateSpecificVolume { get; set; }
    public Func<double, double, double>? CalculateSpecificHeat { get; set; }
    public Func<double, double, double>? CalculateEnthalpy { get; set; }
    public Func<double, double, double>? CalculateViscosity { get; set; }
    public Func<double, double, double>? CalculateEntropy { get; set; }
    public Func<double, double, double>? CalculatePrandtl { get; set; }
    public Func<double>? CalculateCriticalPressure { get; set; }
    public Func<double, double>? CalculatePressure { get; set; }
    public Func<double, double>? CalculateSaturationTemperature { get; set; }
    public Func<double>? CalculateSurfaceTension { get; set; }
    public Func<double, double, double>? CalculateTemperatureFromPressureAndEntropy { get; set; }
    public Func<double, double, double>? CalculateTemperatureFromPressureAndEnthalpy { get; set; }
    public Func<double, double, double>? CalculatePressureFromTemperatureAndEnthalpy { get; set; }
}
