/*
 * Exposes property calculations as settable three-input delegates, so an implementation can assign
 * the formula behind each property at runtime. Only the arity is fixed here; the meaning and order
 * of the three doubles rest with whoever assigns each delegate.
 */
using System;

namespace QUANOTO.Calculations.Domain.Interfaces
{
    public interface IGlycolEngine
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
