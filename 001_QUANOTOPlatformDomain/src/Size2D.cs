/*
 * Public mutable width-and-height pair with no unit or range checks; ToString shows one decimal,
 * so 3.14159 prints as 3.1.
 */
#pragma warning disable IDE1006 // Naming Styles
namespace QUANOTO.Platform.Domain
{
    #region struct Size2D
    public struct Size2D
    {
        public double Width;
        public double Height;

        public Size2D(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public override readonly string ToString() => $"Width: {Width:f1}, Height: {Height:f1}";
    }
    #endregion
}
