using System.Text.RegularExpressions;

namespace QUANOTO.Ecat.CoreLib.Helpers;

/// <summary>
/// Validates US ZIP codes (5 or 5+4 format) and Canada postal codes (A1A 1A1 format).
/// </summary>
public static class ZipCodeValidator
{
    /// <summary>
    /// Validates US ZIP code (12345 or 12345-6789) or Canada postal code (A1A 1A1 or A1A1A1).
    /// </summary>
    public static bool IsValid(string zipCode)
    {
        if (string.IsNullOrWhiteSpace(zipCode))
            return false;

        // US ZIP: 12345 or 12345-6789
        // Canada: A1A 1A1 or A1A1A1
        string pattern = @"^\d{5}(-\d{4})?$|^[A-Za-z]\d[A-Za-z] ?\d[A-Za-z]\d$";
        // Each alternative is anchored on its own. No surrounding whitespace is allowed, and only
        // one optional space in Canadian codes. For example, "12345-678" fails.
        return Regex.IsMatch(zipCode, pattern);
    }
}
