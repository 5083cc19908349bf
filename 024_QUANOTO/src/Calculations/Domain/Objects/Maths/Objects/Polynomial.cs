/*
 * Stores polynomial terms as (power, coefficient) pairs in a public list and evaluates them at an
 * x value. Vector pairs two DataPoint objects as a start point and an end point. Lookup and
 * evaluation read the same list, so entries that callers add to it directly are also used.
 */
using QUANOTO.Utility.Objects.Math.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Calculations.Domain.Objects.Maths.Objects
{
    public class PolynominalCoefficients
    {
        public PolynominalCoefficients()
        {
            CoefficientList = new List<KeyValuePair<int, double>>();
        }

        public List<KeyValuePair<int, double>> CoefficientList;

        public void AddCoefficient(int index, double value)
        {
            CoefficientList.Add(new KeyValuePair<int, double>(index, value));
        }

        public double GetCoefficient(int order)
        {
            // Returns the coefficient of the first entry added with this power, so duplicates
            // after it are ignored. First throws InvalidOperationException when no entry has the
            // power.
            return CoefficientList.Where(c => c.Key == order).First().Value;
        }

        public double SolveY(double x)
        {
            double result = 0;

            foreach (var c in this.CoefficientList)
            {
                // Every entry contributes, so duplicate powers are summed and an empty list gives
                // 0. Example: entries (0, 1) and (2, 3) at x = 2 give 1 + 3·4 = 13.
                result += c.Value * Math.Pow(x, c.Key);
            }

            return result;
        }
    }


    public class Vector
    {
        /// <summary>
        /// Both points are created here so that the four-value constructor, which chains to this
        /// one, can set X and Y directly.
        /// </summary>
        public Vector()
        {
            BeginPoint = new DataPoint();
            EndPoint = new DataPoint();
        }

        public Vector(double beginPointX, double beginPointY, double endPointX, double endPointY)
            : this()
        {
            this.BeginPoint.X = beginPointX;
            this.BeginPoint.Y = beginPointY;
            this.EndPoint.X = endPointX;
            this.EndPoint.Y = endPointY;
        }

        public DataPoint BeginPoint { get; set; }
        public DataPoint EndPoint { get; set; }
    }
}
