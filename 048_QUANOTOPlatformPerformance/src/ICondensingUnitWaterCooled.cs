namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Condensing unit: the water-cooled outdoor section of a split system.
    /// </summary>
    internal interface ICondensingUnitWaterCooled : IOutdoorSectionWaterCooled
    {
    }
}
