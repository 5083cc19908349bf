/*
 * Holds the air-state and recovery values of one stream as strings: airflow, dry and wet bulb,
 * grains, bypass, pressure drop, and heat-wheel inlet and outlet temperatures.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class RecoveryDetail
{
    public string SCFM { get; set; }
    public string DryBulb { get; set; }
    public string WetBulb { get; set; }
    public string Grlb { get; set; }
    public string Bypass { get; set; }
    public string OACF { get; set; }
    public string EATR { get; set; }
    public string PressureDropIn_Wg { get; set; }
    public string HeatWheelInputDB { get; set; }
    public string HeatWheelOutputDB { get; set; }
    public string HeatWheelInputWB { get; set; }
    public string HeatWheelOutputWB { get; set; }
}
