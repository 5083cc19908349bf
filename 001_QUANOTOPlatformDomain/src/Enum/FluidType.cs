/*
 * Working fluids known to the calculations, numbered by position from Unassigned at 0 to Brine at
 * 23; the last four members are aliases, so ChilledWater equals Water (8).
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum FluidType
    {
        Unassigned,
        R22,
        R410A,
        R134a,
        Air,
        R12,
        R404A,
        R407C,
        Water,
        PropyleneGlycol_Water,
        EthyleneGlycol_Water,
        Methanol_Water,
        NaturalGas,
        Propane,
        R454B,
        None,
        Steam,
        ECAT1,
        CO2,
        Nitrogen,
        WaterPropyleneGlycol60_40,
        Ethlyene,
        AirToWater,
        Brine,
        ChilledWater = Water,
        Refrigerant_134A = R134a,
        Refrigerant_410A = R410A,
        Glycol = PropyleneGlycol_Water,
    }
}
