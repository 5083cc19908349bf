/*
 * A Telerik text box whose string form shows its value, location and size.
 */
using Telerik.Reporting;

namespace QUANOTO.Platform.Reporting
{
    public class TextBoxWrapper : TextBox
    {
        public override string ToString()
        {
            return $"'{this.Value}' Loc: {this.Location}, Size: {this.Size}";
        }
    }
}
