/*
 * Builds and scales the LiveCharts axes for a fan operating chart. CreateAxes puts one horizontal
 * airflow axis and three vertical axes (static pressure, power, efficiency) into a
 * FanChartAxisCollection. Each Create method applies shared font and color styling, then hands the
 * axis to its Configure method. Each Configure method, except the efficiency one, scans the fan
 * curve points for the largest value, converting to metric units when needed. GetAxisSpecification
 * turns that maximum into a rounded step and a label precision, and the precision picks one of the
 * static formatters.
 */
using System;
using System.Windows;
using System.Windows.Media;

using QUANOTO.Ecat.Domain.Objects;

using LiveCharts;
using LiveCharts.Wpf;

namespace QUANOTO.Platform.FanChart
{
    /// <summary>
    /// Scale for one axis as returned by GetAxisSpecification: Max is the maximum rounded up to a
    /// whole number of steps, Intervals is Max divided by Interval, and Precision is the number of
    /// decimals used to pick a label formatter.
    /// </summary>
    internal readonly struct FanChartAxisSpecification
    {
        internal readonly double Max;
        internal readonly int Intervals;
        internal readonly double Interval;
        internal readonly int Precision;

        internal FanChartAxisSpecification(double max, int intervals, double interval, int precision)
        {
            Max = max;
            Intervals = intervals;
            Interval = interval;
            Precision = precision;
        }
    }

    internal class FanChartAxisService
    {
        private readonly FanOperatingGraphData Data;
        private readonly bool IsMetric;

        /// <summary>
        /// These three flags are either passed in directly or filled from the data by
        /// FanChartService.CheckDataForUpdatedFanCurves; only ShowUpdatedFanCurves is read in this
        /// class.
        /// </summary>
        internal readonly bool IsHighAltitude;
        internal readonly bool HasUpdatedFanCurves;
        internal readonly bool ShowUpdatedFanCurves;

        internal FanChartAxisService(FanOperatingGraphData data, bool isMetric, bool isHighAltitude, bool hasUpdatedFanCurves, bool showUpdatedFanCurves)
        {
            Data = data;
            IsMetric = isMetric;
            IsHighAltitude = isHighAltitude;
            HasUpdatedFanCurves = hasUpdatedFanCurves;
            ShowUpdatedFanCurves = showUpdatedFanCurves;
        }

        internal FanChartAxisService(FanOperatingGraphData data, bool isMetric)
        {
            Data = data;
            IsMetric = isMetric;
            // Out arguments can assign readonly fields here because the assignment happens inside
            // a constructor.
            FanChartService.CheckDataForUpdatedFanCurves(data, out IsHighAltitude, out HasUpdatedFanCurves, out ShowUpdatedFanCurves);
        }

        internal static string AirflowAxisFormatter0(double value) => AxisValue(value, 0);
        internal static string AirflowAxisFormatter1(double value) => AxisValue(value, 1);

        /// <summary>
        /// Power labels get two spaces on each side and static pressure labels one leading space,
        /// which changes how much room each label takes next to its axis.
        /// </summary>
        internal static string PowerAxisFormatter0(double value) => "  " + AxisValue(value, 0) + "  ";
        internal static string PowerAxisFormatter1(double value) => "  " + AxisValue(value, 1) + "  ";
        internal static string PowerAxisFormatter2(double value) => "  " + AxisValue(value, 2) + "  ";

        internal static string EfficiencyAxisFormatter(double value) => AxisValue(value, 0) + " ";

        internal static string StaticPressureAxisFormatter0(double value) => " " + AxisValue(value, 0);
        internal static string StaticPressureAxisFormatter1(double value) => " " + AxisValue(value, 1);
        internal static string StaticPressureAxisFormatter2(double value) => " " + AxisValue(value, 2);

