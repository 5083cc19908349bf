/*
 * Holds finished chart inputs in the LiveCharts collection types a WPF chart binds to. The
 * internal constructor copies each axis and series out of the package's own collections, keeping
 * their enumeration order, and stores them with the title and unit flag in read-only fields.
 */
using LiveCharts;
using LiveCharts.Wpf;

namespace QUANOTO.Platform.FanChart
{
    public class FanChartData
    {
        public readonly AxesCollection XAxes;

        public readonly AxesCollection YAxes;

        public readonly SeriesCollection Series;

        public readonly string Title;

        public readonly bool IsMetric;

        internal FanChartData(FanChartAxisCollection axes, FanChartSeriesCollection series, string title, bool isMetric)
        {
            Title = title;
            IsMetric = isMetric;

            AxesCollection xAxes = new();

            // The added Axis objects are the same instances held by the source collection; nothing
            // is cloned, here or for series below.
            foreach (Axis xaxis in axes.XAxes.Values)
            {
                Axis axis = xaxis;
                xAxes.Add(axis);
            }

            XAxes = xAxes;

            AxesCollection yAxes = new();

            foreach (Axis yaxis in axes.YAxes.Values)
            {
                Axis axis = yaxis;
                yAxes.Add(axis);
            }

            YAxes = yAxes;

            {
                SeriesCollection seriesCollection = new();

                foreach (LiveCharts.Wpf.Series seriesItem in series.Values)
                {
                    seriesCollection.Add(seriesItem);
                }

                Series = seriesCollection;
            }
        }
    }
}
