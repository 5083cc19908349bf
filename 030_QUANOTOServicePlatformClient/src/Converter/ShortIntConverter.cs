/*
 * Reads a JSON boolean or null into a nullable Int32 (true gives 1, false gives 0) and leaves
 * writing to the serializer's default.
 */
using System;

using Newtonsoft.Json;

namespace QUANOTO.Service.PlatformClient.Converter {
    public class ShortIntConverter : JsonConverter<Int32?> {
        public override void WriteJson(JsonWriter writer, Int32? value, JsonSerializer serializer)
            => throw new NotImplementedException("Default should be called instead!!!");

        public override Int32? ReadJson(JsonReader reader, Type objectType, Int32? existingValue, bool hasExistingValue, JsonSerializer serializer) {
            if (reader.TokenType == JsonToken.Null) return null;
            // Any token other than null must carry a bool value, because the cast has no integer
            // branch.
            return (bool)reader.Value ? 1 : 0;
        }

        public override bool CanWrite => false;
    }
}