        /// <summary>
        /// Builds a format string such as "{0:f1}" and applies it to the value after Math.Round,
        /// which rounds midpoints to even by default, so 2.5 at 0 digits prints "2". No format
        /// provider is passed, so the current culture sets the decimal separator.
        /// </summary>
        private static string AxisValue(double value, int digits)
            => string.Format($"{{0:f{digits}}}", Math.Round(value, digits));

        /// <summary>
        /// Picks the step size from the first threshold the maximum reaches, then rounds the
        /// maximum up to the next step. The units parameter only matters for static pressure.
        /// Airflow is expected in thousands because ConfigureAirflowAxis divides by 1000 first: for
        /// 12.3, the step is 2, the max becomes 14 and there are 7 intervals.
        /// </summary>
        internal static FanChartAxisSpecification GetAxisSpecification(FanChartAxisName axis, bool isMetric, double maximum)
        {
            double interval;
            int precision;
            int intervals;

            switch (axis)
            {
                case FanChartAxisName.StaticPressure:
                    // For example, 1350 Pa gets a step of 200 and rounds to 1400, giving 7
                    // intervals at precision 0.
                    if (isMetric) // Pa
                    {
                        if (maximum >= 2500)
                        {
                            interval = 500;
                        }
                        else if (maximum >= 1200)
                        {
                            interval = 200;
                        }
                        else if (maximum >= 800)
                        {
                            interval = 100;
                        }
                        else
                        {
                            interval = 50;
                        }

                        precision = 0;
                    }
                    else // inwg
                    {
                        if (maximum >= 5) // still using >= to get maximums like 3.1
                        {
                            interval = 1;
                            precision = 1;
                        }
                        else if (maximum >= 2.5)
                        {
                            interval = 0.5;
                            precision = 1;
                        }
                        else if (maximum >= 1)
                        {
                            interval = 0.25;
                            precision = 2;
                        }
                        else
                        {
                            // Below 1 inwg the step is 0.1. Between 1 and 2.5 the 0.25 step needs
                            // two decimals, so 1.8 rounds to 2.0 with 8 intervals.
                            interval = 0.1;
                            precision = 1;
                        }
                    }

                    maximum = RoundUpToNextInterval(maximum, interval);
                    // Truncating to int counts the steps from zero to the rounded maximum.
                    intervals = (int) (maximum / interval);

                    break;

                case FanChartAxisName.Airflow:
                    if (maximum >= 30) // still using >= to get maximums like 3.1
                    {
                        interval = 5;
                        precision = 0;
                    }
                    else if (maximum >= 15)
                    {
                        interval = 4;
                        precision = 0;
                    }
                    else if (maximum >= 10)
                    {
                        interval = 2;
                        precision = 0;
                    }
                    else if (maximum >= 5)
                    {
                        interval = 1;
                        precision = 0;
                    }
                    else if (maximum >= 2)
                    {
                        interval = 0.5;
                        precision = 1;
                    }
                    else
                    {
                        interval = 0.2;
                        precision = 1;
                    }

                    maximum = RoundUpToNextInterval(maximum, interval);
                    intervals = (int) (maximum / interval);

                    break;

                // Power uses the same threshold ladder, reaching down to 0.05 steps for values
                // under 0.3. For 3.1, the step is 0.5, the max becomes 3.5 and there are 7
                // intervals.
                case FanChartAxisName.Power:
                    if (maximum >= 10) // still using >= to get maximums like 3.1
                    {
                        interval = 2;
                        precision = 0;
                    }
                    else if (maximum >= 5)
                    {
                        interval = 1;
                        precision = 0;
                    }
                    else if (maximum >= 2.5)
                    {
                        interval = 0.5;
                        precision = 1;
                    }
                    else if (maximum >= 1)
                    {
                        interval = 0.25;
                        precision = 2;
                    }
                    else if (maximum >= 0.3)
                    {
                        interval = 0.1;
                        precision = 1;
                    }
                    else
                    {
                        interval = 0.05;
                        precision = 2;
                    }

                    maximum = RoundUpToNextInterval(maximum, interval);
                    intervals = (int) (maximum / interval);

                    break;

                // Efficiency ignores the maximum and always spans 0 to 100 in ten steps of 10.
                case FanChartAxisName.Efficiency:
                    maximum = 100;
                    precision = 0;
                    interval = 10;
                    intervals = 10;
                    break;

                // Any axis name not handled above throws, so a new enum member must be given a
                // case here before it is used.
                default: throw new NotImplementedException($"Received unhandled {nameof(FanChartAxisName)} ({axis}) for axis specifications.");
            }

            return new FanChartAxisSpecification(max: maximum, intervals: intervals, interval: interval, precision: precision);
        }

