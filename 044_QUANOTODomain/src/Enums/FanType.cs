namespace QUANOTO.Domain.Enums
{
    /// <summary>
    /// Fan types.
    /// </summary>
    public enum FanType
    {
        /// <summary>
        /// Axial is 0, so an unset FanType reads as Axial.
        /// </summary>
        Axial,
        Plenum
    }
}
