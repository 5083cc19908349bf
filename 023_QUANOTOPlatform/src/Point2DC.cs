/*
 * A reference-type 2D point that mirrors Point2D. It also accepts Point2D operands in arithmetic,
 * ordering, equality, closeness and distance. Because it is a class, Add, Subtract, Multiply and
 * Round change the shared instance. Every arithmetic operator modifies and returns its left
 * operand, so after c = a + b, a and c are the same object holding the sum. Ordering and equality
 * come from CompareTo, by X then Y. Copy with the Point2DC(Point2DC) constructor before arithmetic
 * when the original must be kept.
 */
using System;

namespace QUANOTO.Platform
{
    internal sealed class Point2DC : IComparable<Point2DC>
    {
        internal double X;
        internal double Y;


        /// <summary>
        /// Returns a new instance each time, so a caller may mutate it without touching any other
        /// NaN point.
        /// </summary>
        internal static Point2DC NaN => new Point2DC(double.NaN, double.NaN);


        internal Point2DC(Point2DC other)
        {
            X = other.X;
            Y = other.Y;
        }

        /// <summary>
        /// Copies the struct's coordinates, so later changes to either point do not reach the
        /// other.
        /// </summary>
        internal Point2DC(Point2D other)
        {
            X = other.X;
            Y = other.Y;
        }

        internal Point2DC(double x = 0, double y = 0)
        {
            X = x;
            Y = y;
        }

        internal Point2DC(double? x, double? y)
        {
            // A null coordinate becomes 0, so (2, null) gives (2, 0).
            X = x ?? 0;
            Y = y ?? 0;
        }


        internal Point2D ToPoint2D() => new Point2D(X, Y);
        internal Point3D ToPoint3D(double z = 0) => new Point3D(X, Y, z);
        internal Point3DC ToPoint3DC(double z = 0) => new Point3DC(X, Y, z);
        /// <summary>
        /// Uses exact comparison, so 1e-12 is not zero. -0.0 counts as zero because -0.0 == 0 is
        /// true.
        /// </summary>
        internal bool IsZero => X == 0 && Y == 0;
        /// <summary>
        /// Needs both coordinates to be NaN, so (NaN, 1) gives false.
        /// </summary>
        internal bool IsNaN => double.IsNaN(X) && double.IsNaN(Y);
        /// <summary>
        /// Uses the same half-to-even rounding and 0 to 15 digit range as Point2D.Round, applied to
        /// this shared instance.
        /// </summary>
        internal void Round(int digits)
        {
            X = Math.Round(X, digits);
            Y = Math.Round(Y, digits);
        }


        /// <summary>
        /// Returns this same instance, so chained calls all accumulate into one object.
        /// </summary>
        public Point2DC Add(Point2DC other)
        {
            X += other.X;
            Y += other.Y;
            return this;
        }

        public Point2DC Add(Point2D other)
        {
            X += other.X;
            Y += other.Y;
            return this;
        }

        public Point2DC Add(double x, double y)
        {
            X += x;
            Y += y;
            return this;
        }

        public Point2DC Subtract(Point2DC other)
        {
            X -= other.X;
            Y -= other.Y;
            return this;
        }

        public Point2DC Subtract(Point2D other)
        {
            X -= other.X;
            Y -= other.Y;
            return this;
        }

        public Point2DC Subtract(double x, double y)
        {
            X -= x;
            Y -= y;
            return this;
        }

        public Point2DC Multiply(double value)
        {
            X *= value;
            Y *= value;
            return this;
        }

        public bool LessThan(Point2D other) => CompareTo(other) < 0;

        public bool LessThan(Point2DC other) => CompareTo(other) < 0;

        public bool GreaterThan(Point2D other) => CompareTo(other) > 0;

        public bool GreaterThan(Point2DC other) => CompareTo(other) > 0;

        /// <summary>
        /// A boxed Point2D also matches, so a Point2DC can equal a Point2D with the same
        /// coordinates. Point2D.Equals(object) matches only Point2D, so the relation holds one way.
        /// </summary>
        public override bool Equals(object? other) => other is Point2DC pc ? Equals(pc) :
                                                      other is Point2D p ? Equals(p) :
                                                      false;

        public bool Equals(Point2D other) => CompareTo(other) == 0;

        public bool Equals(Point2DC other) => CompareTo(other) == 0;

        public bool NotEquals(Point2D other) => !Equals(other);

        public bool NotEquals(Point2DC other) => !Equals(other);

