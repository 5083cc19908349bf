/*
 * Turns numbers into fixed-point text for debug reports, with a set count of decimal places for
 * each physical quantity. Every unit-specific method picks a digit count and passes the value to
 * one of the two FormatValue overloads, which do the rounding and formatting. The nullable
 * overloads return an empty string for a missing value, so report columns can stay blank instead
 * of showing zero. Both airflow methods forward to the volumetric cfm formatters, so they share
 * the same whole-number output.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal static class DebugReportFormatHelper
    {
        /// <summary>
        /// Rounds first with Math.Round, which uses round-half-to-even by default, and then prints
        /// exactly that many decimals with the fixed-point format, so 1234.56 with 0 digits becomes
        /// "1235" and 2.5 with 0 digits becomes "2". Math.Round accepts only 0 to 15 digits and
        /// throws outside that range. ToString without a culture argument uses the current
        /// culture's decimal separator.
        /// </summary>
        internal static string FormatValue(double value, int digits) =>
            Math.Round(value, digits).ToString($"f{digits}");

        /// <summary>
        /// A null value gives string.Empty and skips the rounding; any other value is formatted
        /// exactly as the non-nullable overload would format it.
        /// </summary>
        internal static string FormatValue(double? value, int digits) =>
            value == null ? string.Empty : FormatValue(value.GetValueOrDefault(), digits);

        internal static string FormatArea_ft2(double value_ft2) =>
            FormatValue(value_ft2, 2);

        internal static string FormatArea_in2(double value_in2) =>
            FormatValue(value_in2, 1);

        internal static string FormatCurrent_A(double value_A) =>
            FormatValue(value_A, 1);

        internal static string FormatDensity_lbmFT3(double value_lbmFT3) =>
            FormatValue(value_lbmFT3, 3);

        internal static string FormatEfficiency_fraction (double value_fraction) =>
            FormatValue(value_fraction, 3);

        internal static string FormatFlowRateMass_lbmHOUR(double value_lbmHOUR) =>
            FormatValue(value_lbmHOUR, 1);

        /// <summary>
        /// Forwards to the volumetric cfm formatter, so airflow is always shown as a whole number,
        /// for example 1999.6 as "2000".
        /// </summary>
        internal static string FormatAirflow_cfm(double value_cfm) =>
            FormatFlowRateVolumetric_cfm(value_cfm);

        internal static string FormatAirflow_cfm(double? value_cfm) =>
            FormatFlowRateVolumetric_cfm(value_cfm);

        internal static string FormatFlowRateVolumetric_cfm(double value_cfm) =>
            FormatValue(value_cfm, 0);

        internal static string FormatFlowRateVolumetric_cfm(double? value_cfm) =>
            FormatValue(value_cfm, 0);

        internal static string FormatFlowRateVolumetric_gpm(double value_gpm) =>
            FormatValue(value_gpm, 1);

        internal static string FormatFlowRateVolumetric_gpm(double? value_gpm) =>
            FormatValue(value_gpm, 1);

        internal static string FormatLength_ft(double value_ft) =>
            FormatValue(value_ft, 1);

        internal static string FormatLength_in(double value_in) =>
            FormatValue(value_in, 1);

        internal static string FormatPower_btuHOUR(double value_btuHOUR) =>
            FormatValue(value_btuHOUR, 0);

        internal static string FormatPower_hp(double value_hp) =>
            FormatValue(value_hp, 2);

        internal static string FormatPower_kW(double value_kW) =>
            FormatValue(value_kW, 2);

        internal static string FormatPower_MBH(double? value_mbh) =>
            FormatValue(value_mbh, 2);

        internal static string FormatPower_W(double value_W) =>
            FormatValue(value_W, 0);

        internal static string FormatPressure_inwg(double value_inwg) =>
            FormatValue(value_inwg, 3);

        internal static string FormatPressure_ft(double value_ft) =>
            FormatValue(value_ft, 1);

        internal static string FormatPressure_psi(double value_psi) =>
            FormatValue(value_psi, 1);

        internal static string FormatTemperature_F(double? value_F) =>
            FormatValue(value_F, 1);

        internal static string FormatTemperature_dF(double? value_dF) =>
            FormatValue(value_dF, 2);

        internal static string FormatTemperatureSaturation_F(double? value_F) =>
            FormatValue(value_F, 2);

        internal static string FormatVelocity_fpm(double value_fpm) =>
            FormatValue(value_fpm, 1);

        internal static string FormatVelocityRotational_rpm(double value_rpm) =>
            FormatValue(value_rpm, 0);

        internal static string FormatVelocityRotational_rps(double value_rps) =>
            FormatValue(value_rps, 1);

        internal static string FormatVolume_in3(double value_in3) =>
            FormatValue(value_in3, 1);

        /// <summary>
        /// A fraction gets two decimals here, while FormatEfficiency_fraction shows three.
        /// </summary>
        internal static string FormatValue_fraction(double? value_fraction) =>
            FormatValue(value_fraction, 2);

        /// <summary>
        /// Percent values get one decimal, so 87.46 shows as "87.5".
        /// </summary>
        internal static string FormatValue_percent(double value_percent) =>
            FormatValue(value_percent, 1);
    }
}
