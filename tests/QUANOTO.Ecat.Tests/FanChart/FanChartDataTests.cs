using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.FanChart;
using Xunit;

namespace QUANOTO.Ecat.Tests.FanChart;

/// <summary>The fan chart's data: axes and curve points built from a fan's catalogue points.</summary>
public class FanChartDataTests
{
    // Six points, 0 to 10,000 cfm; static pressure falls from 3.2 to 1.2 in. w.g., power rises to 4 bhp.
    private static FanOperatingGraphData Fan()
    {
        var data = new FanOperatingGraphData { FanType = "Supply", FanName = "Fan 18", FanQTY = 1, FanRPM = 1500, MinVAVSP = 0.5 };
        for (int cfm = 0; cfm <= 10000; cfm += 2000)
        {
            data.FanChartPoints.Add(new FanDataPoint(1 + 0.0003 * cfm, 3.2 - 2e-8 * cfm * cfm, cfm));
        }
        data.OperatingPoint = new FanDataPoint(2.8, 2.48, 6000);
        return data;
    }

    // The axis objects themselves (titles, fonts, colours) are WPF-bound and are followed through
    // the code; their ranges come from these specifications.
    [Theory]
    [InlineData(FanChartAxisName.StaticPressure, false, 3.2, 3.5, 7, 0.5, 1)]
    [InlineData(FanChartAxisName.StaticPressure, false, 0.75, 0.8, 8, 0.1, 1)]
    [InlineData(FanChartAxisName.StaticPressure, true, 797.1, 800, 16, 50, 0)]
    [InlineData(FanChartAxisName.StaticPressure, true, 2600, 3000, 6, 500, 0)]
    [InlineData(FanChartAxisName.Airflow, false, 10, 12, 6, 2, 0)]
    [InlineData(FanChartAxisName.Airflow, true, 4.72, 5, 10, 0.5, 1)]
    [InlineData(FanChartAxisName.Power, false, 4, 4.5, 9, 0.5, 1)]
    [InlineData(FanChartAxisName.Power, false, 0.2, 0.25, 5, 0.05, 2)]
    [InlineData(FanChartAxisName.Efficiency, false, 63, 100, 10, 10, 0)]
    public void AxisSpecification_PicksIntervalAndRoundsUpTheMaximum(FanChartAxisName axis, bool metric, double max,
        double expectedMax, int intervals, double interval, int precision)
    {
        var spec = FanChartAxisService.GetAxisSpecification(axis, metric, max);

        Assert.Equal(expectedMax, spec.Max, 9);
        Assert.Equal(intervals, spec.Intervals);
        Assert.Equal(interval, spec.Interval);
        Assert.Equal(precision, spec.Precision);
    }

    [Fact]
    public void AxisMaximum_OnAnIntervalGetsOneMoreInterval()
    {
        // 3.0 lies on the 0.5 grid: the axis still ends a whole interval above the data
        Assert.Equal(3.5, FanChartAxisService.GetAxisSpecification(FanChartAxisName.StaticPressure, false, 3.0).Max, 9);
        // 2.99 is within 1/20 of an interval below 3.0, so 3.0 would crowd the curve: 3.5
        Assert.Equal(3.5, FanChartAxisService.GetAxisSpecification(FanChartAxisName.StaticPressure, false, 2.99).Max, 9);
    }

    [Fact]
    public void SmoothCurve_Has51EvenPointsThroughTheFanPoints()
    {
        var points = Fan().FanChartPoints.Select(p => new ChartPoint2D(p.CFM / 1000, p.SP)).ToList();

        var smooth = FanChartSeriesService.CreateSmoothLineSeries(points);

        Assert.Equal(51, smooth.Count);
        Assert.Equal(0, smooth[0].X, 9);
        Assert.Equal(10, smooth[^1].X, 9);
        // every fifth point falls on a catalogue point (x = 0, 2, 4, ... thousand cfm)
        for (int i = 0; i < points.Count; i++)
        {
            Assert.Equal(points[i].Y, smooth[i * 10].Y, 9);
        }
        // between the points the curve follows the falling parabola
        Assert.Equal(3.2 - 2e-8 * 5000 * 5000, smooth[25].Y, 2);
    }

    [Fact]
    public void Points_ArePairsOrTheSmoothedCurve()
    {
        var points = Fan().FanChartPoints.Select(p => new ChartPoint2D(p.CFM / 1000, p.BHP)).ToList();

        double[][] raw = FanChartSeriesService.CreatePoints(points, false);
        double[][] smoothed = FanChartSeriesService.CreatePoints(points, true);

        Assert.Equal(points.Count, raw.Length);
        Assert.Equal(new[] { 4.0, 1 + 0.0003 * 4000 }, raw[2]);
        Assert.Equal(51, smoothed.Length);
    }
}
