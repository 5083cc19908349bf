namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// One rating point for a recovery device. ShallowCopy is enough because every member is a
    /// double.
    /// </summary>
    internal class EnergyRecoveryData
    {
        public double EffectivenessTotalCooling { get; set; }
        public double EffectivenessTotalHeating { get; set; }
        public double EffectivenessLatent { get; set; }
        public double EffectivenessSensible { get; set; }
        public double PressureDropAirSide { get; set; }
        public double AirFlow { get; set; }
        public EnergyRecoveryData ShallowCopy()
        {
            return (EnergyRecoveryData)this.MemberwiseClone();
        }
    }
    /// <summary>
    /// Paired coefficients of curve fits for wheel limits, capacity, pressure drop and RPM. The A,
    /// B and C suffixes are the terms of each expression.
    /// </summary>
    internal class EnergyRecoveryDataM2
    {
        //SAHT m u abs value. maximum CFM expression coefficients.
        public double EsA { get; set; }
        public double EsB { get; set; }
        //SALT m u abs value. minimum CFM expression coefficients.
        public double ElA { get; set; }
        public double ElB { get; set; }
        //SCAP m u abs value. Summer capacity expression coefficients.
        public double EtcA { get; set; }
        public double EtcB { get; set; }
        //WCAP m u abs value. Heating capacity expression coefficients.
        public double EthA { get; set; }
        public double EthB { get; set; }
        //WDP u H20. Wheel (Static) Differential Pressure. Both station sites have the same pressure drop response, no rotational differences.
        public double EDpA { get; set; }
        public double EDpB { get; set; }
        //WMIN R (Rotations Per Minute). Minimum RPM expression coefficients.
        public double EminA { get; set; }
        public double EminB { get; set; }
        public double EminC { get; set; }
        //WMAX R (Rotations Per Minute). Maximum RPM expression coefficients.
        public double EmaxA { get; set; }
        public double EmaxB { get; set; }
        public double EmaxC { get; set; }
    }
}
