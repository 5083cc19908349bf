/*
 * Reference-type 3D point with the same coordinates, ordering and tolerance rules as the struct
 * Point3D. Its arithmetic methods and operators change the instance they are called on and return
 * that same instance, so a + b alters a and every reference to it. Use the copy constructor first
 * to keep the original. Comparisons and equality are lexicographic by X, Y, Z through CompareTo,
 * with IsClose for tolerant matches.
 */
using System;

#pragma warning disable IDE1006 // Naming Styles
namespace QUANOTO.Platform.Domain
{
    internal class Point3DC : IComparable<Point3DC>
    {
        #region static info
        /// <summary>
        /// A property, so each read creates a new instance and mutating one never affects the next.
        /// </summary>
        internal static Point3DC NaN => new Point3DC(double.NaN, double.NaN, double.NaN);
        #endregion

        #region fields
        internal double X;
        internal double Y;
        internal double Z;

        #endregion

        #region constructors
        /// <summary>
        /// Gives an independent instance, which keeps a value intact before a mutating method or
        /// operator is called on the original.
        /// </summary>
        internal Point3DC(Point3DC other)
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
        /// Null coordinates become 0.
        /// </summary>
        internal Point3DC(double? x, double? y, double? z)
        {
            X = x ?? 0;
            Y = y ?? 0;
            Z = z ?? 0;
        }
        #endregion

        #region conversions
        /// <summary>
        /// Each call returns a new value copied from the current coordinates; later changes to this
        /// instance do not reach it.
        /// </summary>
        internal Point2D ToPoint2D() => new Point2D(X, Y);
        internal Point3D ToPoint3D() => new Point3D(X, Y, Z);
        #endregion

        /// <summary>
        /// Exact test with no tolerance: 0.0001 on any axis makes it false, while -0.0 counts as
        /// zero.
        /// </summary>
        public bool IsZero => X == 0 && Y == 0 && Z == 0;
        /// <summary>
        /// Requires all three axes to be NaN, so (NaN, 0, 0) does not count as NaN here.
        /// </summary>
        public bool IsNaN => double.IsNaN(X) && double.IsNaN(Y) && double.IsNaN(Z);

        internal void Round(int digits)
        {
            X = Math.Round(X, digits);
            Y = Math.Round(Y, digits);
            Z = Math.Round(Z, digits);
        }

        #region instance methods
        /// <summary>
        /// Mutates this object and returns the same reference, which allows chaining such as
        /// p.Add(q).Multiply(2).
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
        /// Accepts a Point3DC or a boxed Point3D and compares coordinates; any other object, null
        /// included, is unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is Point3DC pc) return Equals(pc);
            if (other is Point3D p) return Equals(p);
            return false;
        }

        public bool Equals(Point3D other) => CompareTo(other) == 0;
        public bool Equals(Point3DC other) => CompareTo(other) == 0;

        public bool NotEquals(Point3D other) => !Equals(other);
        public bool NotEquals(Point3DC other) => !Equals(other);
        #endregion

        #region static functionality
        /// <summary>
        /// With c = a + b, c and a are the same object and a now holds the sum; b is left
        /// unchanged.
        /// </summary>
        public static Point3DC operator +(Point3DC p0, Point3DC p1) => p0.Add(p1);
        public static Point3DC operator +(Point3DC p0, Point3D p1) => p0.Add(p1);

        public static Point3DC operator -(Point3DC p0, Point3DC p1) => p0.Subtract(p1);
        public static Point3DC operator -(Point3DC p0, Point3D p1) => p0.Subtract(p1);

        public static Point3DC operator *(Point3DC p0, double value) => p0.Multiply(value);

        /// <summary>
        /// Divides by multiplying by 1 / value, so a zero divisor gives infinities, or NaN on zero
        /// axes, in place.
        /// </summary>
        public static Point3DC operator /(Point3DC p0, double value) => p0.Multiply(1 / value);

        public static bool operator <(Point3DC p0, Point3DC p1) => p0.LessThan(p1);
        public static bool operator <(Point3DC p0, Point3D p1) => p0.LessThan(p1);

        public static bool operator >(Point3DC p0, Point3DC p1) => p0.GreaterThan(p1);
        public static bool operator >(Point3DC p0, Point3D p1) => p0.GreaterThan(p1);

