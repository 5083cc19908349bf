/*
 * Names one fan chart series and keeps its points as read-only lists of numbers.
 */
using QUANOTO.Platform.FanChart;
using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting
{
	[System.Diagnostics.DebuggerDisplay("{Name}")]
	internal class BlowerChartSeries
	{
		internal FanChartSeriesName Name;
		internal IReadOnlyList<IReadOnlyList<double>> Points;
	}
}
