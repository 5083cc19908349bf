namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Represents saturation calculations for R-410A across two-phase quality,
/// including transformed quality interpolation for pressure, temperature, and specific volume.
/// </summary>
internal sealed class PropertyEngineTwoPhase_R410A : PropertyEngineTwoPhase
{
    /// <summary>
    /// Initializes the two-phase engine with its bubble and dew engine pair.
    /// </summary>
    internal PropertyEngineTwoPhase_R410A()
        : base(bubble: new PropertyEngineBubble_R410A(), dew: new PropertyEngineDew_R410A()) { }

    /// <summary>
    /// Calculates a saturated property value from pressure for R-410A, applying fluid-specific
    /// quality transforms for temperature before calling the generic saturated value calculation.
    /// </summary>
    /// <param name="property">The requested saturated property.</param>
    /// <param name="pressure_psia">Pressure in psia.</param>
    /// <param name="bubble">Bubble property value.</param>
    /// <param name="dew">Dew property value.</param>
    /// <param name="quality">Vapor quality (0 = bubble, 1 = dew).</param>
    /// <returns>The interpolated saturated property value for R-410A.</returns>
    internal override double CalculateSaturatedValueFromPressure(FluidProperty property, double pressure_psia, double bubble, double dew, double quality)
    {
        // Only temperature gets a reshaped quality. Every other property is interpolated linearly
        // in the quality as given.
        if (property == FluidProperty.Temperature)
        {
            double temperatureBoundaryLow_F = 5.0;
            // The low and high quality transforms are blended by where the input falls between 5
            // and 650. The result then replaces the quality.
            double xLow = TransformQualityTemperature5(quality);

            double temperatureBoundaryHigh_F = 650.0;
            double xHigh = TransformQualityTemperature700(quality);

            // Inputs outside the two boundaries give a fraction below 0 or above 1, which
            // extrapolates the blend.
            double boundaryPercent = (pressure_psia - temperatureBoundaryLow_F) / (temperatureBoundaryHigh_F - temperatureBoundaryLow_F);

            quality = CalculateSaturatedValue(xLow, xHigh, boundaryPercent);
        }

        // Quality 0 returns the bubble value and quality 1 returns the dew value.
        return CalculateSaturatedValue(bubble, dew, quality);
    }

    /// <summary>
    /// Calculates a saturated property value from saturation temperature for R-410A,
    /// applying fluid-specific quality interpolation for pressure and specific volume
    /// before calling the generic saturated value calculation.
    /// </summary>
    /// <param name="property">The requested saturated property.</param>
    /// <param name="temperatureSaturation_F">Saturation temperature (°F).</param>
    /// <param name="bubble">Bubble property value.</param>
    /// <param name="dew">Dew property value.</param>
    /// <param name="quality">Vapor quality (0 = bubble, 1 = dew).</param>
    /// <returns>The interpolated saturated property value for R-410A.</returns>
    internal override double CalculateSaturatedValueFromSaturationTemperature(FluidProperty property, double temperatureSaturation_F, double bubble, double dew, double quality)
    {
        // Only pressure and specific volume get a reshaped quality. Every other property uses the
        // given quality directly.
        if (property == FluidProperty.Pressure || property == FluidProperty.VolumeSpecific)
        {
            double temperatureBoundaryMid_R = UnitConversions.Convert_FtoR(temperatureSaturation_F);

            double temperatureBoundaryLow_F = -100.0;
            double temperatureBoundaryLow_R = UnitConversions.Convert_FtoR(temperatureBoundaryLow_F);

            double temperatureBoundaryHigh_F = 140.0;
            double temperatureBoundaryHigh_R = UnitConversions.Convert_FtoR(temperatureBoundaryHigh_F);

            // The fraction is 0 at -100 °F, 1 at 140 °F and 0.5 at 20 °F. Temperatures outside
            // that span extrapolate.
            double boundaryPercent = (temperatureBoundaryMid_R - temperatureBoundaryLow_R) / (temperatureBoundaryHigh_R - temperatureBoundaryLow_R);

            if (property == FluidProperty.Pressure)
            {
                double xLow = TransformQualityPressureM100(quality);
                double xHigh = TransformQualityPressure140(quality);

                // This blends the -100 and 140 pressure transforms linearly by the temperature
                // fraction.
                quality = CalculateSaturatedValue(xLow, xHigh, boundaryPercent);
            }
            else
            {
                // The nodes must stay in ascending order and pair one-to-one with the transforms
                // below.
                ReadOnlySpan<double> boundaryPercents =
                [
                    0.0,
                    0.5,
                    1.0
                ];
                ReadOnlySpan<double> x =
                [
                    TransformQualitySpecificVolumeM100(quality),
                    TransformQualitySpecificVolume20(quality),
                    TransformQualitySpecificVolume140(quality)
                ];

                // A quadratic through the three transformed qualities gives a smooth blend of the
                // three curves.
                quality = PropertyEngine.DividedDifferenceInterpolation(boundaryPercents, x, boundaryPercent);
            }
        }

        return CalculateSaturatedValue(bubble, dew, quality);
    }

