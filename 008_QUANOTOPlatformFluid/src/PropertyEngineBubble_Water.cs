/*
 * Answers water bubble-point property queries by lookup in static one-dimensional tables. Some
 * tables are keyed by bubble-point temperature in Rankine and others by pressure in psia. The
 * constructor first makes sure the shared tables are loaded, then derives step sizes, index limits
 * and range bounds from the two axis arrays. Each Calculate override picks one value table and
 * passes it to one of two private helpers. Each helper converts units where needed, gets an index
 * from the base class and calls the base interpolation with the matching axis. Every instance
 * reads the same static arrays.
 */
using System;

namespace QUANOTO.Platform.Fluid {
    internal sealed class PropertyEngineBubble_Water : PropertyEngineBubble {
        internal static readonly System.Threading.Lock Lock = new();

        private static bool Initialized =>
            VariedBubblePointTemperature_R != null &&
            VariedPressureBubblePoint_R    != null;

        /// <summary>
        /// Setup runs in a fixed order: the table check first, then the derived limits. The limits
        /// read the static arrays by index, so those arrays must be filled before that step; if
        /// they were still null, the indexing would throw.
        /// </summary>
        internal PropertyEngineBubble_Water() {
            // Force initialization of the PropertyEngine classes.
            if (!Initialized) PropertyEngine.InitializeEngines();

            // The limits are computed only while TemperatureIncrement is still NaN, so a value
            // that was already set is kept and the whole block is skipped.
            if (double.IsNaN(TemperatureIncrement)) {
                // Calculate Temperature variables.
                TemperatureIncrement       = MathF.Round(1 / (VariedBubblePointTemperature_R[1] - VariedBubblePointTemperature_R[0]));
                // TemperatureIncrement is the reciprocal of the step (entries per degree R), taken
                // from the first two entries and rounded to a whole number, so the axis must be
                // evenly spaced. The usable range
                // stays (int)TemperatureIncrement entries inside each end. With a 0.5 R step the
                // increment is 2, giving a min index of 2 and a max index of Length - 2.
                int minIndex               = (int)TemperatureIncrement;
                TemperatureMaxIndex        = VariedBubblePointTemperature_R.Length - (int)TemperatureIncrement;
                // The bounds are axis entries at the trimmed indices, while TemperatureMin_R is
                // the raw first entry, so each bound sits about one degree Rankine inside its end
                // of the table; a first entry of 500 R with a 0.5 R step puts the lower bound at
                // index 2, which is 501 R.
                TemperatureMinBounds_R     = VariedBubblePointTemperature_R[minIndex];
                TemperatureMaxBounds_R     = VariedBubblePointTemperature_R[TemperatureMaxIndex];
                TemperatureMin_R           = VariedBubblePointTemperature_R[0];
                // The bounds are also kept in Fahrenheit, the unit that the temperature-keyed
                // Calculate methods accept.
                TemperatureMinBounds_F     = UnitConversions.Convert_RtoF(TemperatureMinBounds_R);
                TemperatureMaxBounds_F     = UnitConversions.Convert_RtoF(TemperatureMaxBounds_R);

                // Calculate Pressure variables.
                double pressureIncrement = VariedPressurePressure_psia[1] - VariedPressurePressure_psia[0];
                // Unlike the temperature step, this reciprocal is not rounded: a 0.5 psia step
                // gives 2.0 entries per psia and a 0.3 psia step gives about 3.333.
                PressureIncrement        = 1 / pressureIncrement;
                // The pressure range runs to the very last entry, with none of the trimming
                // applied on the temperature side.
                PressureMaxIndex         = VariedPressurePressure_psia.Length - 1;
                PressureMinBounds_psia   = 0;
                PressureMaxBounds_psia   = VariedPressurePressure_psia[PressureMaxIndex];
                PressureMin_psia         = VariedPressurePressure_psia[0];
            }
        }

        /// <summary>
        /// The Fahrenheit input is converted to Rankine because the temperature axis is stored in
        /// Rankine. The value table is interpolated at the same index as
        /// VariedBubblePointTemperature_R, so it must line up with that axis entry for entry.
        /// </summary>
        private double GetValueFromTemperatures(double temperature_F, ReadOnlySpan<float> values) {
            double T = UnitConversions.Convert_FtoR(temperature_F);
            int index = GetTemperatureIndex(T);
            return GetInterpolatedValues(VariedBubblePointTemperature_R, values, T, index);
        }

