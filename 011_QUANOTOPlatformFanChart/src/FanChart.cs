/*
 * Declares enumerations naming a fan chart's image format, its axes and its plotted series; no
 * values are assigned, so members number from zero.
 */
namespace QUANOTO.Platform.FanChart;

public enum FanChartImageFileType
{
    /// <summary>
    /// Png is the only member, so it is also the type's default value.
    /// </summary>
    Png,
}

public enum FanChartAxisName
{
    StaticPressure,
    Power,
    Efficiency,
    Airflow,
}

public enum FanChartSeriesName
{
    OperatingPoint,
    OperatingPointVerticalLine,
    OperatingPointHorizontalLine,
    MinimumAirflowPoint,
    SystemCurve,
    StallCurve,
    EfficiencyCurve,
    PowerCurve,
    StaticPressureCurve,
    EfficiencyStandardAirDensityCurve,
    PowerStandardAirDensityCurve,
    StaticPressureStandardAirDensityCurve,
}
