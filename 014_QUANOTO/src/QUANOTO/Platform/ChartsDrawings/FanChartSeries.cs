/*
 * Turns the selected fan's rating data into a LiveCharts SeriesCollection for one fan performance
 * chart, with airflow plotted in thousands on the X axis. The static pressure, horsepower and
 * efficiency curves use Y axes 0, 1 and 2 through ScalesYAt, so the chart must define at least
 * three Y axes. Next come the stall line, an optional minimum-airflow marker, a system curve
 * through the operating point, two gray guide lines and the operating point marker itself. Series
 * are added in a fixed order, so later ones draw over earlier ones. Building the horsepower series
 * also sets HP_YMinValue and HP_YMaxValue, which the chart can read only after
 * GenerateFanCurvesSeries has run.
 */
using QUANOTO.Ecat.Domain.Objects;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using LiveCharts.Definitions.Series;
using LiveCharts.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace QUANOTO.Platform.ChartsDrawings
{
    public class FanChartSeries
    {
        public FanChartSeries()
        {
        }

        /// <summary>
        /// Set as a side effect when the horsepower series is built: the lowest BHP value, or 100
        /// if every value is above 100 or there are no points.
        /// </summary>
        public double HP_YMinValue { get; set; }
        /// <summary>
        /// Set with HP_YMinValue: twice the highest BHP, floored, so 7.3 gives 14, and 0 when there
        /// are no points.
        /// </summary>
        public double HP_YMaxValue { get; set; }

        /// <summary>
        /// Uses the first fan flagged IsSelectedFan and ignores every other entry in fanData.
        /// </summary>
        public SeriesCollection GenerateFanCurvesSeries(IEnumerable<FanOperatingGraphData> fanData, double scale, bool doResize, FanDataPoint partialLoadDataPoint = null)
        {
            // If no fan is flagged, FirstOrDefault returns null and the next line throws a
            // NullReferenceException, so callers must flag at least one fan.
            FanOperatingGraphData selectedFan = fanData.FirstOrDefault(f => f.IsSelectedFan);

            var rooftopFS = selectedFan.RooftopFS;

            SeriesCollection fanCurvesSeries = new SeriesCollection
            {
                GetFanStaticPressureCurveSeries(selectedFan, false),
                GetFanPowerCurveSeries(selectedFan, false),
                GetEfficiencySeries(selectedFan, false),
                GetRZSurgeCurveSeries(selectedFan,false)             
            };

            // The minimum-airflow marker is added only when a positive minimum CFM is set, so zero
            // or negative values leave it off the chart.
            if (selectedFan.MinCFMPoint_CFM > 0)
            {
                // Markers are switched on here because a one-point line series has no segment to
                // draw and shows nothing without point geometry.
                fanCurvesSeries.Add(GetMinimumAirflowPointSeries(selectedFan, true));
            }


            fanCurvesSeries.Add(GetSystemCurveSeries(selectedFan, false));
            // These two guide lines run from the Y axis and from the X axis to the operating
            // point, and the marker added after them draws on top.
            fanCurvesSeries.Add(GetOperatingPointLineXSeries(selectedFan));
            fanCurvesSeries.Add(GetOperatingPointLineYSeries(selectedFan));
            // Raw CFM is passed in; GetFanOperatingPointSeries divides X by 1000 itself, so it
            // must not be scaled here.
            DataPoint chartPoint = new DataPoint(selectedFan.OperatingPoint.CFM, selectedFan.OperatingPoint.SP);
            fanCurvesSeries.Add(GetFanOperatingPointSeries(chartPoint));

            return fanCurvesSeries;
        }

        private LineSeries GetFanOperatingPointSeries(DataPoint point)
        {
            // Converts airflow to thousands to match the other series, for example 12500 CFM plots
            // at 12.5.
            point.X = point.X / 1000;
            var operatingPointValue = new ChartValues<DataPoint> { point };

            var operatingPointLine = new LineSeries
            {
                Name = "OperatingPoint",
                Configuration = new CartesianMapper<DataPoint>()
                    .X(dp => dp.X)
                    .Y(dp => dp.Y),
                Title = "Operating Point",
                Values = operatingPointValue,
                PointGeometry = DefaultGeometries.Circle,
                PointGeometrySize = 16,
                Stroke = Brushes.Black,
                Fill = Brushes.Transparent
            };

            return operatingPointLine;
        }

        /// <summary>
        /// A horizontal line at the operating SP, from X = 0 to the operating airflow in thousands.
        /// </summary>
        private LineSeries GetOperatingPointLineXSeries(FanOperatingGraphData fan)
        {
            ChartValues<DataPoint> _chartPoints = new ChartValues<DataPoint>
            {
                new DataPoint(0, fan.OperatingPoint.SP),
                new DataPoint(fan.OperatingPoint.CFM / 1000, fan.OperatingPoint.SP)
            };

            // A null PointGeometry leaves the two end points without markers.
            var operatingPointLine = new LineSeries
            {
                Name = "LineXAxis",
                Configuration = new CartesianMapper<DataPoint>()
                    .X(dp => dp.X)
                    .Y(dp => dp.Y),
                Title = string.Empty,
                Values = _chartPoints,
                PointGeometry = null,
                Stroke = Brushes.Gray,
                StrokeThickness = 1,
                Fill = Brushes.Transparent,

            };

            return operatingPointLine;
        }

        /// <summary>
        /// A vertical line at the operating airflow in thousands, from SP = 0 up to the operating
        /// SP.
        /// </summary>
        private LineSeries GetOperatingPointLineYSeries(FanOperatingGraphData fan)
        {
            ChartValues<DataPoint> _chartPoints = new ChartValues<DataPoint>
            {
                new DataPoint(fan.OperatingPoint.CFM / 1000, 0),
                new DataPoint(fan.OperatingPoint.CFM / 1000, fan.OperatingPoint.SP)
            };

            var operatingPointLine = new LineSeries
            {
                Name = "LineYAxis",
                Configuration = new CartesianMapper<DataPoint>()
                    .X(dp => dp.X)
                    .Y(dp => dp.Y),
                Title = string.Empty,
                Values = _chartPoints,
                Stroke = Brushes.Gray,
                StrokeThickness = 1,
                Fill = Brushes.Transparent
            };

            return operatingPointLine;
        }

        /// <summary>
        /// Draws a parabola SP = K·CFM² + MinVAVSP that starts at MinVAVSP at zero airflow and
        /// passes exactly through the operating point.
        /// </summary>
        private LineSeries GetSystemCurveSeries(FanOperatingGraphData fan, bool isPointsShown = false)
        {
            ChartValues<DataPoint> _chartPoints = new ChartValues<DataPoint>();

            // For example, an operating point of 10000 CFM at 2.0 with MinVAVSP 0.5 gives K = 1.5
            // / 100000000 = 0.000000015.
            double systemCurveK = (fan.OperatingPoint.SP - fan.MinVAVSP) / (Math.Pow(fan.OperatingPoint.CFM, 2)); //MinVAVSP should already be subtracted from fan.OperatingPoint.SP, but JIC

            int numStepsInSystemCurve    = 10; // this number can be whatever you want. 10 is just very smooth and uses reasonabe resolution
            // The loop runs from 0 to numStepsInSystemCurve inclusive, so 10 steps give 11 points
            // and the last one lands on the operating airflow.
            for (int i = 0, Point = numStepsInSystemCurve; i <= Point; i++)
            {
                double CFM_Point = (fan.OperatingPoint.CFM / Point * i);
                // With the example K, the midpoint step at 5000 CFM gives 0.000000015 × 25000000 +
                // 0.5 = 0.875.
                double SP_Op_Point = systemCurveK * Math.Pow(CFM_Point, 2) + fan.MinVAVSP;
                // X is stored in thousands, so the point above is stored as (5.0, 0.875), and both
                // values are rounded to three decimals.
                _chartPoints.Add(new DataPoint(Math.Round(CFM_Point / 1000, 3), Math.Round(SP_Op_Point, 3)));
            }

            var lineSeries = new LineSeries
            {
                Name = "SystemCurve",
                Configuration = new CartesianMapper<DataPoint>()
                    .X(dp => dp.X)
                    .Y(dp => dp.Y),
                Title = "SystemCurve",
                Values = _chartPoints,
                PointGeometry = isPointsShown ? DefaultGeometries.Circle : DefaultGeometries.None,
                PointGeometrySize = (isPointsShown ? 10 : 0),
                Stroke = Brushes.Black,
                Fill = Brushes.Transparent,
            };

            return lineSeries;
        }        

        private LineSeries GetSurgeCurveSeries(FanOperatingGraphData fan, bool isPointsShown = false)
        {
            ChartValues<DataPoint> _chartPoints = new ChartValues<DataPoint>();

            double BC2K = (fan.FanRPM / fan.RPM_Test) * fan.CFM_Min;
            double BC2A = fan.SP_Max * Math.Pow((fan.FanRPM / fan.RPM_Test), 2);

            _chartPoints.Add(new DataPoint(0, 0));
            for (int i = 1; i <= fan.FanChartPoints.Count; i++)
            {
                double CFM_PER_Squared = Math.Pow(((i + 2) / 10.0), 2);
                double CFM_PER = (i + 2) / 10.0;
                _chartPoints.Add(new DataPoint((BC2K * (CFM_PER) * fan.CFM_Per / 1000), (BC2A * CFM_PER_Squared)));
            }

            var lineSeries = new LineSeries
            {
                Name = "SurgeCurve",
                Configuration = new CartesianMapper<DataPoint>()
                    .X(dp => dp.X)
                    .Y(dp => dp.Y),
                Title = "Surge Curve",
                Values = _chartPoints,
                PointGeometry = isPointsShown ? DefaultGeometries.Circle : DefaultGeometries.None,
                PointGeometrySize = (isPointsShown ? 10 : 0),
                StrokeDashArray = new DoubleCollection { 5 },
                StrokeThickness = 2,
                Fill = Brushes.Transparent
            };

            return lineSeries;
        }

        /// <summary>
        /// Draws a single marker at the fan's minimum-airflow operating point, scaled like the
        /// other series.
        /// </summary>
        private LineSeries GetMinimumAirflowPointSeries(FanOperatingGraphData fan, bool isPointsShown = false)
        {
            ChartValues<DataPoint> _chartPoints = new ChartValues<DataPoint>
            {
                new DataPoint(Math.Round(fan.MinCFMPoint_CFM / 1000, 3), Math.Round(fan.MinCFMPoint_SP, 3))
            };

            // No Stroke is set, so the series uses the chart's default colour; ScalesXAt = 0
            // places it on the same X axis as the curves.
            var lineSeries = new LineSeries
            {
                Name = "Min_CFM_Point",
                Configuration = new CartesianMapper<DataPoint>()
                    .X(dp => dp.X)
                    .Y(dp => dp.Y),
                Title = "Min CFM",
                Values = _chartPoints,
                PointGeometry = isPointsShown ? DefaultGeometries.Circle : DefaultGeometries.None,
                PointGeometrySize = (isPointsShown ? 10 : 0),
                ScalesXAt = 0,
            };

            return lineSeries;
        }

        /// <summary>
        /// Plots the fan's stall-line points in the order they are stored; LiveCharts joins them in
        /// that order, so they must already be sorted by airflow.
        /// </summary>
        private LineSeries GetRZSurgeCurveSeries(FanOperatingGraphData fan, bool isPointsShown = false)
        {
            ChartValues<DataPoint> _chartPoints = new ChartValues<DataPoint>();

            foreach (var item in fan.FanChartStallLinePoints)
            {
                _chartPoints.Add(new DataPoint(Math.Round(item.CFM / 1000, 3), Math.Round(item.SP, 3)));
            };

            // A dash value of 2 gives shorter dashes than the value of 5 used by
            // GetSurgeCurveSeries.
            var lineSeries = new LineSeries
            {
                Name = "RZ_SurgeCurve",
                Configuration = new CartesianMapper<DataPoint>()
                    .X(dp => dp.X)
                    .Y(dp => dp.Y),
                Title = "Surge Line",
                Values = _chartPoints,
                PointGeometry = isPointsShown ? DefaultGeometries.Circle : DefaultGeometries.None,
                PointGeometrySize = (isPointsShown ? 10 : 0),
                StrokeDashArray = new DoubleCollection { 2 },
                StrokeThickness = 2,
                Fill = Brushes.Transparent
            };

            return lineSeries;
        }

        /// <summary>
        /// One point per fan chart point with the same rounded X values as the pressure and power
        /// curves, so all three curves line up; plotted on Y axis 2.
        /// </summary>
        private LineSeries GetEfficiencySeries(FanOperatingGraphData fan, bool isPointsShown = false)
        {
            ChartValues<DataPoint> _chartPoints = new ChartValues<DataPoint>();

            foreach (var item in fan.FanChartPoints)
            {
                _chartPoints.Add(new DataPoint(Math.Round(item.CFM / 1000, 3), Math.Round(item.Eff, 3)));
            };

            var lineSeries = new LineSeries
            {
                Name = "Efficiency",
                Configuration = new CartesianMapper<DataPoint>()
                    .X(dp => dp.X)
                    .Y(dp => dp.Y),
                Title = "Efficiency",
                Values = _chartPoints,
                PointGeometry = isPointsShown ? DefaultGeometries.Circle : DefaultGeometries.None,
                PointGeometrySize = (isPointsShown ? 10 : 0),
                ScalesYAt = 2,
                Stroke = Brushes.Blue,
                Fill = Brushes.Transparent
            };

            return lineSeries;
        }

        /// <summary>
        /// Plots BHP on Y axis 1 and records its range in HP_YMinValue and HP_YMaxValue, so the
        /// chart can size the horsepower axis from the same points.
        /// </summary>
        private LineSeries GetFanPowerCurveSeries(FanOperatingGraphData fan, bool isPointsShown = false)
        {
            ChartValues<DataPoint> _chartPoints = new ChartValues<DataPoint>();

            foreach (var item in fan.FanChartPoints)
            {
                _chartPoints.Add(new DataPoint(Math.Round(item.CFM / 1000, 3), Math.Round(item.BHP, 3)));
            };

            // Find the minimum and maximum Y values in the data
            double yMin = 100;
            // Starting the minimum at 100 and the maximum at 0 means BHP values above 100 leave
            // the minimum at 100, and negative values leave the maximum at 0.
            double yMax = 0;

            foreach (var dataPoint in _chartPoints)
            {
                yMin = Math.Min(yMin, dataPoint.Y);
                yMax = Math.Max(yMax, dataPoint.Y);
            }
            HP_YMinValue = yMin;
            // Doubling before flooring sets the axis top at about twice the peak horsepower.
            HP_YMaxValue = Math.Floor(yMax * 2);

            var lineSeries = new LineSeries
            {
                Name = "Horsepower",
                Configuration = new CartesianMapper<DataPoint>()
                    .X(dp => dp.X)
                    .Y(dp => dp.Y),
                Title = "Horsepower",
                Values = _chartPoints,
                PointGeometry = isPointsShown ? DefaultGeometries.Circle : DefaultGeometries.None,
                PointGeometrySize = (isPointsShown ? 10 : 0),
                ScalesYAt = 1,
                Stroke = Brushes.Green,
                Fill = Brushes.Transparent
            };

            return lineSeries;
        }

        /// <summary>
        /// The fan's static pressure curve on Y axis 0, and the first series added to the
        /// collection.
        /// </summary>
        private LineSeries GetFanStaticPressureCurveSeries(FanOperatingGraphData fan, bool isPointsShown = false)
        {
            ChartValues<DataPoint> _chartPoints = new ChartValues<DataPoint>();

            foreach (var item in fan.FanChartPoints)
            {
                _chartPoints.Add(new DataPoint(Math.Round(item.CFM / 1000, 3), Math.Round(item.SP, 3)));
            };

            var lineSeries = new LineSeries
            {
                Name = "Fan_Curve",
                Configuration = new CartesianMapper<DataPoint>()
                    .X(dp => dp.X)
                    .Y(dp => dp.Y),
                Title = "Static Pressure",
                Values = _chartPoints,
                PointGeometry = isPointsShown ? DefaultGeometries.Circle : DefaultGeometries.None,
                PointGeometrySize = (isPointsShown ? 10 : 0),
                ScalesYAt = 0,
                Stroke = Brushes.Red,
                Fill = Brushes.Transparent
            };

            return lineSeries;
        }

    }
}
