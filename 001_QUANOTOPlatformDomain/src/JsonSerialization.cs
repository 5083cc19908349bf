/*
 * Holds shared System.Text.Json settings that serialize public fields as well as properties,
 * accept trailing commas and read numbers from quoted strings or named values such as "NaN".
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace QUANOTO.Platform.Domain;

internal static class JsonSerialization {
	internal static readonly JsonSerializerOptions DefaultOptions = new() {
		AllowTrailingCommas = true,
		IncludeFields = true,
		NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
	};

	internal static readonly JsonSerializerOptions IndentedOptions = new() {
		AllowTrailingCommas = true,
		IncludeFields = true,
		WriteIndented = true,
		NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
	};

	internal static string Serialize<T>(T value, bool indented = false) {
		return JsonSerializer.Serialize(value, indented ? IndentedOptions : DefaultOptions);
	}

	/// <summary>
	/// IndentedOptions differs from DefaultOptions only in WriteIndented, which affects output
	/// only, so either set reads the same JSON.
	/// </summary>
	internal static T Deserialize<T>(string json) {
		return JsonSerializer.Deserialize<T>(json, IndentedOptions);
	}
}
