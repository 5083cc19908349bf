/*
 * Pump arrangement choices; NotSet is 0, so it is the default value.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum PumpConfigurationEnum
    {
        NotSet,
        SinglePump,
        DualArmPumps,
        TwoSinglePumps,
        Any,
    }
}
