namespace LorlaFen
{
    /// <summary>
    /// Specifies the location of the static pressure sensor for supply side measurements
    /// </summary>
    public enum SupplySPLocation
    {
        /// <summary>
        /// Outdoor air plenum location
        /// </summary>
        OutdoorAirPlenum = 1,
        
        /// <summary>
        /// Supply air plenum location
        /// </summary>
        SupplyAirPlenum = 2,

        Enthalpy_Wheel_Panel = 3
    }
}
