using System;

namespace QUANOTO.Platform;

// Builds cubic splines through data points (the fan chart smooths its curves with the Akima spline).
internal static class SplineInterpolation
{
    // Akima spline through points whose x values are sorted ascending: each point's slope is a
    // weighted mean of the neighbouring segment slopes, so single outliers do not make the curve swing.
    internal static CubicSpline InterpolateAkimaSorted(double[] x, double[] y)
    {
        if (x.Length != y.Length)
            throw new ArgumentException("All vectors must have the same dimensionality.");
        int n = x.Length;
        if (n < 2)
            throw new ArgumentException("The given array is too small. It must be at least 2 long.", nameof(x));

        // Segment slopes, with two extrapolated slopes on each side: m[k + 2] is the slope of segment k.
        var m = new double[n + 3];
        for (int k = 0; k < n - 1; k++)
            m[k + 2] = (y[k + 1] - y[k]) / (x[k + 1] - x[k]);
        double last = m[n];
        double beforeLast = n > 2 ? m[n - 1] : last;
        m[1] = 2 * m[2] - (n > 2 ? m[3] : m[2]);
        m[0] = 2 * m[1] - m[2];
        m[n + 1] = 2 * last - beforeLast;
        m[n + 2] = 2 * m[n + 1] - last;

        // Slope at each point.
        var t = new double[n];
        for (int i = 0; i < n; i++)
        {
            double w1 = Math.Abs(m[i + 3] - m[i + 2]);
            double w2 = Math.Abs(m[i + 1] - m[i]);
            t[i] = w1 + w2 == 0 ? (m[i + 1] + m[i + 2]) / 2 : (w1 * m[i + 1] + w2 * m[i + 2]) / (w1 + w2);
        }

        // Hermite polynomial of each segment.
        var c0 = new double[n - 1];
        var c1 = new double[n - 1];
        var c2 = new double[n - 1];
        var c3 = new double[n - 1];
        for (int i = 0; i < n - 1; i++)
        {
            double h = x[i + 1] - x[i];
            double slope = m[i + 2];
            c0[i] = y[i];
            c1[i] = t[i];
            c2[i] = (3 * slope - 2 * t[i] - t[i + 1]) / h;
            c3[i] = (t[i] + t[i + 1] - 2 * slope) / (h * h);
        }
        return new CubicSpline(x, c0, c1, c2, c3);
    }
}
