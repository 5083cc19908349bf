/*
 * Values start at 1, so a zero default(SolverMethod) matches no member, and each later member
 * counts up from there.
 */
namespace QUANOTO.Platform;

internal enum SolverMethod
{
    LinearInterpolation = 1,
    BrentsMethod,
    CurveFit,
    DividedDifferenceInterpolation,
    Secant,
    SecantDefaultFirst,
    SecantLinearTrendBased,
    Bisection,
    BoundToleranceBisection,
    Blend,
    AnalyticalSqrt,
    QuadraticPolynomialRoots,
    robbinsMonroStochastet,
    // The engine's name for linear interpolation.
    Linear = LinearInterpolation,
}
