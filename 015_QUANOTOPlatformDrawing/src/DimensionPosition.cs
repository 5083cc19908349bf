/*
 * Names where a dimension is placed; NotSet comes first, so it is the default value.
 */
namespace QUANOTO.Platform.Drawing;

enum DimensionPosition
{
    NotSet,
    Left,
    Right,
    Bottom,
    Top,
    Middle
}
