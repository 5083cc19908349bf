using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Calculation.Math;

namespace QUANOTO.Platform;

/// <summary>
/// Interpolation and root-finding steps used by SolverManager and the property engines.
/// </summary>
internal static class Solvers
{
    /// <summary>
    /// The y on the straight line through (x1, y1) and (x2, y2) at x; extrapolates outside them.
    /// </summary>
    internal static double LinearInterpolation(double x1, double y1, double x2, double y2, double x)
    {
        if (x1 == x2)
            throw new InvalidInputException($"Cannot interpolate between two points with the same x ({x1}).");
        return y1 + (y2 - y1) * (x - x1) / (x2 - x1);
    }

    /// <summary>
    /// The y of the table (xs ascending, ys beside them) at x, on the straight line between the two
    /// points around x, or through the first or last two points outside the table. With
    /// updateMissingData, points whose y is NaN are left out, so their neighbours fill the gap.
    /// </summary>
    internal static double LinearInterpolation(List<double> xs, List<double> ys, double x, bool updateMissingData = true)
    {
        var points = xs.Zip(ys).Where(p => !updateMissingData || !double.IsNaN(p.Second)).ToList();
        if (points.Count < 2)
            throw new InvalidInputException($"Cannot interpolate in a table of {points.Count} point(s).");
        int i = 1;
        while (i < points.Count - 1 && points[i].First < x) i++;
        return LinearInterpolation(points[i - 1].First, points[i - 1].Second, points[i].First, points[i].Second, x);
    }

    /// <summary>
    /// One step of Brent's method. b is the newest estimate and a the previous one; c brackets
    /// the root with b, d is the last step and e the step before it. Returns the state with
    /// NextGuess (the new b) and IsFinalAnswer when b is within tolerance of the root.
    /// </summary>
    internal static BrentsMethodOutput BrentsMethod_InnerLoop(double iterationTolerance, double convergenceTolerance,
        double a, double fa, double b, double fb, double c, double fc, double d, double e)
    {
        // Keep c on the other side of the root from b.
        if (Math.Sign(fb) == Math.Sign(fc) && fb != 0)
        {
            c = a;
            fc = fa;
            d = e = b - a;
        }
        // b must be the best estimate so far.
        if (Math.Abs(fc) < Math.Abs(fb))
        {
            a = b; b = c; c = a;
            fa = fb; fb = fc; fc = fa;
        }

        double tol = 2 * iterationTolerance * Math.Abs(b) + 0.5 * convergenceTolerance;
        double m = 0.5 * (c - b);
        if (Math.Abs(m) <= tol || fb == 0)
            return new BrentsMethodOutput { NextGuess = b, IsFinalAnswer = true, a = a, fa = fa, b = b, fb = fb, c = c, fc = fc, d = d, e = e };

        if (Math.Abs(e) >= tol && Math.Abs(fa) > Math.Abs(fb))
        {
            // Inverse quadratic interpolation, or the secant step when only two points differ.
            double p, q, s = fb / fa;
            if (a == c)
            {
                p = 2 * m * s;
                q = 1 - s;
            }
            else
            {
                double qa = fa / fc, r = fb / fc;
                p = s * (2 * m * qa * (qa - r) - (b - a) * (r - 1));
                q = (qa - 1) * (r - 1) * (s - 1);
            }
            if (p > 0) q = -q; else p = -p;
            if (2 * p < Math.Min(3 * m * q - Math.Abs(tol * q), Math.Abs(e * q)))
            {
                e = d;
                d = p / q;
            }
            else
            {
                d = m;
                e = m;
            }
        }
        else
        {
            // Bisection.
            d = m;
            e = m;
        }

        a = b;
        fa = fb;
        b += Math.Abs(d) > tol ? d : (m > 0 ? tol : -tol);
        return new BrentsMethodOutput { NextGuess = b, IsFinalAnswer = false, a = a, fa = fa, b = b, fb = fb, c = c, fc = fc, d = d, e = e };
    }

