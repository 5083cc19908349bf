/*
 * Holds one mutable pair of doubles, X and Y, set through the constructor or later.
 */
namespace QUANOTO.Platform.ChartsDrawings
{
    public class DataPoint
    {
        public DataPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }
}
