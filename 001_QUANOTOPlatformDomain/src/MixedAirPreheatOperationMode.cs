/*
 * Internal operating modes of a mixed-air preheater, numbered 0 to 3 by position.
 */
namespace QUANOTO.Platform.Domain
{
    internal enum MixedAirPreheatOperationMode
    {
        Independent,
        Supplemental,
        BeforeCoolingCoil,
        BeforeReheatCoil,
    }
}
