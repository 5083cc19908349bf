/*
 * Appends each given string to a StringBuilder as its own line, in order, from either an array or
 * any sequence.
 */
using System.Collections.Generic;
using System.Text;

namespace QUANOTO.Ecat.Reporting
{
    internal static class ExStringBuilder
    {
        internal static void AppendLines(this StringBuilder sb, params string[] lines) { foreach (string line in lines) sb.AppendLine(line); }
        internal static void AppendLines(this StringBuilder sb, IEnumerable<string> lines) { foreach (string line in lines) sb.AppendLine(line); }
    }
}
