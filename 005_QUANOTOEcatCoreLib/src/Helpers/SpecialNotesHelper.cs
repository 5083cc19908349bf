using System;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Helpers;

/// <summary>
/// Builds and parses the disclaimer-wrapped Special_Notes_Text layout used by the order.
///
/// New layout:
///   [DisclaimerStart]{auto-generated disclaimer text}[DisclaimerEnd]
///   {freeform customer notes}
///
/// Legacy layout (pre-marker-wrapped):
///   freeform customer notes followed by the inline legal disclaimer beginning with
///   "I," and ending with "...that are made or could be made." (QUANOTO Indemnity clause).
/// </summary>
public static class SpecialNotesHelper
{
    /// <summary>
    /// Found case-insensitively. The disclaimer is then cut from the nearest "I," before it to just
    /// past LegacyDisclaimerEndSignature.
    /// </summary>
    private const string LegacySignature = "agree to provide a complete defense for QUANOTO Inc.";
    private const string LegacyDisclaimerEndSignature = "that are made or could be made.";

    /// <summary>Returns the disclaimer-wrapped text from a full Special_Notes_Text, or empty if no markers.</summary>
    public static string GetDisclaimer(string? specialNotes)
    {
        if (string.IsNullOrEmpty(specialNotes))
        {
            return string.Empty;
        }

        var start = specialNotes.IndexOf("[DisclaimerStart]", StringComparison.Ordinal);
        var end = specialNotes.IndexOf("[DisclaimerEnd]", StringComparison.Ordinal);

        // Only the first occurrence of each marker counts. An end marker before the start marker
        // is treated as no markers.
        if (start < 0 || end < 0 || end < start)
        {
            return string.Empty;
        }

        var contentStart = start + "[DisclaimerStart]".Length;
        return specialNotes.Substring(contentStart, end - contentStart).Trim();
    }

    /// <summary>Returns the non-disclaimer portion of a Special_Notes_Text (the NOTE portion).</summary>
    public static string GetCustomerNotes(string? specialNotes)
    {
        if (string.IsNullOrEmpty(specialNotes))
        {
            return string.Empty;
        }

        var start = specialNotes.IndexOf("[DisclaimerStart]", StringComparison.Ordinal);
        var end = specialNotes.IndexOf("[DisclaimerEnd]", StringComparison.Ordinal);

        if (start < 0 || end < 0 || end < start)
        {
            return specialNotes.Trim();
        }

        // The text on either side of the block is joined with nothing between. For example,
        // "A[DisclaimerStart]D[DisclaimerEnd]B" gives "AB".
        var before = specialNotes.Substring(0, start);
        var after = specialNotes.Substring(end + "[DisclaimerEnd]".Length);
        return (before + after).Trim();
    }

    /// <summary>Reassembles full Special_Notes_Text by re-wrapping the disclaimer with markers.</summary>
    public static string Combine(string? disclaimer, string? customerNotes)
    {
        disclaimer = disclaimer?.Trim() ?? string.Empty;
        customerNotes = customerNotes?.Trim() ?? string.Empty;

        // With no disclaimer the notes are returned without markers, so GetDisclaimer later yields
        // empty.
        if (string.IsNullOrEmpty(disclaimer))
        {
            return customerNotes;
        }

        var wrapped = "[DisclaimerStart]" + disclaimer + "[DisclaimerEnd]";

        if (!string.IsNullOrEmpty(customerNotes))
        {
            // GetCustomerNotes trims this blank line away, so trimmed notes round-trip.
            return wrapped + Environment.NewLine + Environment.NewLine + customerNotes;
        }

        return wrapped;
    }

    /// <summary>Returns true if the given text already contains disclaimer markers.</summary>
    public static bool HasMarkers(string? specialNotes)
    {
        if (string.IsNullOrEmpty(specialNotes))
        {
            return false;
        }

        // Checks presence only, not order. Text with the end marker first is left as is by
        // NormalizeLegacy, though GetDisclaimer finds nothing in it.
        return specialNotes.IndexOf("[DisclaimerStart]", StringComparison.Ordinal) >= 0
               && specialNotes.IndexOf("[DisclaimerEnd]", StringComparison.Ordinal) >= 0;
    }

    /// <summary>
    /// Converts legacy inline-disclaimer Special_Notes_Text into the marker-wrapping layout.
    /// Returns input unchanged if already wrapped or if no recognizable legacy disclaimer is found.
    /// </summary>
    public static string NormalizeLegacy(string? specialNotes, out bool changed)
    {
        changed = false;

        if (string.IsNullOrEmpty(specialNotes))
        {
            // Null input comes back as null, not empty.
            return specialNotes;
        }

        if (HasMarkers(specialNotes))
        {
            return specialNotes;
        }

        var sigIndex = specialNotes.IndexOf(LegacySignature, StringComparison.OrdinalIgnoreCase);
        if (sigIndex < 0)
        {
            return specialNotes;
        }

        // Searches backward from the signature. Without an "I," the disclaimer starts at the
        // signature itself.
        var disclaimerStart = specialNotes.LastIndexOf("I,", sigIndex, StringComparison.OrdinalIgnoreCase);
        if (disclaimerStart < 0)
        {
            disclaimerStart = sigIndex;
        }

        var endSig = specialNotes.IndexOf(LegacyDisclaimerEndSignature, sigIndex, StringComparison.OrdinalIgnoreCase);
        // Without the end signature the disclaimer runs to the end of the text, so notes after it
        // become part of the disclaimer.
        var disclaimerEnd = endSig >= 0
            ? endSig + LegacyDisclaimerEndSignature.Length
            : specialNotes.Length;

        var disclaimerText = specialNotes.Substring(disclaimerStart, disclaimerEnd - disclaimerStart).Trim();
        var customerNotes = (specialNotes.Substring(0, disclaimerStart) + specialNotes.Substring(disclaimerEnd)).Trim();

        changed = true;
        return Combine(disclaimerText, customerNotes);
    }
}
