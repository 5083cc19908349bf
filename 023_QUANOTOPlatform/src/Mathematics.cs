using System;

namespace QUANOTO.Platform;

/// <summary>
/// Floating-point comparisons and rounding used by the geometry, spline and psychrometric code.
/// </summary>
internal static class Mathematics
{
    internal static double Hypot(double x, double y) => Math.Sqrt(x * x + y * y);

    internal static double Difference(double a, double b) => Math.Abs(a - b);

    /// <summary>
    /// The real cube root, negative for a negative value.
    /// </summary>
    internal static double CubeRoot(double x) => Math.Cbrt(x);

    /// <summary>
    /// True when a and b are equal, within the absolute tolerance, or within the relative
    /// tolerance of either value; NaN and infinities only match themselves exactly.
    /// </summary>
    internal static bool IsClose(this double a, double b, double relativeTolerance = 1e-9, double absoluteTolerance = 0.001)
    {
        if (a == b)
            return true;
        if (double.IsNaN(a) || double.IsNaN(b) || double.IsInfinity(a) || double.IsInfinity(b))
            return false;
        double diff = Difference(a, b);
        return diff <= absoluteTolerance || diff <= Math.Abs(a * relativeTolerance) || diff <= Math.Abs(b * relativeTolerance);
    }

    /// <summary>
    /// The value rounded to the given number of significant digits, as text with only the
    /// decimals those digits need (4567 with 2 digits gives "4600", 0.04567 with 3 gives "0.0457").
    /// </summary>
    internal static string RoundSignificantDigits(double value, int significantDigits)
    {
        if (value == 0)
            return value.ToString("f" + significantDigits);
        if (double.IsNaN(value) || double.IsInfinity(value))
            return value.ToString();
        if (significantDigits < 1)
            throw new ArgumentOutOfRangeException(nameof(significantDigits), "The value of the significant digits must be greater than zero.");
        int order = (int)Math.Floor(Math.Log10(Math.Abs(value)));
        double scale = Math.Pow(10, order);
        double round = Math.Round(value / scale, significantDigits - 1) * scale;
        if (Math.Abs(round) >= 10 * scale)
            order++;
        return round.ToString("f" + Math.Max(0, significantDigits - 1 - order));
    }
}
