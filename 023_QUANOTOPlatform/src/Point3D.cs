/*
 * A value-type 3D point with in-place arithmetic, lexicographic ordering, closeness tests, and
 * delta, distance and midpoint helpers. Many methods also have overloads that take a Point3DC as
 * the right operand. Add, Subtract, Multiply and Round change the receiver and return a copy. The
 * operators call them on their by-value left operand, so a + b leaves a unchanged and yields a new
 * sum. Equality and ordering both come from CompareTo over X, then Y, then Z. ToPoint2D drops Z,
 * and a constructor lifts a Point2D with a supplied Z.
 */
using Newtonsoft.Json;
using System;

namespace QUANOTO.Platform
{
    internal struct Point3D : IComparable<Point3D>
    {
        internal double X;
        internal double Y;
        internal double Z;

        /// <summary>
        /// These are readonly fields of a mutable struct. Calling Add or Round on them works on a
        /// copy, so NaN, Zero and One keep their values.
        /// </summary>
        internal static readonly Point3D NaN = new Point3D(double.NaN, double.NaN, double.NaN);
        /// <summary>
        /// The default value sets all three coordinates to 0.
        /// </summary>
        internal static readonly Point3D Zero = default(Point3D);
        internal static readonly Point3D One = new Point3D(1, 1, 1);


        internal Point3D(Point3D other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        internal Point3D(Point3DC other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        /// <summary>
        /// Every parameter is optional, so new Point3D(2) gives (2, 0, 0).
        /// </summary>
        internal Point3D(double x = 0, double y = 0, double z = 0)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Lifts a 2D point into 3D, with z defaulting to 0: (1, 2) gives (1, 2, 0).
        /// </summary>
        internal Point3D(Point2D other, double z = 0)
        {
            X = other.X;
            Y = other.Y;
            Z = z;
        }


        /// <summary>
        /// Drops Z, so (1, 2, 3) gives (1, 2).
        /// </summary>
        internal readonly Point2D ToPoint2D() => new Point2D(X, Y);
        /// <summary>
        /// Rounds each coordinate half-to-even. Math.Round throws ArgumentOutOfRangeException
        /// unless digits is 0 to 15.
        /// </summary>
        internal void Round(int digits)
        {
            X = Math.Round(X, digits);
            Y = Math.Round(Y, digits);
            Z = Math.Round(Z, digits);
        }


        /// <summary>
        /// Changes this point and returns a copy. A further call on that copy does not reach the
        /// original variable.
        /// </summary>
        public Point3D Add(Point3D other)
        {
            X += other.X;
            Y += other.Y;
            Z += other.Z;
            return this;
        }

        /// <summary>
        /// Adds a reference-type point's coordinates. The Point3DC is only read.
        /// </summary>
        public Point3D Add(Point3DC other)
        {
            X += other.X;
            Y += other.Y;
            Z += other.Z;
            return this;
        }

        public Point3D Add(double x, double y, double z)
        {
            X += x;
            Y += y;
            Z += z;
            return this;
        }

        public Point3D Subtract(Point3D other)
        {
            X -= other.X;
            Y -= other.Y;
            Z -= other.Z;
            return this;
        }

        public Point3D Subtract(Point3DC other)
        {
            X -= other.X;
            Y -= other.Y;
            Z -= other.Z;
            return this;
        }

        public Point3D Subtract(double x, double y, double z)
        {
            X -= x;
            Y -= y;
            Z -= z;
            return this;
        }

        /// <summary>
        /// Scales all three coordinates in place. The / operator reuses this method with the
        /// reciprocal.
        /// </summary>
        public Point3D Multiply(double value)
        {
            X *= value;
            Y *= value;
            Z *= value;
            return this;
        }

        public readonly bool LessThan(Point3D other) => CompareTo(other) < 0;
        public readonly bool LessThan(Point3DC other) => CompareTo(other) < 0;

        public readonly bool GreaterThan(Point3D other) => CompareTo(other) > 0;
        public readonly bool GreaterThan(Point3DC other) => CompareTo(other) > 0;

        /// <summary>
        /// Matches a boxed Point3D or Point3DC with the same coordinates. Any other type gives
        /// false.
        /// </summary>
        public override readonly bool Equals(object? other) => other is Point3DC pc ? Equals(pc) :
                                                               other is Point3D p ? Equals(p) :
                                                               false;

        public readonly bool Equals(Point3D other) => CompareTo(other) == 0;
        public readonly bool Equals(Point3DC other) => CompareTo(other) == 0;

        public readonly bool NotEquals(Point3D other) => !Equals(other);
        public readonly bool NotEquals(Point3DC other) => !Equals(other);

        /// <summary>
        /// p0 is a copy of the caller's value, so only the returned sum carries the change.
        /// </summary>
        public static Point3D operator +(Point3D p0, Point3D p1) => p0.Add(p1);
        public static Point3D operator +(Point3D p0, Point3DC p1) => p0.Add(p1);
        public static Point3D operator -(Point3D p0, Point3D p1) => p0.Subtract(p1);
        public static Point3D operator -(Point3D p0, Point3DC p1) => p0.Subtract(p1);

        public static Point3D operator *(Point3D p0, double value) => p0.Multiply(value);

        /// <summary>
        /// Divides through the reciprocal, so (2, 0, -1) / 0 gives (+Infinity, NaN, -Infinity).
        /// </summary>
        public static Point3D operator /(Point3D p0, double value) => p0.Multiply(1.0 / value);

        public static bool operator <(Point3D p0, Point3D p1) => p0.LessThan(p1);
        public static bool operator <(Point3D p0, Point3DC p1) => p0.LessThan(p1);
        public static bool operator >(Point3D p0, Point3D p1) => p0.GreaterThan(p1);
        public static bool operator >(Point3D p0, Point3DC p1) => p0.GreaterThan(p1);
        public static bool operator ==(Point3D p0, Point3D p1) => p0.Equals(p1);
        public static bool operator ==(Point3D p0, Point3DC p1) => p0.Equals(p1);
        public static bool operator !=(Point3D p0, Point3D p1) => p0.NotEquals(p1);
        public static bool operator !=(Point3D p0, Point3DC p1) => p0.NotEquals(p1);

        /// <summary>
        /// Sums the three component hashes, so permuted coordinates such as (1, 2, 3) and (3, 2, 1)
        /// hash alike.
        /// </summary>
        public override readonly int GetHashCode() => X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode();

        /// <summary>
        /// Each later axis decides only on a tie in the earlier ones: (1, 2, 9) &lt; (1, 3, 0). NaN
        /// compares equal to NaN.
        /// </summary>
        public readonly int CompareTo(Point3D other)
        {
            int compare = X.CompareTo(other.X);
            if (compare == 0)
                compare = Y.CompareTo(other.Y);

            if (compare == 0)
                compare = Z.CompareTo(other.Z);

            return compare;
        }

        public readonly int CompareTo(Point3DC other)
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
        internal readonly bool IsClose(Point3D other, double relativeTolerance = 1e-9, double absoluteTolerance = 1e-3) =>
            Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Z, other.Z, relativeTolerance, absoluteTolerance);

        internal readonly bool IsClose(Point3DC other, double relativeTolerance = 1e-9, double absoluteTolerance = 1e-3) =>
            Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Z, other.Z, relativeTolerance, absoluteTolerance);

