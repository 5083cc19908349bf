/*
 * Converts a JSON integer, boolean or null into a nullable Int32, reading only. Integers are
 * parsed as they are, true becomes 1, false becomes 0, and null stays null.
 */
using System;

using Newtonsoft.Json;

namespace QUANOTO.Service.PlatformClient.Converter {
    public class BoolIntConverter : JsonConverter<Int32?> {
        public override void WriteJson(JsonWriter writer, Int32? value, JsonSerializer serializer)
            => throw new NotImplementedException("Default should be called instead!!!");

        public override Int32? ReadJson(JsonReader reader, Type objectType, Int32? existingValue, bool hasExistingValue, JsonSerializer serializer) {
            // Null is checked before the switch because reader.Value is null for that token, and
            // casting it to bool would throw.
            if (reader.TokenType == JsonToken.Null) return null;
            switch (reader.TokenType) {
                case JsonToken.Integer: return Int32.Parse(reader.Value.ToString());
                default: return (bool)reader.Value ? 1 : 0;
            }
        }

        /// <summary>
        /// Returning false makes the serializer write the value itself, so WriteJson is never
        /// reached.
        /// </summary>
        public override bool CanWrite => false;
    }
}
