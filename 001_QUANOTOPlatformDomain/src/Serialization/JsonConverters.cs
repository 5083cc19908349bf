using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QUANOTO.Platform.Domain.Serialization;

/// <summary>
/// Writes an enum as "TypeName.Member", the same key form PerformanceValuesVersion1 stores; reads
/// that form or the bare member name.
/// </summary>
internal class EnumJsonConverter : JsonConverter
{
    public override bool CanConvert(Type objectType) => (Nullable.GetUnderlyingType(objectType) ?? objectType).IsEnum;

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        if (value == null) { writer.WriteNull(); return; }
        writer.WriteValue(EnumKeys.ToKey(value));
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.Null) return null;
        var type = Nullable.GetUnderlyingType(objectType) ?? objectType;
        if (reader.TokenType == JsonToken.Integer) return System.Enum.ToObject(type, Convert.ToInt64(reader.Value, CultureInfo.InvariantCulture));
        string text = (string)reader.Value;
        int dot = text.LastIndexOf('.');
        return System.Enum.Parse(type, dot >= 0 ? text[(dot + 1)..] : text);
    }
}

/// <summary>
/// Writes an enum as its bare member name; reads the name, a "TypeName.Member" key or a number.
/// </summary>
internal class EnumWithoutTypeJsonConverter : EnumJsonConverter
{
    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        if (value == null) { writer.WriteNull(); return; }
        writer.WriteValue(value.ToString());
    }
}

/// <summary>
/// Writes Units by member name; reads the name or the display string UnitOfMeasurement gives.
/// </summary>
internal class UnitsConverter : JsonConverter
{
    public override bool CanConvert(Type objectType) => objectType == typeof(Units);

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => writer.WriteValue(value.ToString());

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        string text = reader.Value?.ToString();
        if (System.Enum.TryParse(text, out Units units)) return units;
        foreach (Units u in System.Enum.GetValues<Units>())
        {
            try { if (UnitOfMeasurement.GetUnitsString(u) == text) return u; } catch (Exception) { }
        }
        throw new JsonSerializationException($"Unknown units '{text}'.");
    }
}

/// <summary>
/// A quantity that may be unset: NaN is written as null and null reads back as NaN.
/// </summary>
internal class HasValueUnitsConverter : JsonConverter
{
    public override bool CanConvert(Type objectType) => objectType == typeof(double);

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        double d = (double)value;
        if (double.IsNaN(d)) writer.WriteNull(); else writer.WriteValue(d);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        => reader.TokenType == JsonToken.Null ? double.NaN : Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture);
}

/// <summary>
/// A PerformanceValue as {"Value":..,"Units":..,"IsCsv":..}, the shape its JToken constructor reads.
/// </summary>
internal class PerformanceValueJsonConverter : JsonConverter
{
    public override bool CanConvert(Type objectType) => objectType == typeof(PerformanceValue);

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        var pv = (PerformanceValue)value;
        writer.WriteStartObject();
        writer.WritePropertyName("Value"); writer.WriteValue(pv.Value);
        writer.WritePropertyName("Units"); writer.WriteValue(pv.Units);
        writer.WritePropertyName("IsCsv"); writer.WriteValue(pv.IsCsv);
        writer.WriteEndObject();
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        => reader.TokenType == JsonToken.Null ? null : new PerformanceValue(JToken.Load(reader));
}

/// <summary>
/// The object-keyed dictionary as one JSON object: enum keys become "TypeName.Member" and turn
/// back into the enum of this assembly with that name; other keys stay text.
/// </summary>
internal class PerformanceValuesDictionaryJsonConverter : JsonConverter
{
    public override bool CanConvert(Type objectType) => objectType == typeof(PerformanceValuesDictionary);

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        var dict = (PerformanceValuesDictionary)value;
        var converter = new PerformanceValueJsonConverter();
        writer.WriteStartObject();
        foreach (var kvp in dict)
        {
            writer.WritePropertyName(EnumKeys.ToKey(kvp.Key));
            converter.WriteJson(writer, kvp.Value, serializer);
        }
        writer.WriteEndObject();
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.Null) return null;
        var obj = JObject.Load(reader);
        var dict = new PerformanceValuesDictionary(Math.Max(obj.Count, 1));
        foreach (var property in obj.Properties())
        {
            dict.Add(EnumKeys.FromKey(property.Name), new PerformanceValue(property.Value));
        }
        return dict;
    }
}

internal static class EnumKeys
{
    private static readonly Lazy<Dictionary<string, Type>> Enums = new(() =>
        typeof(EnumKeys).Assembly.GetTypes().Where(t => t.IsEnum).GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First()));

    internal static string ToKey(object key) => key is System.Enum ? $"{key.GetType().Name}.{key}" : key.ToString();

    internal static object FromKey(string key)
    {
        int dot = key.IndexOf('.');
        if (dot > 0 && Enums.Value.TryGetValue(key[..dot], out var type) && System.Enum.TryParse(type, key[(dot + 1)..], out var member))
        {
            return member;
        }
        return key;
    }
}
