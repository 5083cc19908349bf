/*
 * A reference-type 3D point that mirrors Point3D. It also accepts Point3D operands in arithmetic,
 * ordering, equality, closeness and distance. Add, Subtract, Multiply and Round change the
 * instance itself. Every arithmetic operator modifies and returns its left operand, so after c = a
 * - b, a and c are the same object. Ordering and equality come from CompareTo over X, then Y, then
 * Z. Use the copy constructor to keep an original before arithmetic. ToPoint3D and ToPoint2D hand
 * out value copies.
 */
using System;

namespace QUANOTO.Platform
{
    internal sealed class Point3DC : IComparable<Point3DC>
    {
        internal double X;
        internal double Y;
        internal double Z;


        /// <summary>
        /// Returns a new instance on each read, so mutating one NaN point leaves the others alone.
        /// </summary>
        internal static Point3DC NaN => new Point3DC(double.NaN, double.NaN, double.NaN);


        internal Point3DC(Point3DC other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        /// <summary>
        /// Copies the struct's coordinates, so the two points change independently afterward.
        /// </summary>
        internal Point3DC(Point3D other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        internal Point3DC(double x = 0, double y = 0, double z = 0)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Null coordinates become 0, so (null, 2, null) gives (0, 2, 0).
        /// </summary>
        internal Point3DC(double? x, double? y, double? z)
        {
            X = x ?? 0;
            Y = y ?? 0;
            Z = z ?? 0;
        }


        /// <summary>
        /// Drops Z, so (1, 2, 3) gives (1, 2).
        /// </summary>
        internal Point2D ToPoint2D() => new Point2D(X, Y);
        internal Point3D ToPoint3D() => new Point3D(X, Y, Z);
        /// <summary>
        /// Uses exact comparison on all three coordinates, so a tiny residue such as 1e-15 makes
        /// the result false.
        /// </summary>
        internal bool IsZero => X == 0 && Y == 0 && Z == 0;
        /// <summary>
        /// Needs all three coordinates to be NaN, so (NaN, NaN, 0) gives false.
        /// </summary>
        internal bool IsNaN => double.IsNaN(X) && double.IsNaN(Y) && double.IsNaN(Z);
        /// <summary>
        /// Rounds this shared instance half-to-even. Math.Round throws ArgumentOutOfRangeException
        /// unless digits is 0 to 15.
        /// </summary>
        internal void Round(int digits)
        {
            X = Math.Round(X, digits);
            Y = Math.Round(Y, digits);
            Z = Math.Round(Z, digits);
        }


        /// <summary>
        /// Returns this same instance, so chained calls accumulate into one object.
        /// </summary>
        public Point3DC Add(Point3DC other)
        {
            X += other.X;
            Y += other.Y;
            Z += other.Z;
            return this;
        }

        public Point3DC Add(Point3D other)
        {
            X += other.X;
            Y += other.Y;
            Z += other.Z;
            return this;
        }

        public Point3DC Add(double x, double y, double z)
        {
            X += x;
            Y += y;
            Z += z;
            return this;
        }

        public Point3DC Subtract(Point3DC other)
        {
            X -= other.X;
            Y -= other.Y;
            Z -= other.Z;
            return this;
        }

        public Point3DC Subtract(Point3D other)
        {
            X -= other.X;
            Y -= other.Y;
            Z -= other.Z;
            return this;
        }

        public Point3DC Subtract(double x, double y, double z)
        {
            X -= x;
            Y -= y;
            Z -= z;
            return this;
        }

        /// <summary>
        /// Scales in place. The / operator calls this method with 1.0 / value.
        /// </summary>
        public Point3DC Multiply(double value)
        {
            X *= value;
            Y *= value;
            Z *= value;
            return this;
        }

        public bool LessThan(Point3D other) => CompareTo(other) < 0;

        public bool LessThan(Point3DC other) => CompareTo(other) < 0;

        public bool GreaterThan(Point3D other) => CompareTo(other) > 0;

        public bool GreaterThan(Point3DC other) => CompareTo(other) > 0;

        /// <summary>
        /// A boxed Point3D also matches, so a Point3DC can equal a Point3D with the same
        /// coordinates.
        /// </summary>
        public override bool Equals(object? other) => other is Point3DC pc ? Equals(pc) :
                                                      other is Point3D p ? Equals(p) :
                                                      false;

        public bool Equals(Point3D other) => CompareTo(other) == 0;

        public bool Equals(Point3DC other) => CompareTo(other) == 0;

        public bool NotEquals(Point3D other) => !Equals(other);

        public bool NotEquals(Point3DC other) => !Equals(other);

        /// <summary>
        /// Adds into p0 and returns p0 itself, so the left operand changes. p0 must be non-null.
        /// </summary>
        public static Point3DC operator +(Point3DC p0, Point3DC p1) => p0.Add(p1);
        public static Point3DC operator +(Point3DC p0, Point3D p1) => p0.Add(p1);
        public static Point3DC operator -(Point3DC p0, Point3DC p1) => p0.Subtract(p1);
        public static Point3DC operator -(Point3DC p0, Point3D p1) => p0.Subtract(p1);

        public static Point3DC operator *(Point3DC p0, double value) => p0.Multiply(value);

        /// <summary>
        /// Divides by 0 into infinite components, or NaN where a component is 0, and changes p0.
        /// </summary>
        public static Point3DC operator /(Point3DC p0, double value) => p0.Multiply(1.0 / value);

        public static bool operator <(Point3DC p0, Point3DC p1) => p0.LessThan(p1);
        public static bool operator <(Point3DC p0, Point3D p1) => p0.LessThan(p1);
        public static bool operator >(Point3DC p0, Point3DC p1) => p0.GreaterThan(p1);
        public static bool operator >(Point3DC p0, Point3D p1) => p0.GreaterThan(p1);
        /// <summary>
        /// Compares by coordinates through CompareTo, which dereferences both operands. Test a
        /// reference for null with is null.
        /// </summary>
        public static bool operator ==(Point3DC p0, Point3DC p1) => p0.Equals(p1);
        public static bool operator ==(Point3DC p0, Point3D p1) => p0.Equals(p1);
        public static bool operator !=(Point3DC p0, Point3DC p1) => p0.NotEquals(p1);
        public static bool operator !=(Point3DC p0, Point3D p1) => p0.NotEquals(p1);

        /// <summary>
        /// Sums the three component hashes, so permuted coordinates hash alike.
        /// </summary>
        public override int GetHashCode() => X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode();

        public int CompareTo(Point3D other)
        {
            int compare = X.CompareTo(other.X);
            if (compare == 0)
                compare = Y.CompareTo(other.Y);

            if (compare == 0)
                compare = Z.CompareTo(other.Z);

            return compare;
        }

        /// <summary>
        /// Uses the same X, then Y, then Z order as the Point3D overload, so (0, 5, 5) &lt; (1, 0,
        /// 0).
        /// </summary>
        public int CompareTo(Point3DC other)
        {
            int compare = X.CompareTo(other.X);
            if (compare == 0)
                compare = Y.CompareTo(other.Y);

            if (compare == 0)
                compare = Z.CompareTo(other.Z);

            return compare;
        }

        /// <summary>
        /// True only when all three coordinates pass Mathematics.IsClose with the given tolerances.
        /// </summary>
        internal bool IsClose(Point3DC other, double relativeTolerance = 1e-9, double absoluteTolerance = 1e-3) =>
            Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Z, other.Z, relativeTolerance, absoluteTolerance);

        internal bool IsClose(Point3D other, double relativeTolerance = 1e-9, double absoluteTolerance = 1e-3) =>
            Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Z, other.Z, relativeTolerance, absoluteTolerance);

