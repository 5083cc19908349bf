/*
 * Generic base for the reports. It holds a Telerik report, its model, its named object data
 * sources and the InstanceReportSource that derived types fill in, and turns that source into PDF
 * bytes. The static constructor reads configuration from the embedded appsettings.json held in
 * ReportingStatic.Resources. ToPdf gives that configuration only to the first ReportProcessor it
 * creates, checked under a lock, and later calls build processors with default settings.
 */
using QUANOTO.Platform.Domain;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Report = Telerik.Reporting.Report;

namespace QUANOTO.Platform.Reporting
{
    internal class BaseReport<TModel> where TModel : BaseReportModel
    {
        internal readonly ReportType Type;
        internal readonly string Name;

        internal Report Report { get; private protected set; }
        internal TModel Model { get; private protected set; }
        internal Dictionary<string, ObjectDataSource> DataSources { get; private protected set; }
        internal InstanceReportSource Source { get; private protected set; }

        internal virtual string ReportName => Name;

        static BaseReport()
        {
            // Throws KeyNotFoundException, which surfaces as a type initialization failure, if no
            // embedded resource is stored under "appsettings.json".
            using (var jsonStream = new MemoryStream(ReportingStatic.Resources["appsettings.json"]))
            {
                Configuration = new ConfigurationBuilder().AddJsonStream(jsonStream).Build();
            }
        }
        protected BaseReport()
        {
        }
        protected BaseReport(string name, ReportType type)
        {
            Name = name;
            Type = type;
        }

        internal byte[] ToPdf()
        {
            ReportProcessor processor;

            // Ensure that the processor has been configured for proper offline usage
            using (ConfiguredLock.EnterScope())
            {
                if (!Configured)
                {
                    processor = new ReportProcessor(Configuration);
                    Configured = true;
                }
                else
                {
                    processor = new ReportProcessor();
                }
            }

            // Source must be assigned by a derived type before this call; it is rendered with no
            // device settings.
            return processor.RenderReport("pdf", Source, null).DocumentBytes;
        }

        internal virtual PlatformFile ToFile()
        {
            return new(Name + ".pdf", PlatformFileType.Pdf, ToPdf());
        }

        private static readonly IConfiguration Configuration;
        private static bool Configured = false;
        private static readonly Lock ConfiguredLock = new();
    }
}
