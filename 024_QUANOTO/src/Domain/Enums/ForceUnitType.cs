/*
 * Force units numbered implicitly from zero, with KilogramForce the default.
 */
namespace QUANOTO.Domain.Enums
{
    public enum ForceUnitType
    {
        KilogramForce,
        Newton,
        PoundsForce
    }
}
