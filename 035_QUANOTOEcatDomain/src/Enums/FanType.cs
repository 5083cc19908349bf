/*
 * Names fan roles 0 to 3, with None last at 3 rather than 0.
 */
namespace QUANOTO.Ecat.Domain.Enums;
public enum FanType
{
    Supply,
    Exhaust,
    Return,
    None,
}
