/*
 * Mutable 3D point value type with the same arithmetic, ordering and tolerance rules as the 2D
 * point, plus overloads that accept the class-based Point3DC as the second operand. Mutating
 * methods change the struct they run on and return a copy, and the operators run them on by-value
 * parameters, so p + pc returns a new Point3D and leaves both operands alone. Equality works
 * across the two types: a Point3D and a Point3DC with the same coordinates compare equal through
 * CompareTo.
 */
using System;

#pragma warning disable IDE1006 // Naming Styles
namespace QUANOTO.Platform.Domain
{
    internal struct Point3D : IComparable<Point3D>
    {
        #region static info
        /// <summary>
        /// Static readonly struct fields hand out copies, so a mutating call such as
        /// Point3D.Zero.Add(...) works on a defensive copy and Zero stays (0, 0, 0).
        /// </summary>
        internal static readonly Point3D NaN = new Point3D(double.NaN, double.NaN, double.NaN);
        internal static readonly Point3D Zero = new Point3D();
        internal static readonly Point3D One = new Point3D(1, 1, 1);
        #endregion

        #region fields
        internal double X;
        internal double Y;
        internal double Z;

        #endregion

        #region constructors
        internal Point3D(Point3D other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        /// <summary>
        /// Reads the class instance's coordinates into a new value; a null reference throws when X
        /// is read.
        /// </summary>
        internal Point3D(Point3DC other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        internal Point3D(double x = 0, double y = 0, double z = 0)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Keeps X and Y from the 2D point and takes Z from the argument, 0 by default.
        /// </summary>
        internal Point3D(Point2D other, double z = 0)
        {
            X = other.X;
            Y = other.Y;
            Z = z;
        }
        #endregion

        #region conversions
        /// <summary>
        /// Drops Z; converting back through the 2D-point constructor restores Z as 0.
        /// </summary>
        internal readonly Point2D ToPoint2D() => new Point2D(X, Y);
        #endregion

        /// <summary>
        /// Rounds each axis half to even, the default of Math.Round.
        /// </summary>
        internal void Round(int digits)
        {
            X = Math.Round(X, digits);
            Y = Math.Round(Y, digits);
            Z = Math.Round(Z, digits);
        }

        #region instance methods
        /// <summary>
        /// Changes this value in place and returns the updated copy; other is only read.
        /// </summary>
        public Point3D Add(Point3D other)
        {
            X += other.X;
            Y += other.Y;
            Z += other.Z;
            return this;
        }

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
        /// Checks for Point3DC first and then Point3D, so a boxed Point3D and a Point3DC instance
        /// both compare by coordinates; anything else is unequal.
        /// </summary>
        public override readonly bool Equals(object other)
        {
            if (other is Point3DC pc) return Equals(pc);
            if (other is Point3D p) return Equals(p);
            return false;
        }

        public readonly bool Equals(Point3D other) => CompareTo(other) == 0;
        public readonly bool Equals(Point3DC other) => CompareTo(other) == 0;

        public readonly bool NotEquals(Point3D other) => !Equals(other);
        public readonly bool NotEquals(Point3DC other) => !Equals(other);
        #endregion

        #region static functionality
        public static Point3D operator +(Point3D p0, Point3D p1) => p0.Add(p1);
        /// <summary>
        /// Only the forms with a Point3D on the left are here; with a Point3DC on the left, that
        /// class's operator applies and mutates the Point3DC.
        /// </summary>
        public static Point3D operator +(Point3D p0, Point3DC p1) => p0.Add(p1);

        public static Point3D operator -(Point3D p0, Point3D p1) => p0.Subtract(p1);
        public static Point3D operator -(Point3D p0, Point3DC p1) => p0.Subtract(p1);

        public static Point3D operator *(Point3D p0, double value) => p0.Multiply(value);

        /// <summary>
        /// A zero divisor becomes a multiply by infinity, giving infinities, or NaN on zero axes.
        /// </summary>
        public static Point3D operator /(Point3D p0, double value) => p0.Multiply(1 / value);

        public static bool operator <(Point3D p0, Point3D p1) => p0.LessThan(p1);
        public static bool operator <(Point3D p0, Point3DC p1) => p0.LessThan(p1);

        public static bool operator >(Point3D p0, Point3D p1) => p0.GreaterThan(p1);
        public static bool operator >(Point3D p0, Point3DC p1) => p0.GreaterThan(p1);

        public static bool operator ==(Point3D p0, Point3D p1) => p0.Equals(p1);
        public static bool operator ==(Point3D p0, Point3DC p1) => p0.Equals(p1);

        public static bool operator !=(Point3D p0, Point3D p1) => p0.NotEquals(p1);
        public static bool operator !=(Point3D p0, Point3DC p1) => p0.NotEquals(p1);

        /// <summary>Stubbed to calm compiler warnings about overridden instance methods</summary>
        public override readonly int GetHashCode() => X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode();

        /// <summary>
        /// Compares X, then Y, then Z, stopping at the first difference, so (1, 2, 9) sorts before
        /// (1, 3, 0). NaN ties with NaN under double.CompareTo.
        /// </summary>
        public readonly int CompareTo(Point3D other)
        {
            var result = X.CompareTo(other.X);
            if (result == 0)
                result = Y.CompareTo(other.Y);
            if (result == 0)
                result = Z.CompareTo(other.Z);
            return result;
        }

        /// <summary>
        /// Same ordering against the class form; a null argument throws when its X is read.
        /// </summary>
        public readonly int CompareTo(Point3DC other)
        {
            var result = X.CompareTo(other.X);
            if (result == 0)
                result = Y.CompareTo(other.Y);
            if (result == 0)
                result = Z.CompareTo(other.Z);
            return result;
        }

        /// <summary>
        /// All three axes must pass Mathematics.IsClose. Unlike Equals, a NaN coordinate on either
        /// side gives false.
        /// </summary>
        internal readonly bool IsClose(Point3D other, double relativeTolerance = 1e-9,
            double absoluteTolerance = 0.001)
        {
            return Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance)
                && Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance)
                && Mathematics.IsClose(Z, other.Z, relativeTolerance, absoluteTolerance);
        }

