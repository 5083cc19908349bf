using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using Microsoft.Extensions.Configuration;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

namespace QUANOTO.Ecat.Reporting;

internal class BaseReport<ModelT>
where ModelT : BaseReportModel
{
    internal Telerik.Reporting.Report Report { get; private protected set; } = null!;

    internal ModelT Model { get; private protected set; } = null!;

    internal Dictionary<string, ObjectDataSource> DataSources { get; private protected set; } = null!;

    internal InstanceReportSource Source { get; private protected set; } = null!;

    internal readonly ReportType Type;
    internal readonly string Name;

    internal virtual string ReportName => Name;

    private static readonly IConfiguration Configuration;

    static BaseReport()
    {
        s_configured = false;
        s_configurationLock = new();
        #if DEBUG
        Debug.Assert(Static.Resources.ContainsKey("appsettings.json"), "Resources.ContainsKey(\"appsettings.json\")");
        #endif
        using MemoryStream stream = new(System.Text.Encoding.UTF8.GetBytes(Static.Resources["appsettings.json"]));
        IConfigurationBuilder builder = new ConfigurationBuilder();
        builder = builder.AddJsonStream(stream);
        Configuration = builder.Build();
    }

    protected BaseReport() {}
    protected BaseReport(string name, ReportType type)
    {
        Name = name;
        Type = type;
    }

    private static bool s_configured;
    private static readonly System.Threading.Lock s_configurationLock;

    internal byte[] ToPdf()
    {
        ReportProcessor processor;
        using (s_configurationLock.EnterScope())
        {
            if (!s_configured)
            {
                processor = new ReportProcessor(Configuration);
                s_configured = true;
            }
            else
                processor = new ReportProcessor();
        }
        var result = processor.RenderReport("pdf", Source, null);
        return result.DocumentBytes;
    }
    internal ReportFile ToFile() => new(Name + ".pdf", ToPdf(), ReportFileType.Pdf);
}
