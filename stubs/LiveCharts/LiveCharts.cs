// Stand-in for LiveCharts (core): axis positions, legend locations, chart values, series and
// axis collections and the point mappers. Plain classes that hold what the callers set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LiveCharts
{
    public enum AxisPosition { LeftBottom, RightTop, LeftTop }
    public enum LegendLocation { None, Top, Right, Bottom, Left }
    public enum SeriesOrientation { All, Horizontal, Vertical }

    public interface IChartValues : IList
    {
    }

    /// <summary>The values of a series.</summary>
    public class ChartValues<T> : ObservableCollection<T>, IChartValues
    {
        public ChartValues() { }
        public ChartValues(IEnumerable<T> collection) : base(collection) { }
        /// <summary>An empty list; the capacity is only a hint.</summary>
        public ChartValues(int capacity) { }
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
    }

    /// <summary>The series of a chart.</summary>
    public class SeriesCollection : ObservableCollection<Definitions.Series.ISeriesView>
    {
        public SeriesCollection() { }
        public SeriesCollection(object configuration) { Configuration = configuration; }
        public object Configuration { get; set; }
    }

    /// <summary>A chart's redraw queue; it has nothing to draw in this stand-in.</summary>
    public class ChartUpdater
    {
        public void Run(bool restartView = false, bool updateNow = false) { }
    }

    public class ChartCore
    {
        public ChartUpdater Updater { get; } = new ChartUpdater();
    }
}

namespace LiveCharts.Definitions.Series
{
    public interface ISeriesView
    {
        string Title { get; set; }
        IChartValues Values { get; set; }
        object Configuration { get; set; }
        int ScalesXAt { get; set; }
        int ScalesYAt { get; set; }
    }
}

namespace LiveCharts.Configurations
{
    /// <summary>Tells a chart how to read the x and y of each value.</summary>
    public class CartesianMapper<T>
    {
        public Func<T, int, double> XMapper { get; private set; }
        public Func<T, int, double> YMapper { get; private set; }
        public CartesianMapper<T> X(Func<T, double> predicate) { XMapper = (v, _) => predicate(v); return this; }
        public CartesianMapper<T> X(Func<T, int, double> predicate) { XMapper = predicate; return this; }
        public CartesianMapper<T> Y(Func<T, double> predicate) { YMapper = (v, _) => predicate(v); return this; }
        public CartesianMapper<T> Y(Func<T, int, double> predicate) { YMapper = predicate; return this; }
    }

    public static class Mappers
    {
        public static CartesianMapper<T> Xy<T>() => new CartesianMapper<T>();
    }
}

namespace LiveCharts.Defaults
{
    public class ObservablePoint
    {
        public ObservablePoint() { }
        public ObservablePoint(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }
}

namespace LiveCharts.Helpers
{
    public static class Extentions
    {
        public static ChartValues<T> AsChartValues<T>(this IEnumerable<T> values) => new ChartValues<T>(values);
    }
}
