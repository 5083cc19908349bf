/*
 * Units in which a modulation value is given, with None (0) as the default.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum ModulationValueUnits
    {
        None,
        Hertz,
        Percent,
        RPM,
        RPS,
        Step,
        Fraction, //0 - 1 range
        PWM, //Pulse Width Modulation
        NA = None,
        Unset = None,
        undefined = None,
        RevolutionsPerMinute = RPM,
        RotationalSpeed_RPM = RPM,
        RevolutionsPerSecond = RPS,
        /// <summary>
        /// RotationalSpeed names RPS (4), not RPM; the RPM alias is RotationalSpeed_RPM (3).
        /// </summary>
        RotationalSpeed = RPS,
    }
}
