namespace QUANOTO.Utility.Objects.Math.Objects {
    /// <summary>
    /// Defines an X,Y pair of data points as doubles
    /// </summary>
    public class DataPoint {
        /// <summary>
        /// NaN marks a point that has not been set; any arithmetic on it yields NaN.
        /// </summary>
        public DataPoint() {
            X = double.NaN;
            Y = double.NaN;
        }
        public DataPoint(double x, double y) {
            X = x;
            Y = y;
        }
        /// <summary>
        /// Each trial data point x measurement
        /// </summary>
        public double X { get; set; }
        /// <summary>
        /// Each trial data point taken at x, y measurement.
        /// </summary>
        public double Y { get; set; }
    }
}
