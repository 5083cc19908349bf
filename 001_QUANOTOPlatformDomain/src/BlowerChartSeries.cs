using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace QUANOTO.Platform.Domain
{
  // This class represents all of the data points that will ultimately be plotted on a single X/Y series.
  // This plots multiple points that have a SHARED x axis and differing y axes
  [DebuggerDisplay("Title: {Title}, Count = {Points.Count}")]
  internal class BlowerChartSeries
  {
    internal string Title;
    internal BlowerChartAxis AxisY;
    internal BlowerChartAxis AxisX;
    /// <summary>
    /// All points in the series share the X axis. Each series sets its own Y axis.
    /// </summary>
    internal List<ChartPoint2D> Points;

    internal BlowerChartSeries(int capacity)
    {
      Points = new List<ChartPoint2D>(capacity);
    }

    internal BlowerChartSeries(string title, int capacity)
    {
      Title = title;
      Points = new List<ChartPoint2D>(capacity);
    }

    /// <summary>
    /// This constructor stores the caller's list as is, without copying it. Adding to the series
    /// afterward also changes the caller's list.
    /// </summary>
    internal BlowerChartSeries(string title, List<ChartPoint2D> points)
    {
      Title = title;
      Points = points;
    }

    /// <summary>
    /// Builds a one-point series, as used for markers like the operating point.
    /// </summary>
    internal BlowerChartSeries(string title, ChartPoint2D point)
    {
      Title = title;
      Points = new[] { point }.ToList();
    }

    internal void Add(double x, double y)
    {
      Points.Add(new ChartPoint2D(x, y));
    }

    internal void Add(ChartPoint2D point)
    {
      Points.Add(point);
    }
  }

  public class ChartPoint2D
  {
    public ChartPoint2D(double x, double y)
    {
      X = x;
      Y = y;
    }

    public double X { get; set; }

    public double Y { get; set; }
  }
}
