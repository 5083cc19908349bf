namespace QUANOTO.Platform.Calculation.Math
{
    /// <summary>
    /// Plain state holder for one iteration step with no logic of its own, so its fields must be
    /// kept consistent by the user.
    /// </summary>
    internal class BrentsMethodOutput
    {
        internal double NextGuess;
        internal bool IsFinalAnswer;
        internal double a;

        // function evaluated at a
        internal double fa;

        // b is the latest approximation to the root
        internal double b;

        internal double fb;

        // contrapoint  (i.e., f(a) & f(b) are of opposite signs)
        internal double c;

        internal double fc;

        // distance from b to a from the previous step
        internal double d;

        // Twice previous value of d
        internal double e;
    }
}
