/*
 * Process-wide settings and helpers for reporting. When the class first loads, every embedded
 * resource is read into Resources, which template loading depends on. The file also holds fixed
 * labels, colours, local paths and date formats, and a lazily created file logger. Deserialize and
 * CreateFs turn raw JSON and feature-string text into objects. Deserialize logs through that same
 * logger before rethrowing.
 */
using QUANOTO.FeatureStrings;
using Newtonsoft.Json;
using Serilog;
using Serilog.Core;
using System.Collections.Immutable;
using System.Threading;
using System.Drawing;

namespace QUANOTO.Ecat.Reporting;

internal static class Static
{
    /// <summary>
    /// Only the dashed-group characters plus '*' survive CreateFs filtering, and at least 40 of
    /// them must remain.
    /// </summary>
    private static readonly HashSet<char> AllowedFsChars = new([.. FeatureStringChars.DashedGroup, '*']);
    private const int MinimumFsLength = 40;

    internal static readonly ImmutableList<ReportType> InternalReportTypes =
    [
        ReportType.Controls,
        ReportType.OrderSummary
    ];

    internal static readonly ImmutableList<ReportType> AllReportTypes =
    [
        ReportType.OrderForm,
        ReportType.OrderSummary,
        ReportType.CustomerQuote,
        ReportType.BlowerRating, ReportType.UnitRating,
        ReportType.EnergyRecoveryRating,
        ReportType.UnitSubmittal, ReportType.UnitWorksheet,
        ReportType.Drawings,
        ReportType.Controls,
        ReportType.A2LRequirements,
        ReportType.WindRating,
        ReportType.LiveLoadRating
    ];

    /// <summary>
    /// Template text keyed by file name. It has to be filled before Templates.LoadFromXml runs, or
    /// that call throws; it is read from the assembly's embedded resources when the class loads.
    /// </summary>
    internal static Dictionary<string, string> Resources = LoadResources();

    /// <summary>
    /// The embedded templates and settings, each embedded under its own file name (such as
    /// "OrderForm.trdx" or "appsettings.json"), read through the <see cref="ResourceLoader"/>.
    /// </summary>
    private static Dictionary<string, string> LoadResources()
    {
        var loader = new ResourceLoader();
        var resources = new Dictionary<string, string>();
        // Keys are the full manifest resource names. A resource whose load reports no contents is
        // left out, so a later lookup by that name throws.
        foreach (string name in typeof(Static).Assembly.GetManifestResourceNames())
        {
            var result = loader.Load(name);
            if (result.HasContents) resources[name] = System.Text.Encoding.UTF8.GetString(result.Contents);
        }
        return resources;
    }

    internal const string ACCESSORY = "Accessory";
    internal const string CURB = "Curb";
    internal const string CUSTOM_LINE_ITEM = "Custom Line Item";
    internal const string ADDER = "Adder";
    internal const string RALRITO = "RALRITO";
    internal const string UNIT = "Unit";
    
    internal const string SALESREP = "SalesRep";
    internal const string DEVELOPER = "Developer";
    internal const string INTERNAL = "Internal";

    internal const string SUPPLY = "supply";
    internal const string RETURN = "return";
    internal const string EXHAUST = "exhaust";

    internal const string AAONECAT_DB = "aaonecat.db";
    internal const string AAONORDERS_DB = "aaonorders.db";

    internal const string QuanotoBlueColorHex = "#005CB9";
    internal static readonly Color QuanotoBlueColor = ColorTranslator.FromHtml(QuanotoBlueColorHex);
    internal static readonly Color RalritoRedColor = Color.Red;
    internal static readonly Color BlackColor = Color.Black;
    internal static readonly Color LightGreyColor = ColorTranslator.FromHtml("#f7f6f6");
    internal static readonly Color WarmGreyColor = ColorTranslator.FromHtml("#f4f4f3");
    internal static readonly Color MediumGreyColor = Color.Gray;
    internal static readonly Color Medium2GreyColor = ColorTranslator.FromHtml("#a6a09e");
    internal static readonly Color OrangeColor = ColorTranslator.FromHtml("#ff7800");
    internal static readonly Color YellowColor = ColorTranslator.FromHtml("#ffbe00");
    internal static readonly Color MidnightBlueColor = ColorTranslator.FromHtml("#172333");
    internal static readonly Color PurpleColor = ColorTranslator.FromHtml("#6d2077");
    internal static readonly Color GreenColor = ColorTranslator.FromHtml("#007559");

