using System;

namespace QUANOTO.Platform.Fluid
{
    /// <summary>
    /// Provides access to the R454B Two Phase Lookup Tables.
    /// </summary>
    internal sealed class PropertyEngineTwoPhase_R454B : PropertyEngineTwoPhase
    {
        /// <summary>
        /// Targeted constructor so that only
        /// <see cref="PropertyEngine_R454B"/> can create
        /// <see cref="PropertyEngineTwoPhase_R454B"/>
        /// and attach it to itself.
        /// </summary>
        internal PropertyEngineTwoPhase_R454B()
            : base(new PropertyEngineBubble_R454B(), new PropertyEngineDew_R454B())
        {
        }

        #region Methods

        /// <summary>
        /// Determines the specified <see cref="FluidProperty"/>
        /// at a given pressure and quality.
        /// </summary>
        /// <param name="property">
        /// The <see cref="FluidProperty"/>
        /// needing to be calculated.
        /// <br/>
        /// Only properties needing a pressure and quality are accepted.
        /// </param>
        /// <param name="pressure_psia">
        /// Pressure - Required for calculation (psia).
        /// </param>
        /// <param name="quality">
        /// Ratio of vapor to liquid (0 to 1).
        /// </param>
        /// <param name="bubble">
        /// The value of the bubble point.
        /// </param>
        /// <param name="dew">
        /// The value of the dew point.
        /// </param>
        /// <returns>The specified value.</returns>
        internal override double CalculateSaturatedValueFromPressure(
            FluidProperty property, double pressure_psia,
            double bubble,
            double dew,
            double quality)
        {
            // Temperature does not vary linearly with quality between the bubble and dew points in
            // this blend, so quality is first reshaped by a curve fitted at 5 psia and one fitted
            // at 700 psia.
            if (property == FluidProperty.Temperature)
            {
                // Lower pressure of the quality fit (psia).
                const double bubbleP0 = 5.0;

                // Transformed quality at the lower pressure.
                double bubbleX0 = TransformQualityTemperature5(quality);

                // Upper pressure of the quality fit (psia).
                const double bubbleP1 = 700.0;

                // Transformed quality at the upper pressure.
                double bubbleX1 = TransformQualityTemperature700(quality);

                // This is the fractional position between the two fitted pressures. For example,
                // 352.5 psia gives 0.5. Pressures outside 5 to 700 give values below 0 or above 1,
                // which extrapolates.
                double resultant = (pressure_psia - bubbleP0) / (bubbleP1 - bubbleP0);
                // This blends the two transformed qualities by pressure and reuses the
                // interpolator on them.
                quality = CalculateSaturatedValue(bubbleX0, bubbleX1, resultant);
            }

            // Other properties use the quality as given, which is a linear blend from bubble to
            // dew.
            return CalculateSaturatedValue(bubble, dew, quality);
        }

