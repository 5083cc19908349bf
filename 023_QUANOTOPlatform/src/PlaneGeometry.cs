/*
 * Closed-form plane areas and solid volumes; circle and cylinder reuse the ellipse and rectangle
 * formulas.
 */
using System;

namespace QUANOTO.Platform;

internal static class PlaneGeometry
{
    /// <summary>
    /// 2√3·r² is the area of a regular hexagon whose apothem, not whose vertex distance, is r.
    /// </summary>
    internal static double CalculateAreaHexagonRegular(double radius)
        => 2.0 * Math.Sqrt(3.0) * Math.Pow(radius, 2.0);
    internal static double CalculateAreaEllipse(double radiusA, double radiusB)
        => Math.PI * radiusA * radiusB;
    internal static double CalculateAreaCircle(double radius)
        => CalculateAreaEllipse(radius, radius);
    internal static double CalculateAreaRectangle(double width, double height)
        => width * height;
    /// <summary>
    /// Returns the total surface area of all six faces, not a volume.
    /// </summary>
    internal static double CalculateAreaRectangularCuboid(double width, double height, double length)
        => 2.0 * ((length * width) + (length * height) + (width * height));
    internal static double CalculateVolumeCylinder(double radius, double length)
        => CalculateAreaCircle(radius) * length;
    internal static double CalculateVolumeRectangularCuboid(double width, double height, double length)
        => CalculateAreaRectangle(width, height) * length;
    /// <summary>
    /// Computes 2π²·r²·R: a circle of area πr² swept along a path of length 2πR.
    /// </summary>
    internal static double CalculateVolumeTorus(double radiusMinor, double radiusMajor)
    => Math.PI * Math.Pow(radiusMinor, 2.0) * 2.0 * Math.PI * radiusMajor;
}
