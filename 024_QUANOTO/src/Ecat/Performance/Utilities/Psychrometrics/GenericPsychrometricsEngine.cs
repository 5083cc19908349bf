/*
 * Holds one replaceable delegate per psychrometric calculation and exposes each through
 * IPsychrometricEngine, so a concrete engine supplies behaviour by assigning functions rather than
 * by subclassing. The constructor assigns nothing: every slot starts null and EngineType starts at
 * the enum's default. A factory such as EcatEngine.GetEngine must therefore fill the slots before
 * use. Callers read a property and invoke the delegate, and invoking a slot that was never
 * assigned throws NullReferenceException. Every slot has a public setter, so any holder of the
 * instance can replace a calculation after construction.
 */
using System;
using QUANOTO.Ecat.Performance.Utilities.Interfaces;

namespace QUANOTO.Ecat.Performance.Utilities.Psychrometrics
{
    public class GenericPsychrometricsEngine : IPsychrometricEngine
    {
        /// <summary>
        /// Records which factory configured this instance. It is only stored and returned here, and
        /// holds the enum's zero value until set.
        /// </summary>
        private PsychrometricEngineType engineType;
        /// <summary>
        /// For the From...And... slots, the two doubles follow the order in the property name
        /// (grains then density here) and the int is altitude. The result is the quantity named
        /// after Calculate.
        /// </summary>
        private Func<double, double, int, double> calculateDryBulbFromGrainsAndDensity;
        private Func<double, double, int, double> calculateDryBulbFromGrainsAndRelativeHumidity;
        private Func<double, double, int, double> calculateDryBulbFromGrainsAndWetBulb;
        private Func<double, double, int, double> calculateDryBulbFromGrainsAndEnthalpy;
        private Func<double, double, int, double> calculateDryBulbFromWetBulbAndRelativeHumidity;
        private Func<double, double, int, double> calculateDryBulbFromEnthalpyAndRelativeHumidity;
        private Func<double, double, int, double> calculateDryBulbFromDewPointAndRelativeHumidity;
        private Func<double, double, int, double> calculateDryBulbFromEnthalpyAndWetBulb;
        private Func<double, double, int, double> calculateDryBulbFromDewPointAndWetBulb;
        private Func<double, double, int, double> calculateDryBulbFromDewPointAndEnthalpy;
        private Func<double, double, int, double> calculateGrainsFromDryBulbAndWetBulb;
        private Func<double, double, int, double> calculateGrainsFromDryBulbAndRelativeHumidity;
        private Func<double, double, int, double> calculateGrainsFromDryBulbAndEnthalpy;
        private Func<double, double, int, double> calculateGrainsFromDryBulbAndDensity;
        /// <summary>
        /// Takes only a dew point and an altitude, with no second measurement.
        /// </summary>
        private Func<double, int, double> calculateGrainsFromDewPoint;
        /// <summary>
        /// Conversions between grains and humidity ratio take a single value and no altitude.
        /// </summary>
        private Func<double, double> calculateGrainsFromHumidityRatio;
        private Func<double, double, int, double> calculateWetbulb;
        private Func<double, double> calculateHumidityRatio;
        private Func<double, double, int, double> calculateRelativeHumidity;
        private Func<double, double, int, double> calculateEnthalpy;
        private Func<double, double, int, double> calculateDensity;
        private Func<double, double, int, double> calculateDewPoint;
        /// <summary>
        /// Complex has the three-argument shape, while Simple takes only humidity ratio. They are
        /// separate slots, so setting one leaves the other untouched.
        /// </summary>
        private Func<double, double, int, double> calculateSpecificHeatComplex;
        private Func<double, double> calculateSpecificHeatSimple;
        /// <summary>
        /// Takes altitude as an int. A method whose altitude parameter is double cannot be assigned
        /// here directly, which is why the int overload is the one bound.
        /// </summary>
        private Func<int, double> calculateAtmosphericPressure;
        private Func<double, double, int, double> calculateDynamicViscosity;
        private Func<double, double, int, double> calculateThermalConductivity;
        private Func<double, double, int, double> calculateKinematicViscosity;

