/*
 * Has the same properties as UnitRatingElectricalDataTable but is a separate type, so
 * UnitRatingModel keeps these rows in their own ElectricalDataTable2 list. All columns are text
 * and start as null.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingElectricalDataTable2
    {
        public string Categories { get; set; } = null!;
        public string Qty { get; set; } = null!;
        public string HP { get; set; } = null!;
        public string Vac { get; set; } = null!;
        public string Phase { get; set; } = null!;
        public string RPM { get; set; } = null!;
        public string FLA { get; set; } = null!;
        public string RLA { get; set; } = null!;
        public UnitRatingElectricalDataTable2()
        { }
    }
}