        /// <summary>
        /// Both operands must be non-null: a null on either side throws a NullReferenceException
        /// when a coordinate is read, so use is null to test a reference.
        /// </summary>
        public static bool operator ==(Point3DC p0, Point3DC p1) => p0.Equals(p1);
        public static bool operator ==(Point3DC p0, Point3D p1) => p0.Equals(p1);

        public static bool operator !=(Point3DC p0, Point3DC p1) => p0.NotEquals(p1);
        public static bool operator !=(Point3DC p0, Point3D p1) => p0.NotEquals(p1);

        /// <summary>Stubbed to calm compiler warnings about overridden instance methods</summary>
        public override int GetHashCode() => X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode();

        /// <summary>
        /// X decides first, then Y, then Z, so (0, 5, 5) sorts before (1, 0, 0).
        /// </summary>
        public int CompareTo(Point3D other)
        {
            var result = X.CompareTo(other.X);
            if (result == 0)
                result = Y.CompareTo(other.Y);
            if (result == 0)
                result = Z.CompareTo(other.Z);
            return result;
        }

        public int CompareTo(Point3DC other)
        {
            var result = X.CompareTo(other.X);
            if (result == 0)
                result = Y.CompareTo(other.Y);
            if (result == 0)
                result = Z.CompareTo(other.Z);
            return result;
        }

        /// <summary>
        /// Every axis must pass Mathematics.IsClose, with a default absolute tolerance of 0.001.
        /// NaN on any axis makes it false, even though Equals treats NaN as equal.
        /// </summary>
        internal bool IsClose(Point3DC other, double relativeTolerance = 1e-9,
            double absoluteTolerance = 0.001)
        {
            return Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance)
                && Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance)
                && Mathematics.IsClose(Z, other.Z, relativeTolerance, absoluteTolerance);
        }

        internal bool IsClose(Point3D other, double relativeTolerance = 1e-9,
            double absoluteTolerance = 0.001)
        {
            return Mathematics.IsClose(X, other.X, relativeTolerance, absoluteTolerance)
                && Mathematics.IsClose(Y, other.Y, relativeTolerance, absoluteTolerance)
                && Mathematics.IsClose(Z, other.Z, relativeTolerance, absoluteTolerance);
        }

        internal double GetDistance(Point3D other) => GetDistance(this, other);
        internal double GetDistance(Point3DC other) => GetDistance(this, other);

        /// <summary>
        /// Absolute per-axis gaps: from (1, 2, 3) to (4, 0, 3) they are 3, 2 and 0.
        /// </summary>
        internal double GetXDistance(Point3D other) => Mathematics.Difference(this.X, other.X);
        internal double GetXDistance(Point3DC other) => Mathematics.Difference(this.X, other.X);

        internal double GetYDistance(Point3D other) => Mathematics.Difference(this.Y, other.Y);
        internal double GetYDistance(Point3DC other) => Mathematics.Difference(this.Y, other.Y);

        internal double GetZDistance(Point3D other) => Mathematics.Difference(this.Z, other.Z);
        internal double GetZDistance(Point3DC other) => Mathematics.Difference(this.Z, other.Z);

        /// <summary>
        /// Unlike the arithmetic methods, this returns a new instance and leaves both inputs as
        /// they were.
        /// </summary>
        internal Point3DC GetMidpoint(Point3DC other) => GetMidpoint(this, other);

        /// <summary>
        /// Euclidean distance; the arguments are only read.
        /// </summary>
        internal static double GetDistance(Point3DC p0, Point3D p1) =>
            Math.Sqrt(Math.Pow(p1.X - p0.X, 2) + Math.Pow(p1.Y - p0.Y, 2) + Math.Pow(p1.Z - p0.Z, 2));

        internal static double GetDistance(Point3DC p0, Point3DC p1) =>
            Math.Sqrt(Math.Pow(p1.X - p0.X, 2) + Math.Pow(p1.Y - p0.Y, 2) + Math.Pow(p1.Z - p0.Z, 2));

        internal static Point3DC GetMidpoint(Point3DC p0, Point3DC p1) =>
            new Point3DC((p1.X + p0.X) / 2, (p1.Y + p0.Y) / 2, (p1.Z + p0.Z) / 2);
        #endregion

        /// <summary>
        /// Rounds each axis to two decimals for display.
        /// </summary>
        public override string ToString() => $"X: {X:f2}, Y: {Y:f2}, Z: {Z:f2}";
    }
}
