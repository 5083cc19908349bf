/*
 * Carries the data for the M2 worksheet: job info rows, order identifiers, unit tag, feature
 * string, an error flag with message, the main and module line lists, and a UnitWorksheetTotal.
 * The lists and Total start null. The base title is "M2 Worksheet".
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class M2_WorksheetModel : QuanotoBaseReportModel
    {
        public List<GenericReportInfo> JobInfo { get; set; }
        public string OrderGuid { get; set; }
        public string OrderDetailGuid { get; set; }
        public string UnitTag { get; set; }
        public string FeatureString { get; set; }
        public bool DisplayException { get; set; } = false;
        public string Exception { get; set; }
        public List<M2WorksheetMainSection> MainSectionTable { get; set; }
        public List<M2WorksheetModuleSection> ModuleSectionTable { get; set; }
        public UnitWorksheetTotal Total { get; set; }
        public M2_WorksheetModel() : base("M2 Worksheet", null)
        {
        }
    }
}
