/*
 * Describes the heat wheel chosen for a unit: model id, quantity, airflow limits, motor electrical
 * data, option flags and its performance table. SystemProperties.GetHeatwheelData fills it.
 * Datapoints starts as an empty list rather than null, and that lookup replaces it with one entry
 * per catalogue row of the model.
 */
using System.Collections.Generic;

namespace QUANOTO.Ecat.SystemPerformance.Repo
{
    public class HeatwheelData
    {
        public string Id { get; set; }
        public int Quantity { get; set; }
        public double MaxWheelCfm { get; set; }
        public double MaxBypassCfm { get; set; }
        public double Voltage { get; set; }
        public double Horsepower { get; set; }
        public double Amperage { get; set; }
        public double Rpm { get; set; }
        public string Selection { get; set; }
        public HeatwheelDatapoint OperatingPoint { get; set; }
        public string Vendor { get; set; }
        public int Size { get; set; }
        public bool Purge { get; set; }
        public bool Sensible { get; set; }
        public bool ExhaustFilter { get; set; }
        public object MinWheelCfm { get; set; }

        public List<HeatwheelDatapoint> Datapoints { get; set; } = new List<HeatwheelDatapoint>();

        public double PurgeAngle { get; set; }

        public double RatedSCFM { get; set; }
    }
}
