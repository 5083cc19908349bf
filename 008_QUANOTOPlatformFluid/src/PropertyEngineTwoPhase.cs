namespace QUANOTO.Platform.Fluid
{
    /// <remarks>
    /// Constructor
    /// </remarks>
    /// <param name="bubble">Bubble point distillation</param>
    /// <param name="dew">Dew point distillation</param>
    internal abstract class PropertyEngineTwoPhase(PropertyEngineBubble bubble, PropertyEngineDew dew)
    {
        /// <summary>
        /// Shared with the owning engine. Two-phase values are always built from these
        /// saturated-curve correlations.
        /// </summary>
        internal readonly PropertyEngineBubble Bubble = bubble;
        internal readonly PropertyEngineDew Dew = dew;

        /// <summary>
        /// Calculates vapor quality from saturated point with linear interpolation.
        /// </summary>
        /// <param name="bubble">Bubble point [various units]</param>
        /// <param name="dew">Dew point [various units]</param>
        /// <param name="saturated">Saturated point [various units]</param>
        /// <returns>Vapor quality [fraction]</returns>
        internal static double CalculateQuality(double bubble, double dew, double saturated)
        {
            // The inverse of CalculateSaturatedValue. This gives 0 at the bubble value and 1 at
            // the dew value. If dew equals bubble, the division gives NaN or infinity.
            return (saturated - bubble) / (dew - bubble);
        }
        /// <summary>
        /// Calculates the bubble point quality fraction.
        /// </summary>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns></returns>
        private static double BubbleQualityFraction(double quality)
        {
            // The liquid mass fraction, 1 minus the vapor quality. For example, quality 0.3 gives
            // 0.7.
            return 1.0 - quality;
        }
        /// <summary>
        /// Calculates saturated value from quality using linear interpolation.
        /// </summary>
        /// <param name="bubble">Bubble point property [various units]</param>
        /// <param name="dew">Dew point property [various units]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Saturated property [various units]</returns>
        internal static double CalculateSaturatedValue(double bubble, double dew, double quality)
        {
            // Linear mixing by mass: bubble·(1−x) + dew·x. For example, bubble 10, dew 30 and
            // quality 0.25 give 15.
            return bubble * BubbleQualityFraction(quality) + dew * quality;
        }
        /// <summary>
        /// Calculates saturated property value from pressure.
        /// </summary>
        /// <param name="property">Fluid property</param>
        /// <param name="pressure_psia">Fluid pressure [psia]</param>
        /// <param name="bubble">Fluid property at bubble point.</param>
        /// <param name="dew">Fluid property at dew point.</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Saturated value</returns>
        internal virtual double CalculateSaturatedValueFromPressure(FluidProperty property, double pressure_psia, double bubble, double dew, double quality)
        {
            // Virtual, so a derived engine can replace the linear blend for a given property. The
            // base ignores the property and pressure arguments.
            return CalculateSaturatedValue(bubble, dew, quality);
        }
        /// <summary>
        /// Calculates saturated property value from temperature.
        /// </summary>
        /// <param name="property">Fluid property</param>
        /// <param name="temperatureSaturation_F">Saturation temperature [°F]</param>
        /// <param name="bubble">Fluid property at bubble point.</param>
        /// <param name="dew">Fluid property at dew point.</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Saturated value</returns>
        internal virtual double CalculateSaturatedValueFromSaturationTemperature(FluidProperty property, double temperatureSaturation_F, double bubble, double dew, double quality)
        {
            // Virtual for the same reason. The base ignores the property and temperature
            // arguments.
            return CalculateSaturatedValue(bubble, dew, quality);
        }
        /// <summary>
        /// Calculates density from quality [lbm/FT^3].
        /// </summary>
        /// <param name="temperature_F">Fluid saturation temperature [°F]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Density [lbm/FT^3]</returns>
        internal double CalculateDensityFromSaturationTemperature_lbmFT3(double temperature_F, double quality)
        {
            // Incompressible dew/bubble points (inverted because that's how it's stored)
            double bubble_ft3LBM = 1.0 / Bubble.CalculateDensityFromBubblePoint_lbmFT3(temperature_F);
            // These hold specific volume (1/density). Specific volumes mix linearly by mass, but
            // densities do not.
            double dew_ft3LBM = 1.0 / Dew.CalculateDensityFromDewPoint_lbmFT3(temperature_F);

            // Interpolate values
            double specificVolume_ft3LBM = CalculateSaturatedValueFromSaturationTemperature(FluidProperty.VolumeSpecific, temperature_F, bubble_ft3LBM, dew_ft3LBM, quality);

            // Invert for density
            return 1.0 / specificVolume_ft3LBM;
        }
        /// <summary>
        /// Calculates enthalpy from quality [BTU/LBM].
        /// </summary>
        /// <param name="pressure_psia">Saturation pressure [psia]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Enthalpy [BTU/LBM]</returns>
        internal double CalculateEnthalpyFromSaturationPressure_btuLBM(double pressure_psia, double quality)
        {
            double bubble_btuLBM = Bubble.CalculateEnthalpyFromPressure_btuLBM(pressure_psia);
            double dew_btuLBM = Dew.CalculateEnthalpyFromPressure_btuLBM(pressure_psia);
            // Uses the pressure-based curves. For a blend, the bubble and dew ends lie at
            // different temperatures for the same pressure.
            return CalculateSaturatedValue(bubble_btuLBM, dew_btuLBM, quality);
        }
        /// <summary>
        /// Calculates enthalpy from quality [BTU/LBM].
        /// </summary>
        /// <param name="temperature_F">Saturation temperature [°F]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Enthalpy [BTU/LBM]</returns>
        internal double CalculateEnthalpyFromSaturationTemperature_btuLBM(double temperature_F, double quality)
        {
            double bubble_btuLBM = Bubble.CalculateEnthalpyFromBubblePoint_btuLBM(temperature_F);
            double dew_btuLBM = Dew.CalculateEnthalpyFromDewPoint_btuLBM(temperature_F);
            // Uses the temperature-based curves. For a blend, the bubble and dew ends lie at
            // different pressures for the same temperature.
            return CalculateSaturatedValue(bubble_btuLBM, dew_btuLBM, quality);
        }
        /// <summary>
        /// Calculates enthalpy of vaporization [BTU/LBM].
        /// </summary>
        /// <param name="temperature_F">Saturation temperature [°F]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Enthalpy [BTU/LBM]</returns>
        internal double CalculateEnthalpyOfVaporizationFromSaturationTemperature_btuLBM(double temperature_F, double quality)
        {
            // The bubble enthalpy is scaled by the liquid fraction 1 − quality before it is
            // subtracted from the full dew enthalpy.
            double hL = Bubble.CalculateEnthalpyFromBubblePoint_btuLBM(temperature_F) * BubbleQualityFraction(quality);
            return Dew.CalculateEnthalpyFromDewPoint_btuLBM(temperature_F) - hL;
        }
        /// <summary>
        /// Calculates enthalpy of condensation [BTU/LBM].
        /// </summary>
        /// <param name="temperature_F">Saturation temperature [°F]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Enthalpy [BTU/LBM]</returns>
        internal double CalculateEnthalpyOfCondensationFromSaturationTemperature_btuLBM(double temperature_F, double quality)
        {
            double hL = Bubble.CalculateEnthalpyFromBubblePoint_btuLBM(temperature_F) * BubbleQualityFraction(quality);
            double hG = Dew.CalculateEnthalpyFromDewPoint_btuLBM(temperature_F);
            // Returns the result with the sign opposite to the vaporization form.
            return hL - hG;
        }
        /// <summary>
        /// Calculates enthalpy of vaporization [BTU/LBM].
        /// </summary>
        /// <param name="pressure_psia">Saturation pressure [psia]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Enthalpy [BTU/LBM]</returns>
        internal double CalculateEnthalpyOfVaporizationFromPressure_btuLBM(double pressure_psia, double quality)
        {
            // Same construction as the temperature form, but the end points come from the pressure
            // curves.
            double hL = Bubble.CalculateEnthalpyFromPressure_btuLBM(pressure_psia) * BubbleQualityFraction(quality);
            return Dew.CalculateEnthalpyFromPressure_btuLBM(pressure_psia) - hL;
        }
        /// <summary>
        /// Calculates enthalpy of condensation [BTU/LBM].
        /// </summary>
        /// <param name="pressure_psia">Saturation pressure [psia]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Enthalpy [BTU/LBM]</returns>
        internal double CalculateEnthalpyOfCondensationFromPressure_btuLBM(double pressure_psia, double quality)
        {
            double hL = Bubble.CalculateEnthalpyFromPressure_btuLBM(pressure_psia) * BubbleQualityFraction(quality);
            double hG = Dew.CalculateEnthalpyFromPressure_btuLBM(pressure_psia);
            // Returns the result with the sign opposite to the pressure vaporization form.
            return hL - hG;
        }
        /// <summary>
        /// Calculates entropy from quality [BTU/LBM°R].
        /// </summary>
        /// <param name="pressure_psia">Saturation pressure [psia]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Entropy [BTU/LBM°R]</returns>
        internal double CalculateEntropyFromSaturationPressure_btuLBMF(double pressure_psia, double quality)
        {
            double bubble_btuLBMR = Bubble.CalculateEntropyFromPressure_btuLBMR(pressure_psia);
            double dew_btuLBMR = Dew.CalculateEntropyFromPressure_btuLBMR(pressure_psia);
            // Entropy end points are taken at the same pressure and blended linearly by quality.
            return CalculateSaturatedValue(bubble_btuLBMR, dew_btuLBMR, quality);
        }
        /// <summary>
        /// Calculates entropy from quality [BTU/LBM°R].
        /// </summary>
        /// <param name="temperature_F">Saturation temperature [°F]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Entropy [BTU/LBM°R]</returns>
        internal double CalculateEntropyFromSaturationTemperature_btuLBMR(double temperature_F, double quality)
        {
            double bubble_btuLBMR = Bubble.CalculateEntropyFromBubblePoint_btuLBMR(temperature_F);
            double dew_btuLBMR = Dew.CalculateEntropyFromDewPoint_btuLBMR(temperature_F);
            return CalculateSaturatedValue(bubble_btuLBMR, dew_btuLBMR, quality);
        }
        /// <summary>
        /// Calculates pressure from quality [psia].
        /// </summary>
        /// <param name="temperature_F">Saturation temperature [°F]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Pressure [psia]</returns>
        internal double CalculatePressureFromSaturationTemperature_psia(double temperature_F, double quality)
        {
            // Compute at dew/bubble points
            double bubble_psia = Bubble.CalculatePressureFromBubblePoint_psia(temperature_F);
            double dew_psia = Dew.CalculatePressureFromDewPoint_psia(temperature_F);

            // Goes through the virtual hook tagged Pressure, so a derived engine can replace the
            // linear pressure blend.
            return CalculateSaturatedValueFromSaturationTemperature(FluidProperty.Pressure, temperature_F, bubble_psia, dew_psia, quality);
        }
        /// <summary>
        /// Calculates saturation temperature from pressure and quality [°F].
        /// </summary>
        /// <param name="pressure_psia">Fluid pressure [psia]</param>
        /// <param name="quality">Vapor quality [fraction]</param>
        /// <returns>Temperature [°F]</returns>
        internal double CalculateSaturationTemperatureFromPressure_F(double pressure_psia, double quality)
        {
            // Compute at dew/bubble points
            double bubble_F = Bubble.CalculateBubblePointFromPressure_F(pressure_psia);
            double dew_F = Dew.CalculateDewPointFromPressure_F(pressure_psia);

            // Goes through the virtual hook tagged Temperature. The state setters rely on this to
            // place two-phase temperatures between the bubble and dew points.
            return CalculateSaturatedValueFromPressure(FluidProperty.Temperature, pressure_psia, bubble_F, dew_F, quality);
        }
    }
}
