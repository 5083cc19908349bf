/*
 * A value-type 2D point made of two doubles. It supports in-place arithmetic, lexicographic
 * ordering, closeness tests, and delta, distance and midpoint helpers. It converts to Point2DC,
 * Point3D and Point3DC, and can be built from a Point2DC. Add, Subtract, Multiply and Round change
 * the receiver and return a copy of it. The operators call these methods on their by-value left
 * operand, so a + b leaves a unchanged. Equality and <, > all come from CompareTo, which orders by
 * X and then by Y. X and Y carry JsonProperty, so Newtonsoft.Json serializes these internal
 * fields.
 */
using Newtonsoft.Json;
using System;

namespace QUANOTO.Platform
{
    internal struct Point2D : IComparable<Point2D>
    {
        [JsonProperty]
        internal double X;
        [JsonProperty]
        internal double Y;


        /// <summary>
        /// A new value is built on each read. CompareTo treats NaN as equal to NaN, so two NaN
        /// points are == even though double NaN == NaN is false.
        /// </summary>
        internal static Point2D NaN => new Point2D(double.NaN, double.NaN);

        internal Point2D(Point2D other)
        {
            X = other.X;
            Y = other.Y;
        }

        internal Point2D(Point2DC other)
        {
            X = other.X;
            Y = other.Y;
        }

        internal Point2D(double x = 0, double y = 0)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// A null coordinate becomes 0, so (null, 3) gives (0, 3).
        /// </summary>
        internal Point2D(double? x, double? y)
        {
            X = x ?? 0;
            Y = y ?? 0;
        }


        internal readonly Point2DC ToPoint2DC() => new Point2DC(X, Y);
        internal readonly Point3D ToPoint3D(double z = 0) => new Point3D(X, Y, z);
        internal readonly Point3DC ToPoint3DC(double z = 0) => new Point3DC(X, Y, z);
        /// <summary>
        /// Rounds in place with Math.Round's default half-to-even rule, so 0.5 at 0 digits becomes
        /// 0 and 1.5 becomes 2. Math.Round throws ArgumentOutOfRangeException unless digits is 0 to
        /// 15.
        /// </summary>
        internal void Round(int digits)
        {
            X = Math.Round(X, digits);
            Y = Math.Round(Y, digits);
        }


        /// <summary>
        /// Changes this point and returns a copy. In p.Add(a).Add(b), the second call acts on the
        /// returned copy, so p moves only by a.
        /// </summary>
        public Point2D Add(Point2D other)
        {
            X += other.X;
            Y += other.Y;
            return this;
        }

        public Point2D Add(double x, double y)
        {
            X += x;
            Y += y;
            return this;
        }

        public Point2D Subtract(Point2D other)
        {
            X -= other.X;
            Y -= other.Y;
            return this;
        }

        public Point2D Subtract(double x, double y)
        {
            X -= x;
            Y -= y;
            return this;
        }

        public Point2D Multiply(double value)
        {
            X *= value;
            Y *= value;
            return this;
        }

        public readonly bool LessThan(Point2D other) => CompareTo(other) < 0;

        public readonly bool GreaterThan(Point2D other) => CompareTo(other) > 0;

        public override readonly bool Equals(object? other) => other is Point2D p && Equals(p);

        public readonly bool Equals(Point2D other) => CompareTo(other) == 0;

        public readonly bool NotEquals(Point2D other) => !Equals(other);

        public static Point2D operator +(Point2D p0, Point2D p1) => p0.Add(p1);

        public static Point2D operator -(Point2D p0, Point2D p1) => p0.Subtract(p1);

        public static Point2D operator *(Point2D p0, double value) => p0.Multiply(value);

        /// <summary>
        /// Divides by multiplying with 1.0 / value. A value of 0 gives infinite components, or NaN
        /// where a component is 0.
        /// </summary>
        public static Point2D operator /(Point2D p0, double value) => p0.Multiply(1.0 / value);

        public static bool operator <(Point2D p0, Point2D p1) => p0.LessThan(p1);

        public static bool operator >(Point2D p0, Point2D p1) => p0.GreaterThan(p1);

        public static bool operator ==(Point2D p0, Point2D p1) => p0.Equals(p1);

        public static bool operator !=(Point2D p0, Point2D p1) => p0.NotEquals(p1);

        /// <summary>
        /// Sums the component hashes, so (1, 2) and (2, 1) hash alike.
        /// </summary>
        public override readonly int GetHashCode() => X.GetHashCode() + Y.GetHashCode();

        /// <summary>
        /// Y decides only when X ties: (1, 9) &lt; (2, 0), and (1, 2) &lt; (1, 3).
        /// </summary>
        public readonly int CompareTo(Point2D other)
        {
            int compare = X.CompareTo(other.X);
            if (compare == 0)
                compare = Y.CompareTo(other.Y);

            return compare;
        }

        /// <summary>
        /// True when each coordinate passes Mathematics.IsClose with the given tolerances. Unlike
        /// ==, it accepts small differences.
        /// </summary>
        internal readonly bool IsClose(Point2D other, double relativeTolerance = 1e-9, double absoluteTolerance = 1e-3) =>
            Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance);

        internal readonly Point2D GetDelta(Point2D other) => GetDelta(this, other);

        internal readonly double GetDistance(Point2D other) => GetDistance(this, other);

        internal readonly double GetXDistance(Point2D other) => Mathematics.Difference(X, other.X);

        internal readonly double GetYDistance(Point2D other) => Mathematics.Difference(Y, other.Y);

        internal readonly Point2D GetMidpoint(Point2D other) => GetMidpoint(this, other);


        /// <summary>
        /// Gives the vector from p0 to p1: p0 (1, 2) and p1 (4, 6) give (3, 4).
        /// </summary>
        internal static Point2D GetDelta(Point2D p0, Point2D p1) => new Point2D(p1.X - p0.X, p1.Y - p0.Y);

        internal static double GetDistance(Point2D p0, Point2D p1) => Mathematics.Hypot(p1.X - p0.X, p1.Y - p0.Y);

        /// <summary>
        /// Averages each coordinate: (0, 0) and (4, 2) give (2, 1).
        /// </summary>
        internal static Point2D GetMidpoint(Point2D p0, Point2D p1) => new Point2D((p1.X + p0.X) / 2, (p1.Y + p0.Y) / 2);


        /// <summary>
        /// Prints two decimals without labels, so (1.234, 5) prints as 1.23, 5.00.
        /// </summary>
        public override readonly string ToString() => $"{X:f2}, {Y:f2}";
    }
}
