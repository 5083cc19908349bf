/*
 * Gives unit families fixed, non-contiguous codes; no member is 0, so a default value matches
 * none.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum UnitTypeEnum
{
    RL = 1,
    LL = 2,
    CL = 3,
    RM_RN = 4,
    HB = 5,
    BL = 7,
    Curbs = 8,
    Parts = 9,
    CA = 17,
    CB_CC = 20,
    F1 = 21,
    LC = 24,
    SA = 40,
    CF_CN_CZ = 44,
    H3_V3 = 50,
    RQ = 60,
    SB = 70,
    LF_LN = 79,
    M3 = 300,
    LZ = 790,
    WH_WV=80,
    /// <summary>
    /// ChillerChiller takes 81, one past WH_WV's explicit 80.
    /// </summary>
    ChillerChiller
}
