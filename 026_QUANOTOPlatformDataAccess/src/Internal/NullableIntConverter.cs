/*
 * Stores nullable ints as strings for Entity Framework Core, and null stays null in both
 * directions.
 */
using QUANOTO.Platform.DataAccess.Internal;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace QUANOTO.Platform.DataAccess.Internal;

public class NullableIntConverter : ValueConverter<int?, string>
{
    public NullableIntConverter()
        : base(
            v => ToString(v),
            v => FromString(v))
    { }

    /// <summary>
    /// Text that won't parse or is out of range, such as "abc", reads back as null instead of
    /// throwing.
    /// </summary>
    private static int? FromString(string value) => int.TryParse(value, out var result) ? result : null;
    private static string ToString(int? value) => value?.ToString();
}
