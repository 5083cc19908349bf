using System.Text.Json;

namespace QUANOTO.Extensions
{
    /// <summary>
    /// A deep copy of a value through its public properties, so changes to the copy (a list of
    /// tags, a tag's text) leave the original as it was. Null copies to null.
    /// </summary>
    public static class CopyExtensions
    {
        public static T Copy<T>(this T value) =>
            value is null ? default : JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(value));
    }
}
