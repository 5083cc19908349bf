/*
 * One row of the electrical data table for the BL unit rating report, with every column held as
 * display text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class BLElectricalTable
    {
        public string Categories { get; set; }
        public string Qty { get; set; }
        public string HP { get; set; }
        public string VAC { get; set; }
        public string Phase { get; set; }
        public string RPM { get; set; }
        public string FLA { get; set; }
        public string RLA { get; set;}
    }
}
