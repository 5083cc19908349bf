/*
 * Wraps a native psychrometric library behind the delegate-based engine interface. GetEngine
 * builds a GenericPsychrometricsEngine, fills its delegate slots with this class's static methods
 * and tags it with the EcatEngine type. Most working methods check inputs for NaN through
 * CheckOutOfRange, narrow them to float, call a native export and widen the result back to double.
 * A few use closed-form formulas instead. Every dry-bulb solver throws NotImplementedException, as
 * do the viscosity, conductivity and enthalpy- or density-based grain solvers, so callers must
 * supply dry bulb and grains to this engine.
 */
using System;
using System.Runtime.InteropServices;

namespace QUANOTO.Ecat.Performance.Utilities.Psychrometrics
{
    public class EcatEngine
    {
        /// <summary>
        /// Each import below binds to this library by file name. The library is loaded on the first
        /// call to any of them, so a missing or incompatible file fails at that call, not when
        /// GetEngine runs.
        /// </summary>
        private const string HD_PSY_TECH_PATH = "PsyLib32.DLL";
        [DllImport(HD_PSY_TECH_PATH)]
        private static extern float LCDENSITY(float temp, float grains, int feet);
        [DllImport(HD_PSY_TECH_PATH)]
        private static extern float LCSatVP(float temp);
        [DllImport(HD_PSY_TECH_PATH)]
        private static extern float LCSATGRAINS(float temp, int feet);
        [DllImport(HD_PSY_TECH_PATH)]
        private static extern float LCRH(float temp, float grains, int feet);
        [DllImport(HD_PSY_TECH_PATH)]
        private static extern float LCRHTOGR(float temp, float rh, int feet);
        [DllImport(HD_PSY_TECH_PATH)]
        private static extern float LCDEWPOINT(float grains, int feet);
        [DllImport(HD_PSY_TECH_PATH)]
        private static extern float LCWETBULB(float temp, float grains, int feet);
        [DllImport(HD_PSY_TECH_PATH)]
        private static extern float LCWBTOGR(float temp, float temp_wet, int feet);
        [DllImport(HD_PSY_TECH_PATH)]
        private static extern float LCENTHALPY(float temp, float grains);

        /// <summary>
        /// Returns a new engine on each call and caches nothing, so overwriting a slot on one
        /// instance does not affect another.
        /// </summary>
        public static Interfaces.IPsychrometricEngine GetEngine()
        {
            GenericPsychrometricsEngine engine = new GenericPsychrometricsEngine();

            // Each assignment is a method-group conversion. Because the slot is Func<int, double>,
            // the int overload of CalculateAtmosphericPressure is the one bound.
            engine.CalculateAtmosphericPressure = CalculateAtmosphericPressure;
            engine.CalculateDensity = CalculateDensity;
            engine.CalculateDewPoint = CalculateDewPoint;
            engine.CalculateDryBulbFromDewPointAndEnthalpy = CalculateDryBulbFromDewPointAndEnthalpy;
            engine.CalculateDryBulbFromDewPointAndRelativeHumidity = CalculateDryBulbFromDewPointAndRelativeHumidity;
            engine.CalculateDryBulbFromDewPointAndWetBulb = CalculateDryBulbFromDewPointAndWetBulb;
            engine.CalculateDryBulbFromEnthalpyAndRelativeHumidity = CalculateDryBulbFromEnthalpyAndRelativeHumidity;
            engine.CalculateDryBulbFromEnthalpyAndWetBulb = CalculateDryBulbFromEnthalpyAndWetBulb;
            engine.CalculateDryBulbFromGrainsAndDensity = CalculateDryBulbFromGrainsAndDensity;
            engine.CalculateDryBulbFromGrainsAndEnthalpy = CalculateDryBulbFromGrainsAndEnthalpy;
            engine.CalculateDryBulbFromGrainsAndRelativeHumidity = CalculateDryBulbFromGrainsAndRelativeHumidity;
            // Binds the private stub without a message, not the public
            // CalculateDryBulbFromGrainsAndWetbulb, whose name differs only in case. Both throw.
            engine.CalculateDryBulbFromGrainsAndWetBulb = CalculateDryBulbFromGrainsAndWetBulb;
            engine.CalculateDryBulbFromWetBulbAndRelativeHumidity = CalculateDryBulbFromWetBulbAndRelativeHumidity;
            engine.CalculateDynamicViscosity = CalculateDynamicViscosity;
            engine.CalculateEnthalpy = CalculateEnthalpy;
            engine.CalculateGrainsFromDewPoint = CalculateGrainsFromDewPoint;
            engine.CalculateGrainsFromDryBulbAndDensity = CalculateGrainsFromDryBulbAndDensity;
            engine.CalculateGrainsFromDryBulbAndEnthalpy = CalculateGrainsFromDryBulbAndEnthalpy;
            engine.CalculateGrainsFromDryBulbAndRelativeHumidity = CalculateGrainsFromDryBulbAndRelativeHumidity;
            engine.CalculateGrainsFromDryBulbAndWetBulb = CalculateGrainsFromDryBulbAndWetBulb;
            engine.CalculateGrainsFromHumidityRatio = CalculateGrainsFromHumidityRatio;
            engine.CalculateHumidityRatio = CalculateHumidityRatio;
            engine.CalculateKinematicViscosity = CalculateKinematicViscosity;
            engine.CalculateRelativeHumidity = CalculateRelativeHumidity;
            // The single-argument formula fills the Simple slot. The three-argument
            // CalculateSpecificHeatComplex slot is not assigned here and stays null.
            engine.CalculateSpecificHeatSimple = CalculateSpecificHeat;
            engine.CalculateThermalConductivity = CalculateThermalConductivity;
            engine.CalculateWetbulb = CalculateWetbulb;
            engine.EngineType = PsychrometricEngineType.EcatEngine;

            return engine;
        }

