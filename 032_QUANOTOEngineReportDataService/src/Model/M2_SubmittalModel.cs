/*
 * Carries the data for the M2 unit submittal: order identifiers, feature string, unit tag, a
 * double total weight, job info rows, and the main and module worksheet line lists. The lists
 * start null. The base title is "M2 Unit Submittal".
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class M2_SubmittalModel : QuanotoBaseReportModel
    {
        public string OrderGuid { get; set; }
        public string OrderDetailGuid { get; set; }
        public string FeatureString { get; set; }
        public string UnitTag { get; set; }
        public double TotalWeight { get; set; }
        public List<GenericReportInfo> JobInfo { get; set; }
        public List<M2WorksheetMainSection> MainSectionTable { get; set; }
        public List<M2WorksheetModuleSection> ModuleSectionTable { get; set; }

        public M2_SubmittalModel() : base("M2 Unit Submittal", null)
        {
        }
    }
}
