/*
 * Internal nameplate operating modes with fixed values: Cooling 0, Heating 1, Simultaneous 2.
 */
namespace QUANOTO.Platform.Domain
{
    internal enum NameplateUnitOperationMode
    {
        Cooling = 0,
        Heating = 1,
        Simultaneous = 2,
    }
}
