/*
 * Page orientation of a layout; Portrait is the default value.
 */
namespace QUANOTO.Platform.Drawing;

enum LayoutOrientation
{
    Portrait,
    Landscape
}
