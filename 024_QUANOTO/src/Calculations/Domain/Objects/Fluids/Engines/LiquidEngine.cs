/*
 * Stores a liquid engine's type tags and property calculations as delegates behind plain get/set
 * properties, with no validation or logic. A builder such as EesWaterLiquidEngine.GetEngine
 * assigns the delegates, and the R410A saturated engine calls its liquid engine through
 * ILiquidEngine. Any delegate never assigned, or assigned null, stays null and throws when
 * invoked.
 */
using System;
using QUANOTO.Domain.Interfaces;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public class LiquidEngine : ILiquidEngine
    {
        private FluidEngineType engineType;
        private FluidType fluidType;
        private FluidState fluidState;
        /// <summary>
        /// These are two-input delegates. EesWaterLiquidEngine binds them to methods that take
        /// pressure first, then temperature.
        /// </summary>
        private Func<double, double, double> calculateConductivity;
        private Func<double, double, double> calculateDensity;
        private Func<double, double, double> calculateSpecificVolume;
        private Func<double, double, double> calculateSpecificHeat;
        private Func<double, double, double> calculateEnthalpy;
        private Func<double, double, double> calculateFreezingTemperature;
        private Func<double, double, double> calculateViscosity;
        private Func<double, double> calculateSurfaceTension;
        private Func<double, double, double> calculateEntropy;
        private Func<double, double, double> calculatePrandtl;
        /// <summary>
        /// The one-input delegates take a single value; for example, EesWaterLiquidEngine binds
        /// CalculateSaturationPressure to a temperature-only fit.
        /// </summary>
        private Func<double, double> calculatePressure;
        private Func<double, double> calculateSaturationPressure;
        private Func<double, double> calculateSaturationTemperature;
        private Func<double, double, double> calculateTemperatureFromPressureAndEntropy;
        private Func<double, double, double> calculateTemperatureFromPressureAndEnthalpy;
        #region Properties
        /// <summary>
        /// Each setter stores the value as given, so a later assignment replaces the earlier
        /// delegate for every holder of this instance.
        /// </summary>
        public FluidEngineType EngineType { get { return engineType; } set { engineType = value; } }
        public FluidType FluidType { get { return fluidType; } set { fluidType = value; } }
        public FluidState FluidState { get { return fluidState; } set { fluidState = value; } }

        public Func<double, double, double> CalculateConductivity
        { get { return calculateConductivity; } set { calculateConductivity = value; } }

        public Func<double, double, double> CalculateDensity
        { get { return calculateDensity; } set { calculateDensity = value; } }

        public Func<double, double, double> CalculateSpecificVolume
        { get { return calculateSpecificVolume; } set { calculateSpecificVolume = value; } }

        public Func<double, double, double> CalculateSpecificHeat
        { get { return calculateSpecificHeat; } set { calculateSpecificHeat = value; } }

        public Func<double, double, double> CalculateEnthalpy
        { get { return calculateEnthalpy; } set { calculateEnthalpy = value; } }

        public Func<double, double, double> CalculateFreezingTemperature
        { get { return calculateFreezingTemperature; } set { calculateFreezingTemperature = value; } }

        public Func<double, double, double> CalculateViscosity
        { get { return calculateViscosity; } set { calculateViscosity = value; } }

        public Func<double, double> CalculateSurfaceTension
        { get { return calculateSurfaceTension; } set { calculateSurfaceTension = value; } }

        public Func<double, double, double> CalculateEntropy
        { get { return calculateEntropy; } set { calculateEntropy = value; } }

        public Func<double, double, double> CalculatePrandtl
        { get { return calculatePrandtl; } set { calculatePrandtl = value; } }

        /// <summary>
        /// CalculatePressure and CalculateSaturationPressure are separate slots.
        /// EesWaterLiquidEngine sets the first to null and fills only the second, so asking one
        /// never falls back to the other.
        /// </summary>
        public Func<double, double> CalculatePressure
        { get { return calculatePressure; } set { calculatePressure = value; } }

        public Func<double, double> CalculateSaturationPressure
        { get { return calculateSaturationPressure; } set { calculateSaturationPressure = value; } }
        /// <summary>
        /// EesWaterLiquidEngine does not assign this, so it is null on water engines built there.
        /// </summary>
        public Func<double, double> CalculateSaturationTemperature
        { get { return calculateSaturationTemperature; } set { calculateSaturationTemperature = value; } }

        /// <summary>
        /// EesWaterLiquidEngine sets neither temperature-inversion delegate.
        /// </summary>
        public Func<double, double, double> CalculateTemperatureFromPressureAndEntropy
        { get { return calculateTemperatureFromPressureAndEntropy; } set { calculateTemperatureFromPressureAndEntropy = value; } }

        public Func<double, double, double> CalculateTemperatureFromPressureAndEnthalpy
        { get { return calculateTemperatureFromPressureAndEnthalpy; } set { calculateTemperatureFromPressureAndEnthalpy = value; } }
        #endregion
    }
}
