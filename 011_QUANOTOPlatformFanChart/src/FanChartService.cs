/*
 * Builds the parts of a fan operating chart from one FanOperatingGraphData: title text, axes,
 * series and an image. Each constructor checks its input and derives three flags: elevation at or
 * above 2000, presence of standard-air-density points, and both together. It then passes data,
 * units and flags to an axis service and a series service, which the public Configure methods call
 * by enum name. CreateData instead builds fresh two-argument services, collects their axes and
 * series, adds the title and wraps them in FanChartData. The title methods are static and read
 * only the data and the metric flag.
 */
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Platform.Domain;
using LiveCharts.Wpf;
using System.Collections.Generic;

namespace QUANOTO.Platform.FanChart
{
    public class FanChartService
    {
        /// <summary>
        /// The graph data every method reads; with the SpFanData constructor it is that object's
        /// FanChartData, not the wrapper.
        /// </summary>
        private readonly FanOperatingGraphData Data;
        private readonly FanChartAxisService AxisSvc;
        private readonly FanChartSeriesService SeriesSvc;

        private readonly bool IsMetric;

        public readonly bool IsHighAltitude;

        public readonly bool HasUpdatedFanCurves;

        /// <summary>
        /// True only when IsHighAltitude and HasUpdatedFanCurves are both true.
        /// </summary>
        public readonly bool ShowUpdatedFanCurves;

        public FanChartService(FanOperatingGraphData data, bool isMetric)
        {
            // Null data throws ArgumentNullException with the message "FanChartService.ctor()
            // received null 'data' (FanOperatingGraphData)" before any field is set.
            ThrowIfNull("ctor", "FanOperatingGraphData", "data", data);

            Data = data;
            IsMetric = isMetric;
            // The flags must exist before the services are built, because both services take them
            // as constructor arguments; readonly fields can be passed as out arguments only inside
            // a constructor.
            CheckDataForUpdatedFanCurves(data, out IsHighAltitude, out HasUpdatedFanCurves, out ShowUpdatedFanCurves);
            AxisSvc = new(Data, IsMetric, IsHighAltitude, HasUpdatedFanCurves, ShowUpdatedFanCurves);
            SeriesSvc = new(Data, IsMetric, IsHighAltitude, HasUpdatedFanCurves, ShowUpdatedFanCurves);
        }

        public FanChartService(SpFanData data, bool isMetric)
        {
            ThrowIfNull("ctor", "SpFanData", "data", data);
            // Checking the inner FanChartData here reports it by name, rather than failing as a
            // NullReferenceException inside CheckDataForUpdatedFanCurves.
            ThrowIfNull("ctor", "SpFanData.FanChartData", "data", data.FanChartData);

            Data = data.FanChartData;
            IsMetric = isMetric;
            CheckDataForUpdatedFanCurves(Data, out IsHighAltitude, out HasUpdatedFanCurves, out ShowUpdatedFanCurves);
            AxisSvc = new(Data, IsMetric, IsHighAltitude, HasUpdatedFanCurves, ShowUpdatedFanCurves);
            SeriesSvc = new(Data, IsMetric, IsHighAltitude, HasUpdatedFanCurves, ShowUpdatedFanCurves);
        }

        /// <summary>
        /// Example: SiteElevation 2500 with 40 standard-density points gives true, true, true;
        /// SiteElevation 1500 with the same points gives false, true, false.
        /// </summary>
        internal static void CheckDataForUpdatedFanCurves(
            FanOperatingGraphData data,
            out bool isHighAltitude,
            out bool hasUpdatedFanCurves,
            out bool showUpdatedFanCurves
        )
        {
            isHighAltitude = data.SiteElevation >= 2000d;
            // The property is cast to List<FanDataPoint>; for a null list the lifted comparison
            // null > 0 is false, so it counts as no updated curves instead of throwing.
            hasUpdatedFanCurves = ((List<FanDataPoint>)data.FanChartPointsAtStandardAirDensity)?.Count > 0;
            // With two bools, & gives the logical AND; both operands are already computed, so
            // short-circuiting would change nothing.
            showUpdatedFanCurves = hasUpdatedFanCurves & isHighAltitude;
        }

        internal static void ThrowIfNull(string method, string parameterType, string parameterName, object data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException($"{nameof(FanChartService)}.{method}() received null '{parameterName}' ({parameterType})");
            }
        }

        /// <summary>
        /// Uses new services built from only the data and the metric flag, not the AxisSvc and
        /// SeriesSvc fields, so the three altitude flags are not passed to them here.
        /// </summary>
        internal FanChartData CreateData()
        {
            FanChartAxisCollection axes = CreateFanChartAxes(Data, IsMetric);
            FanChartSeriesCollection series = CreateFanChartSeries(Data, IsMetric);
            string title = CreateFanChartTitleText(Data, IsMetric);

            return new(axes, series, title, IsMetric);
        }

