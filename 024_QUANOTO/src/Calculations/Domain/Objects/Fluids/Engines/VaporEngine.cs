/*
 * Holds a fluid calculation engine as replaceable delegates plus engine, fluid and state enum
 * values, with no calculation logic of its own. It follows the same pattern as SaturatedEngine,
 * but every delegate the two share takes one input fewer here: two doubles for the property
 * delegates, one for pressure and saturation temperature, none for surface tension. It adds
 * specific volume and pressure-from-temperature-and-enthalpy slots and has no saturation pressure
 * slot. Callers assign each delegate before invoking it through the matching property.
 */
using System;
using QUANOTO.Domain.Interfaces;
namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    /// <summary>
    /// Properties are plain field-backed accessors with no validation, so each set replaces the
    /// stored delegate outright and each get returns it as is, null included.
    /// </summary>
    public class VaporEngine : IVaporEngine
    {
        private FluidEngineType engineType;

        public FluidEngineType EngineType
        {
            get { return engineType; }
            set { engineType = value; }
        }

        private FluidType fluidType;

        public FluidType FluidType
        {
            get { return fluidType; }
            set { fluidType = value; }
        }


        private FluidState fluidState;

        public FluidState FluidState
        {
            get { return fluidState; }
            set { fluidState = value; }
        }


        /// <summary>
        /// Invoking an unassigned delegate throws NullReferenceException; nothing here supplies a
        /// fallback function.
        /// </summary>
        private Func<double, double, double> calculateConductivity;

        public Func<double, double, double> CalculateConductivity
        {
            get { return calculateConductivity; }
            set { calculateConductivity = value; }
        }

        private Func<double, double, double> calculateDensity;

        public Func<double, double, double> CalculateDensity
        {
            get { return calculateDensity; }
            set { calculateDensity = value; }
        }

        /// <summary>
        /// Specific volume has its own slot, separate from density, so both must be assigned if
        /// both are read.
        /// </summary>
        private Func<double, double, double> calculateSpecificVolume;

        public Func<double, double, double> CalculateSpecificVolume
        {
            get { return calculateSpecificVolume; }
            set { calculateSpecificVolume = value; }
        }

        private Func<double, double, double> calculateSpecificHeat;

        public Func<double, double, double> CalculateSpecificHeat
        {
            get { return calculateSpecificHeat; }
            set { calculateSpecificHeat = value; }
        }

        private Func<double, double, double> calculateEnthalpy;

        public Func<double, double, double> CalculateEnthalpy
        {
            get { return calculateEnthalpy; }
            set { calculateEnthalpy = value; }
        }

        private Func<double, double, double> calculateViscosity;

        public Func<double, double, double> CalculateViscosity
        {
            get { return calculateViscosity; }
            set { calculateViscosity = value; }
        }

        private Func<double, double, double> calculateEntropy;

        public Func<double, double, double> CalculateEntropy
        {
            get { return calculateEntropy; }
            set { calculateEntropy = value; }
        }

        private Func<double, double, double> calculatePrandtl;

        public Func<double, double, double> CalculatePrandtl
        {
            get { return calculatePrandtl; }
            set { calculatePrandtl = value; }
        }

        /// <summary>
        /// Pressure and saturation temperature take a single input here, against two in
        /// SaturatedEngine, so delegates cannot be moved between the two engine types unchanged.
        /// </summary>
        private Func<double, double> calculatePressure;

        public Func<double, double> CalculatePressure
        {
            get { return calculatePressure; }
            set { calculatePressure = value; }
        }

        private Func<double, double> calculateSaturationTemperature;

        public Func<double, double> CalculateSaturationTemperature
        {
            get { return calculateSaturationTemperature; }
            set { calculateSaturationTemperature = value; }
        }

        /// <summary>
        /// Surface tension takes no input, so any dependence on fluid state must come from values
        /// the assigned function captures.
        /// </summary>
        private Func<double> calculateSurfaceTension;

        public Func<double> CalculateSurfaceTension
        {
            get { return calculateSurfaceTension; }
            set { calculateSurfaceTension = value; }
        }

        /// <summary>
        /// This slot and the two after it share the two-input signature of the property delegates,
        /// so the compiler cannot tell them apart if a function is assigned to the wrong one.
        /// </summary>
        private Func<double, double, double> calculateTemperatureFromPressureAndEntropy;

        public Func<double, double, double> CalculateTemperatureFromPressureAndEntropy
        {
            get { return calculateTemperatureFromPressureAndEntropy; }
            set { calculateTemperatureFromPressureAndEntropy = value; }
        }

        private Func<double, double, double> calculateTemperatureFromPressureAndEnthalpy;

        public Func<double, double, double> CalculateTemperatureFromPressureAndEnthalpy
        {
            get { return calculateTemperatureFromPressureAndEnthalpy; }
            set { calculateTemperatureFromPressureAndEnthalpy = value; }
        }

        private Func<double, double, double> calculatePressureFromTemperatureAndEnthalpy;

        public Func<double, double, double> CalculatePressureFromTemperatureAndEnthalpy
        {
            get { return calculatePressureFromTemperatureAndEnthalpy; }
            set { calculatePressureFromTemperatureAndEnthalpy = value; }
        }
    }
}
