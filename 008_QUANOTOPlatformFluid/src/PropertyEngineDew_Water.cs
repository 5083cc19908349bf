/*
 * Answers water dew-point property queries from static one-dimensional tables keyed either by
 * dew-point temperature in Rankine or by pressure in psia. The constructor ensures the shared
 * tables are loaded, then derives steps, index limits and bounds from the two axes. Each Calculate
 * override chooses a value table and passes it to a temperature helper or a pressure helper. Those
 * helpers convert units, get an index from the base class and interpolate against the matching
 * axis. All instances share the same static arrays.
 */
using System;

namespace QUANOTO.Platform.Fluid {
    internal sealed class PropertyEngineDew_Water : PropertyEngineDew {
        internal static readonly System.Threading.Lock Lock = new();

        private static bool Initialized =>
            VariedDewPointTemperature_R != null &&
            VariedPressureDewPoint_R    != null;

        /// <summary>
        /// The table check must come before the setup block, because that block indexes into the
        /// static axis arrays and would throw on a null array.
        /// </summary>
        internal PropertyEngineDew_Water() {
            // Force initialization of the PropertyEngine classes.
            if (!Initialized) PropertyEngine.InitializeEngines();

            // The block runs only while TemperatureIncrement is NaN; once the value has been set,
            // later passes leave the derived limits as they are.
            if (double.IsNaN(TemperatureIncrement)) {
                // The step is stored as a reciprocal taken from the first two entries and rounded
                // to a whole number, which requires even spacing. A 0.5 R step gives 2 entries per
                // degree.
                TemperatureIncrement       = MathF.Round(1 / (VariedDewPointTemperature_R[1] - VariedDewPointTemperature_R[0]));
                // Both ends are trimmed by one degree's worth of entries; with a 0.5 R step and
                // 800 entries, the usable indices run from 2 to 798.
                int minIndex               = (int)TemperatureIncrement;
                TemperatureMaxIndex        = VariedDewPointTemperature_R.Length - (int)TemperatureIncrement;
                TemperatureMinBounds_R     = VariedDewPointTemperature_R[minIndex];
                TemperatureMaxBounds_R     = VariedDewPointTemperature_R[TemperatureMaxIndex];
                // TemperatureMin_R keeps the untrimmed first entry, separate from the trimmed
                // lower bound read two lines above.
                TemperatureMin_R           = VariedDewPointTemperature_R[0];
                TemperatureMinBounds_F     = UnitConversions.Convert_RtoF(TemperatureMinBounds_R);
                TemperatureMaxBounds_F     = UnitConversions.Convert_RtoF(TemperatureMaxBounds_R);

                double pressureIncrement = VariedPressurePressure_psia[1] - VariedPressurePressure_psia[0];
                // The pressure step is also stored as a reciprocal but is not rounded, so uneven
                // or fractional steps such as 0.3 psia give about 3.333.
                PressureIncrement        = 1 / pressureIncrement;
                // No trimming on the pressure side: the maximum bound is the last entry of the
                // axis.
                PressureMaxIndex         = VariedPressurePressure_psia.Length - 1;
                PressureMinBounds_psia   = 0;
                PressureMaxBounds_psia   = VariedPressurePressure_psia[PressureMaxIndex];
                PressureMin_psia         = VariedPressurePressure_psia[0];
            }
        }

        /// <summary>
        /// The input is converted from Fahrenheit to Rankine to match VariedDewPointTemperature_R,
        /// and the value table must be aligned entry for entry with that axis.
        /// </summary>
        private double GetValueFromTemperatures(double temperature_F, ReadOnlySpan<float> values) {
            double T = UnitConversions.Convert_FtoR(temperature_F);
            int index = GetTemperatureIndex(T);
            return GetInterpolatedValues(VariedDewPointTemperature_R, values, T, index);
        }

        /// <summary>
        /// Pressure is used as given in psia, with VariedPressurePressure_psia as the axis.
        /// </summary>
        private double GetValueFromPressures(double pressure_psi, ReadOnlySpan<float> values) {
            int index = GetPressureIndex(pressure_psi);
            return GetInterpolatedValues(VariedPressurePressure_psia, values, pressure_psi, index);
        }

