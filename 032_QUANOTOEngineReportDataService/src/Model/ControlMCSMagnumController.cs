/*
 * One row with three parallel column groups (sensor, relay and analog), each made of a number, a
 * description and a diagram value, all as strings.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ControlMCSMagnumController
    {
        public string SensorNumber { get; set; }
        public string SensorDescrpition { get; set; }
        public string SensorDiagram { get; set; }
        public string RelayNumber { get; set; }
        public string RelayDescription { get; set; }
        public string RelayDiagram { get; set; }
        public string AnalogNumber { get; set; }
        public string AnalogDescription { get; set; }
        public string AnalogDiagram { get; set; }
    }
}
