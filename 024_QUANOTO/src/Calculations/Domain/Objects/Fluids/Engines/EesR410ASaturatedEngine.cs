/*
 * Builds a saturated-state R410A engine in which each property blends the R410A liquid and vapor
 * engines at the same inputs, weighted by quality. GetEngine fills the two static engine fields,
 * then points the delegates of a new SaturatedEngine at the private methods here. Those methods
 * read the static fields when they are called, so every saturated engine handed out shares one
 * liquid engine and one vapor engine. Density is blended through its reciprocal, specific volume.
 * Surface tension is a separate polynomial in temperature alone.
 */
using QUANOTO.Domain.Interfaces;
using System;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public class EesR410ASaturatedEngine
    {
        /// <summary>
        /// These fields are shared by all engines this class builds. They are null until the first
        /// GetEngine call and are replaced on each later call.
        /// </summary>
        static ILiquidEngine liquidEngine;
        static IVaporEngine vaporEngine;

        /// <summary>
        /// Returns R410A saturated properties based on quality. Interpolates between liquid (x = 0) and vapor (x = 1). Returns properties at saturation.
        /// </summary>
        public static ISaturatedEngine GetEngine()
        {
            var engine = new SaturatedEngine();

            // Both engines are set before the delegates are returned, so any caller of a returned
            // delegate finds them filled.
            liquidEngine = EesR410ALiquidEngine.GetEngine();
            vaporEngine = EesR410AVaporEngine.GetEngine();

            engine.CalculateConductivity = CalculateConductivity;
            engine.CalculateDensity = CalculateDensity;
            engine.CalculateEnthalpy = CalculateEnthalpy;
            engine.CalculateEntropy = CalculateEntropy;
            engine.CalculatePrandtl = CalculatePrandtl;
            engine.CalculatePressure = CalculatePressure;
            engine.CalculateSpecificHeat = CalculateSpecificHeat;
            engine.CalculateViscosity = CalculateViscosity;
            engine.EngineType = FluidEngineType.Ees;
            engine.FluidType = FluidType.R410A;
            engine.FluidState = FluidState.Saturated;
            engine.CalculateSurfaceTension = CalculateSurfaceTension;
            engine.CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy;
            // The enthalpy method reads only pressure and quality. Binding it here therefore gives
            // the quality-weighted saturation temperature whatever the second argument holds.
            engine.CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEnthalpy; // entropy is ignored as enthalpy is
            engine.CalculateSaturationTemperature = CalculateSaturationTemperature;
            return engine;
        }

        /// <summary>
        /// This is a linear blend: quality 0 gives the liquid value and quality 1 the vapor value.
        /// For example, liquid 10, vapor 20 and quality 0.25 give 10*0.75 + 20*0.25 = 12.5. Quality
        /// is not clamped, so values outside 0 to 1 extrapolate.
        /// </summary>
        static double QualityCalculator(double liquidValue, double vaporValue, double quality)
        {
            return liquidValue * (1 - quality) + vaporValue * quality;
        }

        static double CalculateConductivity(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateConductivity(pressure, temperature), vaporEngine.CalculateConductivity(pressure, temperature), quality);
        }
        static double CalculateDensity(double pressure, double temperature, double quality)
        {
            // Blends specific volumes (1/density) and inverts the result. For example, liquid 70,
            // vapor 2 and quality 0.5 give 1/(0.5/70 + 0.5/2) ≈ 3.89, far below the 36 a straight
            // density blend would give.
            return 1 / QualityCalculator(1 / liquidEngine.CalculateDensity(pressure, temperature), 1 / vaporEngine.CalculateDensity(pressure, temperature), quality);
        }
        static double CalculateEnthalpy(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateEnthalpy(pressure, temperature), vaporEngine.CalculateEnthalpy(pressure, temperature), quality);
        }
        static double CalculateEntropy(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateEntropy(pressure, temperature), vaporEngine.CalculateEntropy(pressure, temperature), quality);
        }
        static double CalculatePrandtl(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculatePrandtl(pressure, temperature), vaporEngine.CalculatePrandtl(pressure, temperature), quality);
        }
        /// <summary>
        /// Both engines are asked for pressure at the same saturation temperature and the two
        /// results are blended. The outcome matches either engine only when they agree or quality
        /// is 0 or 1.
        /// </summary>
        static double CalculatePressure(double saturationTemperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculatePressure(saturationTemperature), vaporEngine.CalculatePressure(saturationTemperature), quality);
        }
        static double CalculateSaturationTemperature(double pressure, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateSaturationTemperature(pressure), vaporEngine.CalculateSaturationTemperature(pressure), quality);
        }
        static double CalculateSpecificHeat(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateSpecificHeat(pressure, temperature), vaporEngine.CalculateSpecificHeat(pressure, temperature), quality);
        }
        static double CalculateViscosity(double pressure, double temperature, double quality)
        {
            return QualityCalculator(liquidEngine.CalculateViscosity(pressure, temperature), vaporEngine.CalculateViscosity(pressure, temperature), quality);
        }
        static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy, double quality)
        {
            // The enthalpy argument is never read. The result is the quality blend of the two
            // engines' saturation temperatures at the given pressure.
            return QualityCalculator(liquidEngine.CalculateSaturationTemperature(pressure), vaporEngine.CalculateSaturationTemperature(pressure), quality);
        }
        /// <summary>
        /// A sixth-degree polynomial in T alone; neither quality nor pressure enters it.
        /// </summary>
        static double CalculateSurfaceTension(double T)
        {
            //From Engineering Toolbox
            double sigma = 0.00083946947 - 0.00000652693396 * T + 0.00000000454433187 * Math.Pow(T, 2) + 0.0000000000073225232 * Math.Pow(T, 3) + 0.000000000000309924088 * Math.Pow(T, 4) -
                0.00000000000000365145488 * Math.Pow(T, 5) + 0.0000000000000000141437875 * Math.Pow(T, 6);
            return sigma;
        }
    }
}
