/*
 * Holds one row of the sample order form: the quantity as an int and the other columns as display
 * strings.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class NewOrderFormDetail
{
    public int Qty { get; set; }
    public string PartNumber { get; set; }
    public string TagUnit { get; set; }
    public string Description { get; set; }
    public string UnitNetEach { get; set; }
    public string ExtPrice { get; set; }
}
