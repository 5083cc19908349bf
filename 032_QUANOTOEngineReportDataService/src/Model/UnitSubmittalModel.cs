/*
 * Carries the data for a unit submittal report: job fields, base and feature option lines, the
 * feature string, tag and order identifiers, and error flags with their messages.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitSubmittalModel : QuanotoBaseReportModel
    {
        public List<GenericReportingFields> JobInformation { get; set; } = null!;
        public List<UnitSubmittalDetail> BaseOption { get; set; } = null!;
        public List<UnitSubmittalDetail> FeatureOption { get; set; } = null!;
        public string FeatureString { get; set; } = null!;
        public string UnitTag { get; set; } = null!;
        public string OrderGuid { get; set; } = null!;
        public string OrderDetailGuid { get; set; } = null!;
        /// <summary>
        /// Named usingTerminal in lower camel case, unlike UsingTerminal on the worksheet model, so
        /// any binding must match each spelling.
        /// </summary>
        public bool usingTerminal { get; set; }
        /// <summary>
        /// Each flag and its message text are separate properties, so a builder must set both.
        /// </summary>
        public bool DisplayException { get; set; }
        public string Exception { get; set; } = null!;
        public bool ControlError { get; set; }
        public string ControlException { get; set; } = null!;
        public DateTime LastModifiedDate { get; set; }
        public string PerformanceVersion { get; set; } = null!;
        public string LastModifiedBy { get; set; } = null!;

        public UnitSubmittalModel() : base("Unit Submittal", null) { }
    }
}
