/*
 * Holds the chart's axes in two dictionaries keyed by axis name, one for horizontal axes and one
 * for vertical axes, each sized in advance by the capacities passed in.
 */
using System.Collections.Generic;

using QUANOTO.Ecat.Domain.Objects;

using LiveCharts.Wpf;

using System.Windows;

namespace QUANOTO.Platform.FanChart
{
    internal class FanChartAxisCollection
    {
        internal readonly Dictionary<FanChartAxisName, Axis> XAxes;
        internal readonly Dictionary<FanChartAxisName, Axis> YAxes;

        internal FanChartAxisCollection(int xCapacity, int yCapacity)
        {
            XAxes = new Dictionary<FanChartAxisName, Axis>(xCapacity);
            YAxes = new Dictionary<FanChartAxisName, Axis>(yCapacity);
        }
    }
}
