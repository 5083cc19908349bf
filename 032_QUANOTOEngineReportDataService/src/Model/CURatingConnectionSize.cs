/*
 * Holds one row of connection sizes as text. A system label goes with suction, liquid, hot gas
 * bypass and hot gas reheat values.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class CURatingConnectionSize 
    {
        public string System { get; set; }
        public string SuctionLine { get; set; }
        public string LiquidLine { get; set; }
        public string HotGasBypass { get; set; }
        public string HotGasReheat { get; set; }

    }
}
