/*
 * Builds the LiveCharts line series for a fan performance chart from one FanOperatingGraphData:
 * static pressure, power and efficiency curves, a dashed stall line, a system curve, the operating
 * point with guide lines to both axes, and an optional minimum airflow point. Each Create method
 * sets colors and font, then passes the new series to a matching Configure method that fills
 * Values, Title and Configuration from Data. The Configure methods are internal, so a caller can
 * also refill series it already holds. Every X value is the airflow divided by 1000; when IsMetric
 * is set it then goes through Convert_CFMtoLSEC, pressures through Convert_INWGtoPA and power
 * through Convert_HPtoKW. The fan curves, but not the stall line or system curve, are resampled
 * through an Akima spline into 51 evenly spaced points before display.
 */
using System;
using System.Linq;
using System.Windows.Media;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Wpf;
using VectSharp;

namespace QUANOTO.Platform.FanChart
{
	/// <summary>
	/// This class contains many methods for creating and configuring series for the QUANOTO Fan Pattern Chart.
	/// </summary>
	internal class FanChartSeriesService
    {
        /// <summary>
        /// Passed as the last argument to every FanChartStatic.CreatePoint call in this class, so
        /// all series built here use the same value.
        /// </summary>
        internal const int Rounding = 6;
        /// <summary>
        /// Applied to a series only through SetLineGeometryAndFill. The operating-point vertical
        /// line never goes through that helper, so this value is not set on it.
        /// </summary>
        internal const double LineSmoothness = 0.6;

        #region ========== Properties ==========

        private readonly System.Windows.Media.Geometry CurvePointGeometry;
        private readonly double CurvePointGeometrySize;

        /// <summary>
        /// Marker size set in the initializers of the two single-point series. Their Configure
        /// methods then set PointGeometrySize to 16, and that is the size left in effect.
        /// </summary>
        private const double PointSize = 10;
        /// <summary>
        /// Zero stroke thickness for the single-point series, so the circle marker is drawn and no
        /// line.
        /// </summary>
        private const double PointStroke = 0;
        /// <summary>
        /// Source of every plotted value. Each Configure call reads its properties again, so
        /// refilling a series uses whatever this object holds at that moment.
        /// </summary>
        private readonly QUANOTO.Ecat.Domain.Objects.FanOperatingGraphData Data;
        /// <summary>
        /// When true, each Configure method converts X, and pressure or power on Y, after the
        /// division by 1000 has already been applied.
        /// </summary>
        private readonly bool IsMetric;
        private readonly bool IsHighAltitude;
        private readonly bool HasUpdatedFanCurves;
        /// <summary>
        /// Read only by the three standard-air-density Configure methods. When false they still
        /// fill their series but set it Hidden instead of Visible.
        /// </summary>
        private readonly bool ShowUpdatedFanCurves;
        /// <summary>
        /// Given to every series here as its Configuration, so LiveCharts reads each ChartPoint2D
        /// through it. Being static, this single mapper instance is shared by every instance of the
        /// class.
        /// </summary>
        private static readonly LiveCharts.Configurations.CartesianMapper<QUANOTO.Platform.Domain.ChartPoint2D> PointMapper =
            new CartesianMapper<QUANOTO.Platform.Domain.ChartPoint2D>()
                .X(p => p.X)  // horizontal position for each point is determined by this value
                .Y(p => p.Y); // vertical position for each point is determined by this value

        #endregion Properties

        #region ========== Initialization ==========

        /// <summary>
        /// - Constructor -
        /// Call this constructor to provide the updated fan curve variables when needed.
        /// </summary>
        internal FanChartSeriesService(QUANOTO.Ecat.Domain.Objects.FanOperatingGraphData data,
                                       bool isMetric, bool isHighAltitude,
                                       bool hasUpdatedFanCurves, bool showUpdatedFanCurves)
        {
            // Takes the three flags as given, without checking them against data. The caller must
            // keep them consistent with the data passed in.
            Data = data;
            IsMetric = isMetric;
            IsHighAltitude = isHighAltitude;
            HasUpdatedFanCurves = hasUpdatedFanCurves;
            ShowUpdatedFanCurves = showUpdatedFanCurves;
        }

