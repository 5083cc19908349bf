/*
 * Carries the data for the line sizing report. For each line type (reheat, gas cooling, gas
 * heating, liquid, suction and hot gas bypass), it pairs a list of GenericReportInfo rows with a
 * SplitSystemDataTable. The Has flags mark whether the reheat, liquid, suction and bypass lines
 * apply. JobInfo and SplitTag start null, while every other list and table starts as a new empty
 * instance.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class LineSizingModel : QuanotoBaseReportModel
    {
        public List<GenericReportInfo> JobInfo { get; set; }
        /// <summary>
        /// Created eagerly so callers can fill rows without null checks, even when HasReheatLine
        /// stays false.
        /// </summary>
        public List<GenericReportInfo> ReheatLineData { get; set; } = new List<GenericReportInfo>();
        public string ReheatLineNote { get; set; }
        public SplitSystemDataTable ReheatLineTable { get; set; } = new SplitSystemDataTable();
        public List<GenericReportInfo> GasLineCoolingData { get; set; } = new List<GenericReportInfo>();
        public SplitSystemDataTable GasLineCoolingTable { get; set; } = new SplitSystemDataTable();
        public List<GenericReportInfo> GasLineHeatingData { get; set; } = new List<GenericReportInfo>();
        public SplitSystemDataTable GasLineHeatingTable { get; set; } = new SplitSystemDataTable();
        public List<GenericReportInfo> LiquidLineData { get; set; } = new List<GenericReportInfo>();
        public SplitSystemDataTable LiquidLineTable { get; set; } = new SplitSystemDataTable();
        public List<GenericReportInfo> SuctionLineData { get; set; } = new List<GenericReportInfo>();
        public SplitSystemDataTable SuctionLineTable { get; set; } = new SplitSystemDataTable();
        public List<GenericReportInfo> HotGasBypassData { get; set; } = new List<GenericReportInfo>();
        public SplitSystemDataTable HotGasBypassTable { get; set; } = new SplitSystemDataTable();
        public SplitTagModel SplitTag { get; set; }
        /// <summary>
        /// All four flags start false. The gas cooling and heating sections have no matching flag
        /// in this type.
        /// </summary>
        public bool HasReheatLine { get; set; } = false;
        public bool HasLiquidLine { get; set; } = false;
        public bool HasSuctionLine { get; set; } = false;
        public bool HasHGBLine { get; set; } = false;

        public LineSizingModel() : base("Line Sizing Information", null)
        {
        }
        }
}
