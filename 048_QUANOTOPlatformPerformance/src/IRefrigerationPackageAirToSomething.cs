namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// A refrigeration package with an air-cooled indoor section, whatever cools its outdoor section.
    /// </summary>
    internal interface IRefrigerationPackageAirToSomething : IRefrigerationPackage, IIndoorSectionAirCooled
    {
    }
}
