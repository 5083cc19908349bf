/*
 * Simple category/value rows for generic report tables, either one pair per row or a left pair and
 * a right pair side by side.
 */
using System.Diagnostics;

namespace QUANOTO.Ecat.Reporting
{
    /// <summary>
    /// The nameof interpolation builds "{Category}: {Value}", so the debugger shows, for example,
    /// "Color: Red".
    /// </summary>
    [DebuggerDisplay($"{{{nameof(Category)}}}: {{{nameof(Value)}}}")]
    public class ReportGenericDetail1
    {
        public string Category { get; set; } = null!;
        public string Value { get; set; } = null!;
    }

    [DebuggerDisplay($"{{{nameof(LeftCategory)}}}: {{{nameof(LeftValue)}}}, {{{nameof(RightCategory)}}}: {{{nameof(RightValue)}}}")]
    public class ReportGenericDetail2
    {
        public string LeftCategory { get; set; } = null!;
        public string LeftValue { get; set; } = null!;
        public string RightCategory { get; set; } = null!;
        public string RightValue { get; set; } = null!;
    }
}
