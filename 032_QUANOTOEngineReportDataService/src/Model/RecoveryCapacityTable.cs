/*
 * Holds one recovery capacity row: a category with cooling, heating and effectiveness values as
 * strings.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class RecoveryCapacityTable
{
    public string Categories { get; set; }
    public string Cooling { get; set; }
    public string Heating { get; set; }
    public string Effectiveness { get; set; }
}
