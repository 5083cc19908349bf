/*
 * Looks up R454B bubble-point properties by interpolating in two groups of static tables. One
 * group is keyed by saturation temperature in Rankine and the other by pressure in psia.
 * Constructing an instance calls PropertyEngine.InitializeEngines while either axis array is still
 * null. Then, while the inherited TemperatureIncrement is NaN, it derives the index step and
 * usable bounds from the axis spacing. Each Calculate method passes one property column to one of
 * two private helpers. The helper finds a row index through the inherited index lookup and hands
 * the axis, the column and the input to PropertyEngineBubbleDew.GetInterpolatedValues.
 */
using System;
using System.Threading;

namespace QUANOTO.Platform.Fluid
{
    internal sealed class PropertyEngineBubble_R454B : PropertyEngineBubble
    {
        /// <summary>
        /// Static lock tied to these shared tables; the constructor and the lookups in this class
        /// read the arrays without taking it.
        /// </summary>
        internal static readonly Lock Lock = new();

        /// <summary>
        /// Temperature-keyed table: this Rankine axis plus the nine arrays below it, each holding a
        /// bubble-point value at the same row.
        /// </summary>
        internal static float[] VariedBubblePointTemperature_R = null;
        internal static float[] VariedBubblePointPressure_psia = null;
        internal static float[] VariedBubblePointDensity_lbmFT3 = null;
        internal static float[] VariedBubblePointEnthalpy_btuLBM = null;
        internal static float[] VariedBubblePointEntropy_btuLBMR = null;
        internal static float[] VariedBubblePointSpecificHeat_btuLBMR = null;
        internal static float[] VariedBubblePointThermalConductivity_btuHRFTR = null;
        internal static float[] VariedBubblePointDynamicViscosity_lbmFTSEC = null;
        internal static float[] VariedBubblePointPrandtlNumber = null;
        internal static float[] VariedBubblePointSurfaceTension_lbfFT = null;
        /// <summary>
        /// Pressure-keyed table: the bubble point in Rankine at each row of
        /// VariedPressurePressure_psia, with density, enthalpy and entropy alongside.
        /// </summary>
        internal static float[] VariedPressureBubblePoint_R = null;
        internal static float[] VariedPressurePressure_psia = null;
        internal static float[] VariedPressureDensity_lbmFT3 = null;
        internal static float[] VariedPressureEnthalpy_btuLBM = null;
        internal static float[] VariedPressureEntropy_btuLBMR = null;

        private static bool Initialized
        {
            // Only one axis of each table is checked; the property columns are not.
            get { return VariedBubblePointTemperature_R is not null && VariedPressureBubblePoint_R is not null; }
        }

        internal PropertyEngineBubble_R454B()
        {
            if (!Initialized)
            {
                // After this call both axes must be non-null, because the block below reads their
                // first two entries and their lengths.
                PropertyEngine.InitializeEngines();
            }
            // NaN means the inherited step and bounds have not been derived yet; once they are
            // set, later constructions skip this block.
            if (double.IsNaN(TemperatureIncrement))
            {
                // Gives rows per Rankine degree, taken from the first spacing: rows 0.1 R apart
                // give round(1 / 0.1) = 10.
                TemperatureIncrement = Math.Round(1.0 / (VariedBubblePointTemperature_R[1] - VariedBubblePointTemperature_R[0]));
                int step = (int)TemperatureIncrement;
                // With 10 rows per degree and 1001 rows, MaxIndex is 991 and the lower bound is
                // the row at index 10, so about one degree of rows lies beyond each bound.
                TemperatureMaxIndex = VariedBubblePointTemperature_R.Length - (int)TemperatureIncrement;
                TemperatureMinBounds_R = VariedBubblePointTemperature_R[step];
                TemperatureMaxBounds_R = VariedBubblePointTemperature_R[TemperatureMaxIndex];
                // TemperatureMin_R is the first table row, which lies below
                // TemperatureMinBounds_R.
                TemperatureMin_R = VariedBubblePointTemperature_R[0];
                TemperatureMinBounds_F = UnitConversions.Convert_RtoF(TemperatureMinBounds_R);
                TemperatureMaxBounds_F = UnitConversions.Convert_RtoF(TemperatureMaxBounds_R);
                // Applies the same derivation to pressure: rows 0.5 psia apart give 2 rows per
                // psi.
                PressureIncrement = Math.Round(1.0 / (VariedPressurePressure_psia[1] - VariedPressurePressure_psia[0]));
                step = (int)PressureIncrement;
                PressureMaxIndex = VariedPressurePressure_psia.Length - (int)PressureIncrement;
                // The lower pressure bound is fixed at zero rather than read from the table; only
                // the upper bound reserves rows.
                PressureMinBounds_psia = 0f;
                PressureMaxBounds_psia = VariedPressurePressure_psia[PressureMaxIndex];
                PressureMin_psia = VariedPressurePressure_psia[0];
            }
        }

