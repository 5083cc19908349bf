/*
 * Carries a Testing Feature String report: order and detail GUIDs as strings, a list of base
 * options and categorized feature options.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class TestingFeatureStringModel : QuanotoBaseReportModel
{
    public string OrderGuid { get; set; }
    public string OrderDetailGuid { get; set; }
    public List<string> BaseOption { get; set; }
    public List<TestFStringFeatureOption> FeatureOption { get; set; }
    public TestingFeatureStringModel():base("Testing Feature String")
    {
    }
}
