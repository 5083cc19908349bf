/*
 * Gives text boxes a readable summary of value, location and size.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

public class TextBoxWrapper : TextBox
{
    public override string ToString() =>
        $"'{Value}' Loc: {Location}, Size: {Size}";
}