        /// <summary>
        /// Determines the specified <see cref="FluidProperty"/>
        /// at a given pressure and quality.
        /// </summary>
        /// <remarks>
        /// Note that "SaturationTemperature" is the property of
        /// temperature that is derived from the saturation side
        /// of the dome when quality is used. This method is
        /// meant to provide pressure based on surface temperature
        /// and quality; but theoretically the opposite of what's
        /// expected.
        /// </remarks>
        /// <param name="property">
        /// The <see cref="FluidProperty"/>
        /// needing to be calculated.
        /// <br/>
        /// Only properties needing a pressure and quality are accepted.
        /// </param>
        /// <param name="temperatureSaturation_F">
        /// Saturation temperature
        /// (Opposite of <see cref="FluidProperty.Temperature"/>)(F).
        /// </param>
        /// <param name="quality">
        /// Ratio of vapor to liquid (0 to 1).
        /// </param>
        /// <param name="bubble">
        /// The value of the bubble point.
        /// </param>
        /// <param name="dew">
        /// The value of the dew point.
        /// </param>
        /// <returns>The specified value.</returns>
        internal override double CalculateSaturatedValueFromSaturationTemperature(
            FluidProperty property, double temperatureSaturation_F,
            double bubble,
            double dew,
            double quality)
        {
            // Only pressure and specific volume get a reshaped quality; every other property
            // blends linearly.
            if (property is FluidProperty.Pressure or FluidProperty.VolumeSpecific)
            {
                double temperatureSaturation_R = UnitConversions.Convert_FtoR(temperatureSaturation_F);
                double spanStart_R = UnitConversions.Convert_FtoR(-100.0);
                double spanEnd_R = UnitConversions.Convert_FtoR(160.0);
                // This is the fraction of the -100 F to 160 F span. For example, 30 F gives 130 /
                // 260 = 0.5.
                double resultant = (temperatureSaturation_R - spanStart_R) / (spanEnd_R - spanStart_R);

                if (property == FluidProperty.Pressure)
                {
                    // Transformed quality at -100 F.
                    double bubbleX0 = TransformQualityPressureM100(quality);

                    // Transformed quality at 160 F.
                    double bubbleX1 = TransformQualityPressure160(quality);

                    quality = CalculateSaturatedValue(bubbleX0, bubbleX1, resultant);
                }
                else
                {
                    // Fits at -100, 30 and 160 F are placed at 0, 0.5 and 1.0. This lines up
                    // because 30 F is exactly the midpoint of the span, so the resultant can index
                    // these nodes directly.
                    ReadOnlySpan<double> pressuresSaturated_R = [0.0, 0.5, 1.0];
                    ReadOnlySpan<double> bubbleValues =
                    [
                        TransformQualitySpecificVolumeM100(quality),
                        TransformQualitySpecificVolume30(quality),
                        TransformQualitySpecificVolume160(quality),
                    ];
                    // A quadratic through the three fitted qualities, evaluated at the temperature
                    // fraction.
                    quality = PropertyEngine.DividedDifferenceInterpolation(pressuresSaturated_R, bubbleValues, resultant);
                }
            }

            return CalculateSaturatedValue(bubble, dew, quality);
        }

        /// <summary>
        /// Each transform maps 0 to 0 and 1 to 1, because its coefficients sum to 1, so the end
        /// points stay at bubble and dew. For example, here 0.7644670532 - 0.2996874176 +
        /// 0.5352203643 = 1.
        /// </summary>
        internal static double TransformQualityTemperature5(double quality)
        {
            return (0.7644670532 * Math.Pow(quality, 3))
                - (0.2996874176 * Math.Pow(quality, 2))
                + (0.5352203643 * quality);
        }

        internal static double TransformQualityTemperature700(double quality)
        {
            return (0.0718670448 * Math.Pow(quality, 2))
                + (0.9281329552 * quality);
        }

        internal static double TransformQualitySpecificVolumeM100(double quality)
        {
            return (0.072 * Math.Pow(quality, 2))
                + (0.928 * quality);
        }

        internal static double TransformQualitySpecificVolume30(double quality)
        {
            return (0.031550538 * Math.Pow(quality, 3))
                + (0.00899979 * Math.Pow(quality, 2))
                + (0.959449672 * quality);
        }

        internal static double TransformQualitySpecificVolume160(double quality)
        {
            return (0.024 * Math.Pow(quality, 2))
                + (0.976 * quality);
        }

        /// <summary>
        /// This equals 0.8 q² + 0.2 q, so q = 0.5 gives 0.3.
        /// </summary>
        internal static double TransformQualityPressureM100(double quality)
        {
            return -((-0.8 * Math.Pow(quality, 2))
                - (0.2 * quality));
        }

        internal static double TransformQualityPressure160(double quality)
        {
            return -((-0.16 * Math.Pow(quality, 2))
                - (0.84 * quality));
        }
        #endregion // Methods
    }
}
