using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform;

// The ability to evaluate the polynomial at points, including the ability to evaluate the derivatives
internal sealed class CubicSpline
{
    private readonly double[] X;
    private readonly double[] C0;
    private readonly double[] C1;
    private readonly double[] C2;
    private readonly double[] C3;
    private readonly Lazy<double[]> IndefiniteIntegral;

    // Constructs a cubic spline from its polynomial coefficients. Specifically, the spline s(t) consists of polynomials of the form
    // p_i(t) = c_0_i + c_1_i · (t - x_i) + c_2_i · (t - x_i)² + c_3_i · (t - x_i)³ for each interval i between data points.
    internal CubicSpline(double[] x, double[] c0, double[] c1, double[] c2, double[] c3)
    {
        // One coefficient per interval, so x has exactly one more entry than each coefficient
        // array.
        if (x.Length != c0.Length + 1 || x.Length != c1.Length + 1 || x.Length != c2.Length + 1 || x.Length != c3.Length + 1)
            throw new ArgumentException("All vectors must have the same dimensionality.");
        if (x.Length < 2)
            throw new ArgumentException("The given array is too small. It must be at least 2 long.", nameof(x));

        // The arrays are kept, not copied; x must be sorted ascending for the binary search.
        X = x;
        C0 = c0;
        C1 = c1;
        C2 = c2;
        C3 = c3;

        IndefiniteIntegral = new Lazy<double[]>(ComputeIndefiniteIntegral);
    }

    // Evaluates the cubic spline at position t.
    internal double Interpolate(double t)
    {
        int i = LeftSegmentIndex(t);

        double x = t - X[i];
        // Horner form of c0 + c1·x + c2·x² + c3·x³ with x measured from the segment start.
        return C0[i] + x * (C1[i] + x * (C2[i] + x * C3[i]));
    }

    // Evaluates the first derivative of the cubic spline at position t.
    internal double Differentiate(double t)
    {
        int i = LeftSegmentIndex(t);

        double x = t - X[i];
        return C1[i] + x * (2.0 * C2[i] + x * 3.0 * C3[i]);
    }

    // Evaluates the second derivative of the cubic spline at position t.
    internal double Differentiate2(double t)
    {
        int i = LeftSegmentIndex(t);

        double x = t - X[i];
        return 2.0 * C2[i] + x * 6.0 * C3[i];
    }

    /// <summary>
    /// Evaluates the integral of the cubic spline from the first data point to position t
    /// </summary>
    /// <param name="t">The upper bound of the integral</param>
    /// <returns>The integral of the cubic spline up to position t</returns>
    internal double Integrate(double t)
    {
        int i = LeftSegmentIndex(t);

        double x = t - X[i];
        // Running integral up to X[i] plus the integral of the polynomial over [X[i], t].
        return IndefiniteIntegral.Value[i] + x * (C0[i] + x * (C1[i] / 2.0 + x * (C2[i] / 3.0 + x * C3[i] / 4.0)));
    }

    /// <summary>
    /// Evaluates the definite integral of a cubic spline
    /// </summary>
    internal double Integrate(double a, double b) => Integrate(b) - Integrate(a);

    /// <summary>
    /// Entry i is the integral from X[0] to X[i]; entry 0 is zero.
    /// </summary>
    private double[] ComputeIndefiniteIntegral()
    {
        double[] segmentIntegral = new double[C1.Length];
        for (int i = 0; i < C1.Length - 1; i++)
        {
            double dx = X[i + 1] - X[i];
            segmentIntegral[i + 1] = segmentIntegral[i] + dx * (C0[i] + dx * (C1[i] / 2.0 + dx * (C2[i] / 3.0 + dx * C3[i] / 4.0)));
        }
        return segmentIntegral;
    }

    private int LeftSegmentIndex(double t)
    {
        int i = Array.BinarySearch(X, t);

        // The search fails if it doesn't match any element exactly, but in that case, BinarySearch returns the ones' complement
        // of the index where the next element would be - that is the (exclusive) right index. Since we need the inclusive left
        // index, we can just decrement the number after taking its ones' complement.
        if (i < 0) i = ~i - 1;

        // This must also handle the case of t being out of bounds, in which case we return the first (-∞ to a) or the last (b to ∞) segment.
        return Math.Min(Math.Max(i, 0), X.Length - 2);
    }

    internal double[] StationaryPoints()
    {
        List<double> results = new(X.Length);
        for (int i = 0; i < X.Length - 1; i++)
        {
            // Roots of the derivative c1 + 2c2·x + 3c3·x² are x = (-b ± √(b² - 2ac)) / a with a =
            // 6c3, b = 2c2.
            double a = 6.0 * C3[i];
            double b = 2.0 * C2[i];
            double c = C1[i];
            double d = b * b - 2.0 * a * c;

            if (Mathematics.IsClose(0.0, a, 1e-9, 0.001))
            {
                // With no cubic term the derivative is linear, so the single root is -c1/(2c2)
                // after dividing by b.
                double s = X[i] - (c / b);
                // Only roots inside the segment, ends included, are kept; a root on a shared knot
                // can be added twice.
                if (X[i] <= s && s <= X[i + 1]) results.Add(s);
            }
            else if (Mathematics.IsClose(0.0, d, 1e-9, 0.001))
            {
                double s = X[i] - b / a;
                if (X[i] <= s && s <= X[i + 1]) results.Add(s);
            }
            else if (d > 0.0)
            {
                d = Math.Sqrt(d);

                double s1 = X[i] + (-b + d) / a;
                double s2 = X[i] + (-b - d) / a;

                if (X[i] <= s1 && s1 <= X[i + 1]) results.Add(s1);
                if (X[i] <= s2 && s2 <= X[i + 1]) results.Add(s2);
            }
        }
        return results.ToArray();
    }

    internal (double Minimum, double Maximum) Extrema()
    {
        double leftSegmentX = X[0];
        // The candidates for the extremes are the two end points and every stationary point.
        double maxYValue = Interpolate(leftSegmentX);
        double minYValue = maxYValue;
        double minXValue = leftSegmentX;
        double maxXValue = leftSegmentX;

        // Evaluate the last end point
        leftSegmentX = X[X.Length - 1];
        double yValueLastSegment = Interpolate(leftSegmentX);

        if (yValueLastSegment > maxYValue)
        {
            maxYValue = yValueLastSegment;
            maxXValue = leftSegmentX;
        }
        if (yValueLastSegment < minYValue)
        {
            minYValue = yValueLastSegment;
            minXValue = leftSegmentX;
        }

        // Evaluate the stationary points inside the segments
        double[] minmaxPoints = StationaryPoints();
        double yValue;
        foreach (double x in minmaxPoints)
        {
            yValue = Interpolate(x);
            if (yValue > maxYValue)
            {
                maxYValue = yValue;
                maxXValue = x;
            }
            if (yValue < minYValue)
            {
                minYValue = yValue;
                minXValue = x;
            }
        }

        // Returns the x positions of the minimum and maximum, not the y values.
        return (minXValue, maxXValue);
    }
}
