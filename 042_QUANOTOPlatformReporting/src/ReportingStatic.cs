/*
 * Holds process-wide reporting values: report type lists, embedded resources, colors, user folder
 * paths, culture date and time formats, messages and a file logger. Static field initializers run
 * first, in textual order, and then the static constructor builds the report type lists and fills
 * Resources from the assembly's embedded .trdx and .json files, keyed by a shortened resource
 * name. BaseReport reads its appsettings.json from Resources, so the first use of that class runs
 * this initialization. FormatDateTime, CreateSubscript and CreateSuperscript are small formatting
 * helpers, and CreateLogger builds the rolling Serilog file logger.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Reporting;
using Microsoft.Extensions.Configuration;
using Serilog;
using Serilog.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

namespace QUANOTO.Platform.Reporting
{
    /// <summary>
    /// Global static fields for reporting purposes
    /// </summary>
    internal static class ReportingStatic
    {
        #region Constants

        internal static readonly ReadOnlyCollection<ReportType>  InternalReportTypes;
        internal static readonly ReadOnlyCollection<ReportType> AllReportTypes;
        /// <summary>
        /// Created empty by its initializer before the static constructor body fills it; keys are
        /// shortened resource names such as "appsettings.json", which BaseReport looks up.
        /// </summary>
        internal static Dictionary<string, byte[]> Resources = new(16);

        internal const string SUPPLY = "supply";
        internal const string RETURN = "return";
        internal const string EXHAUST = "exhaust";

        #endregion // Constants

        #region Enums

        internal const PerformanceValuesOutputUnitSystem Metric = PerformanceValuesOutputUnitSystem.SI;
        internal const PerformanceValuesOutputUnitSystem English = PerformanceValuesOutputUnitSystem.IP;

        #endregion // Enums

        #region Colors

        internal const string QuanotoBlueColorHex = "#005CB9";
        /// <summary>
        /// Same color as QuanotoBlueColorHex: 0x00, 0x5C and 0xB9 are 0, 92 and 185.
        /// </summary>
        internal static readonly Color QuanotoBlueColor = Color.FromArgb(255, 0, 92, 185);
        internal static readonly Color RalritoRedColor = Color.FromArgb(255, 165, 30, 35);
        internal static readonly Color BlackColor = Color.FromArgb(255, 34, 34, 34);
        internal static readonly Color LightGreyColor = Color.FromArgb(255, 248, 245, 241);
        internal static readonly Color WarmGreyColor = Color.FromArgb(255, 167, 168, 170);
        internal static readonly Color MediumGreyColor = Color.FromArgb(255, 99, 101, 106);
        internal static readonly Color Medium2GreyColor = Color.FromArgb(255, 93, 94, 95);
        internal static readonly Color OrangeColor = Color.FromArgb(255, 240, 85, 35);
        internal static readonly Color YellowColor = Color.FromArgb(255, 252, 181, 37);
        internal static readonly Color MidnightBlueColor = Color.FromArgb(255, 21, 41, 91);
        internal static readonly Color PurpleColor = Color.FromArgb(255, 105, 40, 117);
        internal static readonly Color GreenColor = Color.FromArgb(255, 0, 168, 79);

        #endregion // Colors

        #region Strings

        internal static readonly string NewLine = Environment.NewLine;

        #endregion // Strings

        #region Folder Paths

        internal static readonly string UserProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        internal static readonly string UserDesktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        internal static readonly string UserDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        internal static readonly string UserLocalAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        internal static readonly string UserLocalAppDataTemp = Path.Combine(UserLocalAppData, "Temp");
        internal static readonly string UserLocalAppDataQuanoto = Path.Combine(UserLocalAppData, "QUANOTO");
        /// <summary>
        /// Alias of the QUANOTO folder, not a separate subfolder.
        /// </summary>
        internal static readonly string UserLocalAppDataEcat = UserLocalAppDataQuanoto;
        internal static readonly string UserLocalAppDataReporting = Path.Combine(UserLocalAppDataQuanoto, "Reporting");

        #endregion // Folder Paths

        #region Date - Time Formats

        internal static readonly string DateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        internal static readonly string TimeFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
        /// <summary>
        /// Composite format with the culture's patterns fixed at type initialization, e.g. under
        /// en-US it becomes "{0:M/d/yyyy} {1:h:mm tt}"; later culture changes do not affect it.
        /// </summary>
        internal static readonly string DateTimeFormat = $"{{0:{DateFormat}}} {{1:{TimeFormat}}}";

        #endregion // Date - TIme Formats

        #region Messages

        internal const string GenericReportExceptionMessage = "Unexpected error while generating reports, please contact ECat support";

        internal const string QuanotoTulsaAddress = "100 Example Ave • Springfield, ST 00000 • 555-0100";
        internal const string QuanotoLongviewAddress = "200 Sample Rd • Riverside, ST 00001 • 555-0101";

        #endregion // Messages

        #region Logger

        /// <summary>
        /// Must stay below UserLocalAppDataReporting: static initializers run in textual order, so
        /// moving it up would pass a null directory. CreateLogger adds ".log" to the given name.
        /// </summary>
        internal static readonly Logger Logger = CreateLogger(UserLocalAppDataReporting, "platformReporting.log");

        #endregion // Logger

        #region Functions
        
        #region Functions : Internal
        static ReportingStatic()
        {
            // Static initializer for internal report types (not exposed as selectable/available report types)
            InternalReportTypes = new ReadOnlyCollection<ReportType>([ReportType.EnergyRecoveryRating, ReportType.HeatPumpTable, ReportType.SplitSystemLineSizing, ReportType.A2LRequirements]);

            // Starts from every ReportType value; NotSet, All and the internal types are then
            // removed. The rest becomes AllReportTypes in the set's enumeration order, which
            // HashSet does not define.
            HashSet<ReportType> types = [.. Enum.GetValues<ReportType>()];
            types.Remove([ReportType.NotSet, ReportType.All]);
            types.Remove(InternalReportTypes);

            AllReportTypes = new ReadOnlyCollection<ReportType>([.. types]);

            Type thisType = typeof(ReportingStatic);
            Assembly assembly = Assembly.GetAssembly(thisType);
            
            // Extract embedded templates and add to static dictionary
            var names = assembly
                          .GetManifestResourceNames()
                          .Where(n => (n.EndsWith(".trdx") || n.EndsWith(".json")))
                          .ToList();

            foreach (string resource in names)
            {
                using (var buffer = new MemoryStream())
                {
                    assembly.GetManifestResourceStream(resource).CopyTo(buffer);
                    // Strips the namespace prefix, then drops one more leading segment when more
                    // than one dot is left. For example,
                    // "QUANOTO.Platform.Reporting.Sub.BlowerRating.trdx" becomes
                    // "Sub.BlowerRating.trdx" and then "BlowerRating.trdx"; a name with two extra
                    // segments keeps one of them.
                    string source = resource.Replace(thisType.Namespace + ".", string.Empty);

                    if (source.Count('.') > 1)
                    {
                        int startIndex = source.IndexOf('.') + 1;
                        source = source.Substring(startIndex);
                    }

                    // Indexer assignment, so a later resource that shortens to the same key
                    // replaces the earlier one instead of throwing.
                    Resources[source] = buffer.ToArray();
                }
            }
        }

        internal static string FormatDateTime(DateTime dt)
        {
            // The same value fills both placeholders, one formatted with the date pattern and one
            // with the time pattern.
            return string.Format(DateTimeFormat, dt, dt);
        }

        /// <summary>
        /// Wraps the text in HTML sub tags, inserting it exactly as given.
        /// </summary>
        internal static string CreateSubscript(string text)
        {
            return $"<sub>{text}</sub>";
        }

        /// <summary>
        /// Same as CreateSubscript but with sup tags.
        /// </summary>
        internal static string CreateSuperscript(string text)
        {
            return $"<sup>{text}</sup>";
        }

        /// <summary>
        /// Create a logger using the given configuration on the file system
        /// </summary>
        /// <remarks>
        /// NOTE: Thread-safe
        /// </remarks>
        internal static Logger CreateLogger(string dirpath, string name)
        {
            // Creates any missing directories and replaces the path with its absolute form.
            dirpath = Directory.CreateDirectory(dirpath).FullName;
            string path = Path.Combine(dirpath, name + ".log");

            // The sink accepts Verbose events but the logger minimum is Debug, so Verbose events
            // are dropped. Files roll daily and the seven newest are kept; with
            // rollOnFileSizeLimit false, a day's file stops growing at 1 GB instead of rolling
            // over.
            return new LoggerConfiguration()
                        .WriteTo.File(path: path,
                                     restrictedToMinimumLevel: Serilog.Events.LogEventLevel.Verbose,
                                     outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                                     fileSizeLimitBytes: 1_073_741_824L, // 1 GB
                                     rollingInterval: RollingInterval.Day,
                                     rollOnFileSizeLimit: false,
                                     retainedFileCountLimit: 7,
                                     shared: false)
                        .MinimumLevel.Debug()
                        .CreateLogger();
        }

        #endregion // Functions : Internal

        #endregion // Functions
    }
}
