/*
 * The four sides of a unit; Front is the default value.
 */
namespace QUANOTO.Platform.Drawing;

enum UnitSide
{
    Front,
    Left,
    Back,
    Right
}
