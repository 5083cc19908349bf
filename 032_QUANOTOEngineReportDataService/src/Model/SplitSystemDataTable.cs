/*
 * Holds one split-system piping row as strings: pipe size, equivalent length, temperature loss,
 * velocity and oil-return limits.
 */
namespace QUANOTO.Engine.Report.DataService.Model;
public class SplitSystemDataTable
{
    public string PipeOD { get; set; }
    public string EquivLength { get; set; }

    public string TempLoss { get; set; }
    public string Velocity { get; set; }
    public string MinTonsOilReturn { get; set; }
    public string ReqTrapsQty { get; set; }
    public string MinVerticalLiftSubcooling { get; set; }

}
