namespace QUANOTO.Utility.Objects.Math.Objects {
    /// <summary>
    /// Holds the slope A and intercept B of a straight line; example: A=2, B=1 gives y=5 at x=2.
    /// </summary>
    public class FunctionTerm {
        public FunctionTerm() {

        }
        public FunctionTerm(double a, double b) {
            A = a;
            B = b;
        }
        /// <summary>
        /// a in y=ax+b
        /// </summary>
        public double A { get; set; }
        /// <summary>
        /// b in y=ax+b
        /// </summary>
        public double B { get; set; }
    }
}
