/*
 * Computes R134a saturated-mixture properties by blending the R134a liquid correlations and the
 * vapor engine's correlations by quality. GetEngine stores both engines in static fields, and
 * every delegate on the returned SaturatedEngine reads those fields when it is called. Most
 * properties are weighted linearly by quality. Density is an exception: it blends specific volumes
 * and then inverts the result. Temperature from pressure and enthalpy is computed from saturation
 * temperatures only, and surface tension uses a cubic in temperature without quality.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
    internal class EesR134ASaturatedEngine
    {
        /// <summary>
        /// Shared by every engine that GetEngine returns. These fields stay null until GetEngine
        /// runs, and each later call replaces both fields for all earlier engines.
        /// </summary>
        private static ILiquidEngine liquidEngine;
        private static IVaporEngine vaporEngine;

        /// <summary>
        /// Must run before any of the delegates below are called, because it is the only place the
        /// liquid and vapor engines are assigned.
        /// </summary>
        public static ISaturatedEngine GetEngine()
        {
            liquidEngine = EesR134ALiquidEngine.GetEngine();
            vaporEngine = EesR134AVaporEngine.GetEngine();

            return new SaturatedEngine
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
                FluidType = FluidType.R134a,
                FluidState = FluidState.Saturated,
                CalculateSurfaceTension = CalculateSurfaceTension,
                CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
                CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEnthalpy, // entropy is ignored as enthalpy is
                CalculateSaturationTemperature = CalculateSaturationTemperature
            };
        }

        /// <summary>
        /// Weights linearly by quality: 0 gives the liquid value and 1 gives the vapor value. For
        /// example, liquid 10, vapor 20 and quality 0.25 give 10·0.75 + 20·0.25 = 12.5. Qualities
        /// outside 0 to 1 extrapolate past either value.
        /// </summary>
        private static double QualityCalculator(double liquidValue, double vaporValue, double quality)
        {
            return (liquidValue * (1 - quality)) + (vaporValue * quality);
        }

        private static double CalculateConductivity(double pressure, double temperature, double quality) =>
            QualityCalculator(liquidEngine.CalculateConductivity(pressure, temperature), vaporEngine.CalculateConductivity(pressure, temperature), quality);

        /// <summary>
        /// Blends the specific volumes and inverts the blend, so the vapor phase dominates. For
        /// example, liquid 1200 and vapor 20 at quality 0.5 give volumes 1/1200 and 1/20, whose
        /// average is about 0.02542, for a density of about 39.3.
        /// </summary>
        private static double CalculateDensity(double pressure, double temperature, double quality) =>
            1 / QualityCalculator(1 / liquidEngine.CalculateDensity(pressure, temperature), 1 / vaporEngine.CalculateDensity(pressure, temperature), quality);

        private static double CalculateEnthalpy(double pressure, double temperature, double quality) =>
            QualityCalculator(liquidEngine.CalculateEnthalpy(pressure, temperature), vaporEngine.CalculateEnthalpy(pressure, temperature), quality);

        private static double CalculateEntropy(double pressure, double temperature, double quality) =>
            QualityCalculator(liquidEngine.CalculateEntropy(pressure, temperature), vaporEngine.CalculateEntropy(pressure, temperature), quality);

        private static double CalculatePrandtl(double pressure, double temperature, double quality) =>
            QualityCalculator(liquidEngine.CalculatePrandtl(pressure, temperature), vaporEngine.CalculatePrandtl(pressure, temperature), quality);

        /// <summary>
        /// Blends the saturation pressures that the two engines give for the same temperature,
        /// rather than taking a single saturation curve.
        /// </summary>
        private static double CalculatePressure(double saturationTemperature, double quality) =>
            QualityCalculator(liquidEngine.CalculatePressure(saturationTemperature), vaporEngine.CalculatePressure(saturationTemperature), quality);

        private static double CalculateSaturationTemperature(double pressure, double quality) =>
            QualityCalculator(liquidEngine.CalculateSaturationTemperature(pressure), vaporEngine.CalculateSaturationTemperature(pressure), quality);

        private static double CalculateSpecificHeat(double pressure, double temperature, double quality) =>
            QualityCalculator(liquidEngine.CalculateSpecificHeat(pressure, temperature), vaporEngine.CalculateSpecificHeat(pressure, temperature), quality);

        private static double CalculateViscosity(double pressure, double temperature, double quality) =>
            QualityCalculator(liquidEngine.CalculateViscosity(pressure, temperature), vaporEngine.CalculateViscosity(pressure, temperature), quality);

        /// <summary>
        /// Does not use the enthalpy argument. The result depends only on pressure and quality
        /// through the two engines' saturation temperatures.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy, double quality) =>
            QualityCalculator(liquidEngine.CalculateSaturationTemperature(pressure), vaporEngine.CalculateSaturationTemperature(pressure), quality);

        /// <summary>
        /// Uses the same cubic in temperature as the liquid engine. The result is not weighted by
        /// quality and does not depend on the stored engines.
        /// </summary>
        private static double CalculateSurfaceTension(double T) => 9.72740996E-4 - 5.70130728E-6 * T + 2.1116622E-9 * Math.Pow(T, 2) + 1.41400515E-11 * Math.Pow(T, 3);

    }
}