        internal readonly Point3D GetDelta(Point3D other) => GetDelta(this, other);

        internal readonly double GetDistance(Point3D other) => GetDistance(this, other);

        internal readonly double GetDistance(Point3DC other) => GetDistance(this, other);

        internal readonly double GetXDistance(Point3D other) => Mathematics.Difference(X, other.X);

        internal readonly double GetYDistance(Point3D other) => Mathematics.Difference(Y, other.Y);

        internal readonly double GetZDistance(Point3D other) => Mathematics.Difference(Z, other.Z);

        internal readonly Point3D GetMidpoint(Point3D other) => GetMidpoint(this, other);

        internal readonly Point3D GetMidpoint(Point3DC other) => GetMidpoint(this, other);


        /// <summary>
        /// Gives the vector from p0 to p1: (1, 1, 1) to (4, 5, 1) gives (3, 4, 0).
        /// </summary>
        internal static Point3D GetDelta(Point3D p0, Point3D p1) => new Point3D(p1.X - p0.X, p1.Y - p0.Y, p1.Z - p0.Z);

        /// <summary>
        /// Gives the Euclidean distance: (0, 0, 0) to (2, 3, 6) is sqrt(4 + 9 + 36) = 7.
        /// </summary>
        internal static double GetDistance(Point3D p0, Point3D p1) => Math.Sqrt(Math.Pow(p1.X - p0.X, 2) +
                                                                                Math.Pow(p1.Y - p0.Y, 2) +
                                                                                Math.Pow(p1.Z - p0.Z, 2));

        internal static double GetDistance(Point3D p0, Point3DC p1) => Math.Sqrt(Math.Pow(p1.X - p0.X, 2) +
                                                                                 Math.Pow(p1.Y - p0.Y, 2) +
                                                                                 Math.Pow(p1.Z - p0.Z, 2));

        /// <summary>
        /// Averages each axis: (0, 0, 0) and (2, 4, 6) give (1, 2, 3).
        /// </summary>
        internal static Point3D GetMidpoint(Point3D p0, Point3D p1) => new Point3D((p1.X + p0.X) / 2, (p1.Y + p0.Y) / 2, (p1.Z + p0.Z) / 2);

        internal static Point3D GetMidpoint(Point3D p0, Point3DC p1) => new Point3D((p1.X + p0.X) / 2, (p1.Y + p0.Y) / 2, (p1.Z + p0.Z) / 2);


        /// <summary>
        /// Passes X, Y and Z as {0}, {1} and {2} to string.Format, so fmt picks order and format.
        /// For example, {2:f1} prints only Z.
        /// </summary>
        internal readonly string ToString(string fmt) => string.Format(fmt, X, Y, Z);

        /// <summary>
        /// Labels each coordinate with two decimals, such as X: 1.00, Y: 2.50, Z: 0.00.
        /// </summary>
        public override readonly string ToString() => ToString("X: {0:f2}, Y: {1:f2}, Z: {2:f2}");
    }
}
