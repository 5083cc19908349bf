/*
 * Builds an ISaturatedEngine for two-phase R134A by blending the liquid and vapor engines' results
 * by quality. GetEngine first stores fresh liquid and vapor engines in static fields, and the
 * delegates it wires read those fields when they are invoked. Most properties are mixed linearly
 * through QualityCalculator, while density mixes specific volumes instead. Surface tension is
 * computed directly with the same cubic as the liquid engine.
 */
using QUANOTO.Domain.Interfaces;
using System;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public class EesR134ASaturatedEngine
    {
        /// <summary>
        /// Shared by every engine this class returns; each GetEngine call replaces both fields, so
        /// engines handed out earlier also use the new instances from then on.
        /// </summary>
        private static ILiquidEngine liquidEngine;
        private static IVaporEngine vaporEngine;

        public static ISaturatedEngine GetEngine()
        {
            var engine = new SaturatedEngine();

            // Set before the delegates are bound, though the delegates only look these fields up
            // when invoked.
            liquidEngine = EesR134ALiquidEngine.GetEngine();
            vaporEngine = EesR134AVaporEngine.GetEngine();

            engine.CalculateConductivity = CalculateConductivity;
            engine.CalculateDensity = CalculateDensity;
            engine.CalculateEnthalpy = CalculateEnthalpy;
            engine.CalculateEntropy = CalculateEntropy;
            engine.CalculatePrandtl = CalculatePrandtl;
            engine.CalculatePressure = CalculatePressure;
            engine.CalculateSpecificHeat = CalculateSpecificHeat;
            engine.CalculateViscosity = CalculateViscosity;
            engine.EngineType = FluidEngineType.Ees;
            engine.FluidType = FluidType.R134A;
            engine.FluidState = FluidState.Saturated;
            engine.CalculateSurfaceTension = CalculateSurfaceTension;
            engine.CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy;
            engine.CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEnthalpy; // entropy is ignored as enthalpy is
            engine.CalculateSaturationTemperature = CalculateSaturationTemperature;
            return engine;
        }

        /// <summary>
        /// Linear mix in which quality 0 gives the liquid value and 1 gives the vapor value; for
        /// liquid 200, vapor 400 and quality 0.25, 200*0.75 + 400*0.25 = 250. Quality outside 0 to
        /// 1 is not clamped and extrapolates.
        /// </summary>
        private static double QualityCalculator(double liquidValue, double vaporValue, double quality)
        {
            return liquidValue * (1 - quality) + vaporValue * quality;
        }
        private static double CalculateConductivity(double pressure, double temperature, double quality)
        {
            var liquidConductivity = liquidEngine.CalculateConductivity(pressure, temperature);
            var vaporConductivity = vaporEngine.CalculateConductivity(pressure, temperature);
            return QualityCalculator(liquidConductivity, vaporConductivity, quality);
        }

        /// <summary>
        /// Mixes specific volumes and then inverts. For liquid 1200, vapor 20 and quality 0.5, the
        /// volumes 1/1200 and 1/20 average to about 0.02542, giving a density of about 39.3 instead
        /// of the linear 610.
        /// </summary>
        private static double CalculateDensity(double pressure, double temperature, double quality)
        {
            var liquidDensity = liquidEngine.CalculateDensity(pressure, temperature);
            var vaporDensity = vaporEngine.CalculateDensity(pressure, temperature);
            return 1 / QualityCalculator(1 / liquidDensity, 1 / vaporDensity, quality);
        }

        private static double CalculateEnthalpy(double pressure, double temperature, double quality)
        {
            var liquidEnthalpy = liquidEngine.CalculateEnthalpy(pressure, temperature);
            var vaporEnthalpy = vaporEngine.CalculateEnthalpy(pressure, temperature);
            return QualityCalculator(liquidEnthalpy, vaporEnthalpy, quality);
        }

        private static double CalculateEntropy(double pressure, double temperature, double quality)
        {
            var liquidEntropy = liquidEngine.CalculateEntropy(pressure, temperature);
            var vaporEntropy = vaporEngine.CalculateEntropy(pressure, temperature);
            return QualityCalculator(liquidEntropy, vaporEntropy, quality);
        }

        private static double CalculatePrandtl(double pressure, double temperature, double quality)
        {
            var liquidPrandtl = liquidEngine.CalculatePrandtl(pressure, temperature);
            var vaporPrandtl = vaporEngine.CalculatePrandtl(pressure, temperature);
            return QualityCalculator(liquidPrandtl, vaporPrandtl, quality);
        }

        /// <summary>
        /// Each engine's saturation-pressure fit takes only the temperature, and the two outputs
        /// are blended by quality.
        /// </summary>
        private static double CalculatePressure(double saturationTemperature, double quality)
        {
            var liquidPressure = liquidEngine.CalculatePressure(saturationTemperature);
            var vaporPressure = vaporEngine.CalculatePressure(saturationTemperature);
            return QualityCalculator(liquidPressure, vaporPressure, quality);
        }

        private static double CalculateSaturationTemperature(double pressure, double quality)
        {
            var liquidTemperature = liquidEngine.CalculateSaturationTemperature(pressure);
            var vaporTemperature = vaporEngine.CalculateSaturationTemperature(pressure);
            return QualityCalculator(liquidTemperature, vaporTemperature, quality);
        }

        private static double CalculateSpecificHeat(double pressure, double temperature, double quality)
        {
            var liquidSpecificHeat = liquidEngine.CalculateSpecificHeat(pressure, temperature);
            var vaporSpecificHeat = vaporEngine.CalculateSpecificHeat(pressure, temperature);
            return QualityCalculator(liquidSpecificHeat, vaporSpecificHeat, quality);
        }

        private static double CalculateViscosity(double pressure, double temperature, double quality)
        {
            var liquidViscosity = liquidEngine.CalculateViscosity(pressure, temperature);
            var vaporViscosity = vaporEngine.CalculateViscosity(pressure, temperature);
            return QualityCalculator(liquidViscosity, vaporViscosity, quality);
        }

        /// <summary>
        /// The result comes from both engines' saturation temperatures at this pressure, blended by
        /// quality; the enthalpy argument is not used in the calculation.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy, double quality)
        {
            var value = liquidEngine.CalculateSaturationTemperature(pressure);
            var vaporTemperature = vaporEngine.CalculateSaturationTemperature(pressure);
            value = QualityCalculator(value, vaporTemperature, quality);
            return value;
        }

        /// <summary>
        /// Same cubic in T as the liquid engine's surface tension; it reads neither stored engine
        /// and takes no quality.
        /// </summary>
        private static double CalculateSurfaceTension(double T)
        {
            var sigma = 0.000972740996 - 0.00000570130728 * T + 0.00000000211166220 * Math.Pow(T, 2) + 0.0000000000141400515 * Math.Pow(T, 3);

            return sigma;
        }
    }
}