    /// <summary>
    /// The x in [min, max] at which function(x) equals target, by Brent's method: stops when
    /// |function(x) - target| is within tolerance or the bracket is narrower than
    /// 10^-significantDigits relative to x, and throws when the bracket holds no root or
    /// maxIterations steps do not converge.
    /// </summary>
    internal static double FindConvergingValue(Func<double, double> function, double min, double max, double target,
        double tolerance, int significantDigits, int maxIterations)
    {
        double fa = function(min) - target, fb = function(max) - target;
        if (Math.Abs(fa) <= tolerance) return min;
        if (Math.Abs(fb) <= tolerance) return max;
        if (Math.Sign(fa) == Math.Sign(fb))
            throw new InvalidInputException($"No value in [{min}, {max}] reaches the target {target}.");
        var state = new BrentsMethodOutput { a = min, fa = fa, b = max, fb = fb, c = min, fc = fa, d = max - min, e = max - min };
        for (int i = 0; i < maxIterations; i++)
        {
            state = BrentsMethod_InnerLoop(Math.Pow(10, -significantDigits), 0, state.a, state.fa, state.b, state.fb, state.c, state.fc, state.d, state.e);
            if (state.IsFinalAnswer) return state.NextGuess;
            state.fb = function(state.b) - target;
            if (Math.Abs(state.fb) <= tolerance) return state.b;
        }
        throw new InvalidInputException($"No converged value in [{min}, {max}] after {maxIterations} iterations.");
    }

    /// <summary>
    /// Least-squares polynomial of the given order (or of one less than the number of points, if
    /// that is smaller) through the most recent order + 1 points (x, y), evaluated at xValue.
    /// </summary>
    internal static double CurveFit(List<double> x, List<double> y, double xValue, int order)
    {
        if (x.Count != y.Count || x.Count == 0)
            throw new InvalidInputException("Curve fit needs the same number of x and y values, and at least one.");
        int points = Math.Min(order + 1, x.Count);
        int first = x.Count - points;
        int n = Math.Min(order, points - 1) + 1;
        // Normal equations (XᵀX) c = Xᵀy in t = x - xValue, so the fit at xValue is c₀; solved by
        // Gaussian elimination with partial pivoting.
        var m = new double[n, n + 1];
        for (int k = first; k < x.Count; k++)
        {
            double t = x[k] - xValue;
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                    m[i, j] += Math.Pow(t, i + j);
                m[i, n] += Math.Pow(t, i) * y[k];
            }
        }
        for (int col = 0; col < n; col++)
        {
            int pivot = col;
            for (int r = col + 1; r < n; r++)
                if (Math.Abs(m[r, col]) > Math.Abs(m[pivot, col])) pivot = r;
            for (int j = 0; j <= n; j++)
                (m[col, j], m[pivot, j]) = (m[pivot, j], m[col, j]);
            if (m[col, col] == 0)
                throw new InvalidOperationException("Curve fit points do not determine the polynomial.");
            for (int r = 0; r < n; r++)
            {
                if (r == col) continue;
                double f = m[r, col] / m[col, col];
                for (int j = col; j <= n; j++)
                    m[r, j] -= f * m[col, j];
            }
        }
        return m[0, n] / m[0, 0];
    }

    /// <summary>
    /// Newton's divided-difference polynomial through the points (x, y), evaluated at xValue.
    /// </summary>
    internal static double DividedDifferenceInterpolation(IList<double> x, IList<double> y, double xValue)
    {
        int n = x.Count;
        var coef = y.ToArray();
        for (int j = 1; j < n; j++)
            for (int i = n - 1; i >= j; i--)
            {
                if (x[i] == x[i - j])
                    throw new InvalidInputException($"Cannot interpolate between two points with the same x ({x[i]}).");
                coef[i] = (coef[i] - coef[i - 1]) / (x[i] - x[i - j]);
            }
        double result = coef[n - 1];
        for (int i = n - 2; i >= 0; i--)
            result = result * (xValue - x[i]) + coef[i];
        return result;
    }
}
