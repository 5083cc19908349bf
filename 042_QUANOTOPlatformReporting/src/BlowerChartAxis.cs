/*
 * Describes one fan chart axis by its minimum, maximum, step and interval count, with a callback
 * that turns tick values into formatted text.
 */
using QUANOTO.Platform.FanChart;
using System.Collections.Generic;
using VectSharp;

namespace QUANOTO.Platform.Reporting
{
	[System.Diagnostics.DebuggerDisplay("{Name}")]
	internal class BlowerChartAxis
	{
		internal FanChartAxisName Name;
		internal double Minimum;
		internal double Maximum;
		internal double Interval;
		internal int Intervals;
		internal System.Func<IEnumerable<double>, int, List<FormattedText>> Formatter;
	}
}
