/*
 * Mutable 2D point value type. The arithmetic methods change the point they are called on and
 * return a copy of it, and the operators call them on by-value parameters, so operands stay
 * untouched. Ordering and exact equality both go through CompareTo, which sorts by X then Y, while
 * IsClose gives a tolerant per-axis match through Mathematics.IsClose.
 */
using Newtonsoft.Json;
using System;

#pragma warning disable IDE1006 // Naming Styles
namespace QUANOTO.Platform.Domain
{
    #region class Point2D
    internal struct Point2D : IComparable<Point2D>
    {
        internal static Point2D NaN => new Point2D(double.NaN, double.NaN);

        /// <summary>
        /// JsonProperty opts these internal fields into Newtonsoft.Json serialization, which
        /// otherwise covers only public members.
        /// </summary>
        [JsonProperty]
        internal double X;
        [JsonProperty]
        internal double Y;

        internal Point2D(Point2D other)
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
        /// A null coordinate becomes 0, so (null, 5) gives (0, 5).
        /// </summary>
        internal Point2D(double? x, double? y)
        {
            X = x ?? 0;
            Y = y ?? 0;
        }

        /// <summary>
        /// Math.Round with its default midpoint rule rounds to even: 2.5 at zero digits becomes 2,
        /// and 3.5 becomes 4.
        /// </summary>
        internal void Round(int digits)
        {
            X = Math.Round(X, digits);
            Y = Math.Round(Y, digits);
        }

        #region instance methods
        /// <summary>
        /// On a variable p, p.Add(q) changes p itself; the returned copy is what lets the operators
        /// yield a result.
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

        public override readonly bool Equals(object other)
        {
            if (other is Point2D p) return Equals(p);
            return false;
        }

        /// <summary>
        /// Exact match through CompareTo, under which NaN equals NaN, so two NaN points are equal
        /// here, unlike plain double comparison.
        /// </summary>
        public readonly bool Equals(Point2D other) => CompareTo(other) == 0;

        public readonly bool NotEquals(Point2D other) => !Equals(other);
        #endregion

        #region static functionality
        public static Point2D operator +(Point2D p0, Point2D p1) => p0.Add(p1);

        public static Point2D operator -(Point2D p0, Point2D p1) => p0.Subtract(p1);

        public static Point2D operator *(Point2D p0, double value) => p0.Multiply(value);

        /// <summary>
        /// Dividing by 0 multiplies by infinity, turning nonzero coordinates into infinities and
        /// zero coordinates into NaN.
        /// </summary>
        public static Point2D operator /(Point2D p0, double value) => p0.Multiply(1 / value);

        public static bool operator <(Point2D p0, Point2D p1) => p0.LessThan(p1);

        public static bool operator >(Point2D p0, Point2D p1) => p0.GreaterThan(p1);

        public static bool operator ==(Point2D p0, Point2D p1) => p0.Equals(p1);

        public static bool operator !=(Point2D p0, Point2D p1) => p0.NotEquals(p1);

        /// <summary>Stubbed to calm compiler warnings about overridden instance methods</summary>
        public override readonly int GetHashCode() => X.GetHashCode() + Y.GetHashCode();

        /// <summary>
        /// Lexicographic: Y is looked at only when X ties, so (1, 9) sorts before (2, 0).
        /// </summary>
        public readonly int CompareTo(Point2D other)
        {
            var result = X.CompareTo(other.X);
            if (result == 0)
                result = Y.CompareTo(other.Y);
            return result;
        }

        /// <summary>
        /// Each axis must pass. With the default absolute tolerance 0.001, (1, 2) and (1.0005, 2)
        /// are close, and any NaN coordinate makes the result false.
        /// </summary>
        internal readonly bool IsClose(Point2D other, double relativeTolerance = 1e-9,
            double absoluteTolerance = 0.001)
        {
            return Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance)
                && Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance);
        }

        internal readonly Point2D GetDelta(Point2D other) => GetDelta(this, other);

        internal readonly double GetDistance(Point2D other) => GetDistance(this, other);

        internal readonly double GetXDistance(Point2D other) => Mathematics.Difference(this.X, other.X);

        internal readonly double GetYDistance(Point2D other) => Mathematics.Difference(this.Y, other.Y);

        internal readonly Point2D GetMidpoint(Point2D other) => GetMidpoint(this, other);

        /// <summary>
        /// Vector from p0 to p1, so the instance form gives other minus this.
        /// </summary>
        internal static Point2D GetDelta(Point2D p0, Point2D p1) => new Point2D(p1.X - p0.X, p1.Y - p0.Y);

        /// <summary>
        /// Euclidean distance; (0, 0) to (3, 4) is 5.
        /// </summary>
        internal static double GetDistance(Point2D p0, Point2D p1) => Mathematics.Hypot(p1.X - p0.X, p1.Y - p0.Y);

        internal static Point2D GetMidpoint(Point2D p0, Point2D p1) => new Point2D((p1.X + p0.X) / 2, (p1.Y + p0.Y) / 2);
        #endregion

        public override readonly string ToString() => $"{X:f2}, {Y:f2}";
    }
    #endregion
}
