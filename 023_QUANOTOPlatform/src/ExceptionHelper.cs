/*
 * Formats numeric engineering values as display strings of the form "number units". The unit
 * labels are resolved once, when the type is initialized. Every public FormatValue overload ends
 * in EscapeEngineeringTerm, so spaces and hyphens become non-breaking and a value stays joined to
 * its unit. The FormatValue_* extension methods choose the precision and the label. Most look both
 * up in GetLabelSpecifiers from a Units value. The ACFM, SCFM, psia, psig, ft and oz variants pass
 * a fixed digit count or format string with a literal label instead.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace QUANOTO.Platform;

internal static class ExceptionHelper
{
    /// <summary>
    /// These labels are computed once, during static initialization, and GetLabelSpecifiers returns
    /// them by reference, so UnitOfMeasurement is not consulted again for each call.
    /// </summary>
    private static readonly string AirflowUnits_CFM = UnitOfMeasurement.GetUnitsString(Units.FlowRateVolumetric_ft3MIN);
    private static readonly string AmperageUnits_A = UnitOfMeasurement.GetUnitsString(Units.Amperage_A);
    private static readonly string FlowRateMassUnits_lbmHOUR = UnitOfMeasurement.GetUnitsString(Units.FlowRateMass_lbmHOUR);
    private static readonly string FlowRateVolumetricUnits_gpm = UnitOfMeasurement.GetUnitsString(Units.FlowRateVolumetric_galMIN);
    private static readonly string PressureUnits_inwg = UnitOfMeasurement.GetUnitsString(Units.Pressure_inwg);
    private static readonly string PressureUnits_psi = UnitOfMeasurement.GetUnitsString(Units.Pressure_lbfIN2);
    private static readonly string PercentUnits_percent = UnitOfMeasurement.GetUnitsString(Units.Percent_percentage);
    private static readonly string PowerUnits_W = UnitOfMeasurement.GetUnitsString(Units.Power_W);
    private static readonly string TemperatureUnits_F = UnitOfMeasurement.GetUnitsString(Units.Temperature_F);
    private static readonly string TemperatureUnits_dF = UnitOfMeasurement.GetUnitsString(Units.TemperatureDifferential_F);
    private static readonly string VelocityUnits_fpm = UnitOfMeasurement.GetUnitsString(Units.VelocityLinear_ftMIN);
    private static readonly string VelocityUnits_fps = UnitOfMeasurement.GetUnitsString(Units.VelocityLinear_ftSEC);

    /// <summary>
    /// Substituted for '-' by EscapeEngineeringTerm, which also applies to the minus sign of
    /// negative numbers, so "-3.0" keeps its sign attached.
    /// </summary>
    internal const char NonBreakingHyphen = '‑';
    internal const char NonBreakingSpace = '\u00A0';

    private const string AirflowUnits_ACFM = "ACFM";
    private const string AirflowUnits_SCFM = "SCFM";
    private const string PressureUnits_psig = "psig";
    private const string PressureUnits_psia = "psia";

    // Replaces spaces and hyphens in an engineering term (e.g. abbreviated unit of measurement) with non-breaking ones
    internal static string EscapeEngineeringTerm(string term)
    {
        // Each input character maps to exactly one output character, so the input length is the
        // exact final capacity.
        StringBuilder escapedTerm = new(term.Length);
        foreach (char c in term)
        {
            // Only ' ' and '-' are replaced; every other character passes through unchanged. For
            // example, "12.5 ft" becomes "12.5" + U+00A0 + "ft". Escaping an already escaped
            // string changes nothing, so nested calls are harmless.
            escapedTerm.Append(c switch
            {
                ' '  => NonBreakingSpace,
                '-'  => NonBreakingHyphen,
                var _ => c
            });
        }

        return escapedTerm.ToString();
    }
    /// <summary>
    /// Rounds first and then formats with exactly `digits` decimals using the current culture; for
    /// example, 12.34 with digits 1 gives "12.3", and 7 with digits 2 gives "7.00".
    /// </summary>
    private static string FormatValue(double value, int digits)
        => EscapeEngineeringTerm(Math.Round(value, digits).ToString($"f{digits}"));
    /// <summary>
    /// A null value yields an empty number text, so callers that append units still return a label
    /// with no number in front.
    /// </summary>
    private static string FormatValue(double? value, int digits)
        => value == null ? string.Empty : FormatValue(value: value ?? default, digits: digits);

    /// <summary>
    /// The composite format decides the precision itself; with "{0:0.#}", 3.0 prints as "3 ft" and
    /// 3.14 as "3.1 ft".
    /// </summary>
    internal static string FormatValue(double value, string fmt, string units)
        => EscapeEngineeringTerm(string.Format(fmt, value) + " " + units);
    /// <summary>
    /// Takes the digits and label from the lookup table; for example, 1234.4 with the volumetric
    /// ft³/min unit uses 0 digits, giving "1234" + non-breaking space + the CFM label.
    /// </summary>
    internal static string FormatValue(double value, Units units)
    {
        (int digits, string unitsString) = GetLabelSpecifiers(units);
        return EscapeEngineeringTerm(FormatValue(value: value, digits: digits) + " " + unitsString);
    }
    internal static string FormatValue(double value, int digits, string units)
        => EscapeEngineeringTerm(FormatValue(value: value, digits: digits) + " " + units);
    /// <summary>
    /// For null input the result is a non-breaking space followed by the unit label alone, because
    /// the inner overload returns an empty string.
    /// </summary>
    internal static string FormatValue(double? value, Units units)
    {
        (int digits, string unitsString) = GetLabelSpecifiers(units);
        return EscapeEngineeringTerm(FormatValue(value: value, digits: digits) + " " + unitsString);
    }
    internal static string FormatValue(double? value, int digits, string units)
        => EscapeEngineeringTerm(FormatValue(value: value, digits: digits) + " " + units);

    /// <summary>
    /// These extension methods are thin wrappers. Changing the digits for a Units-based variant
    /// means editing GetLabelSpecifiers, which also affects every other caller that uses that Units
    /// value.
    /// </summary>
    internal static string FormatValue_A(this double value) => FormatValue(value, Units.Amperage_A);
    internal static string FormatValue_A(this double? value) => FormatValue(value, Units.Amperage_A);
    internal static string FormatValue_CFM(this double value)    => FormatValue(value, Units.FlowRateVolumetric_ft3MIN);
    internal static string FormatValue_CFM(this double? value)   => FormatValue(value, Units.FlowRateVolumetric_ft3MIN);
    /// <summary>
    /// ACFM and SCFM have no Units entry here, so they carry a literal label and a fixed 0 digits;
    /// psia and psig do the same with 1 digit.
    /// </summary>
    internal static string FormatValue_ACFM(this double value)   => FormatValue(value, digits: 0, AirflowUnits_ACFM);
    internal static string FormatValue_ACFM(this double? value)  => FormatValue(value, digits: 0, AirflowUnits_ACFM);
    internal static string FormatValue_SCFM(this double value)   => FormatValue(value, digits: 0, AirflowUnits_SCFM);
    internal static string FormatValue_SCFM(this double? value)  => FormatValue(value, digits: 0, AirflowUnits_SCFM);
    internal static string FormatValue_lbmHOUR(this double? value) => FormatValue(value, Units.FlowRateMass_lbmHOUR);
    internal static string FormatValue_gpm(this double value)    => FormatValue(value, Units.FlowRateVolumetric_galMIN);
    internal static string FormatValue_gpm(this double? value)   => FormatValue(value, Units.FlowRateVolumetric_galMIN);
    internal static string FormatValue_ft(this double value)     => FormatValue(value, fmt: "{0:0.#}", "ft");
    internal static string FormatValue_oz(this double value)     => FormatValue(value, digits: 0, "oz");
    internal static string FormatValue_percent(this double value)    => FormatValue(value, Units.Percent_percentage);
    internal static string FormatValue_percent(this double? value)   => FormatValue(value, Units.Percent_percentage);
    internal static string FormatValue_inwg(this double value)   => FormatValue(value, Units.Pressure_inwg);
    internal static string FormatValue_inwg(this double? value)  => FormatValue(value, Units.Pressure_inwg);
    internal static string FormatValue_psi(this double value)    => FormatValue(value, Units.Pressure_lbfIN2);
    internal static string FormatValue_psi(this double? value)   => FormatValue(value, Units.Pressure_lbfIN2);
    internal static string FormatValue_psia(this double value)   => FormatValue(value, digits: 1, PressureUnits_psia);
    internal static string FormatValue_psia(this double? value)  => FormatValue(value, digits: 1, PressureUnits_psia);
    internal static string FormatValue_psig(this double value)   => FormatValue(value, digits: 1, PressureUnits_psig);
    internal static string FormatValue_psig(this double? value)  => FormatValue(value, digits: 1, PressureUnits_psig);
    internal static string FormatValue_W(this double value) => FormatValue(value, Units.Power_W);
    internal static string FormatValue_F(this double value)  => FormatValue(value, Units.Temperature_F);
    internal static string FormatValue_F(this double? value) => FormatValue(value, Units.Temperature_F);
    internal static string FormatValue_dF(this double value) => FormatValue(value, Units.TemperatureDifferential_F);
    internal static string FormatValue_dF(this double? value) => FormatValue(value, Units.TemperatureDifferential_F);
    internal static string FormatValue_fpm(this double value)     => FormatValue(value, Units.VelocityLinear_ftMIN);
    internal static string FormatValue_fps(this double value)     => FormatValue(value, Units.VelocityLinear_ftSEC);

    /// <summary>
    /// This table is the single source of digits and label per unit. Any Units value not listed
    /// throws NotImplementedException, so a new unit must be added here before its FormatValue
    /// overload is used.
    /// </summary>
    private static (int Digits, string Units) GetLabelSpecifiers(Units units)
        => units switch
        {
            Units.Amperage_A                  => (1, AmperageUnits_A),
            Units.FlowRateMass_lbmHOUR        => (1, FlowRateMassUnits_lbmHOUR),
            Units.FlowRateVolumetric_ft3MIN   => (0, AirflowUnits_CFM),
            Units.FlowRateVolumetric_galMIN   => (2, FlowRateVolumetricUnits_gpm),
            Units.Percent_percentage          => (1, PercentUnits_percent),
            Units.Pressure_inwg               => (2, PressureUnits_inwg),
            Units.Pressure_lbfIN2             => (1, PressureUnits_psi),
            Units.Power_W                     => (0, PowerUnits_W),
            Units.Temperature_F               => (1, TemperatureUnits_F),
            Units.TemperatureDifferential_F   => (1, TemperatureUnits_dF),
            Units.VelocityLinear_ftMIN        => (1, VelocityUnits_fpm),
            Units.VelocityLinear_ftSEC        => (0, VelocityUnits_fps),
            var _ => throw new NotImplementedException($"Received unknown/invalid {nameof(Units)} ({units})"),
        };
}
