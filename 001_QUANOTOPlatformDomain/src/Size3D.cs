/*
 * Public mutable triple of length, width and height with no unit or range checks, whose ToString
 * shows each value to one decimal, for example 2.04 as 2.0.
 */
#pragma warning disable IDE1006 // Naming Styles
namespace QUANOTO.Platform.Domain
{
    #region struct Size3D
    public struct Size3D
    {
        public double Length;
        public double Width;
        public double Height;

        public Size3D(double length, double width, double height)
        {
            Length = length;
            Width = width;
            Height = height;
        }

        public override readonly string ToString() => $"Length: {Length:f1}, Width: {Width:f1}, Height: {Height:f1}";
    }
    #endregion
}
