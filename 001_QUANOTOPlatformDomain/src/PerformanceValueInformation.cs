/*
 * Describes how one performance quantity is shown in the English and metric unit systems: the
 * units, a composite format string for each system and the quantity's unit type. Constructors that
 * take a precision build fixed-point formats, and the single-units constructors use the same units
 * and format for both systems.
 */
namespace QUANOTO.Platform.Domain;

internal class PerformanceValueInformation
{
    internal Units EnglishUnits;
    internal Units MetricUnits;
    internal UnitType UnitType;
    internal string EnglishFormat;
    internal string MetricFormat;
    internal string EnglishDisplayUnits;
    internal string MetricDisplayUnits;

    /// <summary>
    /// No constructor sets the display-unit strings, so this stays false until EnglishDisplayUnits
    /// is assigned afterwards.
    /// </summary>
    internal bool HasEnglishDisplayUnits
    {
        get
        {
            return this.EnglishDisplayUnits is not null;
        }
    }

    internal bool HasMetricDisplayUnits
    {
        get
        {
            return this.MetricDisplayUnits is not null;
        }
    }

    internal PerformanceValueInformation(int englishPrecision, Units englishUnits, int metricPrecision, Units metricUnits, UnitType unitType)
    {
        this.EnglishUnits = englishUnits;
        this.MetricUnits = metricUnits;
        this.UnitType = unitType;
        // Precision 2 gives "{0:f2}", which formats 3.14159 as "3.14"; the doubled braces emit
        // literal braces.
        this.EnglishFormat = $"{{0:f{englishPrecision}}}";
        this.MetricFormat = $"{{0:f{metricPrecision}}}";
    }

    internal PerformanceValueInformation(string englishFormat, Units englishUnits, string metricFormat, Units metricUnits, UnitType unitType)
    {
        this.EnglishUnits = englishUnits;
        this.MetricUnits = metricUnits;
        this.UnitType = unitType;
        this.EnglishFormat = englishFormat;
        this.MetricFormat = metricFormat;
    }

    internal PerformanceValueInformation(int precision, Units units, UnitType unitType)
    {
        this.EnglishUnits = units;
        this.MetricUnits = units;
        this.UnitType = unitType;
        this.EnglishFormat = $"{{0:f{precision}}}";
        this.MetricFormat = $"{{0:f{precision}}}";
    }

    internal PerformanceValueInformation(string format, Units units, UnitType unitType)
    {
        this.EnglishUnits = units;
        this.MetricUnits = units;
        this.UnitType = unitType;
        this.EnglishFormat = format;
        this.MetricFormat = format;
    }

    internal PerformanceValueInformation(Units units, UnitType unitType)
    {
        this.EnglishUnits = units;
        this.MetricUnits = units;
        this.UnitType = unitType;
        // Plain "{0}" applies the value type's default formatting.
        this.EnglishFormat = "{0}";
        this.MetricFormat = "{0}";
    }
}
