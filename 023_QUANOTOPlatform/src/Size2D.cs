#pragma warning disable 0414
#pragma warning disable CS8632

namespace QUANOTO.Platform
{
    /// <summary>
    /// Plain width and height pair. A default value is 0 by 0.
    /// </summary>
    internal struct Size2D
    {
        internal double Width = 0;
        internal double Height = 0;


        internal Size2D(double width, double height)
        {
            Width = width;
            Height = height;
        }


        /// <summary>
        /// One decimal in the current culture: (2.46, 3) prints "Width: 2.5, Height: 3.0".
        /// </summary>
        public override readonly string ToString() => $"Width: {Width:f1}, Height: {Height:f1}";
    }
}
