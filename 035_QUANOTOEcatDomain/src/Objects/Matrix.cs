/*
 * Pairs a values string with a jagged factor array, both stored by reference in the constructor
 * and read-only afterward.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class Matrix
    {
        public Matrix(string values, string[][] factors)
        {
            Values = values;
            Factors = factors;
        }

        public string Values { get; }
        public string[][] Factors { get; }
    }
}