        internal double GetDistance(Point3D other) => GetDistance(this, other);

        internal double GetDistance(Point3DC other) => GetDistance(this, other);

        internal double GetXDistance(Point3D other) => Mathematics.Difference(X, other.X);

        internal double GetXDistance(Point3DC other) => Mathematics.Difference(X, other.X);

        internal double GetYDistance(Point3D other) => Mathematics.Difference(Y, other.Y);

        internal double GetYDistance(Point3DC other) => Mathematics.Difference(Y, other.Y);

        internal double GetZDistance(Point3D other) => Mathematics.Difference(Z, other.Z);

        internal double GetZDistance(Point3DC other) => Mathematics.Difference(Z, other.Z);

        internal Point3DC GetMidpoint(Point3DC other) => GetMidpoint(this, other);


        /// <summary>
        /// Gives the Euclidean distance: (1, 1, 1) to (3, 4, 7) is sqrt(4 + 9 + 36) = 7.
        /// </summary>
        internal static double GetDistance(Point3DC p0, Point3D p1) => Math.Sqrt(Math.Pow(p1.X - p0.X, 2) +
                                                                                 Math.Pow(p1.Y - p0.Y, 2) +
                                                                                 Math.Pow(p1.Z - p0.Z, 2));

        internal static double GetDistance(Point3DC p0, Point3DC p1) => Math.Sqrt(Math.Pow(p1.X - p0.X, 2) +
                                                                                  Math.Pow(p1.Y - p0.Y, 2) +
                                                                                  Math.Pow(p1.Z - p0.Z, 2));

        /// <summary>
        /// Returns a new instance and leaves both inputs untouched: (0, 0, 0) and (2, 2, 4) give
        /// (1, 1, 2).
        /// </summary>
        internal static Point3DC GetMidpoint(Point3DC p0, Point3DC p1) => new Point3DC((p1.X + p0.X) / 2, (p1.Y + p0.Y) / 2, (p1.Z + p0.Z) / 2);


        /// <summary>
        /// Prints two decimals per labeled coordinate, as Point3D.ToString does.
        /// </summary>
        public override string ToString() => $"X: {X:f2}, Y: {Y:f2}, Z: {Z:f2}";
    }
}
