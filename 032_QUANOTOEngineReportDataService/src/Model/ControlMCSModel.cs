/*
 * Carries the data for the control MCS report: five GenericReportingFields row lists (job info,
 * MagnumController, hardware, sensor and virtual expansion) and a unit tag. The lists are not
 * initialized, so each is null until assigned. The constructor only sets the base title "Control
 * MCS Model", with null as the second argument.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ControlMCSModel : QuanotoBaseReportModel
    {
        public List<GenericReportingFields> JobInfo { get; set; }
        public List<GenericReportingFields> MagnumController { get; set; }
        public List<GenericReportingFields> MCSControlHardware { get; set; }
        public List<GenericReportingFields> SensorExpansion { get; set; }
        public List<GenericReportingFields> VirtualExpansion { get; set; }
        public string UnitTag { get; set; }

        public ControlMCSModel() : base("Control MCS Model", null)
        {

        }
    }
}
