/*
 * Builds the data for a Module Worksheet report. The constructor fixes the base title and fills
 * PerformanceDetail with three placeholder rows, each holding a category label plus summer and
 * winter values as strings. JobInfo, BaseOptionList and ModuleList start null, so the caller must
 * assign them before the report reads them.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class M3_ModuleWorksheetModel : QuanotoBaseReportModel
{
    public JobInfo JobInfo { get; set; }
    public List<UnitWorksheetDetail> BaseOptionList { get; set; }
    public List<M3_ModuleInfo> ModuleList { get; set; }
    public List<M3_ModulePerformanceDetail> PerformanceDetail { get; set; }

    /// <summary>
    /// The base title is always the literal "Module Worksheet". PerformanceDetail is replaced with
    /// a new sample list on each construction.
    /// </summary>
    public M3_ModuleWorksheetModel(string reportName, string footer = null) : base("Module Worksheet")
    {
        PerformanceDetail = InitializeSamplePerformanceDetail();
    }

    /// <summary>
    /// Each call returns a new list, so callers can change the rows without affecting other
    /// instances. The values are display strings and are never parsed here.
    /// </summary>
    public List<M3_ModulePerformanceDetail> InitializeSamplePerformanceDetail()
    {
        return new List<M3_ModulePerformanceDetail>
        {
            new M3_ModulePerformanceDetail
            {
                Categories = "Lvg. Air DB(F)",
                SummerValue = "0",
                WinterValue = "0"
            },
            new M3_ModulePerformanceDetail
            {
                Categories = "Lvg. Air WB (F)",
                SummerValue = "0",
                WinterValue = "0"
            },
            new M3_ModulePerformanceDetail
            {
                Categories = "AIR PD (In.)",
                SummerValue = "0.08",
                WinterValue = "0.08"
            }
        };
    }
}
