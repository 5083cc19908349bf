using System.Text.Json;
using System.Text.Json.Serialization;

namespace QUANOTO.Platform;

/// <summary>
/// Meant to represent a bar-shaped boundary with 90-degree angles in 2 or 3 dimensions (min and max points)
/// </summary>
internal sealed class Bounds3D
{
    internal Point3D Corner1;
    internal Point3D Corner2;

    /// <summary>
    /// Min and Max just return the corners as given; nothing reorders them, so callers must pass
    /// the smaller corner first.
    /// </summary>
    internal Point3D Min => Corner1;
    internal Point3D Max => Corner2;
    internal Point3D Center => Corner1.GetMidpoint(Corner2);
    internal Point3D Delta => Corner1.GetDelta(Corner2);

    internal Bounds3D()
    {
        Corner1 = default;
        Corner2 = default;
    }
    internal Bounds3D(Bounds3D other)
    {

        Corner1 = new(other.Corner1);
        Corner2 = new(other.Corner2);
    }
    internal Bounds3D(Point3D min, Point3D max)
    {
        Corner1 = min;
        Corner2 = max;
    }

    public override string ToString() => $"Corner1: {Corner1}, Corner2: {Corner2}, Min: {Min}, Max: {Max}";
}