        /// <summary>
        /// A null axis throws before dispatch; the caller's Axis goes to the matching AxisSvc
        /// method, and any enum value outside the four handled ones throws NotImplementedException.
        /// </summary>
        public void ConfigureAxis(FanChartAxisName name, Axis axis)
        {
            ThrowIfNull("ConfigureAxis", "Axis", "axis", axis);

            switch (name)
            {
                case FanChartAxisName.StaticPressure:
                    AxisSvc.ConfigureStaticPressureAxis(axis);
                    break;
                case FanChartAxisName.Power:
                    AxisSvc.ConfigurePowerAxis(axis);
                    break;
                case FanChartAxisName.Efficiency:
                    AxisSvc.ConfigureEfficiencyAxis(axis);
                    break;
                case FanChartAxisName.Airflow:
                    AxisSvc.ConfigureAirflowAxis(axis);
                    break;
                default:
                    throw new System.NotImplementedException($"Received unknown/invalid {nameof(FanChartAxisName)} ({name}) for configuring fan axis.");
            }
        }

        /// <summary>
        /// Same pattern over twelve series names; each LineSeries is handed to the SeriesSvc method
        /// of the same name, and an unhandled name throws NotImplementedException.
        /// </summary>
        public void ConfigureSeries(FanChartSeriesName name, LineSeries series)
        {
            ThrowIfNull("ConfigureSeries", "LineSeries", "series", series);

            switch (name)
            {
                case FanChartSeriesName.OperatingPoint:
                    SeriesSvc.ConfigureOperatingPoint(series);
                    break;
                case FanChartSeriesName.OperatingPointVerticalLine:
                    SeriesSvc.ConfigureOperatingPointVerticalLine(series);
                    break;
                case FanChartSeriesName.OperatingPointHorizontalLine:
                    SeriesSvc.ConfigureOperatingPointHorizontalLine(series);
                    break;
                case FanChartSeriesName.MinimumAirflowPoint:
                    SeriesSvc.ConfigureMinimumAirflowPoint(series);
                    break;
                case FanChartSeriesName.SystemCurve:
                    SeriesSvc.ConfigureSystemCurve(series);
                    break;
                case FanChartSeriesName.StallCurve:
                    SeriesSvc.ConfigureStallCurve(series);
                    break;
                case FanChartSeriesName.EfficiencyCurve:
                    SeriesSvc.ConfigureEfficiencyCurve(series);
                    break;
                case FanChartSeriesName.PowerCurve:
                    SeriesSvc.ConfigurePowerCurve(series);
                    break;
                case FanChartSeriesName.StaticPressureCurve:
                    SeriesSvc.ConfigureStaticPressureCurve(series);
                    break;
                case FanChartSeriesName.EfficiencyStandardAirDensityCurve:
                    SeriesSvc.ConfigureEfficiencyStandardAirDensityCurve(series);
                    break;
                case FanChartSeriesName.PowerStandardAirDensityCurve:
                    SeriesSvc.ConfigurePowerStandardAirDensityCurve(series);
                    break;
                case FanChartSeriesName.StaticPressureStandardAirDensityCurve:
                    SeriesSvc.ConfigureStaticPressureStandardAirDensityCurve(series);
                    break;
                default:
                    throw new System.NotImplementedException($"Received unknown/invalid {nameof(FanChartSeriesName)} ({name}) for configuring fan series.");
            }
        }

        /// <summary>
        /// Gives the same text that CreateData stores as FanChartData.Title, for callers that only
        /// need the heading.
        /// </summary>
        public string CreateTitle()
        {
            return CreateFanChartTitleText(Data, IsMetric);
        }

        /// <summary>
        /// Static, so it needs no service instance; null data throws before any FanChartImage is
        /// created, and the result is whatever that image's CreateImage returns.
        /// </summary>
        public static FanChartImageFile CreateFanChartImage(FanOperatingGraphData data, bool isMetric)
        {
            ThrowIfNull("CreateFanChartImage", "FanOperatingGraphData", "data", data);

            FanChartImage image = new(data, isMetric);
            return image.CreateImage();
        }

        private static FanChartSeriesCollection CreateFanChartSeries(FanOperatingGraphData data, bool isMetric)
        {
            FanChartSeriesService svc = new(data, isMetric);
            return svc.CreateSeries();
        }

        private static FanChartAxisCollection CreateFanChartAxes(FanOperatingGraphData data, bool isMetric)
        {
            FanChartAxisService svc = new(data, isMetric);
            return svc.CreateAxes();
        }

