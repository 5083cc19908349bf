namespace QUANOTO.Platform.Domain.Enum
{
    public enum HeatSizingMode
    {
        /// <summary>
        /// NotSet is zero, so the default value means no sizing mode.
        /// </summary>
        NotSet = 0,
        EmergencyMode,
        AuxiliaryMode,
        MCALimited,
        NoAuxiliaryHeat,
    }
}
