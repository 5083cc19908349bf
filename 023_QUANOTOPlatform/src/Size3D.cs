/*
 * Holds length, width and height, zero by default, and prints each with one decimal, such as
 * Length: 2.0, Width: 1.5, Height: 0.3.
 */
#pragma warning disable 0414
#pragma warning disable CS8632

namespace QUANOTO.Platform
{
    internal struct Size3D
    {
        internal double Length = 0;
        internal double Width = 0;
        internal double Height = 0;


        internal Size3D(double length, double width, double height)
        {
            Length = length;
            Width = width;
            Height = height;
        }


        public override readonly string ToString() => $"Length: {Length:f1}, Width: {Width:f1}, Height: {Height:f1}";
    }
}