        /// <summary>
        /// Produces two lines, "{FanType} Fan Model: {model}" and "{Design|Operating} Conditions:
        /// {body}". Example, imperial with no standard-density points in an en-US culture: CFM
        /// 12000 and SP 1.5 give "Design Conditions: 12,000 {airflow units} @ 1.50 {pressure units}
        /// SP".
        /// </summary>
        internal static string CreateFanChartTitleText(FanOperatingGraphData data, bool isMetric)
        {
            // This local flag is true whenever standard-air-density points exist, whatever
            // SiteElevation is, so the Operating wording and elevation clause follow that test
            // alone, not the elevation test in CheckDataForUpdatedFanCurves.
            bool isHighAltitude = ((List<FanDataPoint>)data.FanChartPointsAtStandardAirDensity)?.Count > 0;
            string fan = data.FanType;
            // Math.Round uses to-even rounding, so 1750.5 RPM becomes 1750; casting WidthPercent
            // to double means this caller always supplies a width, so the width clause always
            // appears.
            string model = CreateFanChartTitleModel(data.FanName, data.FanQTY, (int)System.Math.Round(data.FanRPM), (double)data.WidthPercent);

            string conditionsDesignAirflow, conditionsDesignAirflowUnits, conditionsDesignStaticPressure, conditionsDesignStaticPressureUnits;
            string conditionsOperatingAltitude = null, conditionsOperatingAltitudeUnits = null;

            if (isMetric)
            {
                // Metric values go through Convert_CFMtoLSEC and Convert_INWGtoPA; airflow prints
                // with group separators and no decimals, and pressure with no decimals.
                conditionsDesignAirflow = $"{UnitConversions.Convert_CFMtoLSEC(data.OperatingPoint.CFM):N0}";
                conditionsDesignAirflowUnits = FanChartStatic.AirflowUnits_lSEC;
                conditionsDesignStaticPressure = $"{UnitConversions.Convert_INWGtoPA(data.OperatingPoint.SP):f0}";
                conditionsDesignStaticPressureUnits = FanChartStatic.StaticPressureUnits_Pa;
                if (isHighAltitude)
                {
                    // Elevation is printed as stored with default formatting in both branches;
                    // only the unit label differs.
                    conditionsOperatingAltitude = $"{data.SiteElevation}";
                    conditionsOperatingAltitudeUnits = FanChartStatic.AltitudeUnits_m;
                }
            }
            else
            {
                conditionsDesignAirflow = $"{data.OperatingPoint.CFM:N0}";
                conditionsDesignAirflowUnits = FanChartStatic.AirflowUnits_cfm;
                // Imperial pressure keeps two decimals, so 1.5 prints as 1.50, while airflow keeps
                // none.
                conditionsDesignStaticPressure = $"{data.OperatingPoint.SP:f2}";
                conditionsDesignStaticPressureUnits = FanChartStatic.StaticPressureUnits_inwg;
                if (isHighAltitude)
                {
                    conditionsOperatingAltitude = $"{data.SiteElevation}";
                    conditionsOperatingAltitudeUnits = FanChartStatic.AltitudeUnits_ft;
                }
            }

            string text = isHighAltitude
                ? $"Operating"
                : $"Design";

            // The six-argument overload adds the elevation clause; the altitude strings are set
            // only when isHighAltitude is true, which is the only case that uses them.
            string body = isHighAltitude
                ? CreateFanChartTitleConditions(conditionsDesignAirflow, conditionsDesignAirflowUnits, conditionsDesignStaticPressure, conditionsDesignStaticPressureUnits, conditionsOperatingAltitude, conditionsOperatingAltitudeUnits)
                : CreateFanChartTitleConditions(conditionsDesignAirflow, conditionsDesignAirflowUnits, conditionsDesignStaticPressure, conditionsDesignStaticPressureUnits);

            return $"{fan} Fan Model: {model}{System.Environment.NewLine}{text} Conditions: {body}";
        }

        /// <summary>
        /// Quantity 1 or less prints the bare name, and 3 gives "NAME x 3"; width 87.6 becomes "and
        /// 88% Width" because f0 rounds.
        /// </summary>
        internal static string CreateFanChartTitleModel(string name, int quantity, int rpm, double? width_percentage = null)
        {
            string modeltext = quantity > 1 ? $"{name} x {quantity}" : name;

            return width_percentage.HasValue
                ? $"{modeltext} @ {rpm:N0} RPM and {width_percentage.GetValueOrDefault():f0}% Width"
                : $"{modeltext} @ {rpm:N0} RPM";
        }

        internal static string CreateFanChartTitleConditions(string airflow, string unitsAirflow, string staticPressure, string unitsStaticPressure)
        {
            return $"{airflow} {unitsAirflow} @ {staticPressure} {unitsStaticPressure} SP";
        }

        internal static string CreateFanChartTitleConditions(string airflow, string unitsAirflow, string staticPressure, string unitsStaticPressure, string altitude, string unitsAltitude)
        {
            return $"{airflow} {unitsAirflow} @ {staticPressure} {unitsStaticPressure} SP and {altitude} {unitsAltitude} Elevation";
        }
    }
}