        #region dummies, not to be used for accuracy

        /// <summary>
        /// Every method in this region ignores its arguments and throws NotImplementedException, so
        /// none of them ever returns a value.
        /// </summary>
        public static double CalculateDryBulbFromGrainsAndDensity(double grains, double density, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromGrainsAndRelativeHumidity(double grains, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromGrainsAndWetbulb(double grains, double wetBulb, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromGrainsAndEnthalpy(double grains, double enthalpy, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromWetBulbAndRelativeHumidity(double wetBulb, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromEnthalpyAndRelativeHumidity(double enthalpy, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromDewPointAndRelativeHumidity(double dewPoint, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbFromEnthalpyAndWetBulb(double enthalpy, double wetBulb, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        /// <summary>
        /// Not bound by GetEngine, which uses the private ...From... variant instead. It is
        /// reachable only by a direct static call, as is CalculateDryBulbDewPointAndEnthalpy below.
        /// </summary>
        public static double CalculateDryBulbDewPointAndWetBulb(double dewPoint, double wetBulb, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        private static double CalculateDryBulbFromDewPointAndEnthalpy(double dewPoint, double enthalpy, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        public static double CalculateDryBulbDewPointAndEnthalpy(double dewPoint, double enthalpy, int altitude)
        {
            throw new NotImplementedException("Dry bulb is a required input for this engine, it cannot be calculated yet.");
        }

        private static double CalculateDryBulbFromDewPointAndWetBulb(double arg1, double arg2, int arg3)
        {
            throw new NotImplementedException();
        }

        private static double CalculateDryBulbFromGrainsAndWetBulb(double arg1, double arg2, int arg3)
        {
            throw new NotImplementedException();
        }

        #endregion dummies, not to be used for accuracy

        /// <summary>
        /// Both temperatures are NaN-checked, then passed to LCWBTOGR together with the altitude,
        /// which is forwarded unchanged.
        /// </summary>
        public static double CalculateGrainsFromDryBulbAndWetBulb(double dryBulb, double wetBulb, int altitude)
        {
            CheckOutOfRange(dryBulb);
            CheckOutOfRange(wetBulb);
            double grains = LCWBTOGR((float)dryBulb, (float)wetBulb, altitude);
            return grains;
        }

        public static double CalculateGrainsFromDryBulbAndRelativeHumidity(double dryBulb, double relativeHumidity, int altitude)
        {
            CheckOutOfRange(dryBulb);
            CheckOutOfRange(relativeHumidity);
            // Relative humidity arrives as a percentage and is divided by 100 before the call, so
            // 50 becomes 0.5f. The NaN check runs on the undivided value.
            double grains = LCRHTOGR((float)dryBulb, (float)(relativeHumidity / 100), altitude);
            return grains;
        }

        /// <summary>
        /// Throws for any input. To get grains from this engine, use wet bulb, relative humidity or
        /// dew point.
        /// </summary>
        public static double CalculateGrainsFromDryBulbAndEnthalpy(double dryBulb, double enthalpy, int altitude)
        {
            throw new NotImplementedException("Cannot determine humidity ratio from drybulb and enthalpy in this engine.");
        }

        public static double CalculateGrainsFromDryBulbAndDensity(double dryBulb, double density, int altitude)
        {
            throw new NotImplementedException("Cannot determine humidity ratio from drybulb and density in this engine.");
        }

        /// <summary>
        /// Returns the saturation grains at the dew point temperature, because air at its dew point
        /// is saturated.
        /// </summary>
        public static double CalculateGrainsFromDewPoint(double dewPoint, int altitude)
        {
            CheckOutOfRange(dewPoint);
            double grains = LCSATGRAINS((float)dewPoint, altitude);
            return grains;
        }

        public static double CalculateGrainsFromHumidityRatio(double humidityRatio)
        {
            // Scales by 7000, so 0.01 gives 70 grains. There is no NaN check, so NaN passes
            // straight through.
            double grains = humidityRatio * 7000;
            return grains;
        }

        public static double CalculateWetbulb(double dryBulb, double grains, int altitude)
        {
            CheckOutOfRange(dryBulb);
            CheckOutOfRange(grains);
            double wetBulb = LCWETBULB((float)dryBulb, (float)grains, altitude);
            return wetBulb;
        }

        public static double CalculateHumidityRatio(double grains)
        {
            CheckOutOfRange(grains);
            // Reverses CalculateGrainsFromHumidityRatio: 70 grains gives 0.01. The 7000.0 literal
            // keeps the division in floating point; 1 / 7000 would be integer division and yield
            // 0.
            double humidityRatio = grains * (1 / 7000.0);
            return humidityRatio;
        }

        public static double CalculateRelativeHumidity(double dryBulb, double grains, int altitude)
        {
            CheckOutOfRange(dryBulb);
            CheckOutOfRange(grains);
            // The native result is returned as is, with no multiplication or division by 100.
            double relativeHumidity = LCRH((float)dryBulb, (float)grains, altitude);
            return relativeHumidity;
        }

        public static double CalculateEnthalpy(double dryBulb, double grains, int altitude)
        {
            CheckOutOfRange(dryBulb);
            CheckOutOfRange(grains);
            // LCENTHALPY takes no altitude. The parameter exists only to fit the shared
            // three-argument delegate shape and does not change the result.
            double enthalpy = LCENTHALPY((float)dryBulb, (float)grains);
            return enthalpy;
        }

        public static double CalculateDensity(double dryBulb, double grains, int altitude)
        {
            CheckOutOfRange(dryBulb);
            CheckOutOfRange(grains);
            double density = LCDENSITY((float)dryBulb, (float)grains, altitude);
            return density;
        }

        public static double CalculateDewPoint(double dryBulb, double grains, int altitude)
        {
            CheckOutOfRange(dryBulb);
            CheckOutOfRange(grains);
            // Only grains and altitude reach the native call. Dry bulb is checked for NaN but does
            // not otherwise affect the dew point.
            double dewPoint = LCDEWPOINT((float)grains, altitude);
            return dewPoint;
        }

        public static double CalculateSpecificHeat(double humidityRatio)
        {
            // Linear in humidity ratio: 0.24 at zero moisture, and 0.24 + 0.00444 = 0.24444 for
            // 0.01. No NaN check.
            double specificHeat = 0.24 + 0.444 * humidityRatio;
            return specificHeat;
        }

        public static double CalculateDynamicViscosity(double dryBulb, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("Dynamic viscosity cannot be calculated by this engine.");
        }

        public static double CalculateThermalConductivity(double dryBulb, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("Thermal conductivity cannot be calculated by this engine.");
        }

        public static double CalculateKinematicViscosity(double dryBulb, double relativeHumidity, int altitude)
        {
            throw new NotImplementedException("Kinematic viscosity cannot be calculated by this engine.");
        }

        /// <summary>
        /// Closed form: altitude 0 gives 14.696. At altitude 5000 the base is 1 - 0.0343765 =
        /// 0.9656235, which raised to 5.2559 is about 0.832, giving about 12.23. Above about
        /// 145,448 the base turns negative, and Math.Pow with a non-integer exponent then returns
        /// NaN.
        /// </summary>
        public static double CalculateAtmosphericPressure(int altitude)
        {
            double atmosphericPressure = 14.696 * Math.Pow((1 - (altitude * 0.0000068753)), 5.2559);
            return atmosphericPressure;
        }

        /// <summary>
        /// Uses the same formula for fractional altitudes. GetEngine binds the int overload, not
        /// this one.
        /// </summary>
        public static double CalculateAtmosphericPressure(double altitude)
        {
            double atmosphericPressure = 14.696 * Math.Pow((1 - (altitude * 0.0000068753)), 5.2559);
            return atmosphericPressure;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException only for NaN. Infinities and negative values pass,
        /// and in every other case it returns false.
        /// </summary>
        public static bool CheckOutOfRange(double input)
        {
            if (Double.IsNaN(input)) throw new ArgumentOutOfRangeException();
            return false;
        }
    }
}
