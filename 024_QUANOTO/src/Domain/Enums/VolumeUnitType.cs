/*
 * Volume units numbered implicitly from zero, with Gallon the default.
 */
namespace QUANOTO.Domain.Enums
{
    public enum VolumeUnitType
    {
        Gallon,
        Liter,
        CubicMeter,
        CubicInch,
        CubicFoot,
        CubicMillimeter
    }
}
