/*
 * Holds one row of an electrical table, labelled by Categories, with Qty, HP, Vac, Phase, RPM, FLA
 * and RLA columns. Every column is a string, so numbers must be formatted before they are stored.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingElectricalDataTable
    {
        public string Categories { get; set; } = null!;
        public string Qty { get; set; } = null!;
        public string HP { get; set; } = null!;
        public string Vac { get; set; } = null!;
        public string Phase { get; set; } = null!;
        public string RPM { get; set; } = null!;
        public string FLA { get; set; } = null!;
        public string RLA { get; set; } = null!;
        public UnitRatingElectricalDataTable()
        { }
    }
}