        /// <summary>
        /// - Constructor -
        /// Call this constructor to automatically determine the updated fan curve variables out of the box.
        /// </summary>
        internal FanChartSeriesService(QUANOTO.Ecat.Domain.Objects.FanOperatingGraphData data, bool isMetric)
        {
            Data = data;
            IsMetric = isMetric;
            // The flags come from FanChartService.CheckDataForUpdatedFanCurves, which assigns the
            // readonly fields through out parameters. That is allowed only inside a constructor.
            FanChartService.CheckDataForUpdatedFanCurves(data, out IsHighAltitude, out HasUpdatedFanCurves
                                                               , out ShowUpdatedFanCurves);
        }

        #endregion Initialization

        #region ========== Return Static Objects ==========

        /// <summary>
        /// Returns the airflow divided by 1000 and the pressure as stored, both still in the source
        /// units; each caller converts them itself when IsMetric is set. Example: CFM 12500 and SP
        /// 1.8 give (12.5, 1.8).
        /// </summary>
        private (double cfm, double staticPressure) CreateOperatingPoint()
        {
            return (Data.OperatingPoint.CFM / 1000, Data.OperatingPoint.SP);
        }

        #endregion Return Static Objects

        #region ========== Configure Series ==========

        /// <summary>
        /// Turns a series into a plain line: no point markers, a transparent area under the line,
        /// and the class smoothing value.
        /// </summary>
        private static void SetLineGeometryAndFill(LineSeries series)
        {
            series.PointGeometry = null;
            series.PointGeometrySize = 0;
            series.Fill = Brushes.Transparent;
            series.LineSmoothness = LineSmoothness; // 0: straight lines, 1: really curvy lines
        }

        /// <summary>
        /// Puts a small circle (size 8, transparent fill) at each end of an operating-point guide
        /// line. It overwrites PointGeometry and PointGeometrySize, so when both helpers are used
        /// it must run after SetLineGeometryAndFill.
        /// </summary>
        private static void ConfigureOperatingPointStraightLine(LineSeries series)
        {
            series.PointGeometry = DefaultGeometries.Circle;
            series.PointGeometrySize = 8;
            series.Fill = Brushes.Transparent;
        }

        /// <summary>
        /// Creates new series objects on every call, so the result can replace an earlier set
        /// without sharing instances. Eight entries are always added and a ninth is optional; a
        /// capacity of 10 covers all of them.
        /// </summary>
        internal FanChartSeriesCollection CreateSeries()
        {
            FanChartSeriesCollection seriesCollection = new FanChartSeriesCollection(10)
            {
                { FanChartSeriesName.StallCurve, CreateStallCurveSeries() },
                { FanChartSeriesName.PowerCurve, CreatePowerCurveSeries() },
                { FanChartSeriesName.EfficiencyCurve, CreateEfficiencySeries() },
                { FanChartSeriesName.StaticPressureCurve, GetStaticPressureCurveSeries() },
                { FanChartSeriesName.SystemCurve, CreateSystemCurveSeries() },
                { FanChartSeriesName.OperatingPointHorizontalLine, CreateOperatingPointHorizontalLineSeries() },
                { FanChartSeriesName.OperatingPointVerticalLine, CreateOperatingPointVerticalLineSeries() },
                { FanChartSeriesName.OperatingPoint, CreateOperatingPointSeries() }
            };
            // A minimum airflow of zero or less is treated as no point. The series is left out,
            // and the collection then holds eight entries.
            if (Data.MinCFMPoint_CFM > 0)
            {
                seriesCollection.Add(FanChartSeriesName.MinimumAirflowPoint, CreateMinimumAirflowPointSeries());
            }
            return seriesCollection;
        }

        /// <summary>
        /// The colors come from FanChartStatic here; marker size, stroke and values are set
        /// afterwards in ConfigureMinimumAirflowPoint.
        /// </summary>
        private LineSeries CreateMinimumAirflowPointSeries()
        {
            LineSeries pointSeries = new LineSeries
            {
                Name = $"{FanChartSeriesName.MinimumAirflowPoint}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                Stroke = new SolidColorBrush(FanChartStatic.DefaultMinimumAirflowPointColor),
                PointGeometrySize = PointSize,
                PointForeground = new SolidColorBrush(FanChartStatic.DefaultMinimumAirflowPointColor)
            };
            ConfigureMinimumAirflowPoint(pointSeries);
            return pointSeries;
        }

