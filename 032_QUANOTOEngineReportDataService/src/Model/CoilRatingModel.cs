/*
 * Carries the data for the coil rating report: GenericReportingFields rows for job info, coil
 * construction and coil performance, plus the feature string, unit tag and two notes. Its lists
 * start null, so the code that fills it must assign them before anything reads them.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class CoilRatingModel : QuanotoBaseReportModel
    {
        public string FeatureString { get; set; }
        public List<GenericReportingFields> JobInfo { get; set; }
        public List<GenericReportingFields> CoilConstruction { get; set; }
        public List<GenericReportingFields> CoilPerformance { get; set; }
        public string UnitTag { get; set; }
        public string SpecialNote { get; set; }
        public string RatingConditionsNote { get; set; }

        /// <summary>
        /// Fixes the base title as "Coil Rating" and passes null as the base's second argument.
        /// </summary>
        public CoilRatingModel() : base("Coil Rating", null)
        {
        }

    }
}
