/*
 * One heat pump performance point as text: DB and WB values for outside, mixed and leaving air,
 * plus heat pump, integrated and heat wheel capacities and the heating COP.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class HeatPumpPerformanceData
    {
        public string OutsideAirDB { get; set; }
        public string OutsideAirWB { get; set; }
        public string MixedAirDB { get; set; }
        public string MixedAirWB { get; set; }
        public string LeavingAirDB { get; set; }
        public string LeavingAirWB { get; set; }
        public string HeatPumpCapacity { get; set; }
        public string HeatPumpIntegratedCapacity { get; set; }
        public string HeatWheelHeatingCapacity { get; set; }
        public string HeatingCOP { get; set; }

    }
}
