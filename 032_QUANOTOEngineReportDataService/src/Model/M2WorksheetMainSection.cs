/*
 * One main-section worksheet line: part code, name and description, list and rep prices as
 * doubles, and the customer price as a string.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class M2WorksheetMainSection
    {
        public string PartCode { get; set; }
        public string PartName { get; set; }
        public string Description { get; set; }
        public double ListPrice { get; set; }
        public double RepPrice { get; set; }
        public string CustPrice { get; set; }
    }
}
