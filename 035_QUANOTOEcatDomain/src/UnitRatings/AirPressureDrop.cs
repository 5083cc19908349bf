namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// Which part of the air path an air pressure drop belongs to.
    /// </summary>
    public enum PDType
    {
        Filter,
        FreeCoolingCoil,
        WSECoil,
        HeatRecovery,
        HeatingCoil,
        CoolingCoil,
        Exhaust
    }

    /// <summary>
    /// The air pressure drop (in. wg) of one part of the unit's air path.
    /// </summary>
    public class AirPressureDrop
    {
        public PDType Classification { get; set; }
        public double PressureDropValue { get; set; }
    }
}
