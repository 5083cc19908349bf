#pragma warning disable IDE1006 // Naming Styles
namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Denominator is never checked, so a zero Denominator makes Whole and Remainder throw, Value
    /// becomes infinite or NaN, and Reciprocal swaps in whatever Numerator holds.
    /// </summary>
    internal struct RationalFraction
    {
        internal int Numerator;
        internal int Denominator;
        /// <summary>
        /// Integer division is avoided here by the cast; for 37/16 this gives 2.3125.
        /// </summary>
        internal readonly double Value => (double)Numerator / Denominator;
        internal readonly RationalFraction Reciprocal => new RationalFraction(Denominator, Numerator);
        /// <summary> Whole number part of the fraction. </summary>
        internal readonly int Whole => Numerator / Denominator;
        /// <summary> Run Whole.Remainder/Denominator to render as a mixed-Fraction. </summary>
        internal readonly int Remainder => Numerator % Denominator;

        internal RationalFraction(int numerator, int denominator)
        {
            Numerator = numerator;
            Denominator = denominator;
        }
    }
}
