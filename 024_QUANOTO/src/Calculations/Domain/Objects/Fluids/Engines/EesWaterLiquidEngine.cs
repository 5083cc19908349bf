/*
 * Evaluates liquid-water properties from curve-fit polynomials in pressure and temperature and
 * exposes them through a LiquidEngine built by GetEngine. Each fit first asks propmat for the
 * powers of pressure and of temperature up to the degree it needs. It then sums coefficients times
 * those powers and their products. The Prandtl number is assembled from the specific heat,
 * viscosity and conductivity fits, and freezing temperature is a constant.
 */
using QUANOTO.Domain.Interfaces;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public class EesWaterLiquidEngine
    {
        public static ILiquidEngine GetEngine()
        {
            // Delegates set to null here, and those not named (such as CalculateSurfaceTension and
            // CalculateSaturationTemperature), stay null on the returned engine. Invoking any of
            // them throws a NullReferenceException.
            var engine = new LiquidEngine
            {
                CalculateConductivity = CalculateConductivity,
                CalculateDensity = CalculateDensity,
                CalculateEnthalpy = CalculateEnthalpy,
                CalculateEntropy = CalculateEntropy,
                CalculatePrandtl = CalculatePrandtlNumber,
                CalculatePressure = null,//Not supported
                CalculateFreezingTemperature = CalculateFreezingTemperature,
                CalculateSaturationPressure = CalculateSaturationPressurefromTemperature,
                CalculateSpecificHeat = CalculateSpecificHeat,
                CalculateSpecificVolume = null, // Not supported
                CalculateViscosity = CalculateDynamicViscosity,
                EngineType = FluidEngineType.Ees,
                FluidType = FluidType.Water,
                FluidState = FluidState.Liquid
            };

            return engine;
        }
        static private double CalculateSpecificHeat(double pressure, double temperature)
        {
            // Degree 6 is needed because the pure terms reach index 6. Asking for fewer powers
            // would make the indexing below throw IndexOutOfRangeException.
            var PressureProperties = propmat(pressure, 6);
            var TemperatureProperties = propmat(temperature, 6);

            // Pure terms run to the sixth power. Mixed terms pair pressure and temperature powers
            // 1 through 5, so each product from P¹T¹ to P⁵T⁵ appears exactly once.
            double cp = 1.08767955 + 0.00102884547 * PressureProperties[1] - 0.0000470964827 * PressureProperties[2] + 0.000000946091336 * PressureProperties[3] -
                0.00000000875600101 * PressureProperties[4] + 0.0000000000310073556 * PressureProperties[5] - 0.00000000000000627429295 * PressureProperties[6] -
                0.00485641323 * TemperatureProperties[1] + 0.000106547615 * TemperatureProperties[2] - 0.00000119458834 * TemperatureProperties[3] + 0.00000000721429056 * TemperatureProperties[4] -
                0.0000000000223113092 * TemperatureProperties[5] + 0.0000000000000278106258 * TemperatureProperties[6] - 0.0000558972182 * PressureProperties[1] * TemperatureProperties[1] +
                0.00000111274799 * PressureProperties[1] * TemperatureProperties[2] - 0.0000000102547092 * PressureProperties[1] * TemperatureProperties[3] +
                0.0000000000441778427 * PressureProperties[1] * TemperatureProperties[4] - 0.0000000000000717734823 * PressureProperties[1] * TemperatureProperties[5] + 0.00000250899013 * PressureProperties[2] * TemperatureProperties[1] -
                0.0000000495318678 * PressureProperties[2] * TemperatureProperties[2] + 0.000000000453641730 * PressureProperties[2] * TemperatureProperties[3] -
                0.00000000000194472782 * PressureProperties[2] * TemperatureProperties[4] + 0.00000000000000314686542 * PressureProperties[2] * TemperatureProperties[5] -
                0.0000000498764402 * PressureProperties[3] * TemperatureProperties[1] + 0.000000000980937056 * PressureProperties[3] * TemperatureProperties[2] -
                0.00000000000895403547 * PressureProperties[3] * TemperatureProperties[3] + 0.0000000000000382743239 * PressureProperties[3] * TemperatureProperties[4] -
                0.0000000000000000617804033 * PressureProperties[3] * TemperatureProperties[5] + 0.000000000454334870 * PressureProperties[4] * TemperatureProperties[1] -
                0.00000000000891126054 * PressureProperties[4] * TemperatureProperties[2] + 0.0000000000000811454126 * PressureProperties[4] * TemperatureProperties[3] -
                0.000000000000000346126802 * PressureProperties[4] * TemperatureProperties[4] + 0.000000000000000000557685505 * PressureProperties[4] * TemperatureProperties[5] -
                0.00000000000154516354 * PressureProperties[5] * TemperatureProperties[1] + 0.0000000000000302449134 * PressureProperties[5] * TemperatureProperties[2] -
                0.000000000000000274906869 * PressureProperties[5] * TemperatureProperties[3] + 0.00000000000000000117075039 * PressureProperties[5] * TemperatureProperties[4] -
                0.00000000000000000000188373915 * PressureProperties[5] * TemperatureProperties[5];

            return cp;
        }

        static private double CalculateEnthalpy(double pressure, double temperature)
        {
            var PressureProperties = propmat(pressure, 2);
            var TemperatureProperties = propmat(temperature, 2);

            // Quadratic in each input with no mixed term. At pressure 0 and temperature 32 it
            // gives about -31.852 + 31.923 + 0.009 ≈ 0.08.
            double h = -31.8519537 + 0.0026961245 * PressureProperties[1] - 0.000000835089431 * PressureProperties[2] +
    0.997593233 * TemperatureProperties[1] + 0.00000864539765 * TemperatureProperties[2];

            return h;

        }

        static private double CalculateConductivity(double pressure, double temperature)
        {
            var PressureProperties = propmat(pressure, 2);
            var TemperatureProperties = propmat(temperature, 2);
            // Quadratic in each input with no mixed terms, like the enthalpy and entropy fits.
            double tc = 0.292259667 + 0.00000184033505 * PressureProperties[1] - 0.000000000648080791 * PressureProperties[2] + 0.000801859351 * TemperatureProperties[1] -
                0.00000174521067 * TemperatureProperties[2];
            return tc;
        }

        /// <summary>
        /// Both arguments are accepted only to match LiquidEngine's two-input delegate shape.
        /// </summary>
        static private double CalculateFreezingTemperature(double pressure, double temperature)
        {
            return 32;//Ice, pressure and temperature not used
        }

        static private double CalculateDynamicViscosity(double pressure, double temperature)
        {
            var PressureProperties = propmat(pressure, 4);
            var TemperatureProperties = propmat(temperature, 4);
            // Pure terms run to the fourth power. Mixed terms pair pressure powers 1 to 3 with
            // temperature powers 1 to 3, so index 4 is read only in the pure terms.
            double viscosity = 7.47935948 + 0.00511268834 * PressureProperties[1] - 0.000101126767 * PressureProperties[2] + 0.000000629840002 * PressureProperties[3] - 0.000000000569828189 * PressureProperties[4] -
                0.131281178 * TemperatureProperties[1] + 0.00112144432 * TemperatureProperties[2] - 0.00000468746143 * TemperatureProperties[3] + 0.00000000759344403 * TemperatureProperties[4] -
                0.000154471420 * PressureProperties[1] * TemperatureProperties[1] + 0.00000142219453 * PressureProperties[1] * TemperatureProperties[2] -
                0.00000000391786362 * PressureProperties[1] * TemperatureProperties[3] + 0.00000289666655 * PressureProperties[2] * TemperatureProperties[1] -
                0.0000000265071756 * PressureProperties[2] * TemperatureProperties[2] + 0.0000000000726941208 * PressureProperties[2] * TemperatureProperties[3] -
                0.0000000158626763 * PressureProperties[3] * TemperatureProperties[1] + 0.000000000144899067 * PressureProperties[3] * TemperatureProperties[2] -
                0.000000000000396711701 * PressureProperties[3] * TemperatureProperties[3];
            return viscosity;
        }

        static private double CalculateDensity(double pressure, double temperature)
        {
            var PressureProperties = propmat(pressure, 3);
            var TemperatureProperties = propmat(temperature, 3);
            // Cubic in each input with no mixed terms. At pressure 0 and temperature 0 it returns
            // 62.2893306.
            double density = 62.2893306 + 0.000183621628 * PressureProperties[1] + 0.000000190169120 * PressureProperties[2] - 0.000000000944859779 * PressureProperties[3] +
                0.00832861294 * TemperatureProperties[1] - 0.00012964332 * TemperatureProperties[2] + 0.000000168996863 * TemperatureProperties[3];
            return density;
        }

        static private double CalculateEntropy(double pressure, double temperature)
        {
            var PressureProperties = propmat(pressure, 2);
            var TemperatureProperties = propmat(temperature, 2);
            // At pressure 0 and temperature 0 only the constant -0.0647905608 remains.
            double entropy = -0.0647905608 - 0.000000228324980 * PressureProperties[1] - 0.00000000339120022 * PressureProperties[2] + 0.00209060583 * TemperatureProperties[1] -
                0.00000148943112 * TemperatureProperties[2];

            return entropy;
        }

        /// <summary>
        /// A sixth-degree polynomial in pressure only. At pressure 0 it returns 119.541424.
        /// </summary>
        static private double CalculateSaturationTemperatureFromPressure(double pressure)
        {
            var PressureProperties = propmat(pressure, 6);
            double temperature = 119.541424 + 10.3281526 * PressureProperties[1] - 0.38509114 * PressureProperties[2] + 0.00921491123 * PressureProperties[3] -
                0.000124248809 * PressureProperties[4] + 0.000000865037413 * PressureProperties[5] - 0.00000000241403575 * PressureProperties[6];
            return temperature;
        }

        static private double CalculateSaturationPressurefromTemperature(double temperature)
        {
            var TemperatureProperties = propmat(temperature, 6);
            // A sixth-degree polynomial in temperature, fitted separately from the inverse fit
            // above. Chaining the two does not in general give back the starting pressure.
            double pressure = 0.811881168 - 0.0166300681 * TemperatureProperties[1] + 0.000150079611 * TemperatureProperties[2] + 0.000000242284383 * TemperatureProperties[3] -
                0.00000000258820788 * TemperatureProperties[4] + 0.0000000000366979556 * TemperatureProperties[5] - 0.0000000000000234802103 * TemperatureProperties[6];
            return pressure;
        }

        /// <summary>
        /// Returns an array of length nterms + 1 holding property raised to the powers 0 through
        /// nterms; for example, propmat(3, 2) gives [1, 3, 9]. nterms must be at least the highest
        /// index a caller reads.
        /// </summary>
        static private double[] propmat(double property, int nterms)
        {
            //This function outputs the powers of the first input parameter, up to n
            var powers = new double[nterms + 1];
            powers[0] = 1;
            for (int i = 1; i < nterms + 1; i++)
            {
                // Each power reuses the one before, so n powers cost n multiplications instead of
                // calls to Math.Pow.
                powers[i] = powers[i - 1] * property;
            }
            return powers;
        }

        /// <summary>
        /// Computes cp times viscosity over conductivity at the same inputs. A zero conductivity
        /// gives infinity or NaN rather than an exception.
        /// </summary>
        static private double CalculatePrandtlNumber(double pressure, double temperature)
        {
            double SpecificHeat = CalculateSpecificHeat(pressure, temperature);
            double Conductivity = CalculateConductivity(pressure, temperature);
            double Viscosity = CalculateDynamicViscosity(pressure, temperature);

            double PrandtlNumber = SpecificHeat * Viscosity / Conductivity;

            return PrandtlNumber;
        }
    }
}
