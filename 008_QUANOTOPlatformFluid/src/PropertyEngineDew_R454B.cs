/*
 * Looks up R454B dew-point properties from two groups of static tables. One group is keyed by
 * saturation temperature in Rankine and the other by pressure in psia. The constructor calls
 * PropertyEngine.InitializeEngines while either axis is null. While the inherited
 * TemperatureIncrement is NaN, it sets the inherited increments, maximum indexes and bounds from
 * each axis's first spacing and length. Each Calculate method selects one property column and
 * sends it through a temperature or pressure helper, which pairs an inherited index lookup with
 * PropertyEngineBubbleDew.GetInterpolatedValues.
 */
using System;
using System.Threading;

namespace QUANOTO.Platform.Fluid
{
    internal sealed class PropertyEngineDew_R454B : PropertyEngineDew
    {
        /// <summary>
        /// Static lock for the dew tables; lookups in this class read the arrays without taking it.
        /// </summary>
        internal static readonly Lock Lock = new();

        /// <summary>
        /// Temperature-keyed dew table: this Rankine axis plus nine property columns sharing its
        /// row order.
        /// </summary>
        internal static float[] VariedDewPointTemperature_R = null;
        internal static float[] VariedDewPointPressure_psia = null;
        internal static float[] VariedDewPointDensity_lbmFT3 = null;
        internal static float[] VariedDewPointEnthalpy_btuLBM = null;
        internal static float[] VariedDewPointEntropy_btuLBMR = null;
        internal static float[] VariedDewPointSpecificHeat_btuLBMR = null;
        internal static float[] VariedDewPointThermalConductivity_btuHRFTR = null;
        internal static float[] VariedDewPointDynamicViscosity_lbmFTSEC = null;
        internal static float[] VariedDewPointPrandtlNumber = null;
        internal static float[] VariedDewPointSurfaceTension_lbfFT = null;
        /// <summary>
        /// Pressure-keyed dew table: the dew point in Rankine at each row of
        /// VariedPressurePressure_psia, with density, enthalpy and entropy alongside.
        /// </summary>
        internal static float[] VariedPressureDewPoint_R = null;
        internal static float[] VariedPressurePressure_psia = null;
        internal static float[] VariedPressureDensity_lbmFT3 = null;
        internal static float[] VariedPressureEnthalpy_btuLBM = null;
        internal static float[] VariedPressureEntropy_btuLBMR = null;

        private static bool Initialized
        {
            // A null on either axis counts as not loaded; the property columns are not checked.
            get { return VariedDewPointTemperature_R is not null && VariedPressureDewPoint_R is not null; }
        }

        internal PropertyEngineDew_R454B()
        {
            if (!Initialized)
            {
                // Both axes must be non-null after this call, since the next block reads their
                // first two entries and their lengths.
                PropertyEngine.InitializeEngines();
            }
            // TemperatureIncrement is inherited; a value that is not NaN means the step and bounds
            // are already derived, so this block is skipped.
            if (double.IsNaN(TemperatureIncrement))
            {
                // Gives rows per Rankine degree, rounded from the first spacing: a spacing of 0.25
                // R gives 4.
                TemperatureIncrement = Math.Round(1.0 / (VariedDewPointTemperature_R[1] - VariedDewPointTemperature_R[0]));
                int step = (int)TemperatureIncrement;
                // With 4 rows per degree and 401 rows, MaxIndex is 397 and the lower bound is the
                // row at index 4, leaving about one degree of rows beyond each bound.
                TemperatureMaxIndex = VariedDewPointTemperature_R.Length - step;
                TemperatureMinBounds_R = VariedDewPointTemperature_R[step];
                TemperatureMaxBounds_R = VariedDewPointTemperature_R[TemperatureMaxIndex];
                TemperatureMin_R = VariedDewPointTemperature_R[0];
                TemperatureMinBounds_F = UnitConversions.Convert_RtoF(TemperatureMinBounds_R);
                TemperatureMaxBounds_F = UnitConversions.Convert_RtoF(TemperatureMaxBounds_R);
                // Pressure follows the same rule on its own axis, but its lower bound is a fixed
                // zero psia instead of a table row.
                PressureIncrement = Math.Round(1.0 / (VariedPressurePressure_psia[1] - VariedPressurePressure_psia[0]));
                step = (int)PressureIncrement;
                PressureMaxIndex = VariedPressurePressure_psia.Length - (int)PressureIncrement;
                PressureMinBounds_psia = 0f;
                PressureMaxBounds_psia = VariedPressurePressure_psia[PressureMaxIndex];
                PressureMin_psia = VariedPressurePressure_psia[0];
            }
        }

