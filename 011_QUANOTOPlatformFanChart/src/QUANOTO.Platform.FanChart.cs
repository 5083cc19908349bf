/*
 * Turns fan operating graph data into a PNG image of a titled line chart and wraps the bytes in a
 * file object that can be written to disk. FanChartImage reads the fan type text in its
 * constructor. CreateImage then builds the chart from FanChartService data and a title text block,
 * stacks them, lays them out offscreen through a Viewbox, and renders the stack to PNG bytes at
 * double pixel density. ConvertFromPerformanceValues builds the graph data from a
 * PerformanceValues source while switching that source's output units to US for the duration.
 * FanChartImageFile carries the fan identity and image bytes, and resolves a directory and a
 * sanitized file name when written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using LiveCharts;
using LiveCharts.Wpf;
using LiveCharts.Wpf.Charts.Base;

namespace QUANOTO.Platform.FanChart;

/// <summary>
/// Renders one fan chart; the data, unit choice, fan identity and font are fixed at construction
/// and reused by every CreateImage call.
/// </summary>
internal class FanChartImage
{
    #region Constants
    /// <summary>
    /// Width and Height are the fallback chart size used when the new chart has no render size yet.
    /// </summary>
    private const int Width = 960;
    private const int Height = 540;
    /// <summary>
    /// Used both as the title's top padding and as the left and right margin added to the Viewbox
    /// layout size.
    /// </summary>
    private const double Padding = 20.0;
    #endregion

    #region Fields
    private readonly Ecat.Domain.Objects.FanOperatingGraphData Data;
    private readonly bool IsMetric;
    private readonly FanType FanType;
    private readonly string FanModel;
    private readonly int FanQuantity;
    private readonly FontFamily FontFamily;
    #endregion

    #region .ctor
    /// <summary>
    /// The fan type is matched case-insensitively, so "supply" or "Supply" both give
    /// FanType.Supply; any other text throws NotImplementedException, so no instance exists with an
    /// unsupported type. One font family is created here and shared by axes, series, legend and
    /// title.
    /// </summary>
    internal FanChartImage(Ecat.Domain.Objects.FanOperatingGraphData data, bool isMetric)
    {
        Data = data;
        IsMetric = isMetric;
        FanType = Data.FanType.ToUpperInvariant() switch
        {
            "SUPPLY" => FanType.Supply,
            "RETURN" => FanType.Return,
            "EXHAUST" => FanType.Exhaust,
            _ => throw new NotImplementedException($"Received invalid {nameof(Ecat.Domain.Objects.FanOperatingGraphData)}.{nameof(Data.FanType)} ({Data.FanType})"),
        };
        FanModel = Data.FanName;
        FanQuantity = Data.FanQTY;
        FontFamily = FanChartStatic.CreateDefaultFontFamily();
    }
    #endregion

    #region Internal Methods
    /// <summary>
    /// Builds the visuals, drives WPF layout by hand because nothing is hosted in a window, and
    /// returns the rendered PNG together with the fan type, model and quantity.
    /// </summary>
    internal FanChartImageFile CreateImage()
    {
        // Chart
        CartesianChart chart = CreateChart();

        // Title
        TextBlock title = CreateTitle();

        // StackPanel
        Size invalidSize = default;
        Size renderSize = new(Width, Height);
        // A freshly constructed chart has a zero render size, which would give a zero-sized
        // bitmap, so it gets the 960x540 default.
        if (chart.RenderSize == invalidSize)
        {
            chart.RenderSize = renderSize;
        }
        // Kept so the chart's size can be put back after the Viewbox pass resizes it.
        Size origRenderSize = chart.RenderSize;
        // The title must be measured first, otherwise its ActualWidth is zero and the comparison
        // below is meaningless.
        ForceTextBlockCalculateDimensions(title);
        if (title.ActualWidth < chart.ActualWidth)
        {
            // Example: chart 960 wide and title 600 wide gives 180 on each side, so the title box
            // spans the chart and its text sits centered above it. A title as wide as the chart or
            // wider gets no extra padding.
            double padding = (chart.ActualWidth - title.ActualWidth) / 2.0;
            title.Padding = new(padding, Padding, padding, 0);
        }
        StackPanel sp = new()
        {
            VerticalAlignment = VerticalAlignment.Center,
            HorizontalAlignment = HorizontalAlignment.Center,
        };
        sp.Children.Add(title);
        sp.Children.Add(chart);
        // Lays out the stack so the children's actual sizes reflect their final arrangement before
        // the Viewbox size is derived from them.
        sp.UpdateLayout();

        Viewbox vb = new()
        {
            Stretch = Stretch.Uniform,
            HorizontalAlignment = HorizontalAlignment.Center,
        };
        vb.Child = sp;
        // The layout size is the wider of the two children and their combined height.
        double width = Math.Max(chart.ActualWidth, title.ActualWidth);
        Size size = new(
            width,
            title.ActualHeight + chart.ActualHeight);
        // Example: width 960 with a 60 high title over a 540 high chart gives 1000 by 650, adding
        // 2 * Padding horizontally and 50 vertically.
        Size zoomSize = new(
            width + Padding * 2,
            size.Height + 50.0);
        // Measure and Arrange are called directly because the Viewbox has no parent to run layout
        // for it.
        vb.Measure(zoomSize);
        vb.Arrange(new Rect(new Point(0, 0), new Point(zoomSize.Width, zoomSize.Height)));

        // Revert Chart
        if (origRenderSize != invalidSize)
        {
            chart.RenderSize = origRenderSize;
        }
        // Both the chart and its model updater are run so the series visuals are regenerated at
        // the restored size before the stack is captured.
        chart.Update(false, true); // force chart redraw
        chart.Model.Updater.Run(false, true);
        // The stack's size is set and laid out again because CreatePngImage sizes the bitmap from
        // its ActualWidth and ActualHeight.
        sp.RenderSize = zoomSize;
        sp.UpdateLayout();
        vb.UpdateLayout();

        // The stack, not the Viewbox, is what gets rendered.
        byte[] contents = CreatePngImage(sp);
        return new(FanType, FanModel, FanQuantity, FanChartImageFileType.Png, contents);
    }

    /// <summary>
    /// Measuring with infinite space gives the title's unconstrained text size, and arranging at
    /// that desired size fills in ActualWidth and ActualHeight.
    /// </summary>
    private static void ForceTextBlockCalculateDimensions(TextBlock block)
    {
        block.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        block.Arrange(new Rect(block.DesiredSize));
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Takes series and axes from FanChartService and applies the shared font to each;
    /// Cast&lt;LineSeries&gt; throws InvalidCastException if any series is of another kind.
    /// </summary>
    private CartesianChart CreateChart()
    {
        // Create Custom Chart
        FanChartService service = new(Data, IsMetric);
        FanChartData data = service.CreateData();

        foreach (Axis axis in data.XAxes)
        {
            axis.FontFamily = FontFamily;
        }
        foreach (Axis axis in data.YAxes)
        {
            axis.FontFamily = FontFamily;
        }
        foreach (LineSeries series in data.Series.Cast<LineSeries>())
        {
            series.FontFamily = FontFamily;
        }

        // Animations are off so the immediate offscreen render shows series at their final values
        // rather than partway through a transition.
        CartesianChart chart = new()
        {
            FontWeight = FontWeights.Bold,
            FontSize = 14.0,
            Padding = new(20, 10, 20, 30),
            // CHART PROPERTIES
            DisableAnimations = true,
            LegendLocation = LegendLocation.Bottom,
            // SERIES, AXES
            Series = data.Series,
            AxisX = data.XAxes,
            AxisY = data.YAxes,
        };
        // The legend is overridden to normal weight, while the chart itself, and so its axes, stay
        // bold.
        chart.ChartLegend.FontFamily = FontFamily;
        chart.ChartLegend.FontStretch = FanChartStatic.DefaultFontStretch;
        chart.ChartLegend.FontWeight = FontWeights.Normal;

        return chart;
    }

    /// <summary>
    /// The title text comes from FanChartService for the same data and unit choice as the chart;
    /// wrapping lets a long title break over lines.
    /// </summary>
    private TextBlock CreateTitle()
    {
        TextBlock title = new()
        {
            Text = FanChartService.CreateFanChartTitleText(Data, IsMetric),
            HorizontalAlignment = HorizontalAlignment.Center,
            TextAlignment = TextAlignment.Center,
            FontFamily = FontFamily,
            FontStretch = FanChartStatic.DefaultFontStretch,
            FontWeight = FontWeights.Normal,
            FontSize = 24.0,
            TextWrapping = TextWrapping.Wrap,
        };
        return title;
    }

    /// <summary>
    /// Pixel size is the layout size times 2 at 192 DPI, twice the WPF 96 DPI, so the image keeps
    /// its logical size at double sharpness. Example: 1000 by 650 becomes 2000 by 1300 pixels;
    /// fractional sizes are truncated by the int cast.
    /// </summary>
    private static byte[] CreatePngImage(StackPanel sp)
    {
        PngBitmapEncoder pngEncoder = new();
        const int dpiX = 192;
        const int dpiY = 192;
        const int upscaleFactor = 2;
        RenderTargetBitmap renderBitmap = new(
            (int)(sp.ActualWidth * upscaleFactor),
            (int)(sp.ActualHeight * upscaleFactor),
            dpiX,
            dpiY,
            PixelFormats.Pbgra32);
        renderBitmap.Render(sp);

        BitmapFrame frame = BitmapFrame.Create(renderBitmap);
        pngEncoder.Frames.Add(frame);

        using MemoryStream ms = new();
        // The encoder writes into memory and ToArray returns the encoded bytes, so no file is
        // touched here.
        pngEncoder.Save(ms);
        return ms.ToArray();
    }
    #endregion

    #region Internal Static Methods
    /// <summary>
    /// Reads one fan's values from the PerformanceValues source for the given type. The source's
    /// output unit system is switched to US so every number read is in US units, and the previous
    /// setting is put back before returning. int.Parse and double.Parse throw on any text they
    /// cannot read.
    /// </summary>
    internal static Ecat.Domain.Objects.FanOperatingGraphData ConvertFromPerformanceValues(PerformanceValues values, FanType type)
    {
        PerformanceValuesOutputUnitSystem orig = values.OutputUnitSystem;
        values.OutputUnitSystem = PerformanceValuesOutputUnitSystem.US;

        Ecat.Domain.Objects.FanOperatingGraphData result = new()
        {
            FanType = type.ToString(),
        };
        switch (type)
        {
            case FanType.Supply:
                {
                    result.FanName = values.GetValue(ReportDictionaryBlowerRatingSupply.SupplyFan);
                    result.FanQTY = int.Parse(values.GetValue(ReportDictionaryBlowerRatingSupply.SupplyFanQuantity));
                    result.FanRPM = int.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingSupply.RPM));
                    double minFlow = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingSupply.MinFlow));
                    double totalFlow = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingSupply.TotalFlow));
                    // Example: minFlow 2000 and totalFlow 8000 give 100 * 6000 / 8000 = 75; a
                    // result of 66.67 becomes 66 by truncation. A minFlow of zero or less always
                    // gives 100.
                    int percent = minFlow > 0.0 ? (int)(100.0 * (totalFlow - minFlow) / totalFlow) : 100;
                    result.WidthPercent = percent;
                    result.MinVAVSP = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingSupply.MinVAVSP));
                    result.MinCFMPoint_CFM = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingSupply.MinCFMPoint_CFM));
                    result.MinCFMPoint_SP = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingSupply.MinCFMPoint_SP));
                    result.OperatingPoint = new()
                    {
                        CFM = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingSupply.SupplyFanCFM)),
                        SP = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingSupply.SupplyFanSP)),
                    };
                    // Stall points pair the two lists by index, with the count taken from the CFM
                    // list; a shorter SP list throws ArgumentOutOfRangeException.
                    List<string> stallPointsCFM = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingSupply.SystemEffectStallPtCFM);
                    List<string> stallPointsSP = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingSupply.SystemEffectStallPtSP);
                    result.FanChartStallLinePoints = new();
                    result.FanChartStallLinePoints.EnsureCapacity(stallPointsCFM.Count);
                    for (int i = 0; i < stallPointsCFM.Count; i++)
                    {
                        result.FanChartStallLinePoints.Add(new()
                        {
                            CFM = double.Parse(stallPointsCFM[i]),
                            SP = double.Parse(stallPointsSP[i]),
                        });
                    }
                    // Each curve point takes CFM, SP and BHP from the same index of three lists,
                    // and the count comes from the CFM list, so the other two must be at least as
                    // long.
                    List<string> chartCFMs = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingSupply.FanCurveCFMVa);
                    List<string> chartSPs = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingSupply.FanCurveSPVa);
                    List<string> chartBHPs = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingSupply.FanCurveBHPVa);
                    result.FanChartPoints = new();
                    result.FanChartPoints.EnsureCapacity(stallPointsCFM.Count);
                    for (int i = 0; i < chartCFMs.Count; i++)
                    {
                        result.FanChartPoints.Add(new()
                        {
                            CFM = double.Parse(chartCFMs[i]),
                            SP = double.Parse(chartSPs[i]),
                            BHP = double.Parse(chartBHPs[i]),
                        });
                    }
                    break;
                }
            // Same reads as the supply branch, keyed by the return fan report entries.
            case FanType.Return:
                {
                    result.FanName = values.GetValue(ReportDictionaryBlowerRatingReturn.ReturnFan);
                    result.FanQTY = int.Parse(values.GetValue(ReportDictionaryBlowerRatingReturn.ReturnFanQuantity));
                    result.FanRPM = int.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingReturn.RPM));
                    double minFlow = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingReturn.MinFlow));
                    double totalFlow = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingReturn.TotalFlow));
                    int percent = minFlow > 0.0 ? (int)(100.0 * (totalFlow - minFlow) / totalFlow) : 100;
                    result.WidthPercent = percent;
                    result.MinVAVSP = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingReturn.MinVAVSP));
                    result.MinCFMPoint_CFM = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingReturn.MinCFMPoint_CFM));
                    result.MinCFMPoint_SP = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingReturn.MinCFMPoint_SP));
                    result.OperatingPoint = new()
                    {
                        CFM = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingReturn.ReturnFanCFM)),
                        SP = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingReturn.ReturnFanSP)),
                    };
                    List<string> stallPointsCFM = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingReturn.SystemEffectStallPtCFM);
                    List<string> stallPointsSP = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingReturn.SystemEffectStallPtSP);
                    result.FanChartStallLinePoints = new();
                    result.FanChartStallLinePoints.EnsureCapacity(stallPointsCFM.Count);
                    for (int i = 0; i < stallPointsCFM.Count; i++)
                    {
                        result.FanChartStallLinePoints.Add(new()
                        {
                            CFM = double.Parse(stallPointsCFM[i]),
                            SP = double.Parse(stallPointsSP[i]),
                        });
                    }
                    List<string> chartCFMs = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingReturn.FanCurveCFMVa);
                    List<string> chartSPs = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingReturn.FanCurveSPVa);
                    List<string> chartBHPs = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingReturn.FanCurveBHPVa);
                    result.FanChartPoints = new();
                    result.FanChartPoints.EnsureCapacity(stallPointsCFM.Count);
                    for (int i = 0; i < chartCFMs.Count; i++)
                    {
                        result.FanChartPoints.Add(new()
                        {
                            CFM = double.Parse(chartCFMs[i]),
                            SP = double.Parse(chartSPs[i]),
                            BHP = double.Parse(chartBHPs[i]),
                        });
                    }
                    break;
                }
            // Same reads as the supply branch, keyed by the exhaust fan report entries.
            case FanType.Exhaust:
                {
                    result.FanName = values.GetValue(ReportDictionaryBlowerRatingExhaust.ExhaustFan);
                    result.FanQTY = int.Parse(values.GetValue(ReportDictionaryBlowerRatingExhaust.ExhaustFanQuantity));
                    result.FanRPM = int.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.RPM));
                    double minFlow = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.MinFlow));
                    double totalFlow = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.TotalFlow));
                    int percent = minFlow > 0.0 ? (int)(100.0 * (totalFlow - minFlow) / totalFlow) : 100;
                    result.WidthPercent = percent;
                    result.MinVAVSP = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.MinVAVSP));
                    result.MinCFMPoint_CFM = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.MinCFMPoint_CFM));
                    result.MinCFMPoint_SP = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.MinCFMPoint_SP));
                    result.OperatingPoint = new()
                    {
                        CFM = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.ExhaustFanCFM)),
                        SP = double.Parse(values.GetValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.ReturnFanSP)),
                    };
                    List<string> stallPointsCFM = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.SystemEffectStallPtCFM);
                    List<string> stallPointsSP = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.SystemEffectStallPtSP);
                    result.FanChartStallLinePoints = new();
                    result.FanChartStallLinePoints.EnsureCapacity(stallPointsCFM.Count);
                    for (int i = 0; i < stallPointsCFM.Count; i++)
                    {
                        result.FanChartStallLinePoints.Add(new()
                        {
                            CFM = double.Parse(stallPointsCFM[i]),
                            SP = double.Parse(stallPointsSP[i]),
                        });
                    }
                    List<string> chartCFMs = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.FanCurveCFMVa);
                    List<string> chartSPs = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.FanCurveSPVa);
                    List<string> chartBHPs = values.GetListValueWithoutLabel(ReportDictionaryBlowerRatingExhaust.FanCurveBHPVa);
                    result.FanChartPoints = new();
                    result.FanChartPoints.EnsureCapacity(stallPointsCFM.Count);
                    for (int i = 0; i < chartCFMs.Count; i++)
                    {
                        result.FanChartPoints.Add(new()
                        {
                            CFM = double.Parse(chartCFMs[i]),
                            SP = double.Parse(chartSPs[i]),
                            BHP = double.Parse(chartBHPs[i]),
                        });
                    }
                    break;
                }
        }
        // Restores the caller's unit system so the source reads as it did before this call.
        values.OutputUnitSystem = orig;

        return result;
    }
    #endregion
}

/// <summary>
/// Holds one rendered chart image with the fan identity used to build a default file name, and
/// writes it to disk on request.
/// </summary>
public class FanChartImageFile
{
    /// <summary>
    /// An "Ecat" folder under the user's temporary directory, used whenever no directory is given
    /// or resolved.
    /// </summary>
    public static readonly string DefaultDirPath = Path.Combine(Path.GetTempPath(), "Ecat");

    /// <summary>
    /// The model is cleaned here so FanModel can go straight into a file name. Null contents are
    /// accepted and leave HasImage false.
    /// </summary>
    internal FanChartImageFile(FanType fanType, string model, int quantity, FanChartImageFileType fileType, byte[]? contents)
    {
        FanType = fanType;
        FanModel = CleanFanModel(model);
        FanQuantity = quantity;
        FileType = fileType;
        Image = contents;
    }

    /// <summary>
    /// Drops invalid file name characters and all whitespace, so "AB 12 C" becomes "AB12C".
    /// </summary>
    private static string CleanFanModel(string filename)
    {
        System.Text.StringBuilder builder = new(filename.Length);
        foreach (char chr in filename)
        {
            if (Platform.Domain.Static.InvalidFileNameChars.Contains(chr))
            {
                continue;
            }
            if (char.IsWhiteSpace(chr))
            {
                continue;
            }
            builder.Append(chr);
        }
        return builder.ToString();
    }

    /// <summary>
    /// Unlike CleanFanModel, this keeps whitespace and removes only invalid file name characters.
    /// </summary>
    private static string CreateValidFileName(string filename)
    {
        System.Text.StringBuilder builder = new(filename.Length);
        foreach (char chr in filename)
        {
            if (Platform.Domain.Static.InvalidFileNameChars.Contains(chr))
            {
                continue;
            }
            builder.Append(chr); // allow whitespace
        }
        return builder.ToString();
    }

    /// <summary>
    /// The extension always comes from FileType. Examples with a PNG file for a supply fan, model
    /// "AB12", quantity 2: empty input gives "FanChartSupplyAB12x2.png" in DefaultDirPath;
    /// "out\chart" gives directory "out" and "chart.png"; "chart.jpg" gives "chart.png";
    /// "report.PNG" matches case-insensitively and keeps its name.
    /// </summary>
    internal static (string DirPath, string Filename) GetDirPathAndFileName(FanChartImageFile file, string filepathOrFilename)
    {
        // User is not allowed to overwrite the FileExtension that already exists in FileType
        string ext = file.FileType.ToString().ToLower();
        // Get Path Assets, clean them up, and collect them
        string dirPath;
        string filename;
        if (string.IsNullOrWhiteSpace(filepathOrFilename))
        {
            // Create a filename and use DirPath = defaultDirPath
            string filenameWithoutExtension = $"{file.FanType}{file.FanModel}x{file.FanQuantity}";
            dirPath = DefaultDirPath;
            filename = "FanChart" + filenameWithoutExtension + "." + ext;
        }
        else
        {
            // Any other extension is swapped for the required one, since
            // GetFileNameWithoutExtension strips it before ".png" is appended.
            if (!filepathOrFilename.ToLowerInvariant().EndsWith("." + ext))
            {
                // User provided a filepathOrFilename without any FileExtension
                dirPath = Path.GetDirectoryName(filepathOrFilename);
                filename = Path.GetFileNameWithoutExtension(filepathOrFilename) + "." + ext;
            }
            else
            {
                dirPath = Path.GetDirectoryName(filepathOrFilename);
                filename = Path.GetFileName(filepathOrFilename);
            }
        }
        // Ensure DirPath is not empty, sanitize DirPath, and sanitize Filename
        if (string.IsNullOrWhiteSpace(dirPath))
        {
            dirPath = DefaultDirPath;
        }
        // A relative directory is resolved against the process's current working directory.
        dirPath = Path.GetFullPath(dirPath);
        // Only the file name is sanitized; the directory is used as resolved.
        filename = CreateValidFileName(filename);
        return (dirPath, filename);
    }

    public FanType FanType { get; private set; }

    public string FanModel { get; private set; }

    public int FanQuantity { get; private set; }

    /// <summary>
    /// Setting the type also sets FileExtension, so the two never disagree; only Png maps to an
    /// extension, and any other value throws, including from the constructor.
    /// </summary>
    public FanChartImageFileType FileType
    {
        get => FileTypeBacking;
        private set
        {
            FileTypeBacking = value;
            FileExtension = FileTypeBacking switch
            {
                FanChartImageFileType.Png => "png",
                var x => throw new NotImplementedException($"Received invalid {nameof(FanChartImageFileType)} ({x}).")
            };
        }
    }
    private FanChartImageFileType FileTypeBacking;

    /// <summary>
    /// Assigned only through the FileType setter.
    /// </summary>
    public string FileExtension { get; private set; }

    public byte[]? Image { get; private set; }

    /// <summary>
    /// False for both a null array and an empty one, so Write writes nothing in either case.
    /// </summary>
    public bool HasImage => Image != null
        && Image.Length > 0;

    /// <summary>
    /// Returns the full path written, or null without touching the disk when there is no image.
    /// CreateDirectory does nothing if the directory already exists, and WriteAllBytes replaces any
    /// existing file at the path.
    /// </summary>
    public string? Write(string? filepathOrFilename = null)
    {
        if (HasImage)
        {
            // Process inputs
            var (dirPath, filename) = GetDirPathAndFileName(this, filepathOrFilename!);
            // Create the directory if it doesn't already exist
            dirPath = Directory.CreateDirectory(dirPath).FullName;
            // Compile
            filepathOrFilename = Path.Combine(dirPath, filename);
            // Write the file to the computer
            File.WriteAllBytes(filepathOrFilename, Image!);

            return filepathOrFilename;
        }
        return null;
    }
}

/// <summary>
/// A dictionary of chart series keyed by series name; Add with a name already present throws
/// ArgumentException.
/// </summary>
internal class FanChartSeriesCollection : Dictionary<FanChartSeriesName, Series>
{
    internal FanChartSeriesCollection(int capacity) : base(capacity)
    {
    }
}
