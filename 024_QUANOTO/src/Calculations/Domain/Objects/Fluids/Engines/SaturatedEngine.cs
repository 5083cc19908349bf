/*
 * Holds a fluid calculation engine as a set of replaceable delegates plus three descriptive enum
 * values, with no logic of its own. Calling code assigns a function to each Calculate property and
 * later invokes it through the same property, so this class decides nothing about how values are
 * computed. Most property delegates take three double inputs, pressure and the two saturation
 * delegates take two, and surface tension takes one. Every delegate is null until assigned.
 */
using QUANOTO.Domain.Interfaces;
using System;
namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    /// <summary>
    /// Each property simply reads or writes its private field with no validation, default function
    /// or change notification, so a later assignment silently replaces the earlier delegate.
    /// </summary>
    public class SaturatedEngine : ISaturatedEngine
    {
        private FluidEngineType engineType;

        public FluidEngineType EngineType
        {
            get { return engineType; }
            set { engineType = value; }
        }

        private FluidType _fluidType;

        public FluidType FluidType
        {
            get { return _fluidType; }
            set { _fluidType = value; }
        }


        private FluidState fluidState;

        public FluidState FluidState
        {
            get { return fluidState; }
            set { fluidState = value; }
        }



        /// <summary>
        /// Invoking any of these delegates before it has been assigned throws
        /// NullReferenceException, because the field starts as null and the getter returns it
        /// unchanged.
        /// </summary>
        private Func<double, double, double, double> calculateConductivity;

        public Func<double, double, double, double> CalculateConductivity
        {
            get { return calculateConductivity; }
            set { calculateConductivity = value; }
        }

        private Func<double, double, double, double> calculateDensity;

        public Func<double, double, double, double> CalculateDensity
        {
            get { return calculateDensity; }
            set { calculateDensity = value; }
        }

        private Func<double, double, double, double> calculateSpecificHeat;

        public Func<double, double, double, double> CalculateSpecificHeat
        {
            get { return calculateSpecificHeat; }
            set { calculateSpecificHeat = value; }
        }

        private Func<double, double, double, double> calculateEnthalpy;

        public Func<double, double, double, double> CalculateEnthalpy
        {
            get { return calculateEnthalpy; }
            set { calculateEnthalpy = value; }
        }

        private Func<double, double, double, double> calculateViscosity;

        public Func<double, double, double, double> CalculateViscosity
        {
            get { return calculateViscosity; }
            set { calculateViscosity = value; }
        }

        private Func<double, double, double, double> calculateEntropy;

        public Func<double, double, double, double> CalculateEntropy
        {
            get { return calculateEntropy; }
            set { calculateEntropy = value; }
        }

        private Func<double, double, double, double> calculatePrandtl;

        public Func<double, double, double, double> CalculatePrandtl
        {
            get { return calculatePrandtl; }
            set { calculatePrandtl = value; }
        }

        /// <summary>
        /// This delegate and the two saturation delegates after it take one input fewer than the
        /// property delegates above, so a three-input function cannot be stored here.
        /// </summary>
        private Func<double, double, double> calculatePressure;

        public Func<double, double, double> CalculatePressure
        {
            get { return calculatePressure; }
            set { calculatePressure = value; }
        }

        private Func<double, double, double> calculateSaturationPressure;

        public Func<double, double, double> CalculateSaturationPressure
        {
            get { return calculateSaturationPressure; }
            set { calculateSaturationPressure = value; }
        }

        private Func<double, double, double> calculateSaturationTemperature;

        public Func<double, double, double> CalculateSaturationTemperature
        {
            get { return calculateSaturationTemperature; }
            set { calculateSaturationTemperature = value; }
        }

        /// <summary>
        /// This and the next delegate share the three-input signature of the property delegates, so
        /// the compiler cannot catch a function assigned to the wrong slot; matching meaning to
        /// slot is up to the assigning code.
        /// </summary>
        private Func<double, double, double, double> calculateTemperatureFromPressureAndEntropy;

        public Func<double, double, double, double> CalculateTemperatureFromPressureAndEntropy
        {
            get { return calculateTemperatureFromPressureAndEntropy; }
            set { calculateTemperatureFromPressureAndEntropy = value; }
        }

        private Func<double, double, double, double> calculateTemperatureFromPressureAndEnthalpy;

        public Func<double, double, double, double> CalculateTemperatureFromPressureAndEnthalpy
        {
            get { return calculateTemperatureFromPressureAndEnthalpy; }
            set { calculateTemperatureFromPressureAndEnthalpy = value; }
        }



        /// <summary>
        /// Surface tension is the only delegate here taking a single input.
        /// </summary>
        private Func<double, double> calculateSurfaceTension;

        public Func<double, double> CalculateSurfaceTension
        {
            get { return calculateSurfaceTension; }
            set { calculateSurfaceTension = value; }
        }
    }
}