        /// <summary>
        /// The dew temperature axis is in Rankine, so the Fahrenheit input is converted before the
        /// inherited index lookup and the shared interpolation.
        /// </summary>
        private double GetValueFromTemperatures(double temperature_F, ReadOnlySpan<float> values)
        {
            double temperature_R = UnitConversions.Convert_FtoR(temperature_F);
            int index = GetTemperatureIndex(temperature_R);
            return PropertyEngineBubbleDew.GetInterpolatedValues(VariedDewPointTemperature_R, values, temperature_R, index);
        }

        /// <summary>
        /// Pressures arrive in psia, matching the axis, and go straight to the index lookup.
        /// </summary>
        private double GetValueFromPressures(double pressure_psi, ReadOnlySpan<float> values)
        {
            int index = GetPressureIndex(pressure_psi);
            return PropertyEngineBubbleDew.GetInterpolatedValues(VariedPressurePressure_psia, values, pressure_psi, index);
        }

        internal override double CalculateDensityFromDewPoint_lbmFT3(double dewPoint_F)
        {
            return GetValueFromTemperatures(dewPoint_F, VariedDewPointDensity_lbmFT3);
        }

        internal override double CalculateDewPointFromPressure_F(double pressure_psia)
        {
            // Interpolates in the Rankine dew-point column and returns Fahrenheit, the unit of
            // every temperature parameter here.
            return UnitConversions.Convert_RtoF(GetValueFromPressures(pressure_psia, VariedPressureDewPoint_R));
        }

        internal override double CalculateDynamicViscosityFromDewPoint_lbmFTSEC(double dewPoint_F)
        {
            return GetValueFromTemperatures(dewPoint_F, VariedDewPointDynamicViscosity_lbmFTSEC);
        }

        internal override double CalculateEnthalpyFromPressure_btuLBM(double pressure_psia)
        {
            return GetValueFromPressures(pressure_psia, VariedPressureEnthalpy_btuLBM);
        }

        internal override double CalculateEnthalpyFromDewPoint_btuLBM(double dewPoint_F)
        {
            return GetValueFromTemperatures(dewPoint_F, VariedDewPointEnthalpy_btuLBM);
        }

        internal override double CalculateEntropyFromPressure_btuLBMR(double pressure_psia)
        {
            return GetValueFromPressures(pressure_psia, VariedPressureEntropy_btuLBMR);
        }

        internal override double CalculateEntropyFromDewPoint_btuLBMR(double dewPoint_F)
        {
            return GetValueFromTemperatures(dewPoint_F, VariedDewPointEntropy_btuLBMR);
        }

        internal override double CalculatePrandtlNumberFromDewPoint(double dewPoint_F)
        {
            return GetValueFromTemperatures(dewPoint_F, VariedDewPointPrandtlNumber);
        }

        internal override double CalculatePressureFromDewPoint_psia(double dewPoint_F)
        {
            // Reads the temperature-keyed table, so it is not computed by inverting
            // CalculateDewPointFromPressure_F.
            return GetValueFromTemperatures(dewPoint_F, VariedDewPointPressure_psia);
        }

        internal override double CalculateSpecificHeatCapacityFromDewPoint_btuLBMR(double dewPoint_F)
        {
            return GetValueFromTemperatures(dewPoint_F, VariedDewPointSpecificHeat_btuLBMR);
        }

        internal override double CalculateSurfaceTensionFromDewPoint_lbfFT(double dewPoint_F)
        {
            return GetValueFromTemperatures(dewPoint_F, VariedDewPointSurfaceTension_lbfFT);
        }

        internal override double CalculateThermalConductivityFromDewPoint_btuHOURFTR(double dewPoint_F)
        {
            return GetValueFromTemperatures(dewPoint_F, VariedDewPointThermalConductivity_btuHRFTR);
        }
    }
}
