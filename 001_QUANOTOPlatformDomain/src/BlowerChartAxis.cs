/*
 * Names one chart axis with a range; Min defaults to 0, Max to double.MaxValue, Interval to 0.
 */
namespace QUANOTO.Platform.Domain
{
  internal class BlowerChartAxis
  {
    internal string Name;
    internal double Min;
    internal double Max;
    internal double Interval;

    internal BlowerChartAxis(string name, double min = 0, double max = double.MaxValue)
    {
      Name = name;
      Min = min;
      Max = max;
    }
  }
}
