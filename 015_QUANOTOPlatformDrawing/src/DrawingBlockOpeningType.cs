/*
 * Classifies a drawing block opening; NotSet is listed last, so the default value is Outlet.
 */
namespace QUANOTO.Platform.Drawing;

enum DrawingBlockOpeningType
{
    Outlet,
    Inlet,
    SkipDimensions,
    NotSet
}
