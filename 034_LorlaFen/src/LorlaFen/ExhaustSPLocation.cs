namespace LorlaFen
{
    /// <summary>
    /// Specifies the location of the static pressure sensor for exhaust side measurements
    /// </summary>
    public enum ExhaustSPLocation
    {
        /// <summary>
        /// Return air plenum location
        /// </summary>
        ReturnAirPlenum = 1,
        
        /// <summary>
        /// Exhaust air plenum location
        /// </summary>
        ExhaustAirPlenum = 2,

        Enthalpy_Wheel_Panel = 3
    }
}
