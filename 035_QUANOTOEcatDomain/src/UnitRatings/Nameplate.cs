using System.Collections.Generic;

namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// A unit's nameplate: its supply (voltage, phase, frequency), its electrical components and
    /// the values calculated from them.
    /// </summary>
    public class Nameplate
    {
        public double UnitVoltage { get; set; }
        public int Phase { get; set; }
        public double Frequency { get; set; }
        public List<Component> Components { get; set; } = new List<Component>();
        public NameplateCalculationValues CalculationValues { get; set; } = new NameplateCalculationValues();
    }

    /// <summary>
    /// Full-load amps, minimum circuit ampacity and maximum overcurrent protection, in A.
    /// </summary>
    public class NameplateCalculationValues
    {
        public double FLA { get; set; }
        public double MCA { get; set; }
        public double MOP { get; set; }
    }

    /// <summary>
    /// The certified listing a unit's nameplate carries: listed capacities and efficiencies and the
    /// listing model.
    /// </summary>
    public class ListingDataInfo
    {
        public double CoolingCap { get; set; }
        public double CoolingEER { get; set; }
        public double HeatingHighTempCap { get; set; }
        public double HeatingHighTempCOP { get; set; }
        public string ListingModel { get; set; }
    }
}