        /// <summary>
        /// Same pattern as the minimum airflow point, with the operating-point colors. Stroke and
        /// foreground each get their own new brush, so each series here has brushes of its own.
        /// </summary>
        private LineSeries CreateOperatingPointSeries()
        {
            LineSeries pointSeries = new LineSeries
            {
                Name = $"{FanChartSeriesName.OperatingPoint}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                Stroke = new SolidColorBrush(FanChartStatic.DefaultOperatingPointFillColor),
                PointGeometrySize = PointSize,
                PointForeground = new SolidColorBrush(FanChartStatic.DefaultOperatingPointFillColor)
            };
            ConfigureOperatingPoint(pointSeries);
            return pointSeries;
        }

        /// <summary>
        /// Guide line running from the Y axis across to the operating point, drawn with thickness 1
        /// in the line color.
        /// </summary>
        private LineSeries CreateOperatingPointHorizontalLineSeries()
        {
            LineSeries lineSeries = new LineSeries
            {
                Name = $"{FanChartSeriesName.OperatingPointHorizontalLine}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                Stroke = new SolidColorBrush(FanChartStatic.DefaultOperatingPointLineColor),
                StrokeThickness = 1,
                Fill = Brushes.Transparent,
                PointForeground = new SolidColorBrush(FanChartStatic.DefaultOperatingPointLineColor)
            };
            ConfigureOperatingPointHorizontalLine(lineSeries);
            return lineSeries;
        }

        /// <summary>
        /// Guide line running from the X axis up to the operating point, with the same color and
        /// thickness as the horizontal line.
        /// </summary>
        private LineSeries CreateOperatingPointVerticalLineSeries()
        {
            LineSeries lineSeries = new LineSeries
            {
                Name = $"{FanChartSeriesName.OperatingPointVerticalLine}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                Stroke = new SolidColorBrush(FanChartStatic.DefaultOperatingPointLineColor),
                StrokeThickness = 1,
                Fill = Brushes.Transparent,
                PointForeground = new SolidColorBrush(FanChartStatic.DefaultOperatingPointLineColor)

            };
            ConfigureOperatingPointVerticalLine(lineSeries);
            return lineSeries;
        }

        /// <summary>
        /// The look is set here from DefaultSystemCurveColor; the values, title and Y axis are set
        /// in ConfigureSystemCurve.
        /// </summary>
        private LineSeries CreateSystemCurveSeries()
        {
            LineSeries curveSeries = new LineSeries
            {
                Name = $"{FanChartSeriesName.PowerCurve}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                Stroke = new SolidColorBrush(FanChartStatic.DefaultSystemCurveColor),
                Fill = Brushes.Transparent
            };
            ConfigureSystemCurve(curveSeries);
            return curveSeries;
        }

        /// <summary>
        /// Stroke color is set here; the dash pattern and thickness are added later in
        /// ConfigureStallCurve.
        /// </summary>
        private LineSeries CreateStallCurveSeries()
        {
            LineSeries curveSeries = new LineSeries
            {
                Name = $"{FanChartSeriesName.StallCurve}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                Stroke = new SolidColorBrush(FanChartStatic.DefaultStallCurveColor),
                Fill = Brushes.Transparent
            };
            ConfigureStallCurve(curveSeries);
            return curveSeries;
        }

        private LineSeries CreateEfficiencySeries()
        {
            LineSeries curveSeries = new LineSeries
            {
                Name = $"{FanChartSeriesName.EfficiencyCurve}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                Stroke = new SolidColorBrush(FanChartStatic.DefaultEfficiencyColor),
                Fill = Brushes.Transparent
            };
            ConfigureEfficiencyCurve(curveSeries);            
            // Runs after ConfigureEfficiencyCurve has cleared the markers. These two instance
            // fields therefore decide the final PointGeometry and PointGeometrySize of this
            // series.
            curveSeries.PointGeometry = this.CurvePointGeometry;
            curveSeries.PointGeometrySize = this.CurvePointGeometrySize;
            return curveSeries;
        }

