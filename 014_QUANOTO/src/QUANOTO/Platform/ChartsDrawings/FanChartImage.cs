/*
 * Renders fan performance curves into PNG files through an off-screen LiveCharts WPF chart. The
 * usual order is: InitializeFanAxes builds the shared Y and X axis collections; an
 * InitializeFanChart overload creates the chart and its title TextBlock, either from FanModel
 * inputs mapped through FanChartData or from ready FanOperatingGraphData; then CreateFanChartPng
 * stacks title and chart in a panel inside a Viewbox, forces layout and encodes the panel to disk.
 * Chart, title, axes and the last models are instance state carried between these calls.
 * GenerateFanCurveImage bundles the sequence and chooses unique default file names for a single
 * fan, and GenerateFanCurveImages repeats it once per saved supply, return and exhaust fan.
 */
using QUANOTO.Unit.Services.Models.FanMotor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LiveCharts.Helpers;
using LiveCharts.Wpf;
using FeatureStrings = QUANOTO.FeatureStrings;
using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Platform.ChartsDrawings
{
    public class FanChartImage
    {
        #region Private Fields
        /// <summary>
        /// Replaced by each InitializeFanChart call. CreateFanChartPng renders whichever chart was
        /// built last, so it needs one of those calls first.
        /// </summary>
        private CartesianChart chart;
        /// <summary>
        /// Created together with the chart. CreateFanChartPng places it above the chart and
        /// measures it to centre it.
        /// </summary>
        private TextBlock title;
        /// <summary>
        /// The last models passed in. The FanModel-based InitializeFanChart falls back to these
        /// when called with null.
        /// </summary>
        private IEnumerable<FanModel> models;
        /// <summary>
        /// One reused mapper whose FanModels is overwritten on every FanModel-based chart build.
        /// </summary>
        private readonly FanChartData data;

        /// <summary>
        /// Null until InitializeFanAxes runs. Both chart builders hand the chart whatever these
        /// hold at that moment, so the axes must be initialized first.
        /// </summary>
        private AxesCollection yAxes;
        public AxesCollection YAxisCollection
        {
            get { return yAxes; }
        }

        private AxesCollection xAxes;
        public AxesCollection XAxisCollection
        {
            get { return xAxes; }
        }

        /// <summary>
        /// Base image size. With doResize the chart is sized to four times this, 4000 by 2248.
        /// </summary>
        private readonly int windowWidth = 1000;
        private readonly int windowHeight = 562;
        #endregion

        #region Public Methods
        public FanChartImage()
        {
            this.data = new FanChartData();
        }

        /// <summary>
        /// Axis label formatters: static pressure to one decimal, horsepower to two, efficiency to
        /// none. For example, 1.234 shows as 1.2, 1.23 and 1.
        /// </summary>
        public static string StaticPressureFormatter(double value)
        {
            return string.Format("{0:f1}", value);
        }

        public static string HorsepowerFormatter(double value)
        {
            return string.Format("{0:f2}", value);
        }

        public static string EfficiencyFormatter(double value)
        {
            return string.Format("{0:f0}", value);
        }

        /// <summary>
        /// Builds fresh collections: three Y axes (static pressure on the left, horsepower and
        /// efficiency on the right) and one airflow X axis. Horsepower and efficiency set separator
        /// thickness to zero, so only the pressure grid lines show. Horsepower is the only axis
        /// left without a MinValue of zero.
        /// </summary>
        public void InitializeFanAxes()
        {
            yAxes = new AxesCollection
            {
                new Axis
                {
                    Title = "Static Pressure (in. w.g.)",
                    LabelFormatter = StaticPressureFormatter,
                    FontFamily = new FontFamily("Segoe UI"),
                    FontSize = 14,
                    FontWeight = FontWeights.Bold,
                    MinValue = 0,
                    Position = LiveCharts.AxisPosition.LeftTop,
                    Foreground = Brushes.Red
                },

                new Axis
                {
                    Title = "Horsepower (BHP)",
                    LabelFormatter = HorsepowerFormatter,
                    FontFamily = new FontFamily("Segoe UI"),
                    FontSize = 14,
                    FontWeight = FontWeights.Bold,
                    Position = LiveCharts.AxisPosition.RightTop,
                    Foreground = Brushes.Green,
                    Separator = new LiveCharts.Wpf.Separator
                    {
                        StrokeThickness = 0
                    }
                },

                new Axis
                {
                    Title = "Efficiency (%)",
                    LabelFormatter = EfficiencyFormatter,
                    FontFamily = new FontFamily("Segoe UI"),
                    FontSize = 14,
                    FontWeight = FontWeights.Bold,
                    MinValue = 0,
                    Position = LiveCharts.AxisPosition.RightTop,
                    Foreground = Brushes.Blue,
                    Separator = new LiveCharts.Wpf.Separator
                    {
                        StrokeThickness = 0
                    }
                }
            };

            xAxes = new AxesCollection
            {
                new Axis
                {
                    Title = "Airflow (CFM x 1,000)",
                    FontFamily = new FontFamily("Segoe UI"),
                    FontSize = 14,
                    FontWeight = FontWeights.Bold,
                    MinValue = 0,
                    Position = LiveCharts.AxisPosition.LeftTop,
                    Foreground = Brushes.Black
                }
            };
        }

        /// <summary>
        /// Only stores the model. No chart is built until the overload below runs with null
        /// fanModels and picks it up.
        /// </summary>
        public void InitializeFanChart(FanModel model)
        {
            this.models = [model];
        }

        /// <summary>
        /// A null fanModels reuses the stored models, and a non-null value replaces them for later
        /// calls.
        /// </summary>
        public void InitializeFanChart(IEnumerable<FanModel> fanModels = null, FanDataPoint partialLoadDataPoint = null, bool doResize = false)
        {
            if (fanModels == null)
            {
                fanModels = models;
            }
            else
            {
                models = fanModels;
            }

            Size chartImageSize = new(windowWidth * 4, windowHeight * 4);
            chart = new CartesianChart()
            {
                DisableAnimations = true,
                Background = ColorConversion.ConvertHexToBrush("#FFFFFFFF"),
                LegendLocation = LiveCharts.LegendLocation.Right
            };
            chart.Series.Clear();

            // Without doResize the new chart's Width and Height stay at the WPF default of NaN, so
            // scaleX, scaleY and scale all come out NaN. With doResize both ratios are 1 and scale
            // is 1.15.
            if (doResize)
            {
                chart.Width = chartImageSize.Width;
                chart.Height = chartImageSize.Height;
            }
            double scaleX = chart.Width / chartImageSize.Width;
            double scaleY = chart.Height / chartImageSize.Height;
            double scale = System.Math.Max(scaleX, scaleY) + 0.15;

            title = CreateChartTitleTextBlock();

            // With neither argument nor stored models, the method leaves an empty chart and a
            // title with no text.
            if (fanModels != null)
            {
                data.FanModels = fanModels;
                List<FanOperatingGraphData> fanGraphData = data.GetFanChartData();

                // FirstOrDefault returns null when no record is selected, and CreateChartTitle
                // reads its fields, so input must contain a selected record; GetFanChartData marks
                // a single fan selected.
                FanOperatingGraphData fan = fanGraphData.FirstOrDefault(f => f.IsSelectedFan);
                title.Text = CreateChartTitle(fan);

                FanChartSeries series = new FanChartSeries();
                // The series builder always receives doResize false; only the computed scale
                // reflects this method's resize choice.
                chart.Series = series.GenerateFanCurvesSeries(fanGraphData, scale, doResize: false, partialLoadDataPoint: partialLoadDataPoint);

                chart.AxisY = YAxisCollection;
                chart.AxisX = XAxisCollection;
                chart.FontWeight = FontWeights.Bold;
                chart.FontSize = 14;
            }
        }

        /// <summary>
        /// Same build as above but from prepared records. It leaves models and data untouched and
        /// also sets the chart's font family.
        /// </summary>
        public void InitializeFanChart(IEnumerable<FanOperatingGraphData> fanGraphData, FanDataPoint partialLoadDataPoint = null, bool doResize = false)
        {
            Size chartImageSize = new(windowWidth * 4, windowHeight * 4);
            chart = new CartesianChart()
            {
                DisableAnimations = true,
                Background = ColorConversion.ConvertHexToBrush("#FFFFFFFF"),
                LegendLocation = LiveCharts.LegendLocation.Right
            };
            chart.Series.Clear();
            if (doResize)
            {
                chart.Width = chartImageSize.Width;
                chart.Height = chartImageSize.Height;
            }
            double scaleX = chart.Width / chartImageSize.Width;
            double scaleY = chart.Height / chartImageSize.Height;
            double scale = System.Math.Max(scaleX, scaleY) + 0.15;

            title = CreateChartTitleTextBlock();

            if (fanGraphData != null)
            {
                FanOperatingGraphData fan = fanGraphData.FirstOrDefault(f => f.IsSelectedFan);
                title.Text = CreateChartTitle(fan);

                FanChartSeries series = new FanChartSeries();
                chart.Series = series.GenerateFanCurvesSeries(fanGraphData, scale, doResize: false, partialLoadDataPoint: partialLoadDataPoint);

                chart.AxisY = YAxisCollection;
                chart.AxisX = XAxisCollection;
                chart.FontFamily = new FontFamily("Segoe UI");
                chart.FontWeight = FontWeights.Bold;
                chart.FontSize = 14;
            }
        }

        /// <summary>
        /// The default relative path ends up under the local application data folder, as decided
        /// near the end of this method.
        /// </summary>
        public void CreateFanChartPng(string path = @"Temp\Ecat\FanChart.png")
        {
            Viewbox box = new Viewbox
            {
                Stretch = Stretch.Uniform,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            // A chart that was never laid out reports an empty RenderSize, which is replaced by
            // 960 by 540; any earlier size is put back after the Viewbox pass.
            Size defaultSize = new();
            Size arbitarySize = new(960, 540); // This is the common denominator unit size

            if (chart.RenderSize == defaultSize)
            {
                chart.RenderSize = arbitarySize;
            }
            Size oldChartRenderSize = chart.RenderSize;

            // The panel size is taken before the title is measured: the width is the wider of
            // chart and title plus 90, and the height is both heights plus 100.
            double maxWidth = Math.Max(chart.ActualWidth, title.ActualWidth);
            Size newPanelSize = new Size(maxWidth + 90, title.ActualHeight + chart.ActualHeight + 100);

            // Measures and arranges the title alone, so its ActualWidth is known for the centring
            // padding that follows.
            ForceTextBlockCalculateDimensions(title);
            if (title.ActualWidth < chart.ActualWidth)
            {
                // Left padding is half the width difference. For example, a chart 960 wide and a
                // title 600 wide give 180, which centres the title over the chart.
                double padding = (chart.ActualWidth - title.ActualWidth) / 2;
                title.Padding = new Thickness(padding, 0, 0, 0);
            }

            StackPanel panel = new StackPanel
            {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            panel.Children.Add(title);
            panel.Children.Add(chart);
            panel.UpdateLayout();

            box.Child = panel;

            // The Viewbox is measured and arranged at the panel size plus 45 by 30. This forces a
            // layout pass without any window hosting the elements.
            Size dimensions = new Size(newPanelSize.Width + 45, newPanelSize.Height + 30);
            box.Measure(dimensions);
            box.Arrange(new Rect(new Point(0, 0), new Point(dimensions.Width, dimensions.Height)));

            if (oldChartRenderSize != defaultSize)
            {
                chart.RenderSize = oldChartRenderSize;
            }

            // Asks LiveCharts to update now, both on the chart and through its model's updater,
            // because no window is running updates.
            chart.Update(false, true);
            chart.Model.Updater.Run(false, true);

            // The computed panel size is applied only when it differs from an empty Size.
            if (newPanelSize != defaultSize)
            {
                panel.RenderSize = newPanelSize;
            }
            panel?.UpdateLayout();
            box?.UpdateLayout();
            string actualPath = path ?? "";
            // When FileHelpers.IsFullPath reports false, the path is taken as relative to the
            // local application data folder.
            if (FileHelpers.IsFullPath(actualPath) == false)
            {
                actualPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), actualPath);
            }

            // File.Create does not create folders, so the target directory must already exist;
            // callers in this class create Temp\Ecat first.
            SaveToPng(panel, actualPath);
        }
        #endregion

        #region Private Methods
        private void SaveToPng(FrameworkElement visual, string filepath)
        {
            EncodeVisual(visual, filepath, new PngBitmapEncoder());
        }

        private static void EncodeVisual(FrameworkElement visual, string filepath, BitmapEncoder encoder)
        {
            // Bitmap size is the panel's ActualWidth and ActualHeight truncated to integers at 96
            // DPI, so one layout unit becomes one pixel.
            RenderTargetBitmap target = new RenderTargetBitmap((int)visual.ActualWidth, (int)visual.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            target.Render(visual);
            BitmapFrame frame = BitmapFrame.Create(target);
            encoder.Frames.Add(frame);

            // File.Create overwrites any file already at this path.
            using (var stream = File.Create(filepath))
            {
                encoder.Save(stream);
            }
        }

        private static TextBlock CreateChartTitleTextBlock()
        {
            return new TextBlock()
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                TextAlignment = TextAlignment.Center,
                FontFamily = new FontFamily("Segoe UI"),
                FontWeight = FontWeights.Bold,
                FontSize = 24,
                TextWrapping = TextWrapping.Wrap
            };
        }

        /// <summary>
        /// Two-line title: type, model (with " x N" when Qty is above 1), rounded RPM and width,
        /// then design CFM and SP. Example: type Supply, model A, 2 fans, 1750.4 RPM, 80 width,
        /// 6000 CFM at 1.5 gives "Supply Fan Model: A x 2 @ 1750 RPM and 80% Width" and "Design
        /// Conditions: 6000 CFM @ 1.50 in. w.g. SP".
        /// </summary>
        private static string CreateChartTitle(FanOperatingGraphData fan)
        {
            string fanType = fan.FanType;
            string fanName = fan.FanQTY > 1 ? string.Format("{0} x {1}", fan.FanName, fan.FanQTY) : fan.FanName;
            double cfm = fan.OperatingPoint.CFM;
            double rpm = Math.Round(fan.FanRPM);
            double widthPercent = fan.WidthPercent;
            double sp = fan.OperatingPoint.SP;

            string title = string.Format("{0} Fan Model: {1} @ {2} RPM and {3:f0}% Width{4}", fanType, fanName, rpm, widthPercent, Environment.NewLine);
            title += string.Format("Design Conditions: {0:f0} CFM @ {1:f2} in. w.g. SP", cfm, sp);
            return title;
        }

        /// <summary>
        /// An infinite available size lets the block report its natural width, and Arrange then
        /// sets ActualWidth and ActualHeight from that desired size.
        /// </summary>
        private static void ForceTextBlockCalculateDimensions(TextBlock block)
        {
            block.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            block.Arrange(new Rect(block.DesiredSize));
        }

        public FanChartImagePathInfo GenerateFanCurveImage(IEnumerable<FanOperatingGraphData> fanGraphs, string path = null)
        {
            FanChartImagePathInfo generatedGraph = new();
            // File naming and the returned info apply only to a single fan. With several fans the
            // chart still renders to the given path, or to the default path when none is given,
            // and the returned info stays empty.
            string baseDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Temp", "Ecat");
            // The sequence is counted once here and enumerated again below and in the chart build.
            if (fanGraphs.Count() == 1)
            {
                Directory.CreateDirectory(baseDir);

                foreach (FanOperatingGraphData fan in fanGraphs)
                {
                    if (path == null)
                    {
                        // The name depends on the fan type, compared in lower case. Any other type
                        // uses plain "fanchart".
                        string baseFileName = "fanchart";
                        if (fan.FanType.ToLower() == "supply")
                        {
                            baseFileName = "fanchart_supply";
                        }
                        else if (fan.FanType.ToLower() == "return")
                        {
                            baseFileName = "fanchart_return";
                        }
                        else if (fan.FanType.ToLower() == "exhaust")
                        {
                            baseFileName = "fanchart_exhaust";
                        }
                        // Uses the first free index. For example, if fanchart_supply0.png exists
                        // but fanchart_supply1.png does not, the image goes to
                        // fanchart_supply1.png.
                        int appendedImageCount = 0;
                        path = Path.Combine(baseDir, string.Format("{0}{1}.png", baseFileName, appendedImageCount));
                        while (File.Exists(path))
                        {
                            appendedImageCount++;
                            path = Path.Combine(baseDir, string.Format("{0}{1}.png", baseFileName, appendedImageCount));
                        }
                    }

                    // The returned type is lowercased, and FilePath is either the caller's path or
                    // the generated one.
                    generatedGraph.FanType = fan.FanType.ToLower();
                    generatedGraph.FilePath = path;
                }
            }
            // Axes are rebuilt on every call, so each image gets its own axis objects.
            InitializeFanAxes();
            InitializeFanChart(fanGraphs);
            // With several fans and no path, the Temp\Ecat folder is created and the chart goes to
            // the default FanChart.png path, replacing any earlier file there.
            if (path == null)
            {
                Directory.CreateDirectory(baseDir);
                CreateFanChartPng();
            }
            else
            {
                CreateFanChartPng(path);
            }

            return generatedGraph;
        }

        public FanChartImagePathInfo GenerateFanCurveImage(FanOperatingGraphData fanGraphData, string path = null)
        {
            // Wraps the single record in a one-element collection, so it takes the single-fan
            // naming path.
            return GenerateFanCurveImage([fanGraphData], path);
        }

        /// <summary>
        /// Reads the unit's three saved fan JSON strings, so od must not be null.
        /// </summary>
        public List<FanChartImagePathInfo> GenerateFanCurveImages(QUANOTO.DataAccess.Models.Domain.OrderDetail od)
        {
            return GenerateFanCurveImages(od.SupplyFanSPData, od.ReturnFanSPData, od.ExhaustFanSPData);
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Blank strings are skipped. Each remaining fan gets its own image, in supply, return,
        /// exhaust order, and the info list follows that order.
        /// </summary>
        internal List<FanChartImagePathInfo> GenerateFanCurveImages(string supplyFanData, string returnFanData, string exhaustFanData)
        {
            List<FanOperatingGraphData> fanGraphData = new();
            List<FanChartImagePathInfo> generatedGraphs = new();
            if (!string.IsNullOrWhiteSpace(supplyFanData))
            {
                SpFanData suppFanData = JsonConvert.DeserializeObject<SpFanData>(supplyFanData);

                fanGraphData.Add(suppFanData.FanChartData);
            }

            if (!string.IsNullOrWhiteSpace(returnFanData))
            {
                SpFanData retFanData = JsonConvert.DeserializeObject<SpFanData>(returnFanData);

                fanGraphData.Add(retFanData.FanChartData);
            }

            if (!string.IsNullOrWhiteSpace(exhaustFanData))
            {
                SpFanData exhsFanData = JsonConvert.DeserializeObject<SpFanData>(exhaustFanData);

                fanGraphData.Add(exhsFanData.FanChartData);
            }

            foreach (FanOperatingGraphData g in fanGraphData)
            {
                // Marked selected so the single-record chart finds it when building its title.
                g.IsSelectedFan = true;
                // The cast selects the collection overload. With no path, each fan gets a unique
                // default file name.
                generatedGraphs.Add(GenerateFanCurveImage((IEnumerable<FanOperatingGraphData>)[g]));
            }

            return generatedGraphs;
        }
        #endregion
    }

    /// <summary>
    /// Describes one generated image. Both properties stay null when several fans share one chart.
    /// </summary>
    public class FanChartImagePathInfo
    {
        public string FanType { get; set; }
        public string FilePath { get; set; }
    }

}
