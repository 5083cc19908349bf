using QUANOTO.Platform.DataAccess.Internal;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace QUANOTO.Platform.DataAccess.Internal;

/// <summary>
/// Converts between nullable <see cref="double"/> and <see cref="string"/> using <see cref="double.TryParse(string, out double)"/> and
/// <see cref="double.ToString()"/>. Null values are stored as <see langword="null"/> in the database, and values that cannot be parsed are read as <see langword="null"/>.
/// </summary>
public class NullableDoubleConverter : ValueConverter<double?, string>
{
    public NullableDoubleConverter()
        : base(
            v => ToString(v),
            v => FromString(v))
    { }
    /// <summary>
    /// Null, empty or unparsable text reads back as null rather than throwing. Parsing follows the
    /// current culture, so text written under another decimal separator may read as null.
    /// </summary>
    private static double? FromString(string value) => double.TryParse(value, out var result) ? result : null;

    /// <summary>
    /// Formatting also follows the current culture, so stored text round-trips only under the same
    /// culture.
    /// </summary>
    private static string ToString(double? value) => value?.ToString();
}