        private LineSeries CreatePowerCurveSeries()
        {
            LineSeries curveSeries = new LineSeries
            {
                Name = $"{FanChartSeriesName.PowerCurve}",
                Stroke = new SolidColorBrush(FanChartStatic.DefaultPowerColor),
                Fill = Brushes.Transparent
            };
            // Power values go on Y axis 1 and are converted with Convert_HPtoKW in metric mode.
            ConfigurePowerCurve(curveSeries);
            return curveSeries;
        }

        private LineSeries GetStaticPressureCurveSeries()
        {
            LineSeries curveSeries = new LineSeries
            {
                Name = $"{FanChartSeriesName.StaticPressureCurve}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                Stroke = new SolidColorBrush(FanChartStatic.DefaultStaticPressureColor),
                Fill = Brushes.Transparent
            };
            // Static pressure shares Y axis 0 with the system curve.
            ConfigureStaticPressureCurve(curveSeries);
            return curveSeries;
        }

        #endregion Series Creation

        #region ========== Configure Existing Series ==========

        /// <summary>
        /// Plots a single marker. Example: MinCFMPoint_CFM 4000 and MinCFMPoint_SP 0.9 give the
        /// point (4, 0.9) before any metric conversion.
        /// </summary>
        internal void ConfigureMinimumAirflowPoint(LineSeries series)
        {
            double cfm = this.Data.MinCFMPoint_CFM / 1000;
            double sp = this.Data.MinCFMPoint_SP;
            // As in every Configure method, conversion happens after the division by 1000, so
            // Convert_CFMtoLSEC receives the scaled airflow.
            if (this.IsMetric)
            {
                double lsec = UnitConversions.Convert_CFMtoLSEC(cfm);
                sp = UnitConversions.Convert_INWGtoPA(sp);
                cfm = lsec;
            }
            ChartValues<QUANOTO.Platform.Domain.ChartPoint2D> minCFMPoint = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>
            {
                FanChartStatic.CreatePoint(cfm, sp, Rounding)
            };
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.MinimumAirflowPoint];
            series.Values = minCFMPoint;
            series.Configuration = PointMapper;
            series.PointGeometry = DefaultGeometries.Circle;
            // Size 16 replaces the PointSize given in CreateMinimumAirflowPointSeries.
            series.PointGeometrySize = 16;
            series.StrokeThickness = PointStroke;
        }

