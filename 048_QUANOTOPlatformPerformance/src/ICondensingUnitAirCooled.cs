namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Condensing unit: the air-cooled outdoor section of a split system.
    /// </summary>
    internal interface ICondensingUnitAirCooled : IOutdoorSectionAirCooled
    {
    }
}
