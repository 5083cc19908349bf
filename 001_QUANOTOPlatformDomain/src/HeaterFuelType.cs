/*
 * Fuel for a gas heater, fixed as NaturalGas 0 and Propane 1.
 */
namespace QUANOTO.Platform.Domain
{
    public enum HeaterFuelType
    {
        NaturalGas = 0,
        Propane = 1,
    }
}
