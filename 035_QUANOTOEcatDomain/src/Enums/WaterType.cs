/*
 * Water is 8, so it and the three following entries match FluidType's numbers 8 to 11.
 */
namespace QUANOTO.Ecat.Domain.Enums
{
    public enum WaterType
    {
        Unassigned,
        Water = 8,
        PropyleneGlycol,
        EthyleneGlycol,
        Methanol
    }
}
