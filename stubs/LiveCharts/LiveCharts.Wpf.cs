// Stand-in for LiveCharts.Wpf: axes, separators, series, default point geometries and the
// cartesian chart control. Axes, separators and series are plain classes (they keep WPF-typed
// settings in a property bag, so they load where WPF does not run); the chart is a WPF control
// that keeps its series and axes and draws nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LiveCharts.Definitions.Series;

namespace LiveCharts.Wpf
{
    /// <summary>Holds settings by name, so a type with WPF-typed settings loads without WPF.</summary>
    public abstract class SettingsBag
    {
        private readonly Dictionary<string, object> values = new();
        protected T Get<T>(string name, T fallback = default) => values.TryGetValue(name, out var v) ? (T)v : fallback;
        protected void Set(string name, object value) => values[name] = value;
    }

    public class Separator : SettingsBag
    {
        public double Step { get; set; } = double.NaN;
        public double StrokeThickness { get; set; } = 1;
        public Brush Stroke { get => Get<Brush>(nameof(Stroke)); set => Set(nameof(Stroke), value); }
        public DoubleCollection StrokeDashArray { get => Get<DoubleCollection>(nameof(StrokeDashArray)); set => Set(nameof(StrokeDashArray), value); }
        public bool IsEnabled { get; set; } = true;
    }

    public class Axis : SettingsBag
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public System.Func<double, string> LabelFormatter { get; set; }
        public IList<string> Labels { get; set; }
        public double MinValue { get; set; } = double.NaN;
        public double MaxValue { get; set; } = double.NaN;
        public double Unit { get; set; } = double.NaN;
        public AxisPosition Position { get; set; } = AxisPosition.LeftBottom;
        public Separator Separator { get; set; } = new Separator();
        public bool ShowLabels { get; set; } = true;
        public bool DisableAnimations { get; set; }
        public double FontSize { get; set; } = 11;
        public FontFamily FontFamily { get => Get<FontFamily>(nameof(FontFamily)); set => Set(nameof(FontFamily), value); }
        public FontWeight FontWeight { get => Get<FontWeight>(nameof(FontWeight)); set => Set(nameof(FontWeight), value); }
        public FontStretch FontStretch { get => Get<FontStretch>(nameof(FontStretch)); set => Set(nameof(FontStretch), value); }
        public Brush Foreground { get => Get<Brush>(nameof(Foreground)); set => Set(nameof(Foreground), value); }
    }

    public class AxesCollection : ObservableCollection<Axis>
    {
    }

    /// <summary>
    /// In LiveCharts a Series is a FrameworkElement, and its settings are dependency properties
    /// that can be bound or styled and that redraw the chart when changed. Here they are plain
    /// properties, so no binding reaches them and setting one redraws nothing.
    /// </summary>
    public abstract class Series : SettingsBag, ISeriesView
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public IChartValues Values { get; set; }
        public object Configuration { get; set; }
        public int ScalesXAt { get; set; }
        public int ScalesYAt { get; set; }
        public double StrokeThickness { get; set; } = 2;
        public Brush Stroke { get => Get<Brush>(nameof(Stroke)); set => Set(nameof(Stroke), value); }
        public Brush Fill { get => Get<Brush>(nameof(Fill)); set => Set(nameof(Fill), value); }
        public DoubleCollection StrokeDashArray { get => Get<DoubleCollection>(nameof(StrokeDashArray)); set => Set(nameof(StrokeDashArray), value); }
        public FontFamily FontFamily { get => Get<FontFamily>(nameof(FontFamily)); set => Set(nameof(FontFamily), value); }
        public Visibility Visibility { get => Get(nameof(Visibility), Visibility.Visible); set => Set(nameof(Visibility), value); }
    }

    public class LineSeries : Series
    {
        public double LineSmoothness { get; set; } = 0.7;
        public double PointGeometrySize { get; set; } = 8;
        public Geometry PointGeometry { get => Get<Geometry>(nameof(PointGeometry)); set => Set(nameof(PointGeometry), value); }
        public Brush PointForeground { get => Get<Brush>(nameof(PointForeground)); set => Set(nameof(PointForeground), value); }
    }

    public static class DefaultGeometries
    {
        public static Geometry Circle => new EllipseGeometry(new Point(0.5, 0.5), 0.5, 0.5);
        public static Geometry Square => new RectangleGeometry(new Rect(0, 0, 1, 1));
        public static Geometry None => null;
    }

    /// <summary>The chart's legend; a plain control here.</summary>
    public class DefaultLegend : UserControl
    {
    }
}

namespace LiveCharts.Wpf.Charts.Base
{
    /// <summary>The base of the chart controls: it keeps series, axes and options; it draws nothing.</summary>
    public abstract class Chart : Control
    {
        public SeriesCollection Series { get; set; }
        public AxesCollection AxisX { get; set; } = new AxesCollection();
        public AxesCollection AxisY { get; set; } = new AxesCollection();
        public bool DisableAnimations { get; set; }
        public bool Hoverable { get; set; } = true;
        public LegendLocation LegendLocation { get; set; }
        public UserControl ChartLegend { get; set; } = new DefaultLegend();
        public UserControl DataTooltip { get; set; }
        public ChartCore Model { get; } = new ChartCore();

        /// <summary>Asks for a redraw; nothing is drawn in this stand-in.</summary>
        public void Update(bool restartView = false, bool force = false) { }
    }
}

namespace LiveCharts.Wpf
{
    /// <summary>
    /// The stub only stores Zoom. LiveCharts would let the user zoom the chart along this
    /// orientation, but nothing here acts on it.
    /// </summary>
    public class CartesianChart : Charts.Base.Chart
    {
        public SeriesOrientation Zoom { get; set; }
    }
}