        internal readonly bool IsClose(Point3DC other, double relativeTolerance = 1e-9,
            double absoluteTolerance = 0.001)
        {
            return Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance)
                && Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance)
                && Mathematics.IsClose(Z, other.Z, relativeTolerance, absoluteTolerance);
        }

        /// <summary>
        /// Returns other minus this: going from (1, 1, 1) to (4, 5, 1) gives (3, 4, 0).
        /// </summary>
        internal readonly Point3D GetDelta(Point3D other) => GetDelta(this, other);

        internal readonly double GetDistance(Point3D other) => GetDistance(this, other);
        internal readonly double GetDistance(Point3DC other) => GetDistance(this, other);

        /// <summary>
        /// Absolute difference on one axis, never negative.
        /// </summary>
        internal readonly double GetXDistance(Point3D other) => Mathematics.Difference(this.X, other.X);

        internal readonly double GetYDistance(Point3D other) => Mathematics.Difference(this.Y, other.Y);

        internal readonly double GetZDistance(Point3D other) => Mathematics.Difference(this.Z, other.Z);

        internal readonly Point3D GetMidpoint(Point3D other) => GetMidpoint(this, other);
        internal readonly Point3D GetMidpoint(Point3DC other) => GetMidpoint(this, other);

        internal static Point3D GetDelta(Point3D p0, Point3D p1) => new Point3D(p1.X - p0.X, p1.Y - p0.Y, p1.Z - p0.Z);

        /// <summary>
        /// Straight-line distance; (0, 0, 0) to (1, 2, 2) is 3.
        /// </summary>
        internal static double GetDistance(Point3D p0, Point3D p1) =>
            Math.Sqrt(Math.Pow(p1.X - p0.X, 2) + Math.Pow(p1.Y - p0.Y, 2) + Math.Pow(p1.Z - p0.Z, 2));

        internal static double GetDistance(Point3D p0, Point3DC p1) =>
            Math.Sqrt(Math.Pow(p1.X - p0.X, 2) + Math.Pow(p1.Y - p0.Y, 2) + Math.Pow(p1.Z - p0.Z, 2));

        /// <summary>
        /// Average of each axis; (0, 0, 0) and (2, 4, 6) give (1, 2, 3).
        /// </summary>
        internal static Point3D GetMidpoint(Point3D p0, Point3D p1) =>
            new Point3D((p1.X + p0.X) / 2, (p1.Y + p0.Y) / 2, (p1.Z + p0.Z) / 2);

        internal static Point3D GetMidpoint(Point3D p0, Point3DC p1) =>
            new Point3D((p1.X + p0.X) / 2, (p1.Y + p0.Y) / 2, (p1.Z + p0.Z) / 2);
        #endregion

        /// <summary>
        /// Two decimals per axis for display only, so close points can print the same.
        /// </summary>
        public override readonly string ToString() => $"X: {X:f2}, Y: {Y:f2}, Z: {Z:f2}";
    }
}
