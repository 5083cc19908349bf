/*
 * Defines the module submittal data. It has base option lines, module lines and summer and winter
 * performance rows, all with prices and values held as strings. The model itself holds a single
 * JobInfo header plus the base option and module lists, which start null. Its constructor sends
 * the base the title "Module Submittal" and null as the second argument.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    /// <summary>
    /// One base or option line with an ID, name, description and list, rep and customer prices, all
    /// as display text.
    /// </summary>
    public class M3_BaseOptionDetail
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ListPrice { get; set; }
        public string RepPrice { get; set; }
        public string CustPrice { get; set; }

    }
    public class M3_ModuleInfo
    {
        public string Type { get; set; }
        public string Configuration { get; set; }
        public string ListPrice { get; set; }
        public string RepPrice { get; set; }
        public string CustPrice { get; set; }
    }

    /// <summary>
    /// A category with separate summer and winter values as text.
    /// </summary>
    public class M3_ModulePerformanceDetail
    {
        public string Categories { get; set; }
        public string SummerValue { get; set; }
        public string WinterValue { get; set; }
    }

    public class M3_ModuleSubmittalModel:QuanotoBaseReportModel
    {
        public JobInfo JobInfo { get; set; }
        public List<M3_BaseOptionDetail> BaseOption { get; set; }
        
        public List<M3_ModuleInfo> ModuleList {get;set;}
     
        public M3_ModuleSubmittalModel(string reportName, string footer = null) : base("Module Submittal", null)
        {
        }
    }
}
