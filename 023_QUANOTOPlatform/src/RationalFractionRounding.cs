/*
 * Names three rounding directions: nearest, away from zero, toward zero.
 */
namespace QUANOTO.Platform;

internal enum RationalFractionRounding
{
    ToNearest,
    AwayFromZero,
    TowardsZero
}
