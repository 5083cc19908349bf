/*
 * Holds one column of a debug report row: header, text value, width and alignment, with overloads
 * that turn enums, ints, bools and doubles into text.
 */
using System;

namespace QUANOTO.Platform.Domain
{
  internal class DebugReportHxGeometryItem
  {
    internal string Column;
    internal string Value;
    internal int Width;
    internal bool AlignLeft;

    internal DebugReportHxGeometryItem(string column, string value, int width, bool alignLeft = true)
    {
      Column     = column;
      // Values that reach the width are cut to width - 1 characters, so width 8 keeps a
      // 7-character value and trims ABCDEFGH to ABCDEFG; width must be at least 1 and value
      // non-null.
      Value      = value.Length + 1 > width ? value.Substring(0, width - 1) : value;
      Width      = width;
      AlignLeft  = alignLeft;
    }

    internal DebugReportHxGeometryItem(string column, System.Enum value, int width, bool alignLeft = true) 
      : this(column, value.ToString(), width, alignLeft) { }

    internal DebugReportHxGeometryItem(string column, int value, int width, bool alignLeft = true) 
      : this(column, value.ToString(), width, alignLeft) { }

    internal DebugReportHxGeometryItem(string column, bool value, int width, bool alignLeft = true) 
      : this(column, value ? "Y" : "N", width, alignLeft) { }

    /// <summary>
    /// Precision 2 builds the format {0:f2}, so 3.14159 becomes 3.14.
    /// </summary>
    internal DebugReportHxGeometryItem(string column, double value, int precision, int width, bool alignLeft = true) 
      : this(column, string.Format($"{{0:f{precision}}}", value), width, alignLeft) { }

    public override string ToString()
    {
      return $"{Column}: {Value}, Width: {Width}, AlignLeft: {AlignLeft}";
    }
  }
}
