// Stand-in for Telerik Reporting's processing side (Telerik.Reporting.Processing): the report
// processor, its rendering result and the processing report that data-binding events receive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Telerik.Reporting.Processing
{
    /// <summary>A parameter's value while a report is processed.</summary>
    public class ProcessingParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public string Label { get; set; }
    }

    public class ParameterDictionary : Dictionary<string, ProcessingParameter> { }

    /// <summary>The data object an item is bound to; RawData is the object itself.</summary>
    public class DataObject
    {
        public DataObject(object rawData) { RawData = rawData; }
        public object RawData { get; }
        public object this[string field] => Expressions.Member(RawData, field);
    }

    /// <summary>The processed instance of a report definition.</summary>
    public class Report
    {
        internal Report(Telerik.Reporting.Report definition)
        {
            ItemDefinition = definition;
            foreach (var p in definition.ReportParameters)
            {
                Parameters[p.Name] = new ProcessingParameter { Name = p.Name, Value = p.Value };
            }
        }

        public Telerik.Reporting.Report ItemDefinition { get; }
        public ParameterDictionary Parameters { get; } = new ParameterDictionary();
        public DataObject DataObject { get; internal set; } = new DataObject(null);
        /// <summary>Set by a data-binding handler; when set, the report's rows come from it.</summary>
        public object DataSource { get; set; }
        public string Name => ItemDefinition.Name;
    }

    public class RenderingResult
    {
        public byte[] DocumentBytes { get; internal set; }
        public string MimeType { get; internal set; }
        public string Extension { get; internal set; }
        public string DocumentName { get; internal set; }
        public Exception[] Errors { get; internal set; } = Array.Empty<Exception>();
        public bool HasErrors => Errors.Length > 0;
    }

    /// <summary>Renders a report source; only the PDF format is produced.</summary>
    public class ReportProcessor
    {
        public ReportProcessor() { }

        /// <summary>The configuration is accepted and not read: this renderer needs no settings.</summary>
        public ReportProcessor(Microsoft.Extensions.Configuration.IConfiguration configuration) { }

        public RenderingResult RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo)
        {
            if (!string.Equals(format, "pdf", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException($"Rendering format '{format}' is not available; this renderer writes PDF only.");
            }
            var report = reportSource.GetReport();
            var values = reportSource.Parameters.ToDictionary(p => p.Name, p => p.Value);
            byte[] bytes = PdfRenderer.Render(report, values);
            return new RenderingResult
            {
                DocumentBytes = bytes,
                MimeType = "application/pdf",
                Extension = "pdf",
                DocumentName = report.DocumentName ?? report.Name,
            };
        }
    }
}
