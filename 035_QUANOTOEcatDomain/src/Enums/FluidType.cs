/*
 * Lists fluids 0 to 11; Water through Methanol are 8 to 11, matching WaterType.
 */
namespace QUANOTO.Ecat.Domain.Enums;
public enum FluidType
{
    Unassigned,
    R22,
    R410A,
    R134A,
    Air,
    R12,
    R404A,
    R407C,
    Water,
    PropyleneGlycol,
    EthyleneGlycol,
    Methanol
}