        /// <summary>
        /// No conversion is needed because the axis is already in psia; the value table must line
        /// up with VariedPressurePressure_psia.
        /// </summary>
        private double GetValueFromPressures(double pressure_psi, ReadOnlySpan<float> values) {
            int index = GetPressureIndex(pressure_psi);
            return GetInterpolatedValues(VariedPressurePressure_psia, values, pressure_psi, index);
        }

        /// <summary>
        /// The pressure-keyed bubble-point table holds Rankine, so the interpolated value is
        /// converted to Fahrenheit to match the method's unit.
        /// </summary>
        internal override double CalculateBubblePointFromPressure_F(double pressure_psia)
            => UnitConversions.Convert_RtoF(GetValueFromPressures(pressure_psia, VariedPressureBubblePoint_R));

        /// <summary>
        /// Each temperature-keyed override below takes Fahrenheit and returns the value in the
        /// table's own unit, with no conversion on the way out.
        /// </summary>
        internal override double CalculateDensityFromBubblePoint_lbmFT3(double bubblePoint_F)
            => GetValueFromTemperatures(bubblePoint_F, VariedBubblePointDensity_lbmFT3);

        internal override double CalculateDynamicViscosityFromBubblePoint_lbmFTSEC(double bubblePoint_F)
            => GetValueFromTemperatures(bubblePoint_F, VariedBubblePointDynamicViscosity_lbmFTSEC);

        internal override double CalculateEnthalpyFromPressure_btuLBM(double pressure_psia)
            => GetValueFromPressures(pressure_psia, VariedPressureEnthalpy_btuLBM);

        internal override double CalculateEnthalpyFromBubblePoint_btuLBM(double bubblePoint_F)
            => GetValueFromTemperatures(bubblePoint_F, VariedBubblePointEnthalpy_btuLBM);

        internal override double CalculateEntropyFromBubblePoint_btuLBMR(double bubblePoint_F)
            => GetValueFromTemperatures(bubblePoint_F, VariedBubblePointEntropy_btuLBMR);

        internal override double CalculateEntropyFromPressure_btuLBMR(double pressure_psia)
            => GetValueFromPressures(pressure_psia, VariedPressureEntropy_btuLBMR);

        internal override double CalculatePrandtlNumberFromBubblePoint(double bubblePoint_F)
            => GetValueFromTemperatures(bubblePoint_F, VariedBubblePointPrandtlNumber);

        internal override double CalculatePressureFromBubblePoint_psia(double bubblePoint_F)
            => GetValueFromTemperatures(bubblePoint_F, VariedBubblePointPressure_psia);

        internal override double CalculateSpecificHeatCapacityFromBubblePoint_btuLBMR(double bubblePoint_F)
            => GetValueFromTemperatures(bubblePoint_F, VariedBubblePointSpecificHeat_btuLBMR);

        internal override double CalculateSurfaceTensionFromBubblePoint_lbfFT(double bubblePoint_F)
            => GetValueFromTemperatures(bubblePoint_F, VariedBubblePointSurfaceTension_lbfFT);

        internal override double CalculateThermalConductivityFromBubblePoint_btuHOURFTR(double bubblePoint_F)
            => GetValueFromTemperatures(bubblePoint_F, VariedBubblePointThermalConductivity_btuHRFTR);

        #region Varied Point Data and Properties

        /// <summary>
        /// These static tables are shared by all instances and start as null; Initialized treats
        /// the engine as unloaded until both arrays it checks are non-null.
        /// </summary>
        internal static float[] VariedBubblePointTemperature_R       = null;
        internal static float[] VariedBubblePointPressure_psia       = null;
        internal static float[] VariedBubblePointDensity_lbmFT3      = null;
        internal static float[] VariedBubblePointEnthalpy_btuLBM     = null;
        internal static float[] VariedBubblePointEntropy_btuLBMR     = null;
        internal static float[] VariedBubblePointSpecificHeat_btuLBMR = null;
        internal static float[] VariedBubblePointThermalConductivity_btuHRFTR = null;
        internal static float[] VariedBubblePointDynamicViscosity_lbmFTSEC = null;
        internal static float[] VariedBubblePointPrandtlNumber        = null;
        internal static float[] VariedBubblePointSurfaceTension_lbfFT = null;

        /// <summary>
        /// This is the pressure-keyed set: VariedPressurePressure_psia is its axis, and the other
        /// tables are read at the same index.
        /// </summary>
        internal static float[] VariedPressureBubblePoint_R   = null;
        internal static float[] VariedPressurePressure_psia   = null;
        internal static float[] VariedPressureDensity_lbmFT3  = null;
        internal static float[] VariedPressureEnthalpy_btuLBM = null;
        internal static float[] VariedPressureEntropy_btuLBMR = null;

        #endregion
    }
}
