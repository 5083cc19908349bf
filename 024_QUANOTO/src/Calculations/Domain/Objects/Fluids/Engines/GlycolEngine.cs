/*
 * Holds a glycol engine's type tags and property calculations as settable properties, with no
 * logic of its own. Each calculation is a delegate taking three doubles and returning one.
 * Whatever method a builder assigns decides what the inputs mean, and any delegate left unassigned
 * is null.
 */
using QUANOTO.Calculations.Domain.Interfaces;
using QUANOTO.Domain.Interfaces;
using System;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public class GlycolEngine : IGlycolEngine
    {
        public FluidEngineType EngineType { get; set; }
        public FluidType FluidType { get; set; }
        public FluidState FluidState { get; set; }
        public Func<double, double, double, double> CalculateSpecificHeat { get; set; }
        public Func<double, double, double, double> CalculateEnthalpy { get; set; }
        public Func<double, double, double, double> CalculateConductivity { get; set; }
        public Func<double, double, double, double> CalculateViscosity { get; set; }
        public Func<double, double, double, double> CalculateDensity { get; set; }
        public Func<double, double, double, double> CalculateFreezingTemperature { get; set; }
        public Func<double, double, double, double> CalculateMassConcentration { get; set; }
        public Func<double, double, double, double> CalculatePrandtl { get; set; }
    }
}
