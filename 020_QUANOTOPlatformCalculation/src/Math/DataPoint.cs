/*
 * An (X, Y) pair of doubles whose natural order sorts by Y first and breaks ties by X, so (5, 1)
 * precedes (0, 2); ToString prints both to four decimals.
 */
using System;

namespace QUANOTO.Platform.Calculation.Math
{
    public class DataPoint : IComparable<DataPoint>
    {
        public DataPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X;
        public double Y;
        public int CompareTo(DataPoint other)
        {
            int compare = Y.CompareTo(other.Y);
            if (compare == 0)
                compare = X.CompareTo(other.X);
            return compare;
        }

        public override string ToString()
        {
            return string.Format("X: {0:f4}, Y: {1:f4}", X, Y);
        }
    }
}