        /// <summary>
        /// Temperature-keyed overrides return values in the unit of their table and do no
        /// conversion on output.
        /// </summary>
        internal override double CalculateDensityFromDewPoint_lbmFT3(double dewPoint_F)
            => GetValueFromTemperatures(dewPoint_F, VariedDewPointDensity_lbmFT3);

        /// <summary>
        /// The dew point table is stored in Rankine, so the result is converted back to Fahrenheit.
        /// </summary>
        internal override double CalculateDewPointFromPressure_F(double pressure_psia)
            => UnitConversions.Convert_RtoF(GetValueFromPressures(pressure_psia, VariedPressureDewPoint_R));

        internal override double CalculateDynamicViscosityFromDewPoint_lbmFTSEC(double dewPoint_F)
            => GetValueFromTemperatures(dewPoint_F, VariedDewPointDynamicViscosity_lbmFTSEC);

        internal override double CalculateEnthalpyFromPressure_btuLBM(double pressure_psia)
            => GetValueFromPressures(pressure_psia, VariedPressureEnthalpy_btuLBM);

        internal override double CalculateEnthalpyFromDewPoint_btuLBM(double dewPoint_F)
            => GetValueFromTemperatures(dewPoint_F, VariedDewPointEnthalpy_btuLBM);

        internal override double CalculateEntropyFromPressure_btuLBMR(double pressure_psia)
            => GetValueFromPressures(pressure_psia, VariedPressureEntropy_btuLBMR);

        internal override double CalculateEntropyFromDewPoint_btuLBMR(double dewPoint_F)
            => GetValueFromTemperatures(dewPoint_F, VariedDewPointEntropy_btuLBMR);

        internal override double CalculatePrandtlNumberFromDewPoint(double dewPoint_F)
            => GetValueFromTemperatures(dewPoint_F, VariedDewPointPrandtlNumber);

        internal override double CalculatePressureFromDewPoint_psia(double dewPoint_F)
            => GetValueFromTemperatures(dewPoint_F, VariedDewPointPressure_psia);

        internal override double CalculateSpecificHeatCapacityFromDewPoint_btuLBMR(double dewPoint_F)
            => GetValueFromTemperatures(dewPoint_F, VariedDewPointSpecificHeat_btuLBMR);

        internal override double CalculateSurfaceTensionFromDewPoint_lbfFT(double dewPoint_F)
            => GetValueFromTemperatures(dewPoint_F, VariedDewPointSurfaceTension_lbfFT);

        internal override double CalculateThermalConductivityFromDewPoint_btuHOURFTR(double dewPoint_F)
            => GetValueFromTemperatures(dewPoint_F, VariedDewPointThermalConductivity_btuHRFTR);

        #region Varied Point Data and Properties

        /// <summary>
        /// These static arrays start as null and are shared by every instance; Initialized looks
        /// only at the temperature axis and the pressure-keyed dew point table.
        /// </summary>
        internal static float[] VariedDewPointTemperature_R       = null;
        internal static float[] VariedDewPointPressure_psia       = null;
        internal static float[] VariedDewPointDensity_lbmFT3      = null;
        internal static float[] VariedDewPointEnthalpy_btuLBM     = null;
        internal static float[] VariedDewPointEntropy_btuLBMR     = null;
        internal static float[] VariedDewPointSpecificHeat_btuLBMR = null;
        internal static float[] VariedDewPointThermalConductivity_btuHRFTR = null;
        internal static float[] VariedDewPointDynamicViscosity_lbmFTSEC = null;
        internal static float[] VariedDewPointPrandtlNumber        = null;
        internal static float[] VariedDewPointSurfaceTension_lbfFT = null;

        /// <summary>
        /// The pressure-keyed tables are read at the index found on VariedPressurePressure_psia.
        /// </summary>
        internal static float[] VariedPressureDewPoint_R   = null;
        internal static float[] VariedPressurePressure_psia = null;
        internal static float[] VariedPressureDensity_lbmFT3 = null;
        internal static float[] VariedPressureEnthalpy_btuLBM = null;
        internal static float[] VariedPressureEntropy_btuLBMR = null;

        #endregion
    }
}
