/*
 * Carries the data for the terminals report: job info rows, control and VFD terminal lines, a
 * total list price as text, order identifiers, a feature string and audit fields. DisplayException
 * pairs a flag with the Exception message text. Unlike several sibling models, its three lists
 * start empty rather than null.
 */
using System;
using System.Collections.Generic;
using QUANOTO.DataAccess.Models.Domain;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ControlTerminalModel: QuanotoBaseReportModel
    {
        public string UnitTag { get; set; }
        public string TotalListPrice { get; set; }
        /// <summary>
        /// Starts as an empty list so callers can Add rows without a null check. The same holds for
        /// ControlTerminal and VFDTerminal.
        /// </summary>
        public List<GenericReportingFields> JobInfo { get; set; } = new List<GenericReportingFields>();
        public List<ControlTerminalDetail> ControlTerminal { get; set; } = new List<ControlTerminalDetail>();
        public List<ControlTerminalDetail> VFDTerminal { get; set; } = new List<ControlTerminalDetail>();
        public string OrderGuid { get; set; }
        public string OrderDetailGuid { get; set; }
        public string Fstring { get; set; }
        public string Name { get; set; }
        public bool DisplayException { get; set; } = false;
        public string Exception { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string PerformanceVersion { get; set; }
        public string LastModifiedBy { get; set; }


        /// <summary>
        /// ReportName is read at construction time, so a change to the static value affects only
        /// instances built afterwards.
        /// </summary>
        public ControlTerminalModel() : base(ReportName, null)
        {
        }

        /// <summary>
        /// One value is shared by all instances. Its initializer runs before the first instance is
        /// created, so the default base title is "Terminals".
        /// </summary>
        public static string ReportName { get; set; } = "Terminals";

    }

}
