// Stand-in for WPF's System.Windows.GridLength and GridUnitType (a grid row or column size), as
// the window settings hold them.
namespace System.Windows
{
    public enum GridUnitType
    {
        Auto,
        Pixel,
        Star
    }

    public struct GridLength
    {
        public GridLength(double value, GridUnitType type)
        {
            Value = value;
            GridUnitType = type;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }
    }
}
