/*
 * Carries the data for the controller components report: priced component rows, job info, a table
 * title, the ListPriceWithoutSPA total, order identifiers, a nullable isVCCX flag, and error and
 * audit fields. Both lists start empty so rows can be added at once. The constructor fixes the
 * base title as "Controller Components".
 */
using QUANOTO.UnitControls;
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ControlVCXModel : QuanotoBaseReportModel
    {
        public string FeatureString { get; set; }
        public List<ControllerComponentDetails> ControllerDetails { get; set; } = new List<ControllerComponentDetails>();
        public List<GenericReportingFields> JobInfo { get; set; } = new List<GenericReportingFields>();
        public string TableTitle { get; set; }
        /// <summary>
        /// Decimal keeps the amount exact. It starts at 0.0M, so it reads as zero when nothing
        /// assigns it.
        /// </summary>
        public decimal ListPriceWithoutSPA { get; set; } = 0.0M;
        public string UnitTag { get; set; }
        public string OrderGuid { get; set; }
        public string OrderDetailGuid { get; set; }
        public string Fstring { get; set; }
        /// <summary>
        /// Nullable, so null means the value was never set, distinct from true or false.
        /// </summary>
        public bool? isVCCX { get; set; }
        public bool DisplayException { get; set; } = false;
        public string Exception { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string PerformanceVersion { get; set; }
        public string LastModifiedBy { get; set; }

        public ControlVCXModel() : base("Controller Components", null)
        {
        }

    }
}
