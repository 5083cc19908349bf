/*
 * Choice of mark for an opening: none, a forward slash, a back slash, or an X.
 */
namespace QUANOTO.Platform.Drawing;

enum OpeningMark
{
    None,
    ForwardSlash,
    BackSlash,
    X
}