        /// <summary>
        /// Adds into p0 and returns p0 itself. p0 must be non-null.
        /// </summary>
        public static Point2DC operator +(Point2DC p0, Point2DC p1) => p0.Add(p1);
        public static Point2DC operator +(Point2DC p0, Point2D p1) => p0.Add(p1);
        public static Point2DC operator -(Point2DC p0, Point2DC p1) => p0.Subtract(p1);
        public static Point2DC operator -(Point2DC p0, Point2D p1) => p0.Subtract(p1);

        public static Point2DC operator *(Point2DC p0, double value) => p0.Multiply(value);

        /// <summary>
        /// Multiplies p0 in place by the reciprocal. Dividing by 0 gives infinite components, or
        /// NaN where a component is 0.
        /// </summary>
        public static Point2DC operator /(Point2DC p0, double value) => p0.Multiply(1.0 / value);

        public static bool operator <(Point2DC p0, Point2DC p1) => p0.LessThan(p1);
        public static bool operator <(Point2DC p0, Point2D p1) => p0.LessThan(p1);
        public static bool operator >(Point2DC p0, Point2DC p1) => p0.GreaterThan(p1);
        public static bool operator >(Point2DC p0, Point2D p1) => p0.GreaterThan(p1);
        /// <summary>
        /// Compares by coordinates through CompareTo, which dereferences both operands. Test a
        /// reference for null with is null rather than ==.
        /// </summary>
        public static bool operator ==(Point2DC p0, Point2DC p1) => p0.Equals(p1);
        public static bool operator ==(Point2DC p0, Point2D p1) => p0.Equals(p1);
        public static bool operator !=(Point2DC p0, Point2DC p1) => p0.NotEquals(p1);
        public static bool operator !=(Point2DC p0, Point2D p1) => p0.NotEquals(p1);

        /// <summary>
        /// Sums the component hashes, as Point2D does, so swapped coordinates collide.
        /// </summary>
        public override int GetHashCode() => X.GetHashCode() + Y.GetHashCode();

        public int CompareTo(Point2D other)
        {
            int compare = X.CompareTo(other.X);
            if (compare == 0)
                compare = Y.CompareTo(other.Y);

            return compare;
        }

        /// <summary>
        /// Uses the same X-then-Y order as the Point2D overload, so (3, 1) &gt; (2, 8).
        /// </summary>
        public int CompareTo(Point2DC other)
        {
            int compare = X.CompareTo(other.X);
            if (compare == 0)
                compare = Y.CompareTo(other.Y);

            return compare;
        }

        /// <summary>
        /// Checks each coordinate separately with Mathematics.IsClose, and both must pass.
        /// </summary>
        internal bool IsClose(Point2DC other, double relativeTolerance = 1e-9, double absoluteTolerance = 1e-3) =>
            Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance);

        internal bool IsClose(Point2D other, double relativeTolerance = 1e-9, double absoluteTolerance = 1e-3) =>
            Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance) &&
            Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance);

        internal double GetDistance(Point2D other) => GetDistance(this, other);

        internal double GetDistance(Point2DC other) => GetDistance(this, other);

        internal double GetXDistance(Point2D other) => Mathematics.Difference(X, other.X);

        internal double GetXDistance(Point2DC other) => Mathematics.Difference(X, other.X);

        internal double GetYDistance(Point2D other) => Mathematics.Difference(Y, other.Y);

        internal double GetYDistance(Point2DC other) => Mathematics.Difference(Y, other.Y);

        internal Point2DC GetMidpoint(Point2DC other) => GetMidpoint(this, other);


        /// <summary>
        /// Gives the Euclidean distance: from (0, 0) to (3, 4) it is sqrt(9 + 16) = 5.
        /// </summary>
        internal static double GetDistance(Point2DC p0, Point2D p1) => Math.Sqrt(Math.Pow(p1.X - p0.X, 2) +
                                                                                 Math.Pow(p1.Y - p0.Y, 2));

        internal static double GetDistance(Point2DC p0, Point2DC p1) => Math.Sqrt(Math.Pow(p1.X - p0.X, 2) +
                                                                                  Math.Pow(p1.Y - p0.Y, 2));

        /// <summary>
        /// Returns a new instance and leaves both inputs untouched: (0, 0) and (2, 6) give (1, 3).
        /// </summary>
        internal static Point2DC GetMidpoint(Point2DC p0, Point2DC p1) => new Point2DC((p1.X + p0.X) / 2, (p1.Y + p0.Y) / 2);


        /// <summary>
        /// Labels each coordinate with two decimals, such as X: 3.00, Y: 4.50. Point2D prints
        /// without labels.
        /// </summary>
        public override string ToString() => $"X: {X:f2}, Y: {Y:f2}";
    }
}