    //Quality transformation methods to adjust the quality and achieve proper isotherm and isobar curves
    /// <summary>
    /// Transforms quality relative to temperature into compressed form bounded by temperature of 5 F
    /// </summary>
    /// <param name="quality">Vapor quality (0 = bubble, 1 = dew).</param>
    /// <returns>The altered percentage of interpolation based upon quality</returns>
    /// <remarks>The curve has been fit to a polynomial of the third degree but satisfies all curvature equations for
    /// the bubble and dew point</remarks>
    internal static double TransformQualityTemperature5(double quality)
    {
        return 0.040741385 * Math.Pow(quality, 3) + 0.161710211 * Math.Pow(quality, 2) + 0.797548403 * quality;
    }
    /// <summary>
    /// Transforms quality relative to temperature into compressed form bounded by temperature of 700 F
    /// </summary>
    /// <param name="quality">Vapor quality (0 = bubble, 1 = dew).</param>
    /// <returns>The altered percentage of interpolation based upon quality</returns>
    /// <remarks>The curve has been fit to a polynomial of the second degree but satisfies all curvature equations for
    /// the bubble and dew point</remarks>
    internal static double TransformQualityTemperature700(double quality)
    {
        // The coefficients sum to 1, so quality 0 maps to 0 and quality 1 maps to 1, which keeps
        // the bubble and dew end values exact. For example, 0.5 maps to about 0.493.
        return 0.027798224 * Math.Pow(quality, 2) + 0.972201776 * quality;
    }
    /// <summary>
    /// Transforms quality relative to specific volume into compressed form bounded by temperature of -100F
    /// </summary>
    /// <param name="quality">Vapor quality (0 = bubble, 1 = dew).</param>
    /// <returns>The altered percentage of interpolation based upon quality</returns>
    /// <remarks>The curve has been fit to a polynomial of the second degree but satisfies all curvature equations for
    /// the bubble and dew point</remarks>
    internal static double TransformQualitySpecificVolumeM100(double quality)
    {
        // The coefficients sum to 1, so both end points are kept. For example, 0.5 maps to about
        // 0.4985.
        return 0.006014066 * Math.Pow(quality, 2) + 0.993985934 * quality;
    }
    /// <summary>
    /// Transforms quality relative to specific volume into compressed form bounded by temperature of 20 F
    /// </summary>
    /// <param name="quality">Vapor quality (0 = bubble, 1 = dew).</param>
    /// <returns>The altered percentage of interpolation based upon quality</returns>
    /// <remarks>The curve has been fit to a polynomial of the third degree but satisfies all curvature equations for
    /// the bubble and dew point</remarks>
    internal static double TransformQualitySpecificVolume20(double quality)
    {
        // The coefficients sum to 1 (within rounding), so both end points are kept.
        return 0.000636991 * Math.Pow(quality, 3) + 0.002314877 * Math.Pow(quality, 2) + 0.997048133 * quality;
    }
    /// <summary>
    /// Transforms quality relative to specific volume into compressed form bounded by temperature of 140F
    /// </summary>
    /// <param name="quality">Vapor quality (0 = bubble, 1 = dew).</param>
    /// <returns>The altered percentage of interpolation based upon quality</returns>
    /// <remarks>The curve has been fit to a polynomial of the second degree but satisfies all curvature equations for
    /// the bubble and dew point</remarks>
    internal static double TransformQualitySpecificVolume140(double quality)
    {
        // The coefficients sum to 1, so both end points are kept. For example, 0.5 maps to about
        // 0.4975.
        return 0.010045188 * Math.Pow(quality, 2) + 0.989954812 * quality;
    }
    /// <summary>
    /// Transforms quality relative to pressure into compressed form bounded by temperature of -100F
    /// </summary>
    /// <param name="quality">Vapor quality (0 = bubble, 1 = dew).</param>
    /// <returns>The altered percentage of interpolation based upon quality</returns>
    /// <remarks>The curve has been fit to a polynomial of the third degree but satisfies all curvature equations for
    /// the bubble and dew point</remarks>
    internal static double TransformQualityPressureM100(double quality)
    {
        // The coefficients sum to 1, so both end points are kept. For example, 0.5 maps to about
        // 0.4485.
        return 0.040918592 * Math.Pow(quality, 3) + 0.162054604 * Math.Pow(quality, 2) + 0.797026804 * quality;
    }
    /// <summary>
    /// Transforms quality relative to pressure into compressed form bounded by temperature of 140
    /// </summary>
    /// <param name="quality">Vapor quality (0 = bubble, 1 = dew).</param>
    /// <returns>The altered percentage of interpolation based upon quality</returns>
    /// <remarks>The curve has been fit to a polynomial of the second degree but satisfies all curvature equations for
    /// the bubble and dew point</remarks>
    internal static double TransformQualityPressure140(double quality)
    {
        // The coefficients sum to 1, so both end points are kept. For example, 0.5 maps to about
        // 0.482.
        return 0.073031128 * Math.Pow(quality, 2) + 0.926968872 * quality;
    }
}
