namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// ReturnAirAirFlow is zero, which makes it the default value.
    /// </summary>
    public enum ExhaustFanSizingTypeEnum
    {
        ReturnAirAirFlow,
        ExhaustAirAirFlow,
    }
}
