/*
 * Assigns each fluid an explicit numeric code in blocks starting at 0, 500 and 1000; NOT_SET takes
 * int.MaxValue, clear of them all.
 */
using System;

namespace QUANOTO.RefrigerantProperties
{
    [Serializable]
    public enum Fluids
    {
        NOT_SET = int.MaxValue,
        Ammonia = 0,
        CO2 = 1,
        Nitrogen = 2,
        Oxygen = 3,
        Propane = 4,
        Water = 5,
        R12 = 6,
        R134a = 7,
        R22 = 8,
        Air = 500,
        R407C = 501,
        R410A = 502,
        EthyleneGlycol = 1000,
        PropyleneGlycol = 1001

    }
}
