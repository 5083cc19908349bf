/*
 * Builds a two-phase R410A property engine by mixing the liquid and vapor correlation engines
 * according to vapor quality. GetEngine stores both single-phase engines in static fields and
 * returns a SaturatedEngine whose delegates are the private methods below. Each of those methods
 * asks both engines for the same property at the same inputs and blends the two answers through
 * QualityCalculator. Because the fields are static, every engine this class has returned reads
 * whichever pair the latest GetEngine call stored. Surface tension is a separate fit in
 * temperature and consults neither engine.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
    internal class EesR410ASaturatedEngine
    {
        static ILiquidEngine liquidEngine;
        static IVaporEngine vaporEngine;
        public static ISaturatedEngine GetEngine ()
        {
            // Both fields are filled before the SaturatedEngine is created, so none of its
            // delegates can run against unset engines.
            liquidEngine = EesR410ALiquidEngine.GetEngine();
            vaporEngine = EesR410AVaporEngine.GetEngine();
            return new SaturatedEngine()
            {
                CalculateConductivity = CalculateConductivity,
                CalculateDensity = CalculateDensity,
                CalculateEnthalpy = CalculateEnthalpy,
                CalculateEntropy = CalculateEntropy,
                CalculatePrandtl = CalculatePrandtl,
                CalculatePressure = CalculatePressure,
                CalculateSpecificHeat = CalculateSpecificHeat,
                CalculateViscosity = CalculateViscosity,
                EngineType = FluidEngineType.Ees,
                FluidType = FluidType.R410A,
                FluidState = FluidState.Saturated,
                CalculateSurfaceTension = CalculateSurfaceTension,
                CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
                CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEnthalpy, // entropy is ignored as enthalpy is
                CalculateSaturationTemperature = CalculateSaturationTemperature,
            };
        }

        /// <summary>
        /// Weighted mix: quality 0 gives the liquid value and 1 gives the vapor value. For example,
        /// liquid 1.0 and vapor 3.0 at quality 0.25 give 0.75*1.0 + 0.25*3.0 = 1.5. Quality outside
        /// 0 to 1 is not clamped and extrapolates.
        /// </summary>
        private static double QualityCalculator(double liquidValue, double vaporValue, double quality)
        {
            return (liquidValue * (1 - quality)) + (vaporValue * quality);
        }
        private static double CalculateConductivity(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateConductivity(pressure, temperature), vaporEngine.CalculateConductivity(pressure, temperature), quality);
        }
        private static double CalculateDensity(double pressure, double temperature, double quality)
        {
            // Mixes specific volumes (reciprocal densities) and inverts the result, because phase
            // volumes add by mass fraction. Liquid 60 and vapor 4 at quality 0.5 give 1/(0.5/60 +
            // 0.5/4) = 7.5, not the 32 a straight mix would give.
            return 1 / QualityCalculator(1/liquidEngine.CalculateDensity(pressure, temperature), 1/vaporEngine.CalculateDensity(pressure, temperature), quality);
        }
        private static double CalculateEnthalpy(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateEnthalpy(pressure, temperature), vaporEngine.CalculateEnthalpy(pressure, temperature), quality);
        }
        private static double CalculateEntropy(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateEntropy(pressure, temperature), vaporEngine.CalculateEntropy(pressure, temperature), quality);
        }
        private static double CalculatePrandtl(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculatePrandtl(pressure, temperature), vaporEngine.CalculatePrandtl(pressure, temperature), quality);
        }
        private static double CalculatePressure(double saturationTemperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculatePressure(saturationTemperature), vaporEngine.CalculatePressure(saturationTemperature), quality);
        }
        private static double CalculateSaturationTemperature(double pressure, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateSaturationTemperature(pressure), vaporEngine.CalculateSaturationTemperature(pressure), quality);
        }
        private static double CalculateSpecificHeat(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateSpecificHeat(pressure, temperature), vaporEngine.CalculateSpecificHeat(pressure, temperature), quality);
        }
        private static double CalculateViscosity(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateViscosity(pressure, temperature), vaporEngine.CalculateViscosity(pressure, temperature), quality);
        }
        private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy, double quality)
        {
            // The enthalpy argument is never read. The result is the quality-weighted saturation
            // temperature at this pressure, identical to what CalculateSaturationTemperature
            // returns.
            return QualityCalculator(liquidEngine.CalculateSaturationTemperature(pressure), vaporEngine.CalculateSaturationTemperature(pressure), quality);
        }
        private static double CalculateSurfaceTension(double T)
        {
            // Sixth-degree polynomial in T alone, so pressure and quality have no effect; at T = 0
            // it returns 8.3946947E-04.
            return
                8.3946947E-04 +
                -6.52693396E-06 * T +
                4.54433187E-09 * Math.Pow(T, 2) +
                7.32252320E-12 * Math.Pow(T, 3) +
                3.09924088E-13 * Math.Pow(T, 4) +
                -3.65145488E-15 * Math.Pow(T, 5) +
                1.41437875E-17 * Math.Pow(T, 6)
            ;
        }
    }
}
