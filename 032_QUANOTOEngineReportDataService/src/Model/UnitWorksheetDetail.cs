/*
 * Holds one priced option line of a unit worksheet. IsBaseOption is a flag on the row itself,
 * apart from whichever of the model's BaseOption or FeatureOption lists holds it. The three prices
 * are decimals that default to zero, unlike the text-only rating rows.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitWorksheetDetail
    {
        public bool IsBaseOption { get; set; }
        public string PartTag { get; set; } = null!;
        public string Code { get; set; } = null!;
        public string Option { get; set; } = null!;
        public string Description { get; set; } = null!;
        public decimal ListPrice { get; set; }
        public decimal RepPrice { get; set; }
        public decimal CustPrice { get; set; }
        public UnitWorksheetDetail()
        { }
    }
}
