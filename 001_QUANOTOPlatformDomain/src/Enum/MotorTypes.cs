namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Addressable motor types.
    /// </summary>
    public enum MotorTypes
    {
        /// <summary>
        /// NotSet is zero, which makes it the default value.
        /// </summary>
        NotSet,
        ECM,
        Standard,
        Premium,
        HighEfficiency,
        PermanentMagnet,
        PSC
    }
}