    internal static readonly string NewLine = Environment.NewLine;

    internal static readonly string UserLocalAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
    internal static readonly string UserLocalAppDataQuanoto = Path.Combine(UserLocalAppData, "QUANOTO");
    internal static readonly string UserLocalAppDataReporting = Path.Combine(UserLocalAppDataQuanoto, "Reporting");

    internal static readonly string DefaultQuanotoEcatDbLocation = Path.Combine(UserLocalAppDataQuanoto, AAONECAT_DB);

    internal static readonly string DateFormat = "{0:MM/dd/yyyy}";
    internal static readonly string TimeFormat = "{0:h:mm tt}";
    internal static readonly string DateTimeFormat = DateFormat + " " + TimeFormat;

    /// <summary>
    /// Both placeholders in DateTimeFormat use index 0, so the date and the time both come from the
    /// first argument.
    /// </summary>
    internal static string FormatDateTime(DateTime dt) => string.Format(DateTimeFormat, dt, dt);

    internal const string GenericReportExceptionMessage = "Unexpected error while generating reports, please contact ECat support";

    internal const string QuanotoTulsaAddress = "100 Example Ave • Springfield, ST 00000 • 555-555-0100";
    internal const string QuanotoLongviewAddress = "200 Sample Rd • Riverton, ST 00000 • 555-555-0101";

    internal const int EcatVersionMajor = 6;

    internal static Logger Logger
    {
        get
        {
            // The first read builds a logger writing reporting.log under the local app data
            // Reporting folder and keeps it for later reads.
            return field ??= CreateLogger(UserLocalAppDataReporting, "reporting");
        }
        set
        {
            // A setter call swaps in another logger, which later reads and Deserialize errors then
            // use.
            using (LoggerLock.EnterScope())
            {
                field = value;
            }
        }
    }
    private static readonly Lock LoggerLock = new();

    internal static T Deserialize<T>(string json, T defaultValue = default)
    {
        // Null, empty or whitespace-only JSON skips parsing and returns defaultValue, which is
        // default(T) unless given.
        if (string.IsNullOrWhiteSpace(json)) return defaultValue;

        T result;
        try
        {
            result = JsonConvert.DeserializeObject<T>(json)!;
        }
        catch (Exception ex)
        {
            string typeName = typeof(T).FullName;
            // A parse failure is wrapped as a FormatException carrying the type name, with the raw
            // JSON stored under the "JSON" key of its Data.
            FormatException fex = new($"Unable to parse JSON as '{typeName}'", ex);
            fex.Data.Add("JSON", json);

            Logger.Error("Error de-serializing JSON as '{TypeName}':\n{Exception}\nJSON:\n{Json}",
                typeName, ex, json);

            throw fex;
        }

        return result;
    }

    internal static bool CreateFs(string fstr, out FeatureString? fs)
    {
        if (string.IsNullOrWhiteSpace(fstr))
        {
            fs = null;
            return false;
        }

        // Characters outside the allowed set, such as spaces, are dropped before the length check.
        // So "AB CD" is checked as "ABCD", and with four characters it is rejected.
        string filtered = new([.. fstr.Where(AllowedFsChars.Contains)]);
        if (filtered.Length < MinimumFsLength)
        {
            fs = null;
            return false;
        }

        try
        {
            // Any exception from CreateInstance is swallowed. The method then returns false with
            // fs null, so callers only see success or failure.
            fs = FeatureString.CreateInstance(filtered);
        }
        catch
        {
            fs = null;
        }
        return fs != null;
    }

    internal static Logger CreateLogger(string dirpath, string name)
    {
        // CreateDirectory also creates any missing parent folders and returns the folder's full
        // path.
        dirpath = Directory.CreateDirectory(dirpath).FullName;
        string logFilePath = Path.Combine(dirpath, $"{name}.log");
        // Logs are written from Debug level up. The file rolls daily, at most seven files are
        // kept, and each file is capped at 1 GiB (1,073,741,824 bytes).
        return new LoggerConfiguration()
            .WriteTo.File(
                path: logFilePath,
                outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                rollingInterval: RollingInterval.Day,
                retainedFileCountLimit: 7,
                fileSizeLimitBytes: 1_073_741_824)
            .MinimumLevel.Debug()
            .CreateLogger();
    }
}
