/*
 * Draws a blower performance chart with VectSharp.Plots and returns it as indented SVG text.
 * Static pressure, power and efficiency curves are plotted against airflow, together with the
 * stall and system curves, the operating-point crosshair lines and markers, optional dashed
 * standard-air-density curves and an optional minimum airflow point. The static CreateSvg builds
 * an instance, and the instance CreateSvg first calls Inititalize to fill the series and axis
 * fields from Data. It then builds the coordinate systems, lines, grids, labels and titles, adds
 * them to one Plot and renders it. Empty style elements are removed before the XML is serialized.
 * Axis ranges come from FanChartAxisService specifications based on the largest curve values, and
 * the precision of each specification selects the label formatter.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.FanChart;
using System.Runtime.InteropServices;
using System.Xml;
using VectSharp;
using VectSharp.Plots;
using VectSharp.SVG;

namespace QUANOTO.Platform.Reporting;

/// <summary>
/// Contains functions to format and export a <see cref="BlowerChartData"/> instance into SVG format.
/// </summary>
internal class BlowerChartImageService {
    #region Fields
    /// <summary>
    /// Fill and stroke for both operating-point crosshair lines and the small dots drawn on them.
    /// </summary>
    internal static readonly Colour ColorOperatingPointLine = Colour.FromRgb(80, 81, 82);

    /// <summary>
    /// Stroke of the system curve, and also the fill of the large operating-point marker in
    /// CreateSvg.
    /// </summary>
    internal static readonly Colour ColorSystemCurve = Colour.FromRgb(8, 9, 10);

    /// <summary>
    /// Used for the dashed stall curve and for the fill of the minimum airflow marker.
    /// </summary>
    internal static readonly Colour ColorStallCurve = Colour.FromRgb(79, 195, 247);

    /// <summary>
    /// Efficiency curve stroke, plus the colour of the efficiency labels and title on the right
    /// side.
    /// </summary>
    internal static readonly Colour ColorEfficiency = Colour.FromRgb(25, 118, 210);

    /// <summary>
    /// Power curve colour, shared by its dashed standard-density variant, its labels and its title.
    /// </summary>
    internal static readonly Colour ColorPower = Colour.FromRgb(76, 175, 80);

    /// <summary>
    /// Static pressure curve colour, shared by its dashed standard-density variant and the left
    /// axis labels and title.
    /// </summary>
    internal static readonly Colour ColorStaticPressure = Colour.FromRgb(229, 57, 53);

    internal static readonly Colour ColorOperatingPointFill = ColorSystemCurve;

    internal static readonly Colour ColorMinimumAirflowPoint = ColorStallCurve;

    /// <summary>
    /// Stroke for both grids and for the axis lines and ticks.
    /// </summary>
    internal static readonly Colour ColorGridLineStroke = Colour.FromRgb(200, 201, 202);

    /// <summary>
    /// Used for the airflow labels and the airflow axis title.
    /// </summary>
    internal static readonly Colour ColorBlack = Colour.FromRgb(0, 0, 0);

    // Performance curve series.

    private BlowerChartSeries StaticPressure = null!;

    /// <summary>
    /// Each series field stays null until Inititalize assigns it, so nothing may read these fields
    /// before CreateSvg has called Inititalize.
    /// </summary>
    private BlowerChartSeries Power = null!;

    private BlowerChartSeries Efficiency = null!;


    /// <summary>
    /// Assigned only when Data.IsHighAltitude and Data.HasStandardDensityCurves are both true;
    /// otherwise it stays null, so every read must sit behind the same check.
    /// </summary>
    private BlowerChartSeries StaticPressureStandardAirDensity = null!;


    /// <summary>
    /// Same condition as the standard-density static pressure series: null unless both
    /// high-altitude flags hold.
    /// </summary>
    private BlowerChartSeries PowerStandardAirDensity = null!;


    // These series are plotted against the static pressure axis.

    private BlowerChartSeries Stall = null!;

    /// <summary>
    /// Plotted against the static pressure coordinate system, like every series from the stall
    /// curve onward.
    /// </summary>
    private BlowerChartSeries System = null!;

    /// <summary>
    /// Drawn twice in CreateSvg: once as a thin line and once as small dots at its points.
    /// </summary>
    private BlowerChartSeries OperatingPointHorizontalLine = null!;

    /// <summary>
    /// Drawn like the horizontal line: as a thin line and as small dots.
    /// </summary>
    private BlowerChartSeries OperatingPointVerticalLine = null!;

    /// <summary>
    /// Drawn as a single large marker filled with the system curve colour.
    /// </summary>
    private BlowerChartSeries OperatingPoint = null!;

    /// <summary>
    /// Its Points are null when Data.HasMinimumAirflowPoint is false, and CreateSvg reads them only
    /// under that same check.
    /// </summary>
    private BlowerChartSeries MinimumAirflowPoint = null!;

    // Axis data

    private BlowerChartAxis StaticPressureAxis = null!;

    /// <summary>
    /// Axis fields hold range, tick interval, interval count and label formatter, and Inititalize
    /// builds them from the data maxima.
    /// </summary>
    private BlowerChartAxis PowerAxis = null!;

    /// <summary>
    /// Fixed 0 to 100 in steps of 10, independent of the data.
    /// </summary>
    private BlowerChartAxis EfficiencyAxis = null!;

    /// <summary>
    /// Provides the horizontal range shared by all three coordinate systems, which is why the three
    /// families of curves line up on one x scale.
    /// </summary>
    private BlowerChartAxis AirflowAxis = null!;

    /// <summary>
    /// The data.
    /// </summary>
    internal readonly BlowerChartData Data;

    /// <summary>
    /// Indicates whether the units are metric.
    /// </summary>
    internal readonly bool IsMetric;

    /// <summary>
    /// The font family.
    /// </summary>
    internal readonly FontFamily Family;

    /// <summary>
    /// The font.
    /// </summary>
    internal readonly Font Font;

    /// <summary>
    /// The font family name.
    /// </summary>
    internal readonly string FontFamilyName;

    /// <summary>
    /// The width of the image.
    /// </summary>
    private const double Width = 500;

    /// <summary>
    /// The height of the image.
    /// </summary>
    private const double Height = 280;

    // Line widths

    private const double LineWidthCurve = 1.5;

    /// <summary>
    /// Thinner than LineWidthCurve, and used only for the dashed standard-density curves.
    /// </summary>
    private const double LineWidthCurveDashed = 1;

    /// <summary>
    /// Shared by the grid lines and the operating-point crosshair lines.
    /// </summary>
    private const double LineWidthGrid = 0.7;

    /// <summary>
    /// Used for the axis lines and tick marks on the x axis and the left axis.
    /// </summary>
    private const double LineWidthAxis = 0.7;

    // Point sizes

    private const double PointSizeSmall = 2.5;

    /// <summary>
    /// Used for the operating point and the minimum airflow point; the crosshair dots use the 2.5
    /// size.
    /// </summary>
    private const double PointSizeLarge = 4.5;
    #endregion

    #region Construction
    /// <summary>
    /// Create an instance of this service.
    /// </summary>
    /// <param name="data">The blower chart data.</param>
    /// <param name="isMetric">Value indicating whether to use metric.</param>
    internal BlowerChartImageService(BlowerChartData data, bool isMetric) {
        Data = data;

        IsMetric = isMetric;

        // The font file is named by a relative path, so whether it can be found depends on where
        // the process runs.
        string path = Path.Combine("Fonts", "E-DIN", "E-DINSemibold.ttf");

        // Family is kept so that the 14-point title labels in CreateSvg can create a larger font
        // from the same face.
        Family = FontFamily.ResolveFontFamily(path);
        // This 10-point font is shared by every axis label, axis title and series presentation
        // attribute.
        Font = new(Family, 10);
        FontFamilyName = "E-DIN Semibold";

        // Enable kerning.
        Font.EnableKerning = true;
    }

    /// <summary>
    /// Creates an SVG document from the data.
    /// </summary>
    /// <param name="data">The blower chart data.</param>
    /// <param name="isMetric">Value indicating whether to use metric.</param>
    /// <returns>The SVG XML.</returns>
    internal static string CreateSvg(BlowerChartData data, bool isMetric) {
        // Each call gets a fresh instance, so the series and axis fields are never carried over
        // from one chart to the next.
        BlowerChartImageService service = new(data, isMetric);

        return service.CreateSvg();
    }
    #endregion

    #region Formatters
    /// <summary>
    /// Wraps a formatted number in a text run in the static pressure colour; the formatter argument
    /// fixes the decimal count.
    /// </summary>
    private FormattedText FormatStaticPressure(Func<double, string> formatter, double value) {
        return new(formatter(value), Font, Script.Normal, new SolidColourBrush(ColorStaticPressure));
    }

    /// <summary>
    /// Same as the static pressure helper, but in black for the airflow labels.
    /// </summary>
    private FormattedText FormatAirflow(Func<double, string> formatter, double value) {
        return new(formatter(value), Font, Script.Normal, new SolidColourBrush(ColorBlack));
    }

    /// <summary>
    /// Always uses zero decimals, because the efficiency axis is fixed at whole steps of 10.
    /// </summary>
    private FormattedText FormatEfficiency(double value) {
        return new(Formatter0(value), Font, Script.Normal, new SolidColourBrush(ColorEfficiency));
    }

    /// <summary>
    /// Power counterpart of the static pressure helper, using the power colour.
    /// </summary>
    private FormattedText FormatPower(Func<double, string> formatter, double value) {
        return new(formatter(value), Font, Script.Normal, new SolidColourBrush(ColorPower));
    }

    /// <summary>
    /// Label formatter for the left axis. It takes the last value of the label point, which is its
    /// vertical coordinate, and prints it with zero decimals; the integer argument is ignored.
    /// </summary>
    private List<FormattedText> StaticPressureAxisFormatter0(IEnumerable<double> values, int _) {
        double last = values.Last();

        // The result is a sequence of text runs, so the empty first run adds no text and only the
        // number appears.
        int count = 2;
        List<FormattedText> formattedTexts = new(count);
        // SetCount makes Count 2, with both slots holding null, so the span can fill them
        // directly; both slots must be assigned before returning.
        CollectionsMarshal.SetCount(formattedTexts, count);
        Span<FormattedText> span = CollectionsMarshal.AsSpan(formattedTexts);

        // First value is not printed.
        span[0] = new(string.Empty, Font, Script.Normal, new SolidColourBrush(ColorStaticPressure));
        // Last value is printed.
        span[1] = FormatStaticPressure(Formatter0, last);

        // The span stays valid here because the list is never resized after SetCount.
        return formattedTexts;
    }

    /// <summary>
    /// One-decimal version of the static pressure label formatter, selected when the axis
    /// specification has precision 1.
    /// </summary>
    private List<FormattedText> StaticPressureAxisFormatter1(IEnumerable<double> values, int _) {
        double last = values.Last();

        int count = 2;
        List<FormattedText> formattedTexts = new(count);
        CollectionsMarshal.SetCount(formattedTexts, count);
        Span<FormattedText> span = CollectionsMarshal.AsSpan(formattedTexts);

        // First value is not printed.
        span[0] = new(string.Empty, Font, Script.Normal, new SolidColourBrush(ColorStaticPressure));
        // Last value is printed.
        span[1] = FormatStaticPressure(Formatter1, last);

        return formattedTexts;
    }

    /// <summary>
    /// Two-decimal version, selected when the precision is 2.
    /// </summary>
    private List<FormattedText> StaticPressureAxisFormatter2(IEnumerable<double> values, int _) {
        double last = values.Last();

        int count = 2;
        List<FormattedText> formattedTexts = new(count);
        CollectionsMarshal.SetCount(formattedTexts, count);
        Span<FormattedText> span = CollectionsMarshal.AsSpan(formattedTexts);

        // First value is not printed.
        span[0] = new(string.Empty, Font, Script.Normal, new SolidColourBrush(ColorStaticPressure));
        // Last value is printed.
        span[1] = FormatStaticPressure(Formatter2, last);

        return formattedTexts;
    }

    /// <summary>
    /// Airflow label formatter. It prints the first value of the label point, its horizontal
    /// coordinate, and leaves the second run empty, the reverse of the vertical-axis formatters.
    /// </summary>
    private List<FormattedText> AirflowAxisFormatter0(IEnumerable<double> values, int _) {
        double first = values.First();

        int count = 2;
        List<FormattedText> formattedTexts = new(count);
        CollectionsMarshal.SetCount(formattedTexts, count);
        Span<FormattedText> span = CollectionsMarshal.AsSpan(formattedTexts);

        // First value is printed.
        span[0] = FormatAirflow(Formatter0, first);
        // Last value is not printed.
        span[1] = new(string.Empty, Font, Script.Normal, new SolidColourBrush(ColorBlack));

        return formattedTexts;
    }

    /// <summary>
    /// One-decimal airflow formatter. Airflow has no two-decimal variant, so a precision of 2
    /// throws in Inititalize.
    /// </summary>
    private List<FormattedText> AirflowAxisFormatter1(IEnumerable<double> values, int _) {
        double first = values.First();

        int count = 2;
        List<FormattedText> formattedTexts = new(count);
        CollectionsMarshal.SetCount(formattedTexts, count);
        Span<FormattedText> span = CollectionsMarshal.AsSpan(formattedTexts);

        // First value is printed.
        span[0] = FormatAirflow(Formatter1, first);
        // Last value is not printed.
        span[1] = new(string.Empty, Font, Script.Normal, new SolidColourBrush(ColorBlack));

        return formattedTexts;
    }

    /// <summary>
    /// Used for the efficiency labels regardless of data, so those labels always show whole
    /// percentages.
    /// </summary>
    private List<FormattedText> EfficiencyFormatter(IEnumerable<double> values, int _) {
        double last = values.Last();

        int count = 2;
        List<FormattedText> formattedTexts = new(count);
        CollectionsMarshal.SetCount(formattedTexts, count);
        Span<FormattedText> span = CollectionsMarshal.AsSpan(formattedTexts);

        // First value is not printed.
        span[0] = new(string.Empty, Font, Script.Normal, new SolidColourBrush(ColorEfficiency));
        // Last value is printed.
        span[1] = FormatEfficiency(last);

        return formattedTexts;
    }

    /// <summary>
    /// Power formatters mirror the static pressure ones: the last coordinate goes in the second
    /// run, in the power colour.
    /// </summary>
    private List<FormattedText> PowerAxisFormatter0(IEnumerable<double> values, int _) {
        double last = values.Last();

        int count = 2;
        List<FormattedText> formattedTexts = new(count);
        CollectionsMarshal.SetCount(formattedTexts, count);
        Span<FormattedText> span = CollectionsMarshal.AsSpan(formattedTexts);

        // First value is not printed.
        span[0] = new(string.Empty, Font, Script.Normal, new SolidColourBrush(ColorPower));
        // Last value is printed.
        span[1] = FormatPower(Formatter0, last);

        return formattedTexts;
    }

    /// <summary>
    /// One-decimal power formatter, selected when the power axis precision is 1.
    /// </summary>
    private List<FormattedText> PowerAxisFormatter1(IEnumerable<double> values, int _) {
        double last = values.Last();

        int count = 2;
        List<FormattedText> formattedTexts = new(count);
        CollectionsMarshal.SetCount(formattedTexts, count);
        Span<FormattedText> span = CollectionsMarshal.AsSpan(formattedTexts);

        // First value is not printed.
        span[0] = new(string.Empty, Font, Script.Normal, new SolidColourBrush(ColorPower));
        // Last value is printed.
        span[1] = FormatPower(Formatter1, last);

        return formattedTexts;
    }

    /// <summary>
    /// Two-decimal power formatter, selected when the power axis precision is 2.
    /// </summary>
    private List<FormattedText> PowerAxisFormatter2(IEnumerable<double> values, int _) {
        double last = values.Last();

        int count = 2;
        List<FormattedText> formattedTexts = new(count);
        CollectionsMarshal.SetCount(formattedTexts, count);
        Span<FormattedText> span = CollectionsMarshal.AsSpan(formattedTexts);

        // First value is not printed.
        span[0] = new(string.Empty, Font, Script.Normal, new SolidColourBrush(ColorPower));
        // Last value is printed.
        span[1] = FormatPower(Formatter2, last);

        return formattedTexts;
    }
    #endregion

    #region SVG
    /// <summary>
    /// Must run before anything else in CreateSvg, because it assigns every series and axis field
    /// that the drawing code reads.
    /// </summary>
    private void Inititalize() {
        // Create the performance curve series.

        StaticPressure = new() {
            Name = FanChartSeriesName.StaticPressureCurve,
            Points = FanChartSeriesService.CreatePoints(Data.StaticPressure.Points, true)
        };

        // Power, efficiency and static pressure pass true to CreatePoints, while every series from
        // the stall curve onward passes false.
        Power = new() {
            Name = FanChartSeriesName.PowerCurve,
            Points = FanChartSeriesService.CreatePoints(Data.Power.Points, true)
        };

        Efficiency = new() {
            Name = FanChartSeriesName.EfficiencyCurve,
            Points = FanChartSeriesService.CreatePoints(Data.Efficiency.Points, true)
        };

        // Create the stall, system and operating point series.

        Stall = new() {
            Name = FanChartSeriesName.StallCurve,
            Points = FanChartSeriesService.CreatePoints(Data.StallCurve.Points, false)
        };

        System = new() {
            Name = FanChartSeriesName.SystemCurve,
            Points = FanChartSeriesService.CreatePoints(Data.SystemCurve.Points, false)
        };

        OperatingPointHorizontalLine = new() {
            Name = FanChartSeriesName.OperatingPointHorizontalLine,
            Points = FanChartSeriesService.CreatePoints(Data.OperatingPointHorizontalLine.Points, false)
        };

        OperatingPointVerticalLine = new() {
            Name = FanChartSeriesName.OperatingPointVerticalLine,
            Points = FanChartSeriesService.CreatePoints(Data.OperatingPointVerticalLine.Points, false)
        };

        OperatingPoint = new() {
            Name = FanChartSeriesName.OperatingPoint,
            Points = FanChartSeriesService.CreatePoints(Data.OperatingPoint.Points, false)
        };

        MinimumAirflowPoint = new() {
            Name = FanChartSeriesName.MinimumAirflowPoint,
            Points = Data.HasMinimumAirflowPoint ? FanChartSeriesService.CreatePoints(Data.MinimumAirflowPoint.Points, false) : null
        };

        // Create the standard density series, if the air is high altitude.

        if (Data.IsHighAltitude && Data.HasStandardDensityCurves) {
            // The same two-flag condition guards the maximum search below and the drawing code in
            // CreateSvg; all three places must stay in step.
            StaticPressureStandardAirDensity = new() {
                Name = FanChartSeriesName.StaticPressureStandardAirDensityCurve,
                Points = FanChartSeriesService.CreatePoints(Data.StaticPressureStandardAirDensity.Points, true)
            };

            PowerStandardAirDensity = new() {
                Name = FanChartSeriesName.PowerStandardAirDensityCurve,
                Points = FanChartSeriesService.CreatePoints(Data.PowerStandardAirDensity.Points, true)
            };
        }

        // Determine the maximum values.
        int pointCount = Data.StaticPressure.Points.Count;

        // The maxima start at 0, so negative values never lower an axis, and an empty static
        // pressure curve leaves all three at 0.
        double staticPressureMaxY = 0;
        double staticPressureMaxX = 0;
        double powerMaxY = 0;

        // The loop runs over the static pressure point count but indexes the power and
        // standard-density lists with the same i, so those lists need at least as many points.
        for (int i = 0; i < pointCount; i++) {
            if (Data.IsHighAltitude && Data.HasStandardDensityCurves) {
                // Check if the standard density curves have larger Y values.
                staticPressureMaxY = Math.Max(Math.Max(staticPressureMaxY, Data.StaticPressure.Points[i].Y), Data.StaticPressureStandardAirDensity.Points[i].Y);
                // For example, a static pressure peak of 4.2 and a standard-density peak of 5.1
                // give staticPressureMaxY 5.1, so the dashed curve fits under the axis top.
                staticPressureMaxX = Math.Max(Math.Max(staticPressureMaxX, Data.StaticPressure.Points[i].X), Data.StaticPressureStandardAirDensity.Points[i].X);
                // The power maximum likewise takes the larger of the actual and standard-density
                // curves.
                powerMaxY = Math.Max(Math.Max(powerMaxY, Data.Power.Points[i].Y), Data.PowerStandardAirDensity.Points[i].Y);
            } else {
                staticPressureMaxY = Math.Max(staticPressureMaxY, Data.StaticPressure.Points[i].Y);
                staticPressureMaxX = Math.Max(staticPressureMaxX, Data.StaticPressure.Points[i].X);
                // Without standard-density curves, only the actual static pressure and power
                // points decide the maxima.
                powerMaxY = Math.Max(powerMaxY, Data.Power.Points[i].Y);
            }
        }

        // Determine the standard axis specifications.
        FanChartAxisSpecification staticPressureAxisSpec = FanChartAxisService.GetAxisSpecification(FanChartAxisName.StaticPressure, IsMetric, staticPressureMaxY);
        // The airflow range is taken only from static pressure X values, plus standard-density X
        // values when present. Power and efficiency points beyond that reach are not considered.
        FanChartAxisSpecification airflowAxisSpec = FanChartAxisService.GetAxisSpecification(FanChartAxisName.Airflow, IsMetric, staticPressureMaxX);
        FanChartAxisSpecification powerAxisSpec = FanChartAxisService.GetAxisSpecification(FanChartAxisName.Power, IsMetric, powerMaxY);

        // Determine text formatters.
        Func<IEnumerable<double>, int, List<FormattedText>> staticPressureAxisFormatter = staticPressureAxisSpec.Precision switch {
            0 => StaticPressureAxisFormatter0,
            1 => StaticPressureAxisFormatter1,
            2 => StaticPressureAxisFormatter2,
            _ => throw new NotImplementedException($"Received invalid precision ({staticPressureAxisSpec.Precision}) for static pressure axis.")
        };

        // Precisions other than 0 and 1 throw NotImplementedException, so chart creation fails
        // outright rather than falling back to a default.
        Func<IEnumerable<double>, int, List<FormattedText>> airflowAxisFormatter = airflowAxisSpec.Precision switch {
            0 => AirflowAxisFormatter0,
            1 => AirflowAxisFormatter1,
            _ => throw new NotImplementedException($"Received invalid precision ({airflowAxisSpec.Precision}) for airflow axis.")
        };

        // The power axis accepts precisions 0, 1 and 2; any other value throws.
        Func<IEnumerable<double>, int, List<FormattedText>> powerAxisFormatter = powerAxisSpec.Precision switch {
            0 => PowerAxisFormatter0,
            1 => PowerAxisFormatter1,
            2 => PowerAxisFormatter2,
            _ => throw new NotImplementedException($"Received invalid precision ({powerAxisSpec.Precision}) for power axis.")
        };

        // Create the axis specifications with formatters.
        StaticPressureAxis = new() {
            Minimum = 0,
            Maximum = staticPressureAxisSpec.Max,
            Interval = staticPressureAxisSpec.Interval,
            Intervals = staticPressureAxisSpec.Intervals,
            Formatter = staticPressureAxisFormatter
        };

        // Every axis starts at 0; only the maximum, interval and interval count come from the
        // specification.
        PowerAxis = new() {
            Minimum = 0,
            Maximum = powerAxisSpec.Max,
            Interval = powerAxisSpec.Interval,
            Intervals = powerAxisSpec.Intervals,
            Formatter = powerAxisFormatter
        };

        // The efficiency range is fixed, so efficiency points above 100 or below 0 fall outside
        // the plot area.
        EfficiencyAxis = new() {
            Minimum = 0,
            Maximum = 100,
            Interval = 10,
            Intervals = 10,
            Formatter = EfficiencyFormatter
        };

        // AirflowAxis supplies MinX and MaxX for all three coordinate systems, so it is the one
        // horizontal scale for the whole chart.
        AirflowAxis = new() {
            Minimum = 0,
            Maximum = airflowAxisSpec.Max,
            Interval = airflowAxisSpec.Interval,
            Intervals = airflowAxisSpec.Intervals,
            Formatter = airflowAxisFormatter
        };
    }

    /// <summary>
    /// Creates the SVG XML.
    /// </summary>
    /// <returns>The SVG XML.</returns>
    internal string CreateSvg() {
        // All fields are rebuilt here, so calling CreateSvg twice produces a fresh set of series
        // and axes each time.
        Inititalize();

        // Define the series coordinates.

        LinearCoordinateSystem2D staticPressureSeriesXYCoordinates = new(StaticPressure.Points, Width, Height) {
            MinX = AirflowAxis.Minimum,
            MaxX = AirflowAxis.Maximum,
            MinY = StaticPressureAxis.Minimum,
            MaxY = StaticPressureAxis.Maximum
        };

        // All three coordinate systems share the 500 by 280 area and the airflow range but map Y
        // to their own range. Efficiency 50 and half the static pressure maximum both land at mid
        // height.
        LinearCoordinateSystem2D powerSeriesXYCoordinates = new(Power.Points, Width, Height) {
            MinX = AirflowAxis.Minimum,
            MaxX = AirflowAxis.Maximum,
            MinY = PowerAxis.Minimum,
            MaxY = PowerAxis.Maximum
        };

        // Efficiency labels and the efficiency title also use this system, which places the
        // right-hand labels at the efficiency tick heights.
        LinearCoordinateSystem2D efficiencySeriesXYCoordinates = new(Efficiency.Points, Width, Height) {
            MinX = AirflowAxis.Minimum,
            MaxX = AirflowAxis.Maximum,
            MinY = EfficiencyAxis.Minimum,
            MaxY = EfficiencyAxis.Maximum
        };

        // Create the series.

        DataLine<IReadOnlyList<double>> staticPressure = new(StaticPressure.Points, staticPressureSeriesXYCoordinates) {
            Smooth = true,
            PresentationAttributes = new() {
                Font = Font,
                Stroke = new SolidColourBrush(ColorStaticPressure),
                LineWidth = LineWidthCurve
            }
        };

        // Drawn solid at the standard curve width; its dashed standard-density counterpart uses
        // the same power coordinate system.
        DataLine<IReadOnlyList<double>> power = new(Power.Points, powerSeriesXYCoordinates) {
            Smooth = true,
            PresentationAttributes = new() {
                Font = Font,
                Stroke = new SolidColourBrush(ColorPower),
                LineWidth = LineWidthCurve
            }
        };

        DataLine<IReadOnlyList<double>> efficiency = new(Efficiency.Points, efficiencySeriesXYCoordinates) {
            Smooth = true,
            PresentationAttributes = new() {
                Font = Font,
                Stroke = new SolidColourBrush(ColorEfficiency),
                LineWidth = LineWidthCurve
            }
        };

        // These stay null unless both high-altitude flags hold, and they are added to the plot
        // only under the same check.
        DataLine<IReadOnlyList<double>>? staticPressureStandardAirDensity = null;
        DataLine<IReadOnlyList<double>>? powerStandardAirDensity = null;

        if (Data.IsHighAltitude && Data.HasStandardDensityCurves) {
            // Dashed 8 on, 4 off at the thinner width, so it reads as a reference beside the solid
            // actual curve.
            staticPressureStandardAirDensity = new(StaticPressureStandardAirDensity.Points, staticPressureSeriesXYCoordinates) {
                Smooth = true,
                PresentationAttributes = new() {
                    Font = Font,
                    Stroke = new SolidColourBrush(ColorStaticPressure),
                    LineDash = new LineDash(8, 4, 0),
                    LineWidth = LineWidthCurveDashed
                }
            };

            // Uses the power coordinate system, so it shares the power axis scale with the solid
            // power curve.
            powerStandardAirDensity = new(PowerStandardAirDensity.Points, powerSeriesXYCoordinates) {
                Smooth = true,
                PresentationAttributes = new() {
                    Font = Font,
                    Stroke = new SolidColourBrush(ColorPower),
                    LineDash = new LineDash(8, 4, 0),
                    LineWidth = LineWidthCurveDashed
                }
            };
        }

        // The stall dash pattern of 4 on, 3 off at full width tells it apart from the 8 on, 4 off
        // standard-density curves.
        DataLine<IReadOnlyList<double>> stall = new(Stall.Points, staticPressureSeriesXYCoordinates) {
            Smooth = true,
            PresentationAttributes = new() {
                Font = Font,
                Stroke = new SolidColourBrush(ColorStallCurve),
                LineDash = new LineDash(4, 3, 0),
                LineWidth = LineWidthCurve
            }
        };

        // Plotted on the static pressure scale, so the operating point can sit where it meets the
        // static pressure curve.
        DataLine<IReadOnlyList<double>> system = new(System.Points, staticPressureSeriesXYCoordinates) {
            Smooth = true,
            PresentationAttributes = new() {
                Font = Font,
                Stroke = new SolidColourBrush(ColorSystemCurve),
                LineWidth = LineWidthCurve
            }
        };

        // The crosshair dots and the line below share the same points, so each crosshair shows as
        // a thin line with a dot at every point.
        ScatterPoints<IReadOnlyList<double>> operatingPointHorizontalLineScatter = new(OperatingPointHorizontalLine.Points, staticPressureSeriesXYCoordinates) {
            Size = PointSizeSmall,
            PresentationAttributes = new() {
                Font = Font,
                Fill = new SolidColourBrush(ColorOperatingPointLine),
                Stroke = null
            }
        };

        // Smoothing a series that holds only two points would still draw a straight segment.
        DataLine<IReadOnlyList<double>> operatingPointHorizontalLineData = new(OperatingPointHorizontalLine.Points, staticPressureSeriesXYCoordinates) {
            Smooth = true,
            PresentationAttributes = new() {
                Font = Font,
                Stroke = new SolidColourBrush(ColorOperatingPointLine),
                LineWidth = LineWidthGrid
            }
        };

        // Vertical counterpart of the horizontal crosshair dots, also on the static pressure
        // scale.
        ScatterPoints<IReadOnlyList<double>> operatingPointVerticalLineScatter = new(OperatingPointVerticalLine.Points, staticPressureSeriesXYCoordinates) {
            Size = PointSizeSmall,
            PresentationAttributes = new() {
                Font = Font,
                Fill = new SolidColourBrush(ColorOperatingPointLine),
                Stroke = null
            }
        };

        // Uses the grid line width, so the crosshair matches the weight of the grid.
        DataLine<IReadOnlyList<double>> operatingPointVerticalLineData = new(OperatingPointVerticalLine.Points, staticPressureSeriesXYCoordinates) {
            Smooth = true,
            PresentationAttributes = new() {
                Font = Font,
                Stroke = new SolidColourBrush(ColorOperatingPointLine),
                LineWidth = LineWidthGrid
            }
        };

        // Filled with ColorSystemCurve directly, so the marker matches the system curve.
        ScatterPoints<IReadOnlyList<double>> operationPoint = new(OperatingPoint.Points, staticPressureSeriesXYCoordinates) {
            Size = PointSizeLarge,
            PresentationAttributes = new() {
                Font = Font,
                Fill = new SolidColourBrush(ColorSystemCurve),
                Stroke = null
            }
        };

        ScatterPoints<IReadOnlyList<double>>? minimumAirflowPoint = null;
        if (Data.HasMinimumAirflowPoint) {
            // Built only when the flag is set, because MinimumAirflowPoint.Points is null
            // otherwise.
            minimumAirflowPoint = new(MinimumAirflowPoint.Points, staticPressureSeriesXYCoordinates) {
                Size = PointSizeLarge,
                PresentationAttributes = new() {
                    Font = Font,
                    Fill = new SolidColourBrush(ColorStallCurve),
                    Stroke = null
                }
            };
        }

        // Add the grid and axes.

        Grid grid = new([AirflowAxis.Minimum, StaticPressureAxis.Minimum], [AirflowAxis.Minimum, StaticPressureAxis.Maximum], [AirflowAxis.Maximum, StaticPressureAxis.Minimum], [AirflowAxis.Maximum, StaticPressureAxis.Maximum], staticPressureSeriesXYCoordinates) {
            IntervalCount = StaticPressureAxis.Intervals,
            PresentationAttributes = new() {
                Stroke = new SolidColourBrush(ColorGridLineStroke),
                LineWidth = LineWidthGrid
            }
        };

        // Uses the same four corners as the grid above with the second and third swapped, and
        // counts airflow intervals instead of pressure intervals, so its lines run across the
        // other direction.
        Grid verticalGrid = new([AirflowAxis.Minimum, StaticPressureAxis.Minimum], [AirflowAxis.Maximum, StaticPressureAxis.Minimum], [AirflowAxis.Minimum, StaticPressureAxis.Maximum], [AirflowAxis.Maximum, StaticPressureAxis.Maximum], staticPressureSeriesXYCoordinates) {
            IntervalCount = AirflowAxis.Intervals,
            PresentationAttributes = new() {
                Stroke = new SolidColourBrush(ColorGridLineStroke),
                LineWidth = LineWidthGrid
            }
        };

        // X Axis
        Point xAxisStart = new(AirflowAxis.Minimum, StaticPressureAxis.Minimum);
        // The x axis runs along the bottom edge at the static pressure minimum, in static pressure
        // coordinates.
        Point xAxisEnd = new(AirflowAxis.Maximum, StaticPressureAxis.Minimum);

        // ArrowSize 0 draws a plain line without an arrowhead.
        ContinuousAxis xAxis = new(xAxisStart, xAxisEnd, staticPressureSeriesXYCoordinates) {
            ArrowSize = 0,
            PresentationAttributes = new() {
                Stroke = new SolidColourBrush(ColorGridLineStroke),
                LineWidth = LineWidthAxis
            }
        };

        // Tick count follows the airflow intervals, so ticks line up with the vertical grid lines.
        ContinuousAxisTicks xAxisTicks = new(xAxisStart, xAxisEnd, staticPressureSeriesXYCoordinates) {
            PresentationAttributes = new() {
                Stroke = new SolidColourBrush(ColorGridLineStroke),
                LineWidth = LineWidthAxis
            },
            IntervalCount = AirflowAxis.Intervals
        };

        // Labels sit 10 units below the axis. The airflow formatter prints only the horizontal
        // coordinate of each tick point.
        ContinuousAxisLabels xAxisLabels = new(xAxisStart, xAxisEnd, staticPressureSeriesXYCoordinates) {
            Rotation = 0,
            Alignment = TextAnchors.Center,
            Baseline = TextBaselines.Top,
            Position = _ => 10,
            PresentationAttributes = new() {
                Font = Font,
                Fill = new SolidColourBrush(ColorBlack),
                Stroke = null
            },
            IntervalCount = AirflowAxis.Intervals,
            TextFormat = AirflowAxis.Formatter
        };

        Point xAxisTitleStart = new(AirflowAxis.Minimum, StaticPressureAxis.Minimum);
        Point xAxisTitleEnd = new(AirflowAxis.Maximum, StaticPressureAxis.Minimum);

        // The title text comes from the static pressure curve's X axis name and sits at offset 25,
        // below the labels at 10.
        ContinuousAxisTitle xAxisTitle = new([new FormattedText(Data.StaticPressure.AxisX.Name, Font, Script.Normal, new SolidColourBrush(ColorBlack))], xAxisTitleStart, xAxisTitleEnd, staticPressureSeriesXYCoordinates) {
            Alignment = TextAnchors.Center,
            Baseline = TextBaselines.Top,
            Position = 25
        };

        // Y-left Axis
        Point yLeftAxisStart = new(AirflowAxis.Minimum, StaticPressureAxis.Minimum);
        // The left axis is the vertical line at the airflow minimum, spanning the static pressure
        // range.
        Point yLeftAxisEnd = new(AirflowAxis.Minimum, StaticPressureAxis.Maximum);

        ContinuousAxis yLeftAxis = new(yLeftAxisStart, yLeftAxisEnd, staticPressureSeriesXYCoordinates) {
            ArrowSize = 0,
            PresentationAttributes = new() {
                Stroke = new SolidColourBrush(ColorGridLineStroke),
                LineWidth = LineWidthAxis
            }
        };

        ContinuousAxisTicks yLeftAxisTicks = new(yLeftAxisStart, yLeftAxisEnd, staticPressureSeriesXYCoordinates) {
            PresentationAttributes = new() {
                Stroke = new SolidColourBrush(ColorGridLineStroke),
                LineWidth = LineWidthAxis
            },
            IntervalCount = StaticPressureAxis.Intervals
        };

        // Right-aligned labels at offset -10 end just left of the axis, and they print the
        // vertical coordinate only.
        ContinuousAxisLabels yLeftAxisLabels = new(yLeftAxisStart, yLeftAxisEnd, staticPressureSeriesXYCoordinates) {
            Alignment = TextAnchors.Right,
            Baseline = TextBaselines.Middle,
            PresentationAttributes = new() {
                Font = Font,
                Fill = new SolidColourBrush(ColorStaticPressure),
                Stroke = null
            },
            Position = _ => -10,
            IntervalCount = StaticPressureAxis.Intervals,
            TextFormat = StaticPressureAxis.Formatter
        };

        Point yLeftAxisTitleStart = new(AirflowAxis.Minimum, StaticPressureAxis.Minimum);
        Point yLeftAxisTitleEnd = new(AirflowAxis.Minimum, StaticPressureAxis.Maximum);

        // Offset -35 places the title to the left of the labels at -10.
        ContinuousAxisTitle yLeftAxisTitle = new([new FormattedText(Data.StaticPressure.AxisY.Name, Font, Script.Normal, new SolidColourBrush(ColorStaticPressure))], yLeftAxisTitleStart, yLeftAxisTitleEnd, staticPressureSeriesXYCoordinates) {
            Alignment = TextAnchors.Center,
            Baseline = TextBaselines.Bottom,
            Position = -35
        };

        // Y-right axis
        Point yRightEfficiencyStart = new(AirflowAxis.Maximum, EfficiencyAxis.Minimum);
        // The right side has labels and titles but no axis line or ticks; only the left and bottom
        // axes have lines.
        Point yRightEfficiencyEnd = new(AirflowAxis.Maximum, EfficiencyAxis.Maximum);

        // Efficiency labels start 7 units right of the plot edge, left-aligned.
        ContinuousAxisLabels yRightEfficiencyLabels = new(yRightEfficiencyStart, yRightEfficiencyEnd, efficiencySeriesXYCoordinates) {
            Alignment = TextAnchors.Left,
            Baseline = TextBaselines.Middle,
            PresentationAttributes = new() {
                Font = Font,
                Fill = new SolidColourBrush(ColorEfficiency),
                Stroke = null
            },
            Position = _ => 7,
            IntervalCount = EfficiencyAxis.Intervals,
            TextFormat = EfficiencyFormatter
        };

        Point yRightEfficiencyTitleStart = new(AirflowAxis.Maximum, EfficiencyAxis.Minimum);
        Point yRightEfficiencyTitleEnd = new(AirflowAxis.Maximum, EfficiencyAxis.Maximum);

        // Offset 35 puts the efficiency title outside its labels.
        ContinuousAxisTitle yRightEfficiencyTitle = new([new FormattedText(Data.Efficiency.AxisY.Name, Font, Script.Normal, new SolidColourBrush(ColorEfficiency))], yRightEfficiencyTitleStart, yRightEfficiencyTitleEnd, efficiencySeriesXYCoordinates) {
            Alignment = TextAnchors.Center,
            Baseline = TextBaselines.Bottom,
            Position = 35
        };

        Point yRightPowerStart = new(AirflowAxis.Maximum, PowerAxis.Minimum);
        Point yRightPowerEnd = new(AirflowAxis.Maximum, PowerAxis.Maximum);

        // Power labels sit at 43, further out than the efficiency labels at 7, so the two
        // right-hand columns don't overlap.
        ContinuousAxisLabels yRightPowerLabels = new(yRightPowerStart, yRightPowerEnd, powerSeriesXYCoordinates) {
            Alignment = TextAnchors.Left,
            Baseline = TextBaselines.Middle,
            PresentationAttributes = new() {
                Font = Font,
                Fill = new SolidColourBrush(ColorPower),
                Stroke = null
            },
            Position = _ => 43,
            IntervalCount = PowerAxis.Intervals,
            TextFormat = PowerAxis.Formatter
        };

        Point yRightPowerTitleStart = new(AirflowAxis.Maximum, PowerAxis.Minimum);
        Point yRightPowerTitleEnd = new(AirflowAxis.Maximum, PowerAxis.Maximum);

        // The power title uses the power coordinate system so it is centred on the power range.
        ContinuousAxisTitle yRightPowerTitle = new([new FormattedText(Data.Power.AxisY.Name, Font, Script.Normal, new SolidColourBrush(ColorPower))], yRightPowerTitleStart, yRightPowerTitleEnd, powerSeriesXYCoordinates) {
            Alignment = TextAnchors.Center,
            Baseline = TextBaselines.Bottom,
            Position = PowerAxis.Interval < 1 ? 73 : 67
        };

        // Add the texts.
        double yLeftMax = StaticPressureAxis.Maximum / 10;
        // Spacings are in static pressure data units. With a maximum of 5 and non-metric units,
        // yLeftMax is 0.5 and the spacing 0.125. With a metric maximum of 1500, they are 150 and
        // 25.
        double yLeftTitleSpacing = yLeftMax / (IsMetric ? 6 : 4);

        // Add the model name title
        Point titleModelPoint = new((AirflowAxis.Maximum - AirflowAxis.Minimum) / 2, StaticPressureAxis.Maximum + yLeftMax);
        // Bottom baseline keeps the model title above its point, in a 14-point font made from the
        // shared family.
        TextLabel<IReadOnlyList<double>> titleModelLabel = new(Data.TitleModel, titleModelPoint, staticPressureSeriesXYCoordinates) {
            Alignment = TextAnchors.Center,
            Baseline = TextBaselines.Bottom,
            PresentationAttributes = new() {
                Font = new(Family, 14),
                Fill = new SolidColourBrush(Colour.FromRgb(0, 0, 0)),
                Stroke = null
            }
        };

        // Add the title --[conditions] text.
        Point conditionsTextPoint = new(titleModelPoint[0], titleModelPoint[1] - yLeftTitleSpacing);
        // The conditions line hangs from a point slightly below the model title point, with a top
        // baseline, so it sits under the title text.
        TextLabel<IReadOnlyList<double>> conditionsTextLabel = new(Data.TitleConditions, conditionsTextPoint, staticPressureSeriesXYCoordinates) {
            Alignment = TextAnchors.Center,
            Baseline = TextBaselines.Top,
            PresentationAttributes = new() {
                Font = new(Family, 14),
                Fill = new SolidColourBrush(Colour.FromRgb(0, 0, 0)),
                Stroke = null
            }
        };

        // Create the plot.
        Plot plot = new();

        // Axes and grids.
        plot.AddPlotElements(grid, verticalGrid, xAxisTicks, xAxisLabels, yLeftAxisTicks, yLeftAxisLabels, xAxisTitle, yLeftAxisTitle, yRightEfficiencyLabels, yRightEfficiencyTitle, yRightPowerLabels, yRightPowerTitle);

        // Series.
        if (Data.IsHighAltitude && Data.HasStandardDensityCurves) {
            // Added before the main curves, so the dashed standard-density curves are drawn
            // beneath them.
            plot.AddPlotElements(powerStandardAirDensity!, staticPressureStandardAirDensity!);
        }

        // Order sets stacking: curves, then crosshair lines, axis lines, dots, markers and titles,
        // with later elements drawn on top.
        plot.AddPlotElements(stall, power, efficiency, staticPressure, system, operatingPointHorizontalLineData, operatingPointVerticalLineData, xAxis, yLeftAxis, operatingPointHorizontalLineScatter, operatingPointVerticalLineScatter, operationPoint, titleModelLabel, conditionsTextLabel);

        if (Data.HasMinimumAirflowPoint) {
            // Added last, so the minimum airflow marker draws above everything else.
            plot.AddPlotElement(minimumAirflowPoint!);
        }

        // Render and save to an SVG document.
        XmlDocument svg = plot.Render().SaveAsSVG(SVGContextInterpreter.TextOptions.ConvertIntoPaths, null, null, false);

        // Fix the SVG document to be compatible with SVG to XAML converter.
        FixSvgDocument(svg);

        // Text was converted into paths during rendering, so the SVG needs no font to display the
        // labels.
        return ToXml(svg);
    }

    /// <summary>
    /// Indented formatting puts each element on its own indented line in the returned string.
    /// </summary>
    private static string ToXml(XmlDocument doc) {
        using StringWriter writer = new();
        using XmlTextWriter xmlWriter = new(writer) {
            Formatting = Formatting.Indented
        };

        // WriteTo writes the document node and every child, including the root svg element.
        doc.WriteTo(xmlWriter);
        // Returns the text gathered in the StringWriter; the writers are disposed when the method
        // exits.
        return writer.ToString();
    }
    #endregion

    #region Models
    /// <summary>
    /// Zero-decimal wrapper over AxisValue, passed to the format helpers as a delegate.
    /// </summary>
    private static string Formatter0(double value) {
        return AxisValue(value, 0);
    }

    private static string Formatter1(double value) {
        return AxisValue(value, 1);
    }

    private static string Formatter2(double value) {
        return AxisValue(value, 2);
    }

    /// <summary>
    /// Builds the pattern "{0:f2}" for digits 2, rounds first and then formats. Math.Round rounds
    /// midpoints to even by default, so 2.5 with 0 digits gives "2". Current culture sets the
    /// decimal separator.
    /// </summary>
    private static string AxisValue(double value, int digits) {
        return string.Format($"{{0:f{digits}}}", Math.Round(value, digits));
    }

    /// <summary>
    /// Returns the next multiple of interval above max. For max 4.2 and interval 0.5, floor(8.4) is
    /// 8, giving 4.0 + 0.5 = 4.5. A max exactly on a multiple, such as 4.0, also yields 4.5.
    /// Interval must be non-zero.
    /// </summary>
    internal static double RoundToNextInterval(double max, double interval) {
        double top = Math.Floor(max / interval) * interval + interval;
        double margin = interval / 25;
        // When Mathematics.IsClose, given tolerances 1e-9 and interval/25, reports max close to
        // top, one more interval is added, giving 5.0 in the example above.
        if (Mathematics.IsClose(max, top, 0.000000001, margin)) {
            top += interval;
        }
        return top;
    }
    #endregion

    #region Helpers
    private static void FixSvgDocument(XmlDocument doc) {
        // Remove the empty default style element.
        XmlNode svgDocumentNode = doc.ChildNodes.Cast<XmlNode>().ToList().Last();
        List<XmlNode> nodesToRemove = new(2);
        // Only direct children of the root are checked; style elements nested deeper are left
        // alone.
        foreach (XmlNode node in svgDocumentNode.ChildNodes.Cast<XmlNode>()) {
            if (node.Name == "style") {
                // The whitespace test catches blank text, and HasChildNodes catches a style
                // element with no content at all.
                if (string.IsNullOrWhiteSpace(node.InnerText) || !node.HasChildNodes) {
                    nodesToRemove.Add(node);
                    continue;
                }
            }
        }
        // Removal happens in a second pass because removing nodes while enumerating the live
        // ChildNodes collection would disturb the loop.
        foreach (XmlNode node in nodesToRemove) {
            svgDocumentNode.RemoveChild(node);
        }
    }
    #endregion
}