        /// <summary>
        /// Replaces Values with a new one-point collection each time, so calling it again refreshes
        /// an existing series without recreating it.
        /// </summary>
        internal void ConfigureOperatingPoint(LineSeries series)
        {
            (double cfm, double staticPressure) = CreateOperatingPoint();
            double x = cfm;
            double y = staticPressure;
            if (this.IsMetric)
            {
                double lsec = UnitConversions.Convert_CFMtoLSEC(x);
                y = UnitConversions.Convert_INWGtoPA(y);
                x = lsec;
            }
            ChartValues<QUANOTO.Platform.Domain.ChartPoint2D> operatingPoint = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>
            {
                FanChartStatic.CreatePoint(x, y, Rounding)
            };
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.OperatingPoint];
            series.Values = operatingPoint;
            series.Configuration = PointMapper;
            series.PointGeometry = DefaultGeometries.Circle;
            series.PointGeometrySize = 16;
            series.StrokeThickness = PointStroke;
        }

        /// <summary>
        /// Two-point series from the operating airflow at zero pressure up to the operating point,
        /// which draws a vertical segment. Example: CFM 8000 and SP 2.5 give (8, 0) to (8, 2.5).
        /// </summary>
        internal void ConfigureOperatingPointVerticalLine(LineSeries series)
        {
            // Same X as the one CreateOperatingPoint returns, so both ends share one airflow and
            // the segment stays vertical.
            double lineStartCfm = this.Data.OperatingPoint.CFM / 1000;
            double lineStartStaticPressure = 0;
            (double cfm, double staticPressure) = CreateOperatingPoint();

            double x = lineStartCfm;
            double y = lineStartStaticPressure;
            double x1 = cfm;
            double y1 = staticPressure;
            // Both ends are converted, including the zero pressure, so start and end are on the
            // same scale.
            if(this.IsMetric)
            {
                double x0Lsec = UnitConversions.Convert_CFMtoLSEC(x);
                y = UnitConversions.Convert_INWGtoPA(y);
                x = x0Lsec;
                double x1Lsec = UnitConversions.Convert_CFMtoLSEC(x1);
                y1 = UnitConversions.Convert_INWGtoPA(y1);
                x1 = x1Lsec;
            }
            ChartValues<QUANOTO.Platform.Domain.ChartPoint2D> operatingPoint = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>()
            {
                FanChartStatic.CreatePoint(x, y, Rounding),
                FanChartStatic.CreatePoint(x1, y1, Rounding)
            };
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.OperatingPointVerticalLine];
            series.Values = operatingPoint;
            series.Configuration = PointMapper;
            // Only the end markers are set here; SetLineGeometryAndFill is not applied to this
            // series.
            ConfigureOperatingPointStraightLine(series);
        }

        /// <summary>
        /// Mirror of the vertical line, from zero airflow at the operating pressure to the
        /// operating point. Example: CFM 8000 and SP 2.5 give (0, 2.5) to (8, 2.5).
        /// </summary>
        internal void ConfigureOperatingPointHorizontalLine(LineSeries series)
        {
            double lineStartCfm = 0;
            double lineStartStaticPressure = this.Data.OperatingPoint.SP;
            (double cfm, double staticPressure) = CreateOperatingPoint();

            double x = lineStartCfm;
            double y = lineStartStaticPressure;
            double x1 = cfm;
            double y1 = staticPressure;
            if (this.IsMetric)
            {
                double xLsec = UnitConversions.Convert_CFMtoLSEC(x);
                y = UnitConversions.Convert_INWGtoPA(y);
                x = xLsec;
                double x1Lsec = UnitConversions.Convert_CFMtoLSEC(x1);
                y1 = UnitConversions.Convert_INWGtoPA(y1);
                x1 = x1Lsec;
            }
            ChartValues<QUANOTO.Platform.Domain.ChartPoint2D> operatingPointHorizontalLine = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>()
            {
                FanChartStatic.CreatePoint(x, y, Rounding),
                FanChartStatic.CreatePoint(x1, y1, Rounding)
            };
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.OperatingPointHorizontalLine];
            series.Values = operatingPointHorizontalLine;
            series.Configuration = PointMapper;
            // Order matters. SetLineGeometryAndFill removes markers and sets smoothing, then
            // ConfigureOperatingPointStraightLine puts the end circles back, so the circles end up
            // combined with that smoothing value.
            SetLineGeometryAndFill(series);
            ConfigureOperatingPointStraightLine(series);
        }

        /// <summary>
        /// Builds the curve SP = k·CFM² + MinVAVSP. It starts at MinVAVSP at zero airflow and
        /// reaches the operating pressure at the operating airflow, because k is derived from those
        /// two ends.
        /// </summary>
        internal void ConfigureSystemCurve(LineSeries series)
        {
            ChartValues<QUANOTO.Platform.Domain.ChartPoint2D> systemCurve = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>(10);
            // k = (operating SP − MinVAVSP) / operating CFM². Example: CFM 10000, SP 2.0 and
            // MinVAVSP 0.5 give k = 1.5 / 100,000,000 = 0.000000015. With an operating CFM of
            // zero, k becomes infinite or NaN, and every pressure computed from it is NaN.
            double ratio = (this.Data.OperatingPoint.SP - this.Data.MinVAVSP) / System.Math.Pow(this.Data.OperatingPoint.CFM, 2);
            // Eleven points, i = 0 to 10 inclusive, evenly spaced in airflow, one more than the
            // list's initial capacity of 10.
            for (int n = 10, i = 0; i <= n; ++i)
            {
                // Example continued: i = 5 gives 5000 CFM and SP = 0.000000015 × 25,000,000 + 0.5
                // = 0.875, plotted at (5, 0.875). i = 10 gives (10, 2.0), which is the operating
                // point.
                double cfmValue = this.Data.OperatingPoint.CFM / n * i;
                double spValue = ratio * System.Math.Pow(cfmValue, 2) + this.Data.MinVAVSP;
                double x = cfmValue / 1000;
                double y = spValue;
                if(this.IsMetric)
                {
                    double lsec = UnitConversions.Convert_CFMtoLSEC(x);
                    y = UnitConversions.Convert_INWGtoPA(y);
                    x = lsec;
                }
                systemCurve.Add(FanChartStatic.CreatePoint(x, y, Rounding));
            }
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.SystemCurve];
            series.Values = systemCurve;
            series.Configuration = PointMapper;
            series.ScalesYAt = 0;
            SetLineGeometryAndFill(series);

        }

        /// <summary>
        /// Copies the stall points in their stored order and does not resample them through the
        /// spline, so the line runs through each given point.
        /// </summary>
        internal void ConfigureStallCurve(LineSeries series)
        {
            ChartValues<QUANOTO.Platform.Domain.ChartPoint2D> stallCurve = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>(this.Data.FanChartStallLinePoints.Count);
            foreach (QUANOTO.Ecat.Domain.Objects.FanDataPoint point in this.Data.FanChartStallLinePoints)
            {
                double x = point.CFM / 1000;
                double y = point.SP;
                if(this.IsMetric)
                {
                    double lsec = UnitConversions.Convert_CFMtoLSEC(x);
                    y = UnitConversions.Convert_INWGtoPA(y);
                    x = lsec;
                }
                stallCurve.Add(FanChartStatic.CreatePoint(x, y, Rounding));
            }
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.StallCurve];
            series.Values = stallCurve;
            series.Configuration = PointMapper;
            // Dashes of 4 on and 2 off at thickness 2 set the stall line apart from the solid fan
            // curves and from the 6/3 dashes of the standard-air-density curves.
            series.StrokeDashArray = new DoubleCollection { 4, 2 };
            series.StrokeThickness = 2;
            SetLineGeometryAndFill(series);
        }

        /// <summary>
        /// Only X is converted in metric mode; efficiency values are plotted as stored, on Y axis
        /// 2.
        /// </summary>
        internal void ConfigureEfficiencyCurve(LineSeries series)
        {
            System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> points =
                new System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D>(this.Data.FanChartPoints.Count);
            foreach (QUANOTO.Ecat.Domain.Objects.FanDataPoint efficiencyPoint in this.Data.FanChartPoints)
            {
                double x = efficiencyPoint.CFM / 1000;
                double y = efficiencyPoint.Eff;
                if (this.IsMetric)
                {
                    x = UnitConversions.Convert_CFMtoLSEC(x);
                }
                points.Add(FanChartStatic.CreatePoint(x, y, Rounding));
            }
            // Replaces the stored points with 51 spline samples between the first and last X; see
            // CreateInterpolatedPoints.
            points = CreateSmoothLineSeries(points);
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.EfficiencyCurve];
            series.Values = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>(points);
            series.Configuration = PointMapper;
            series.ScalesYAt = 2;
            SetLineGeometryAndFill(series);
        }

        /// <summary>
        /// Power is taken from BHP, and in metric mode it is converted alongside X before the same
        /// resampling as the other fan curves.
        /// </summary>
        internal void ConfigurePowerCurve(LineSeries series)
        {
            System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> points =
                new System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D>(this.Data.FanChartPoints.Count);
            foreach (QUANOTO.Ecat.Domain.Objects.FanDataPoint powerPoint in this.Data.FanChartPoints)
            {
                double x = powerPoint.CFM / 1000;
                double y = powerPoint.BHP;
                if (this.IsMetric)
                {
                    double lsec = UnitConversions.Convert_CFMtoLSEC(x);
                    y = UnitConversions.Convert_HPtoKW(y);
                    x = lsec;
                }
                points.Add(FanChartStatic.CreatePoint(x, y, Rounding));
            }
            points = CreateSmoothLineSeries(points);
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.PowerCurve];
            series.Values = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>(points);
            series.Configuration = PointMapper;
            series.ScalesYAt = 1;
            SetLineGeometryAndFill(series);
        }

        /// <summary>
        /// Pressure curve from FanChartPoints, converted in metric mode and resampled like the
        /// other fan curves.
        /// </summary>
        internal void ConfigureStaticPressureCurve(LineSeries series)
        {
            System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> points =
                new System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D>(this.Data.FanChartPoints.Count);
            foreach (QUANOTO.Ecat.Domain.Objects.FanDataPoint staticPressurePoint in this.Data.FanChartPoints)
            {
                double x = staticPressurePoint.CFM / 1000;
                double y = staticPressurePoint.SP;
                if (this.IsMetric)
                {
                    double lsec = UnitConversions.Convert_CFMtoLSEC(x);
                    y = UnitConversions.Convert_INWGtoPA(y);
                    x = lsec;
                }
                points.Add(FanChartStatic.CreatePoint(x, y, Rounding));
            }
            points = CreateSmoothLineSeries(points);
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.StaticPressureCurve];
            series.Values = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>(points);
            series.Configuration = PointMapper;
            series.ScalesYAt = 0;
            SetLineGeometryAndFill(series);
        }

        /// <summary>
        /// Same steps as ConfigureEfficiencyCurve, but it reads FanChartPointsAtStandardAirDensity
        /// and draws a 6/3 dashed line at thickness 2.
        /// </summary>
        internal void ConfigureEfficiencyStandardAirDensityCurve(LineSeries series)
        {
            System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> points =
                new System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D>(this.Data.FanChartPointsAtStandardAirDensity.Count);
            foreach (QUANOTO.Ecat.Domain.Objects.FanDataPoint efficiencyPoint in this.Data.FanChartPointsAtStandardAirDensity)
            {
                double x = efficiencyPoint.CFM / 1000;
                double y = efficiencyPoint.Eff;
                if (this.IsMetric)
                {
                    x = UnitConversions.Convert_CFMtoLSEC(x);
                }
                points.Add(FanChartStatic.CreatePoint(x, y, Rounding));
            }
            points = CreateSmoothLineSeries(points);
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.EfficiencyStandardAirDensityCurve];
            series.Values = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>(points);
            series.Configuration = PointMapper;
            series.ScalesYAt = 2;
            series.StrokeDashArray = new DoubleCollection { 6, 3 };
            series.StrokeThickness = 2;
            // The series keeps its values either way, so showing it later only needs its
            // Visibility changed.
            series.Visibility = this.ShowUpdatedFanCurves ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            SetLineGeometryAndFill(series);
        }

        /// <summary>
        /// Standard-air-density version of ConfigurePowerCurve: same conversion and Y axis 1, with
        /// a dashed line and visibility taken from ShowUpdatedFanCurves.
        /// </summary>
        internal void ConfigurePowerStandardAirDensityCurve(LineSeries series)
        {
            System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> points =
                new System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D>(this.Data.FanChartPointsAtStandardAirDensity.Count);
            foreach (QUANOTO.Ecat.Domain.Objects.FanDataPoint powerPoint in this.Data.FanChartPointsAtStandardAirDensity)
            {
                double x = powerPoint.CFM / 1000;
                double y = powerPoint.BHP;
                if (this.IsMetric)
                {
                    double lsec = UnitConversions.Convert_CFMtoLSEC(x);
                    y = UnitConversions.Convert_HPtoKW(y);
                    x = lsec;
                }
                points.Add(FanChartStatic.CreatePoint(x, y, Rounding));
            }
            points = CreateSmoothLineSeries(points);
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.PowerStandardAirDensityCurve];
            series.Values = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>(points);
            series.Configuration = PointMapper;
            series.ScalesYAt = 1;
            series.StrokeDashArray = new DoubleCollection { 6, 3 };
            series.StrokeThickness = 2;
            series.Visibility = this.ShowUpdatedFanCurves ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            SetLineGeometryAndFill(series);
        }

        /// <summary>
        /// Standard-air-density version of ConfigureStaticPressureCurve: same conversion and Y axis
        /// 0, with a dashed line and visibility taken from ShowUpdatedFanCurves.
        /// </summary>
        internal void ConfigureStaticPressureStandardAirDensityCurve(LineSeries series)
        {
            System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> points =
                new System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D>(this.Data.FanChartPointsAtStandardAirDensity.Count);
            foreach (QUANOTO.Ecat.Domain.Objects.FanDataPoint staticPressurePoint in this.Data.FanChartPointsAtStandardAirDensity)
            {
                double x = staticPressurePoint.CFM / 1000;
                double y = staticPressurePoint.SP;
                if (this.IsMetric)
                {
                    double lsec = UnitConversions.Convert_CFMtoLSEC(x);
                    y = UnitConversions.Convert_INWGtoPA(y);
                    x = lsec;
                }
                points.Add(FanChartStatic.CreatePoint(x, y, Rounding));
            }
            points = CreateSmoothLineSeries(points);
            series.Title = FanChartStatic.SeriesTitles[FanChartSeriesName.StaticPressureStandardAirDensityCurve];
            series.Values = new ChartValues<QUANOTO.Platform.Domain.ChartPoint2D>(points);
            series.Configuration = PointMapper;
            series.ScalesYAt = 0;
            series.StrokeDashArray = new DoubleCollection { 6, 3 };
            series.StrokeThickness = 2;
            series.Visibility = this.ShowUpdatedFanCurves ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            SetLineGeometryAndFill(series);
        }

        #endregion Series Configuration

        #region ========== Static Methods - Generic Methods For Creating Series ==========

        /// <summary>
        /// Creates a list of points from a chart dataset.
        /// This method by default does NOT pre-smooth, but can be performed by setting the preSmooth parameter to TRUE.
        /// </summary>
        /// <param name="points">All points in a dataset.</param>
        /// <returns>A list of points as X/Y pairs.</returns>
        internal static double[][] CreatePoints(System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> points, bool preSmooth = false)
        {
            // With preSmooth set, the result is the 51 spline samples rather than one entry per
            // input point.
            if (preSmooth)
            {
                return CreateInterpolatedPoints(points);
            }
            System.Collections.Generic.List<double[]> chartValues = new System.Collections.Generic.List<double[]>();
            // Each point goes through VectSharp.Point and its explicit conversion to double[],
            // giving one X/Y pair per input point in input order. An empty list returns an empty
            // array.
            foreach (VectSharp.Point p in points.Select(p => new VectSharp.Point(p.X, p.Y)))
            {
                chartValues.Add((double[])p);
            }
            return chartValues.ToArray();
        }

        /// <summary>
        /// Turns each X/Y array from CreateInterpolatedPoints back into a ChartPoint2D. When it
        /// returns, the list holds 51 entries however many points came in.
        /// </summary>
        internal static System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> CreateSmoothLineSeries(System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> points)
        {
            double[][] smoothPoints = CreateInterpolatedPoints(points);
            System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> smoothPointsList =
                new System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D>(smoothPoints.Length);

            for (int i = 0; i < smoothPoints.Length; i++)
            {
                double[] p = smoothPoints[i];
                smoothPointsList.Add(new QUANOTO.Platform.Domain.ChartPoint2D(p[0], p[1]));
            }
            return smoothPointsList;
        }
        internal static double[][] CreateInterpolatedPoints(System.Collections.Generic.List<QUANOTO.Platform.Domain.ChartPoint2D> points)
        {
            // Requires points in ascending X order: the spline call is the sorted variant, and the
            // range is read from the first and last entries rather than found by search. An empty
            // list cannot give a result, because points[0] has no element.
            int count = points.Count;
            double[] pointsX = new double[count];
            double[] pointsY = new double[count];

            for (int i = 0; i < count; i++)
            {
                QUANOTO.Platform.Domain.ChartPoint2D p = points[i];
                pointsX[i] = p.X;
                pointsY[i] = p.Y;
            }

            // Akima spline through every input point; the samples taken below come from it.
            CubicSpline spline = SplineInterpolation.InterpolateAkimaSorted(pointsX, pointsY);

            double minX = points[0].X;
            double maxX = points[count - 1].X;
            double rangeX = maxX - minX;

            // Always 50 intervals, which gives 51 samples including both ends. Example: first X 2
            // and last X 12 give rangeX 10; i = 25 gives t = 0.5 and X = 7, and i = 50 lands
            // exactly on 12.
            const int steps = 50;
            double[][] smoothPoints = new double[steps + 1][];
            for (int i = 0; i <= steps; i++)
            {
                // The cast is needed: integer division would make t zero for every i below 50,
                // putting those samples at minX.
                double t = (double)i / steps;
                double tempX = minX + t * rangeX;

                // Each Y is read from the spline at the sample X, so the output holds interpolated
                // values rather than the stored ones, except where a sample X equals an input X.
                double y = spline.Interpolate(tempX);
                smoothPoints[i] = new double[] { tempX, y };
            }

            return smoothPoints;
        }

        #endregion
    }
}