        /// <summary>
        /// Returns the first multiple of the step above max. A max that is already an exact
        /// multiple still moves up one step, so 3.0 with step 0.5 gives 3.5.
        /// </summary>
        internal static double RoundUpToNextInterval(double max, double interval)
        {
            double next = Math.Floor(max / interval) * interval + interval;
            double tolerance = interval / 20;

            // When Mathematics.IsClose judges max close to the next multiple, with one twentieth
            // of a step passed as its last argument, one more step is added. With step 0.5, 4.99
            // gives 5.0, which is within 0.025, so the result becomes 5.5 and the data does not
            // touch the top line.
            if (Mathematics.IsClose(max, next, 1e-09, tolerance) && max < next)
            {
                next += interval;
            }

            return next;
        }

        /// <summary>
        /// The collection initializer adds entries to the dictionaries created by the constructor,
        /// and the capacities of 1 and 3 match the number of entries added.
        /// </summary>
        internal FanChartAxisCollection CreateAxes()
            => new FanChartAxisCollection(xCapacity: 1, yCapacity: 3)
            {
                XAxes =
                {
                    { FanChartAxisName.Airflow, CreateAirflowAxis() }
                },
                YAxes =
                {
                    { FanChartAxisName.StaticPressure, CreateStaticPressureAxis() },
                    { FanChartAxisName.Power, CreatePowerAxis() },
                    { FanChartAxisName.Efficiency, CreateEfficiencyAxis() },
                }
            };

        /// <summary>
        /// Only this axis and the airflow axis get an explicit grid line separator, so the grid
        /// follows the static pressure and airflow steps.
        /// </summary>
        internal Axis CreateStaticPressureAxis()
        {
            var axis = new Axis()
            {
                Name = $"{FanChartAxisName.StaticPressure}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                FontSize = 14,
                FontStretch = FanChartStatic.DefaultFontStretch,
                FontWeight = FanChartStatic.DefaultFontWeight,
                Foreground = new SolidColorBrush(FanChartStatic.DefaultStaticPressureColor),
                Separator = new Separator()
                {
                    Stroke = new SolidColorBrush(FanChartStatic.DefaultGridLineStrokeColor)
                },
            };

            // Configuration runs after styling and reads Data, so the scale reflects the current
            // fan curve points.
            ConfigureStaticPressureAxis(axis);

            return axis;
        }

        internal Axis CreatePowerAxis()
        {
            var axis = new Axis()
            {
                Name = $"{FanChartAxisName.Power}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                FontSize = 14,
                FontStretch = FanChartStatic.DefaultFontStretch,
                FontWeight = FanChartStatic.DefaultFontWeight,
                Foreground = new SolidColorBrush(FanChartStatic.DefaultPowerColor),
            };

            ConfigurePowerAxis(axis);

            return axis;
        }

        internal Axis CreateEfficiencyAxis()
        {
            var axis = new Axis()
            {
                Name = $"{FanChartAxisName.Efficiency}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                FontSize = 14,
                FontStretch = FanChartStatic.DefaultFontStretch,
                FontWeight = FanChartStatic.DefaultFontWeight,
                Foreground = new SolidColorBrush(FanChartStatic.DefaultEfficiencyColor),
            };

            ConfigureEfficiencyAxis(axis);

            return axis;
        }

