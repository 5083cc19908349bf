// Stand-in for WW.Cad's geometry types (WW.Math): points, vectors, 4x4 matrices, bounds.
namespace WW.Math
{
    public struct Point2D
    {
        public double X, Y;
        public Point2D(double x, double y) { X = x; Y = y; }
        public static readonly Point2D Zero = new(0, 0);
        public static Point2D operator +(Point2D p, Vector2D v) => new(p.X + v.X, p.Y + v.Y);
        public static Vector2D operator -(Point2D a, Point2D b) => new(a.X - b.X, a.Y - b.Y);
        public override string ToString() => $"({X}, {Y})";
    }

    public struct Vector2D
    {
        public double X, Y;
        public Vector2D(double x, double y) { X = x; Y = y; }
        public double GetLength() => System.Math.Sqrt(X * X + Y * Y);
    }

    public struct Size2D
    {
        public double X, Y;
        public Size2D(double x, double y) { X = x; Y = y; }
    }

    public struct Point3D
    {
        public double X, Y, Z;
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Point3D(double x, double y) : this(x, y, 0) { }
        public Point3D(Point2D p, double z) : this(p.X, p.Y, z) { }
        public Point3D(Vector3D v) : this(v.X, v.Y, v.Z) { }
        public static readonly Point3D Zero = new(0, 0, 0);
        public static Point3D operator +(Point3D p, Vector3D v) => new(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3D operator -(Point3D p, Vector3D v) => new(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        public static Vector3D operator -(Point3D a, Point3D b) => new(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3D operator *(Point3D p, double f) => new(p.X * f, p.Y * f, p.Z * f);
        public static Point3D operator *(double f, Point3D p) => p * f;
        public static Point3D operator +(Point3D a, Point3D b) => new(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static bool operator ==(Point3D a, Point3D b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Point3D a, Point3D b) => !(a == b);
        public override bool Equals(object? o) => o is Point3D p && p == this;
        public override int GetHashCode() => HashCode.Combine(X, Y, Z);
        public override string ToString() => $"({X}, {Y}, {Z})";
    }

    public struct Vector3D
    {
        public double X, Y, Z;
        public Vector3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static readonly Vector3D XAxis = new(1, 0, 0);
        public static readonly Vector3D YAxis = new(0, 1, 0);
        public static readonly Vector3D ZAxis = new(0, 0, 1);
        public static readonly Vector3D Zero = new(0, 0, 0);
        public static Vector3D FromAngle(double angle) => new(System.Math.Cos(angle), System.Math.Sin(angle), 0);
        public double GetLength() => System.Math.Sqrt(X * X + Y * Y + Z * Z);
        public static Vector3D operator *(Vector3D v, double f) => new(v.X * f, v.Y * f, v.Z * f);
        public static Vector3D operator *(double f, Vector3D v) => v * f;
        public static Vector3D operator /(Vector3D v, double f) => new(v.X / f, v.Y / f, v.Z / f);
        public static Vector3D operator +(Vector3D a, Vector3D b) => new(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D a, Vector3D b) => new(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3D operator -(Vector3D a) => new(-a.X, -a.Y, -a.Z);
    }

    /// <summary>Row-major 4x4 matrix acting on column vectors.</summary>
    public struct Matrix4D
    {
        public double M00, M01, M02, M03, M10, M11, M12, M13, M20, M21, M22, M23, M30, M31, M32, M33;
        public Matrix4D(double m00, double m01, double m02, double m03, double m10, double m11, double m12, double m13,
            double m20, double m21, double m22, double m23, double m30, double m31, double m32, double m33)
        {
            M00 = m00; M01 = m01; M02 = m02; M03 = m03; M10 = m10; M11 = m11; M12 = m12; M13 = m13;
            M20 = m20; M21 = m21; M22 = m22; M23 = m23; M30 = m30; M31 = m31; M32 = m32; M33 = m33;
        }
        public static readonly Matrix4D Identity = new(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
        public static Matrix4D operator *(Matrix4D a, Matrix4D b)
        {
            double[] x = a.ToArray(), y = b.ToArray(), r = new double[16];
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) for (int k = 0; k < 4; k++) r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
            return new(r[0], r[1], r[2], r[3], r[4], r[5], r[6], r[7], r[8], r[9], r[10], r[11], r[12], r[13], r[14], r[15]);
        }
        public double[] ToArray() => [M00, M01, M02, M03, M10, M11, M12, M13, M20, M21, M22, M23, M30, M31, M32, M33];
        public Point3D Transform(Point3D p) => new(M00 * p.X + M01 * p.Y + M02 * p.Z + M03, M10 * p.X + M11 * p.Y + M12 * p.Z + M13, M20 * p.X + M21 * p.Y + M22 * p.Z + M23);
        public Vector3D Transform(Vector3D v) => new(M00 * v.X + M01 * v.Y + M02 * v.Z, M10 * v.X + M11 * v.Y + M12 * v.Z, M20 * v.X + M21 * v.Y + M22 * v.Z);
        public Point2D TransformTo2D(Point3D p) { var q = Transform(p); return new(q.X, q.Y); }
        internal double Scale => System.Math.Sqrt(M00 * M00 + M10 * M10);
    }

    public static class Transformation4D
    {
        public static Matrix4D Translation(double x, double y, double z) => new(1, 0, 0, x, 0, 1, 0, y, 0, 0, 1, z, 0, 0, 0, 1);
        public static Matrix4D Translation(Vector3D v) => Translation(v.X, v.Y, v.Z);
        public static Matrix4D Scaling(double s) => new(s, 0, 0, 0, 0, s, 0, 0, 0, 0, s, 0, 0, 0, 0, 1);
        public static Matrix4D RotateZ(double a) => new(System.Math.Cos(a), -System.Math.Sin(a), 0, 0, System.Math.Sin(a), System.Math.Cos(a), 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
    }

    public struct Bounds2D
    {
        public Point2D Min, Max;
        public bool Initialized;
        public Bounds2D(Point2D a, Point2D b) { Min = a; Max = b; Initialized = true; }
        public Vector2D Delta => Max - Min;
        public void Update(Point2D p)
        {
            if (!Initialized) { Min = Max = p; Initialized = true; return; }
            Min = new(System.Math.Min(Min.X, p.X), System.Math.Min(Min.Y, p.Y));
            Max = new(System.Math.Max(Max.X, p.X), System.Math.Max(Max.Y, p.Y));
        }
    }

    public class Bounds3D
    {
        public Point3D Min, Max;
        public bool Initialized { get; private set; }
        public Bounds3D() { }
        public Bounds3D(Point3D a, Point3D b) { Update(a); Update(b); }
        public Bounds3D(Bounds3D other) { if (other.Initialized) { Update(other.Min); Update(other.Max); } }
        public Vector3D Delta => Max - Min;
        public Point3D Corner1 => Min;
        public Point3D Corner2 => Max;
        public Point3D Center => new((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2, (Min.Z + Max.Z) / 2);
        public void Reset() { Initialized = false; Min = Max = default; }
        public void Update(Point3D p)
        {
            if (!Initialized) { Min = Max = p; Initialized = true; return; }
            Min = new(System.Math.Min(Min.X, p.X), System.Math.Min(Min.Y, p.Y), System.Math.Min(Min.Z, p.Z));
            Max = new(System.Math.Max(Max.X, p.X), System.Math.Max(Max.Y, p.Y), System.Math.Max(Max.Z, p.Z));
        }
        public void Update(Bounds3D b) { if (b is not null && b.Initialized) { Update(b.Min); Update(b.Max); } }
        public override string ToString() => $"[{Min} - {Max}]";
    }
}
