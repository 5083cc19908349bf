/*
 * Gathers two title strings, the plotted series and an altitude flag for one blower chart; the
 * computed flags let a caller skip series that were never filled.
 */
namespace QUANOTO.Platform.Domain
{
  // This class bundles all series data used by the blower charts

  internal class BlowerChartData
  {
    internal string TitleModel;
    internal string TitleConditions;
    internal BlowerChartSeries OperatingPoint;
    internal BlowerChartSeries OperatingPointHorizontalLine;
    internal BlowerChartSeries OperatingPointVerticalLine;
    internal BlowerChartSeries MinimumAirflowPoint;
    internal BlowerChartSeries StaticPressure;
    internal BlowerChartSeries Power;
    internal BlowerChartSeries Efficiency;
    internal BlowerChartSeries StaticPressureStandardAirDensity;
    internal BlowerChartSeries PowerStandardAirDensity;
    internal BlowerChartSeries EfficiencyStandardAirDensity;
    internal BlowerChartSeries StallCurve;
    internal BlowerChartSeries SystemCurve;
    internal bool IsHighAltitude;
    /// <summary>
    /// True whenever the series object exists, even if it holds no points.
    /// </summary>
    internal bool HasMinimumAirflowPoint => MinimumAirflowPoint is not null;
    /// <summary>
    /// Tests only the static-pressure standard-density series, which must exist and have at least
    /// one point; the power and efficiency ones are not checked.
    /// </summary>
    internal bool HasStandardDensityCurves => StaticPressureStandardAirDensity is not null && StaticPressureStandardAirDensity.Points.Count > 0;
  }
}
