using System.Text.Json;
using System.Text.Json.Serialization;

namespace QUANOTO.Platform;

/// <summary>
/// Meant to represent a bar-shaped boundary with 90-degree angles in 2 or 3 dimensions (min and max points)
/// </summary>
internal sealed class Bounds2D
{
    internal Point2D Corner1;
    internal Point2D Corner2;

    /// <summary>
    /// Min and Max just return the corners as given; nothing reorders them, so callers must pass
    /// the smaller corner first.
    /// </summary>
    internal Point2D Min => Corner1;
    internal Point2D Max => Corner2;
    internal Point2D Center => Corner1.GetMidpoint(Corner2);
    internal Point2D Delta => Corner1.GetDelta(Corner2);

    internal Bounds2D()
    {
        Corner1 = default;
        Corner2 = default;
    }
    /// <summary>
    /// Copies the corners through the Point2D copy constructor.
    /// </summary>
    internal Bounds2D(Bounds2D other)
    {
        Corner1 = new(other.Corner1);
        Corner2 = new(other.Corner2);
    }
    /// <summary>
    /// Drops the third coordinate of each corner.
    /// </summary>
    internal Bounds2D(Bounds3D other)
    {
        Corner1 = new(other.Corner1.ToPoint2D());
        Corner2 = new(other.Corner2.ToPoint2D());
    }
    internal Bounds2D(Point2D min, Point2D max)
    {
        Corner1 = min;
        Corner2 = max;
    }

    // Are these bounds intersecting with the other bounds on the X axis (xAxisOnly = true) or both the X and Y axis (xAxisOnly = false)?
    internal bool Intersects(Bounds2D other, bool xAxisOnly)
    {
        // Strict comparisons: boxes that only touch at an edge do not intersect.
        bool intersectsOnXAxis = other.Corner1.X < Corner2.X && Corner1.X < other.Corner2.X;
        return xAxisOnly
            ? intersectsOnXAxis
            : intersectsOnXAxis
                && other.Corner1.Y < Corner2.Y && Corner1.Y < other.Corner2.Y;
    }

    // Returns -1 for a y-coordinate near or below the min Y, 1 near or above the max Y, and 0 between them.
    internal int CompareHorizontalBounds(Point3D point, double tolerance) => CompareHorizontalBounds(this, point, tolerance);

    // Returns -1 for a y-coordinate near or below the min Y, 1 near or above the max Y, and 0 between them.
    internal int CompareHorizontalBounds(Point2D point, double tolerance) => CompareHorizontalBounds(this, new Point3D(point, 0.0), tolerance);

    /// <summary>
    /// Within tolerance of the top counts as top even if also near the bottom; with a tolerance
    /// over half the height, top wins.
    /// </summary>
    internal static int CompareHorizontalBounds(Bounds2D bounds, Point3D point, double tolerance)
    {
        bool intersectsTop = point.Y > bounds.Max.Y - tolerance;
        bool intersectsBottom = point.Y < bounds.Min.Y + tolerance;

        if (!intersectsTop && !intersectsBottom) return 0;        // Not intersecting with the max or min Y
        if (!intersectsTop) return -1;                            // Not intersecting with the max Y, descending order
        return 1;                                                 // Not intersecting with the min Y, ascending order
    }

    // Returns -1 for an x-coordinate near or left of the min X, 1 near or right of the max X, and 0 between them.
    internal int CompareVerticalBounds(Point3D point, double tolerance) => CompareVerticalBounds(this, point, tolerance);

    // Returns -1 for an x-coordinate near or left of the min X, 1 near or right of the max X, and 0 between them.
    internal int CompareVerticalBounds(Point2D point, double tolerance) => CompareVerticalBounds(this, new Point3D(point, 0.0), tolerance);

    // Returns -1 for an x-coordinate near or left of the min X, 1 near or right of the max X, and 0 between them.
    internal static int CompareVerticalBounds(Bounds2D bounds, Point3D point, double tolerance)
    {
        // Near both edges returns -1, since the left check wins here.
        bool intersectsRight = point.X > bounds.Max.X - tolerance;
        bool intersectsLeft = point.X < bounds.Min.X + tolerance;

        if (!intersectsLeft && !intersectsRight) return 0;        // Not intersecting with the max or min X
        if (!intersectsLeft) return 1;                            // Not intersecting with the min X, ascending order
        return -1;                                                // Not intersecting with the max X, descending order
    }

    public override string ToString() => $"Corner1: {Corner1}, Corner2: {Corner2}, Min: {Min}, Max: {Max}";
}
