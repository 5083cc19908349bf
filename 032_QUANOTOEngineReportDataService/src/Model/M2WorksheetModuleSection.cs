/*
 * One module line: code, description and weight, with list, rep and customer prices all as
 * doubles. Unlike the main section, its customer price is numeric.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class M2WorksheetModuleSection
    {
        public string ModuleCode { get; set; }
        public string Description { get; set; }
        public double Weight { get; set; }
        public double ListPrice { get; set; }
        public double RepPrice { get; set; }
        public double CustPrice { get; set; }
    }
}
