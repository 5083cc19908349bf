/*
 * Holds one sales rep: name, number, multiplier, optional commission and commission display text.
 */
namespace QUANOTO.Engine.Report.DataService.Model;
public class Rep
{
    public string Name { get; set; }
    public decimal Multiplier { get; set; }
    public double? Commission { get; set; }
    public string Number { get; set; }
    public string CommissionString { get; set; }
}
