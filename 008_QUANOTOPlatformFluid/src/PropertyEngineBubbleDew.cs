/*
 * Holds the grid parameters for a bubble or dew engine, which derived classes assign when they
 * load their tables. It turns a temperature or pressure into the nearest grid index after a bounds
 * check, and interpolates over a four-point window around that index. Most bounds start as NaN, so
 * IsInRange fails and every lookup throws until they are set; PressureMinBounds_psia alone starts
 * at 0.
 */
using System;

namespace QUANOTO.Platform.Fluid
{
    internal abstract class PropertyEngineBubbleDew
    {
        #region Constants
        /// <summary>
        /// The window starts two points below the index and spans four points: index 5 uses points
        /// 3 to 6, and index 1 is clamped to start at 0.
        /// </summary>
        internal const int Offset = -2;
        internal const int Count = 4;
        #endregion

        #region Variables
        protected double TemperatureIncrement = double.NaN;
        protected double TemperatureMinBounds_R = double.NaN;
        protected double TemperatureMaxBounds_R = double.NaN;
        protected double TemperatureMinBounds_F = double.NaN;
        protected double TemperatureMaxBounds_F = double.NaN;
        protected double TemperatureMin_R = double.NaN;
        protected int TemperatureMaxIndex = -1;

        protected double PressureIncrement = double.NaN;
        protected double PressureMaxBounds_psia = double.NaN;
        protected double PressureMinBounds_psia;
        protected double PressureMin_psia = double.NaN;
        protected int PressureMaxIndex = -1;
        #endregion

        #region Protected Methods
        protected int GetTemperatureIndex(double temperature_R)
        {
            if (!PropertyEngine.IsInRange(temperature_R, this.TemperatureMinBounds_R, this.TemperatureMaxBounds_R))
                throw new FluidInputOutOfRangeException($"Encountered fluid temperature outside of data bounds ({UnitConversions.Convert_RtoF(temperature_R):f1} °F). Max: {TemperatureMaxBounds_F:f1} °F  Min: {TemperatureMinBounds_F:f1} °F");

            // The offset is multiplied by the increment, so the increment is points per degree.
            // Adding 0.49 before truncating rounds to nearest, except that fractions from 0.50 up
            // to 0.51 round down. With a minimum of 400 °R and an increment of 2, 401.3 °R gives
            // 2.6 + 0.49 = 3.09, which is index 3.
            return (int)((temperature_R - this.TemperatureMin_R) * this.TemperatureIncrement + 0.49);
        }
        protected int GetPressureIndex(double pressure_psia)
        {
            if (!PropertyEngine.IsInRange(pressure_psia, this.PressureMinBounds_psia, this.PressureMaxBounds_psia))
                throw new FluidInputOutOfRangeException($"Encountered fluid pressure outside of data bounds ({pressure_psia:f1} psia). Max: {this.PressureMaxBounds_psia:f1} psia  Min: {this.PressureMinBounds_psia:f1} psia");

            // Uses the same scaling and near-rounding as the temperature index, with the check
            // against the pressure bounds in psia.
            return (int)((pressure_psia - this.PressureMin_psia) * this.PressureIncrement + 0.49);
        }
        protected static double GetInterpolatedValues(ReadOnlySpan<float> xValues, ReadOnlySpan<float> yValues, double x, int i)
        {
            int start = Math.Max(0, i + Offset);
            return PropertyEngineRefrigerant.GetInterpolatedValues(xValues, yValues, x, start, Count);
        }
        #endregion
    }
}
