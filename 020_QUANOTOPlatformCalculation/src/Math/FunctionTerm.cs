/*
 * Mutable pair of doubles A and B; the parameterless constructor leaves both at zero.
 */
using System;

namespace QUANOTO.Platform.Calculation.Math
{
    internal class FunctionTerm
    {
        public FunctionTerm()
        {
            
        }

        public FunctionTerm(double a, double b)
        {
            A = a;
            B = b;
        }

        public double A { get;set; }
        public double B { get; set; }
    }
}
