/*
 * Carries the inputs of a report request: order and detail GUIDs, a catalog version string, a
 * control number and a metric flag.
 */
using System;

namespace QUANOTO.Engine.Report.DataService.Model;

public class ReportRequest
{
    public Guid OrderGuid { get; set; }
    public Guid OrderDetailGuid { get; set; }
    public string EcatVersion { get; set; }
    public string VccxSpaControlNumber { get; set; }
    public bool IsMetric { get; set; }
}