        internal Axis CreateAirflowAxis()
        {
            var axis = new Axis()
            {
                Name = $"{FanChartAxisName.Airflow}",
                FontFamily = FanChartStatic.CreateDefaultFontFamily(),
                FontSize = 14,
                FontStretch = FanChartStatic.DefaultFontStretch,
                FontWeight = FanChartStatic.DefaultFontWeight,
                Foreground = new SolidColorBrush(FanChartStatic.DefaultSystemCurveColor),
                Separator = new Separator()
                {
                    Stroke = new SolidColorBrush(FanChartStatic.DefaultGridLineStrokeColor)
                },
            };

            ConfigureAirflowAxis(axis);

            return axis;
        }

        /// <summary>
        /// Scales the left axis from the largest static pressure among the fan curve points,
        /// converted from inwg to Pa in metric mode. It fixes only the lower bound and the step,
        /// and leaves MaxValue unset.
        /// </summary>
        internal void ConfigureStaticPressureAxis(Axis axis)
        {
            // When there are no points, max stays double.MinValue when it is passed to
            // GetAxisSpecification.
            int length = Data.FanChartPoints.Count;
            var values = new double[length];
            double max = double.MinValue;

            for (int i = 0; i < length; i++)
            {
                double value = Data.FanChartPoints[i].SP;
                values[i] = IsMetric ? UnitConversions.Convert_INWGtoPA(value) : value;
                max = Math.Max(max, values[i]);

                // Updated curves at standard air density also count toward the maximum, so they
                // fit on the axis. This reads FanChartPointsAtStandardAirDensity at the same
                // index, so that list needs at least as many entries as FanChartPoints.
                if (ShowUpdatedFanCurves)
                {
                    value = Data.FanChartPointsAtStandardAirDensity[i].SP;
                    double updated = IsMetric ? UnitConversions.Convert_INWGtoPA(value) : value;
                    max = Math.Max(max, updated);
                }
            }

            FanChartAxisSpecification axisSpecification = GetAxisSpecification(FanChartAxisName.StaticPressure, IsMetric, max);

            // Static pressure specifications yield a precision of 0, 1 or 2, and each has a
            // matching formatter.
            Func<double, string> formatter = axisSpecification.Precision switch
            {
                0 => StaticPressureAxisFormatter0,
                1 => StaticPressureAxisFormatter1,
                2 => StaticPressureAxisFormatter2,
                _ => throw new NotImplementedException($"Received unhandled static pressure axis precision ({axisSpecification.Precision}).")
            };

            string units = IsMetric ? FanChartStatic.StaticPressureUnits_Pa : FanChartStatic.StaticPressureUnits_inwg;
            double interval = axisSpecification.Interval;

            axis.Title = $"Static Pressure ({units})";
            axis.LabelFormatter = formatter;
            // The step is used both as the label unit and as the grid line spacing.
            axis.Separator.Step = axis.Unit = interval;
            axis.MinValue = 0;
            axis.Position = AxisPosition.LeftBottom;
            axis.Separator.StrokeThickness = 1;
        }

