/*
 * Lists the four directions in which coil connection text can run.
 */
namespace QUANOTO.Platform.Drawing;

enum CoilConnectionTextDirection
{
    Left,
    Right,
    Up,
    Down
}
