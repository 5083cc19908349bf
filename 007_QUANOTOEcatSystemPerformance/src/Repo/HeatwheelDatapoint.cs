/*
 * One row of a heat wheel's performance table at a given Cfm, read from a UR_HeatWheel row by
 * SystemProperties.GetHeatwheelData.
 */
namespace QUANOTO.Ecat.SystemPerformance.Repo
{
    public class HeatwheelDatapoint
    {
        public double Cfm { get; set; }
        public double EffS { get; set; }
        public double EffL { get; set; }
        public double EffTClg { get; set; }
        public double EffTHtg { get; set; }
        public double APD { get; set; }
    }
}
