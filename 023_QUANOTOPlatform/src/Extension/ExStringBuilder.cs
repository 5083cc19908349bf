/*
 * Converts a StringBuilder's text to bytes, using UTF-8 when no encoding is given, and appends
 * several lines at once, each ending in Environment.NewLine as AppendLine does. ToBytes copies the
 * whole content into a string before encoding it.
 */
namespace QUANOTO.Platform.Extension;

using System.Collections.Generic;
using System.Text;

/// <summary>
/// Provides extensions for the StringBuilder type provided by .NET
/// </summary>
internal static class ExStringBuilder
{
    internal static byte[] ToBytes(this StringBuilder sb, Encoding? encoding = null)
    {
        encoding ??= Encoding.UTF8;
        return encoding.GetBytes(sb.ToString());
    }

    internal static void AppendLines(this StringBuilder sb, params string[] lines)
    {
        foreach (string line in lines)
        {
            sb.AppendLine(line);
        }
    }

    internal static void AppendLines(this StringBuilder sb, IEnumerable<string> lines)
    {
        foreach (string line in lines)
        {
            sb.AppendLine(line);
        }
    }
}
