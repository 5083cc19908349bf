namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// Which loop a pump selected for a unit serves.
    /// </summary>
    public enum PumpType
    {
        Primary,
        Secondary,
        ChilledWater,
        Condensor
    }

    /// <summary>
    /// A pump selected for a unit: its loop, model, quantities and operating point.
    /// </summary>
    public class Pump
    {
        public PumpType PumpType { get; set; }
        public string Model { get; set; }
        public int Quantity { get; set; }
        public int SystemQuantity { get; set; }
        public int VfdQuantity { get; set; }
        public double FlowRateOperating { get; set; }
        public double HeadOperating { get; set; }
        public double Diameter { get; set; }
        public double DiameterPercentage { get; set; }
        public double BHP { get; set; }
        public double EfficiencyPercentage { get; set; }
        public double RPM { get; set; }
        public decimal PriceSinglePump { get; set; }
    }
}