        /// <summary>
        /// Works like the static pressure axis, but converts brake horsepower to kW in metric mode
        /// and sits on the right side without grid lines.
        /// </summary>
        internal void ConfigurePowerAxis(Axis axis)
        {
            int length = Data.FanChartPoints.Count;
            var values = new double[length];
            double max = double.MinValue;

            for (int i = 0; i < length; i++)
            {
                double value = Data.FanChartPoints[i].BHP;
                values[i] = IsMetric ? UnitConversions.Convert_HPtoKW(value) : value;
                max = Math.Max(max, values[i]);
                
                if (ShowUpdatedFanCurves)
                {
                    value = Data.FanChartPointsAtStandardAirDensity[i].BHP;
                    double updated = IsMetric ? UnitConversions.Convert_HPtoKW(value) : value;
                    max = Math.Max(max, updated);
                }
            }

            FanChartAxisSpecification axisSpecification = GetAxisSpecification(FanChartAxisName.Power, IsMetric, max);

            Func<double, string> formatter = axisSpecification.Precision switch
            {
                0 => PowerAxisFormatter0,
                1 => PowerAxisFormatter1,
                2 => PowerAxisFormatter2,
                _ => throw new NotImplementedException($"Received unhandled power axis precision ({axisSpecification.Precision}).")
            };

            string units = IsMetric ? FanChartStatic.PowerUnits_kW : FanChartStatic.PowerUnits_bhp;
            double interval = axisSpecification.Interval;

            axis.Title = $"Power ({units})";
            axis.LabelFormatter = formatter;
            axis.Separator.Step = axis.Unit = interval;
            axis.MinValue = 0;
            // The top of the axis is the raw data maximum plus one step, not the specification's
            // rounded Max. For example, 3.1 with step 0.5 gives 3.6.
            axis.MaxValue = max + interval;
            axis.Position = AxisPosition.RightTop;
            axis.Separator.StrokeThickness = 0;
        }

        /// <summary>
        /// Uses the same fixed 0 to 100 scale in steps of 10 that GetAxisSpecification returns for
        /// efficiency, without calling it.
        /// </summary>
        internal void ConfigureEfficiencyAxis(Axis axis)
        {
            axis.Title = "Efficiency (%)";
            axis.LabelFormatter = EfficiencyAxisFormatter;
            axis.Separator.Step = axis.Unit = 10;
            axis.MinValue = 0;
            axis.MaxValue = 100;
            axis.Position = AxisPosition.RightTop;
            axis.Separator.StrokeThickness = 0;
        }

        /// <summary>
        /// Scales the bottom axis from the largest airflow, converted from cfm to L/s in metric
        /// mode.
        /// </summary>
        internal void ConfigureAirflowAxis(Axis axis)
        {
            int length = Data.FanChartPoints.Count;
            var values = new double[length];
            double max = double.MinValue;

            for (int i = 0; i < length; i++)
            {
                double value = Data.FanChartPoints[i].CFM;
                // Dividing by 1000 puts the values in thousands, which matches the "x 1,000" in
                // the axis title and the thresholds in GetAxisSpecification.
                values[i] = (IsMetric ? UnitConversions.Convert_CFMtoLSEC(value) : value) / 1000;
                max = Math.Max(max, values[i]);
                
                if (ShowUpdatedFanCurves)
                {
                    value = Data.FanChartPointsAtStandardAirDensity[i].CFM;
                    double updated = (IsMetric ? UnitConversions.Convert_CFMtoLSEC(value) : value) / 1000;
                    max = Math.Max(max, updated);
                }
            }

            FanChartAxisSpecification axisSpecification = GetAxisSpecification(FanChartAxisName.Airflow, IsMetric, max);

            // Airflow specifications only produce a precision of 0 or 1, so only two formatters
            // are needed.
            Func<double, string> formatter = axisSpecification.Precision switch
            {
                0 => AirflowAxisFormatter0,
                1 => AirflowAxisFormatter1,
                _ => throw new NotImplementedException($"Received unhandled airflow axis precision ({axisSpecification.Precision}).")
            };

            string units = IsMetric ? FanChartStatic.AirflowUnits_lSEC : FanChartStatic.AirflowUnits_cfm;
            double interval = axisSpecification.Interval;

            axis.Title = $"Airflow ({units} x 1,000)";
            axis.LabelFormatter = formatter;
            axis.Separator.Step = axis.Unit = interval;
            // As with static pressure, MaxValue is left unset here, so only the lower bound and
            // the step are fixed.
            axis.MinValue = 0;
            axis.Position = AxisPosition.LeftBottom;
            axis.Separator.StrokeThickness = 1;
        }
    }
}
