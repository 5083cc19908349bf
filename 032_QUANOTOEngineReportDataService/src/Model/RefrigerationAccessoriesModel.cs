/*
 * Carries a Refrigeration Accessories report: job info plus three generic field tables for the
 * factory/factory, factory/field and field/field cases, and the unit tag. All lists start null.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class RefrigerationAccessoriesModel : QuanotoBaseReportModel
{
    public List<GenericReportingFields> JobInfo { get; set; }
    public List<GenericReportingFields> FactoryFactoryTable { get; set; }
    public List<GenericReportingFields> FactoryFieldTable { get; set; }
    public List<GenericReportingFields> FieldFieldTable { get; set; }
    
    public string UnitTag { get; set; }
    
    public RefrigerationAccessoriesModel():base("Refrigeration Accessories")
    {
    }
}
