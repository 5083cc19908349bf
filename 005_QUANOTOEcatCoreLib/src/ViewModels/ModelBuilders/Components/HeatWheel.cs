namespace QUANOTO.Ecat.CoreLib.ViewModels.ModelBuilders.Components
{
    /// <summary>
    /// The heat wheel's selection components; HeatWheelViewModel keys its component values by
    /// these names.
    /// </summary>
    public enum HeatWheel
    {
        EnergyRecoveryBypass,
        ExhaustFilter,
        EnergyRecoveryMaterial,
        Purge,
        EnergyRecoverySize,
        EnergyRecoveryType
    }
}
