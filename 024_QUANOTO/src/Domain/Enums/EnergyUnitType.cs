/*
 * Energy units numbered implicitly from zero; reordering changes their integer values.
 */
namespace QUANOTO.Domain.Enums
{
    public enum EnergyUnitType
    {
        Calorie,
        Joule,
        KiloJoule,
        BritishThermalUnit
    }
}
