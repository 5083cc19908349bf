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
        /// <summary>How the pumps of one system are arranged (for example simplex or duplex).</summary>
        public string Config { get; set; }
        public double Weight { get; set; }
        public PumpMotor Motor { get; set; }
    }

    /// <summary>
    /// The motor that drives a selected pump, with its variable-frequency drive.
    /// </summary>
    public class PumpMotor
    {
        public double HP { get; set; }
        public int RPM { get; set; }
        public int Voltage { get; set; }
        public int Phase { get; set; }
        public int Frequency { get; set; }
        public double EfficiencyPercentage { get; set; }
        public double FLA { get; set; }
        public double Weight { get; set; }
        public decimal Price { get; set; }
        public int VfdQty { get; set; }
        public double VfdWeight { get; set; }
        public decimal VfdPrice { get; set; }
    }
}
