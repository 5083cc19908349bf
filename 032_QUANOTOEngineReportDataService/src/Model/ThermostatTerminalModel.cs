/*
 * Carries a Thermostat Terminal report: order identifiers, unit tag, a list price without special
 * pricing, and job and terminal field lists. The constructor runs two setup methods after the list
 * initializers.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class ThermostatTerminalModel : QuanotoBaseReportModel
{
    public double ListPriceWithoutSPA { get; set; }

    public string OrderGuid { get; set; }
    public string OrderDetailGuid { get; set; }
    public string UnitTag { get; set; }
    public List<GenericReportingFields> JobInformation { get; set; } = new List<GenericReportingFields>();
    public List<GenericReportingFields> TerminalInformation { get; set; } = new List<GenericReportingFields>();
    /// <summary>
    /// Field initializers create both lists before this body runs, so InitiateTerminalInfo and
    /// InitiateJobInfo can add to them without null checks.
    /// </summary>
    public ThermostatTerminalModel() : base("Thermostat Terminal")
    {
        InitiateTerminalInfo();
        InitiateJobInfo();
    }

    public void InitiateTerminalInfo()
    {
    }

    public void InitiateJobInfo()
    {
    }
}
