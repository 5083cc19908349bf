/*
 * Holds one category/value row of a STAR Plenum table.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class STARPlenumDetail
{
    public string Categories { get; set; }
    public string Value { get;  set; }
}
