/*
 * Wraps one displayable performance result as text: a formatted value, a units label and a flag
 * telling whether the value is a comma-joined list. Constructors turn doubles, booleans, ints or
 * strings into that text. Single numbers are formatted with the current culture, and number lists
 * with the invariant culture, where a NaN item becomes an asterisk. GetFormattedValue later
 * appends the units, once per item for lists, and can wrap the result in parentheses. JSON goes
 * through a custom converter, and the JToken constructor rebuilds an instance from the Value,
 * Units and IsCsv properties.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUANOTO.Platform.Domain.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace QUANOTO.Platform.Domain;

[JsonConverter(typeof(PerformanceValueJsonConverter))]
internal class PerformanceValue
{
    [JsonProperty]
    internal string Value;
    [JsonProperty]
    internal string Units;
    [JsonProperty]
    internal bool IsCsv;

    internal const string Separator = ",";
    internal const char SeparatorChar = ',';

    /// <summary>
    /// Units found inside this string follow the number directly, so 12 with "%" gives "12%" while
    /// "psi" gives "12 psi".
    /// </summary>
    internal const string NoSpaceUnits = "%°";
    internal const string NaN = "*";

    internal string GetFormattedValue(bool includeUnitLabel = true, bool inParentheses = false)
    {
        bool includeUnits = includeUnitLabel;
        // Null, empty or whitespace units are dropped, so the value comes back bare.
        includeUnits = includeUnits && !string.IsNullOrWhiteSpace(this.Units);
        string suffix = this.Units != null && NoSpaceUnits.Contains(this.Units) ? this.Units : " " + this.Units;
        string ret;
        if (includeUnits && this.IsCsv)
        {
            // Each item gets its own units, e.g. "1.2,3.4" becomes "1.2 psi,3.4 psi". Number lists
            // are formatted with the invariant culture, so a decimal mark is never a comma.
            ret = string.Join(PerformanceValue.Separator, this.Value.Split(',').Select(v => v + suffix));
        }
        else if (includeUnits)
        {
            ret = this.Value + suffix;
        }
        else
        {
            ret = this.Value;
        }
        // With inParentheses set, "12 psi" becomes "(12 psi)".
        return inParentheses ? $"({ret})" : ret;
    }

    internal PerformanceValue(JToken token)
    {
        this.Value = (string)token["Value"];
        this.Units = (string)token["Units"];
        this.IsCsv = (bool)token["IsCsv"];
    }

    internal PerformanceValue(double value, string format, Units units)
    {
        // Single values are never split on the separator, so the current culture's decimal mark is
        // kept even where it is a comma.
        this.Value = string.Format(CultureInfo.CurrentCulture, format, value);
        this.Units = UnitOfMeasurement.GetUnitsString(units);
        this.IsCsv = false;
    }

    internal PerformanceValue(double value, string format, string units)
    {
        this.Value = string.Format(CultureInfo.CurrentCulture, format, value);
        this.Units = units;
        this.IsCsv = false;
    }

    internal PerformanceValue(IEnumerable<double> values, string format, Units units)
    {
        // For example, values 1.5 and NaN with "{0:f1}" give "1.5,*".
        this.Value = string.Join(Separator, values.Select(v => double.IsNaN(v) ? NaN : string.Format(CultureInfo.InvariantCulture, format, v)));
        this.Units = UnitOfMeasurement.GetUnitsString(units);
        this.IsCsv = true;
    }

    internal PerformanceValue(IEnumerable<double> values, string format, string units)
    {
        this.Value = string.Join(Separator, values.Select(v => double.IsNaN(v) ? NaN : string.Format(CultureInfo.InvariantCulture, format, v)));
        this.Units = units;
        this.IsCsv = true;
    }

    internal PerformanceValue(double value, string format)
    {
        this.Value = string.Format(CultureInfo.CurrentCulture, format, value);
        this.Units = string.Empty;
        this.IsCsv = false;
    }

    internal PerformanceValue(bool value)
    {
        // Gives "True" or "False".
        this.Value = value.ToString();
        this.Units = string.Empty;
        this.IsCsv = false;
    }

    internal PerformanceValue(int value)
    {
        this.Value = value.ToString();
        this.Units = string.Empty;
        this.IsCsv = false;
    }

    internal PerformanceValue(string value)
    {
        this.Value = value;
        this.Units = string.Empty;
        this.IsCsv = false;
    }

    internal PerformanceValue(string value, Units units)
    {
        this.Value = value;
        this.Units = UnitOfMeasurement.GetUnitsString(units);
        this.IsCsv = false;
    }

    internal PerformanceValue(string value, string units)
    {
        this.Value = value;
        this.Units = units;
        this.IsCsv = false;
    }

    internal PerformanceValue(IEnumerable<string> value, Units units)
    {
        // Strings are joined unchanged, so an item that holds a comma is later split into two
        // items by GetFormattedValue.
        this.Value = string.Join(Separator, value);
        this.Units = UnitOfMeasurement.GetUnitsString(units);
        this.IsCsv = true;
    }

    internal PerformanceValue(IEnumerable<string> value, string units)
    {
        this.Value = string.Join(Separator, value);
        this.Units = units;
        this.IsCsv = true;
    }

    internal PerformanceValue(IEnumerable<string> value)
    {
        this.Value = string.Join(Separator, value);
        this.Units = string.Empty;
        this.IsCsv = true;
    }

    public override string ToString()
    {
        // Returns the bare value without units; GetFormattedValue gives the labelled form.
        return this.Value;
    }
}