        /// <summary>
        /// Each property is a plain pass-through to its backing field, with no validation or null
        /// check on set. Assigning null is accepted and only fails when the slot is invoked.
        /// </summary>
        public PsychrometricEngineType EngineType { get => engineType; set => engineType = value; }
        public Func<double, double, int, double> CalculateDryBulbFromGrainsAndDensity { get => calculateDryBulbFromGrainsAndDensity; set => calculateDryBulbFromGrainsAndDensity = value; }
        public Func<double, double, int, double> CalculateDryBulbFromGrainsAndRelativeHumidity { get => calculateDryBulbFromGrainsAndRelativeHumidity; set => calculateDryBulbFromGrainsAndRelativeHumidity = value; }
        public Func<double, double, int, double> CalculateDryBulbFromGrainsAndWetBulb { get => calculateDryBulbFromGrainsAndWetBulb; set => calculateDryBulbFromGrainsAndWetBulb = value; }
        public Func<double, double, int, double> CalculateDryBulbFromGrainsAndEnthalpy { get => calculateDryBulbFromGrainsAndEnthalpy; set => calculateDryBulbFromGrainsAndEnthalpy = value; }
        public Func<double, double, int, double> CalculateDryBulbFromWetBulbAndRelativeHumidity { get => calculateDryBulbFromWetBulbAndRelativeHumidity; set => calculateDryBulbFromWetBulbAndRelativeHumidity = value; }
        public Func<double, double, int, double> CalculateDryBulbFromEnthalpyAndRelativeHumidity { get => calculateDryBulbFromEnthalpyAndRelativeHumidity; set => calculateDryBulbFromEnthalpyAndRelativeHumidity = value; }
        public Func<double, double, int, double> CalculateDryBulbFromDewPointAndRelativeHumidity { get => calculateDryBulbFromDewPointAndRelativeHumidity; set => calculateDryBulbFromDewPointAndRelativeHumidity = value; }
        public Func<double, double, int, double> CalculateDryBulbFromEnthalpyAndWetBulb { get => calculateDryBulbFromEnthalpyAndWetBulb; set => calculateDryBulbFromEnthalpyAndWetBulb = value; }
        public Func<double, double, int, double> CalculateDryBulbFromDewPointAndWetBulb { get => calculateDryBulbFromDewPointAndWetBulb; set => calculateDryBulbFromDewPointAndWetBulb = value; }
        public Func<double, double, int, double> CalculateDryBulbFromDewPointAndEnthalpy { get => calculateDryBulbFromDewPointAndEnthalpy; set => calculateDryBulbFromDewPointAndEnthalpy = value; }
        public Func<double, double, int, double> CalculateGrainsFromDryBulbAndWetBulb { get => calculateGrainsFromDryBulbAndWetBulb; set => calculateGrainsFromDryBulbAndWetBulb = value; }
        public Func<double, double, int, double> CalculateGrainsFromDryBulbAndRelativeHumidity { get => calculateGrainsFromDryBulbAndRelativeHumidity; set => calculateGrainsFromDryBulbAndRelativeHumidity = value; }
        public Func<double, double, int, double> CalculateGrainsFromDryBulbAndEnthalpy { get => calculateGrainsFromDryBulbAndEnthalpy; set => calculateGrainsFromDryBulbAndEnthalpy = value; }
        public Func<double, double, int, double> CalculateGrainsFromDryBulbAndDensity { get => calculateGrainsFromDryBulbAndDensity; set => calculateGrainsFromDryBulbAndDensity = value; }
        public Func<double, int, double> CalculateGrainsFromDewPoint { get => calculateGrainsFromDewPoint; set => calculateGrainsFromDewPoint = value; }
        public Func<double, double> CalculateGrainsFromHumidityRatio { get => calculateGrainsFromHumidityRatio; set => calculateGrainsFromHumidityRatio = value; }
        public Func<double, double, int, double> CalculateWetbulb { get => calculateWetbulb; set => calculateWetbulb = value; }
        public Func<double, double> CalculateHumidityRatio { get => calculateHumidityRatio; set => calculateHumidityRatio = value; }
        public Func<double, double, int, double> CalculateRelativeHumidity { get => calculateRelativeHumidity; set => calculateRelativeHumidity = value; }
        public Func<double, double, int, double> CalculateEnthalpy { get => calculateEnthalpy; set => calculateEnthalpy = value; }
        public Func<double, double, int, double> CalculateDensity { get => calculateDensity; set => calculateDensity = value; }
        public Func<double, double, int, double> CalculateDewPoint { get => calculateDewPoint; set => calculateDewPoint = value; }
        public Func<double, double, int, double> CalculateSpecificHeatComplex { get => calculateSpecificHeatComplex; set => calculateSpecificHeatComplex = value; }
        public Func<double, double> CalculateSpecificHeatSimple { get => calculateSpecificHeatSimple; set => calculateSpecificHeatSimple = value; }
        public Func<int, double> CalculateAtmosphericPressure { get => calculateAtmosphericPressure; set => calculateAtmosphericPressure = value; }
        public Func<double, double, int, double> CalculateDynamicViscosity { get => calculateDynamicViscosity; set => calculateDynamicViscosity = value; }
        public Func<double, double, int, double> CalculateThermalConductivity { get => calculateThermalConductivity; set => calculateThermalConductivity = value; }
        public Func<double, double, int, double> CalculateKinematicViscosity { get => calculateKinematicViscosity; set => calculateKinematicViscosity = value; }
        /// <summary>
        /// The getter returns this same instance, not a copy. Any assignment throws
        /// AccessViolationException, so the property behaves as read-only although it declares a
        /// setter.
        /// </summary>
        public IPsychrometricEngine GetEngine { get => this; set => throw new AccessViolationException("Dont do that."); }

        /// <summary>
        /// Leaves every field at its default. All configuration happens afterwards through the
        /// property setters.
        /// </summary>
        public GenericPsychrometricsEngine()
        {
        }
    }
}
