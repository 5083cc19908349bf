/*
 * Carries the data for the energy recovery rating report: RecoveryData for summer and winter
 * conditions, seasonal capacity tables, job info rows, EnergyRecoveryPerformanceTable rows, an
 * AHRI message, the unit tag, a warning note, the feature string and order identifiers. All
 * references start null. The base title is "Energy Recovery Rating".
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class RecoverRatingModel : QuanotoBaseReportModel
    {
        public RecoveryData SummerCondition { get; set; }
        public RecoveryData WinterCondition { get; set; }
        public List<RecoveryCapacityTable> SummerCapacity { get; set; }
        public List<RecoveryCapacityTable> WinterCapacity { get; set; }
        public List<GenericReportInfo> JobInfo { get; set; }
        public List<EnergyRecoveryPerformanceTable> EnergyRecoveryPerformance { get; set; }
        public string AHRIMessage { get; set; }
        public string UnitTag { get; set; }
        public string WarningNote { get; set; }
        public string FeatureString { get; set; }
        public string OrderGuid { get; set; }
        public string OrderDetailGuid { get; set; }
       public RecoverRatingModel() : base("Energy Recovery Rating", null)
        {
        }
    }
}
