/*
 * Work units numbered implicitly from zero, with FootPound the default.
 */
namespace QUANOTO.Domain.Enums
{
    public enum WorkUnitType
    {
        FootPound,
        Joule,
        NewtonMeter
    }
}
