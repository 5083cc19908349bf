
/*
 * Plain list of linear dimensions, created with an initial capacity chosen by the caller.
 */
namespace QUANOTO.Platform.Drawing
{
    internal class LinearDimensions : List<LinearDimension>
    {
        internal LinearDimensions(int capacity) : base(capacity) { }
    }
}
