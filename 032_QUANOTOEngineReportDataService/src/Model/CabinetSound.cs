/*
 * One sound row labelled by Type, with a text value for each band column from 63 to 8000; the band
 * doubles at each step.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class CabinetSound
    {
        public string Type { get; set; }
        public string Band63 { get; set; }
        public string Band125 { get; set; }
        public string Band250 { get; set; }
        public string Band500 { get; set; }
        public string Band1000 { get; set; }
        public string Band2000 { get; set; }
        public string Band4000 { get; set; }
        public string Band8000 { get; set; }
    }

}