        /// <summary>
        /// The temperature axis is stored in Rankine, so the Fahrenheit input is converted first;
        /// one row index then serves both the axis and the chosen column.
        /// </summary>
        private double GetValueFromTemperatures(double temperature_F, ReadOnlySpan<float> values)
        {
            double temperature_R = UnitConversions.Convert_FtoR(temperature_F);
            int index = GetTemperatureIndex(temperature_R);
            return PropertyEngineBubbleDew.GetInterpolatedValues(VariedBubblePointTemperature_R, values, temperature_R, index);
        }

        /// <summary>
        /// Pressure inputs are already in psia, the axis unit, so no conversion happens.
        /// </summary>
        private double GetValueFromPressures(double pressure_psi, ReadOnlySpan<float> values)
        {
            int index = GetPressureIndex(pressure_psi);
            return PropertyEngineBubbleDew.GetInterpolatedValues(VariedPressurePressure_psia, values, pressure_psi, index);
        }

        internal override double CalculateBubblePointFromPressure_F(double pressure_psia)
        {
            // The pressure table stores the bubble point in Rankine, so the result is converted
            // back to Fahrenheit, the temperature unit of every parameter here.
            return UnitConversions.Convert_RtoF(GetValueFromPressures(pressure_psia, VariedPressureBubblePoint_R));
        }

        internal override double CalculateDensityFromBubblePoint_lbmFT3(double bubblePoint_F)
        {
            return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointDensity_lbmFT3);
        }

        internal override double CalculateDynamicViscosityFromBubblePoint_lbmFTSEC(double bubblePoint_F)
        {
            return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointDynamicViscosity_lbmFTSEC);
        }

        internal override double CalculateEnthalpyFromPressure_btuLBM(double pressure_psia)
        {
            return GetValueFromPressures(pressure_psia, VariedPressureEnthalpy_btuLBM);
        }

        internal override double CalculateEnthalpyFromBubblePoint_btuLBM(double bubblePoint_F)
        {
            return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointEnthalpy_btuLBM);
        }

        internal override double CalculateEntropyFromBubblePoint_btuLBMR(double bubblePoint_F)
        {
            return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointEntropy_btuLBMR);
        }

        internal override double CalculateEntropyFromPressure_btuLBMR(double pressure_psia)
        {
            return GetValueFromPressures(pressure_psia, VariedPressureEntropy_btuLBMR);
        }

        internal override double CalculatePrandtlNumberFromBubblePoint(double bubblePoint_F)
        {
            return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointPrandtlNumber);
        }

        /// <summary>
        /// This is read from the temperature-keyed table and is not computed by inverting
        /// CalculateBubblePointFromPressure_F.
        /// </summary>
        internal override double CalculatePressureFromBubblePoint_psia(double bubblePoint_F)
        {
            return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointPressure_psia);
        }

        internal override double CalculateSpecificHeatCapacityFromBubblePoint_btuLBMR(double bubblePoint_F)
        {
            return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointSpecificHeat_btuLBMR);
        }

        internal override double CalculateSurfaceTensionFromBubblePoint_lbfFT(double bubblePoint_F)
        {
            return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointSurfaceTension_lbfFT);
        }

        internal override double CalculateThermalConductivityFromBubblePoint_btuHOURFTR(double bubblePoint_F)
        {
            return GetValueFromTemperatures(bubblePoint_F, VariedBubblePointThermalConductivity_btuHRFTR);
        }
    }
}
