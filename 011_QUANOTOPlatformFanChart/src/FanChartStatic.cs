using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace QUANOTO.Platform.FanChart
{
    public static class FanChartStatic
    {
        /// <summary>
        /// The static constructor sets this to the assembly folder plus Fonts/E-DIN; it is
        /// writable, so other code in the assembly can change it before a FontFamily is built.
        /// </summary>
        internal static string DefaultFontDirectory;
        internal static string DefaultFontFamilyName;
        internal static FontStretch DefaultFontStretch;
        internal static FontWeight DefaultFontWeight = FontWeights.Normal;
        internal static readonly Color DefaultOperatingPointLineColor = System.Windows.Media.Color.FromRgb(80, 81, 82);
        internal static readonly Color DefaultSystemCurveColor = System.Windows.Media.Color.FromRgb(8, 9, 10);
        internal static readonly Color DefaultStallCurveColor = System.Windows.Media.Color.FromRgb(79, 195, 247);
        internal static readonly Color DefaultEfficiencyColor = System.Windows.Media.Color.FromRgb(25, 118, 210);
        internal static readonly Color DefaultPowerColor = System.Windows.Media.Color.FromRgb(76, 175, 80);
        internal static readonly Color DefaultStaticPressureColor = System.Windows.Media.Color.FromRgb(229, 57, 53);
        /// <summary>
        /// These aliases copy the system curve and stall colors; they must stay below their
        /// sources, because a static initializer that reads a field declared later sees
        /// default(Color).
        /// </summary>
        internal static readonly Color DefaultOperatingPointFillColor = DefaultSystemCurveColor;
        internal static readonly Color DefaultMinimumAirflowPointColor = DefaultStallCurveColor;
        internal static readonly Color DefaultGridLineStrokeColor = System.Windows.Media.Color.FromRgb(200, 201, 202);

        /// <summary>
        /// Seven names are in the set; the operating point, minimum-airflow point and the three
        /// standard-air-density curves are not, so a membership check excludes them.
        /// </summary>
        internal static readonly HashSet<FanChartSeriesName> SeriesCanUpdateStroke = new()
        {
            FanChartSeriesName.StallCurve,
            FanChartSeriesName.EfficiencyCurve,
            FanChartSeriesName.PowerCurve,
            FanChartSeriesName.StaticPressureCurve,
            FanChartSeriesName.SystemCurve,
            FanChartSeriesName.OperatingPointHorizontalLine,
            FanChartSeriesName.OperatingPointVerticalLine
        };

        /// <summary>
        /// Maps twelve series names, and 16 is only the initial capacity; the two operating-point
        /// guide lines get empty titles, and indexing with an unmapped name throws
        /// KeyNotFoundException.
        /// </summary>
        internal static readonly ReadOnlyDictionary<FanChartSeriesName, string> SeriesTitles = new(new Dictionary<FanChartSeriesName, string>(16)
        {
            { FanChartSeriesName.OperatingPoint, "Operating Point" },
            { FanChartSeriesName.OperatingPointVerticalLine, string.Empty },
            { FanChartSeriesName.OperatingPointHorizontalLine, string.Empty },
            { FanChartSeriesName.SystemCurve, "System" },
            { FanChartSeriesName.MinimumAirflowPoint, "Min Airflow" },
            { FanChartSeriesName.StallCurve, "Surge" },
            { FanChartSeriesName.EfficiencyCurve, "Efficiency" },
            { FanChartSeriesName.PowerCurve, "Power" },
            { FanChartSeriesName.StaticPressureCurve, "Static Pressure" },
            { FanChartSeriesName.EfficiencyStandardAirDensityCurve, "Efficiency @ Std Air Density" },
            { FanChartSeriesName.PowerStandardAirDensityCurve, "Power @ Std Air Density" },
            { FanChartSeriesName.StaticPressureStandardAirDensityCurve, "Static Pressure @ Std Air Density" },
        });

        /// <summary>
        /// Each label is computed once, when the class is first used, through
        /// UnitOfMeasurement.GetUnitsString; only the BHP label is a literal.
        /// </summary>
        internal static readonly string AirflowUnits_lSEC = UnitOfMeasurement.GetUnitsString(Units.CFM_Imperial);
        internal static readonly string AirflowUnits_cfm = UnitOfMeasurement.GetUnitsString(Units.CFM_US);
        internal static readonly string StaticPressureUnits_Pa = UnitOfMeasurement.GetUnitsString(Units.INWG_Pa_Converted);
        internal static readonly string StaticPressureUnits_inwg = UnitOfMeasurement.GetUnitsString(Units.INWG_US);
        internal static readonly string PowerUnits_kW = UnitOfMeasurement.GetUnitsString(Units.POWER_kW);
        internal static readonly string PowerUnits_bhp = "BHP";
        internal static readonly string AltitudeUnits_ft = UnitOfMeasurement.GetUnitsString(Units.FeetToMulti_Sealevel);
        internal static readonly string AltitudeUnits_m = UnitOfMeasurement.GetUnitsString(Units.FeetToMeters);

        /// <summary>
        /// The static constructor runs after all field initializers and before any member is first
        /// used, so CreateDefaultFontFamily always sees a computed path.
        /// </summary>
        static FanChartStatic()
        {
            // The location of the assembly that contains this class is reduced to its folder, so
            // C:\App\Lib.dll gives C:\App\Fonts\E-DIN.
            string dir = Assembly.GetExecutingAssembly().Location;
            string loc = Path.GetDirectoryName(dir);
            string root = Path.Combine(loc, "Fonts", "E-DIN");

            DefaultFontDirectory = root;
            DefaultFontFamilyName = "E-DIN Medium";
            DefaultFontStretch = FontStretches.Normal;
        }

        /// <summary>
        /// Both coordinates use Math.Round's to-even midpoint rule: CreatePoint(1.25, 2.5, 0) gives
        /// (1, 2).
        /// </summary>
        internal static Domain.ChartPoint2D CreatePoint(double x, double y, int digits)
        {
            return new(System.Math.Round(x, digits), System.Math.Round(y, digits));
        }

        internal static FontFamily CreateDefaultFontFamily()
        {
            // The base URI points at the font folder, and the family string "<folder>/#E-DIN
            // Medium" uses WPF's "#" syntax, in which the part after # names the family to look
            // for in the font files there.
            return new(new System.Uri("file:///" + DefaultFontDirectory, System.UriKind.Absolute), DefaultFontDirectory + "/#" + DefaultFontFamilyName);
        }
    }
}
